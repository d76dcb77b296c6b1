/*
 * Every frame while a world exists, destroys each child buff icon whose buff the local player no
 * longer has.
 */
using UnityEngine;

public class HudBuffIcons : MonoBehaviour
{
	void Update()
	{
		if (GameManager.Instance.World == null)
		{
			return;
		}
		EntityPlayerLocal player = GameManager.Instance.World.GetLocalPlayer();
		foreach (NguiBuffIcon icon in GetComponentsInChildren<NguiBuffIcon>())
		{
			if (!player.Buffs.Contains(icon.buff))
			{
				Destroy(icon.gameObject);
			}
		}
	}
}
