// Stand-in for the Unity engine's Transform: the object hierarchy, positions (parents only move their children), rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }

		/// <summary>
		/// Only a setter exists here; Unity also lets this be read.
		/// </summary>
		public Vector3 localEulerAngles
		{
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Quaternion localRotation { get; set; } = Quaternion.Euler(0f, 0f, 0f);

		public Vector3 localScale { internal get; set; } = new Vector3(1f, 1f, 1f);

		public Matrix4x4 localToWorldMatrix
		{
			get { return parentTransform == null ? Matrix4x4.TRS(localPosition, localRotation, localScale) : parentTransform.localToWorldMatrix * Matrix4x4.TRS(localPosition, localRotation, localScale); }
		}

		public Vector3 position
		{
			// World position adds parent offsets only, ignoring parents' rotation and scale,
			// unlike Unity, which applies each parent's full transform.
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

		public void RotateAround(Vector3 _point, Vector3 _axis, float _angle)
		{
			Quaternion q = Quaternion.AngleAxis(_angle, _axis);
			localPosition += q * (position - _point) - (position - _point);
			localRotation = q * localRotation;
		}

		public Transform FindChild(string _path)
		{
			return Find(_path);
		}
	}
}
