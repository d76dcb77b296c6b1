// Stand-in for NGUI's TweenAlpha: while enabled it fades its sprite out and in again; nothing is drawn.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float duration = 1f;

	void Update()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null)
		{
			sprite.alpha = System.Math.Abs(Time.time % (2f * duration) - duration) / duration;
		}
	}
}
