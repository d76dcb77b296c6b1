/*
 * Component that item slots look for on their parent transform.
 */
using UnityEngine;

public class NGuiDragAndDropContainer : MonoBehaviour
{
}
