// Stand-in for the Unity engine's Transform: the object hierarchy and positions.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }

		public Vector3 localEulerAngles { get; set; }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				bool was = gameObject.activeInHierarchy;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				if (was != gameObject.activeInHierarchy)
				{
					gameObject.Propagate(!was);
				}
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int _index)
		{
			return children[_index];
		}

		public Transform Find(string _path)
		{
			Transform t = this;
			foreach (string part in _path.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string _path)
		{
			return Find(_path);
		}
	}
}
