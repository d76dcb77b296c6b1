// Stand-in for NGUI's TweenAlpha: a fade of a widget, running while enabled; nothing is drawn.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
}
