// Stand-in for the Unity engine's Object: names, fake null after Destroy, Instantiate and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object _o)
		{
			return !ReferenceEquals(_o, null) && !_o.destroyed;
		}

		public static bool operator ==(Object _a, Object _b)
		{
			if (!_a || !_b)
			{
				return !_a && !_b;
			}
			return ReferenceEquals(_a, _b);
		}

		public static bool operator !=(Object _a, Object _b)
		{
			return !(_a == _b);
		}

		public override bool Equals(object _o)
		{
			return _o is Object && this == (Object)_o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		/// <summary>
		/// Takes effect at once, so the object tests false right away; Unity defers Destroy until
		/// after the current frame's update.
		/// </summary>
		public static void Destroy(Object _o)
		{
			if (_o)
			{
				_o.DestroyNow();
			}
		}

		public static void DestroyImmediate(Object _o)
		{
			Destroy(_o);
		}

		public static Object FindObjectOfType(Type _type)
		{
			return Array.Find(FindObjectsOfType<Component>(), c => _type.IsInstanceOfType(c));
		}

		public static T[] FindObjectsOfType<T>()
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineLoop.objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (c is T && c)
						{
							found.Add((T)(object)c);
						}
					}
				}
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object _original)
		{
			GameObject original = _original as GameObject ?? ((Component)_original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			// The clone keeps the original's name, where Unity appends (Clone), copies local
			// position but not rotation or scale, and copies only public fields, not private
			// serialized ones as Unity does.
			GameObject clone = Clone(original, null, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			clone.SetActiveInternal(original.activeSelf, true);
			return _original is GameObject ? clone : (Object)map[_original];
		}

		static GameObject Clone(GameObject _go, Transform _parent, Dictionary<object, object> _map)
		{
			GameObject go = new GameObject(_go.name);
			go.SetActiveInternal(false, false);
			go.layer = _go.layer;
			go.transform.parent = _parent;
			go.transform.localPosition = _go.transform.localPosition;
			_map[_go] = go;
			_map[_go.transform] = go.transform;
			foreach (Component c in _go.components)
			{
				if (!(c is Transform))
				{
					_map[c] = go.AddComponent(c.GetType());
				}
			}
			for (int i = 0; i < _go.transform.childCount; i++)
			{
				GameObject child = Clone(_go.transform.GetChild(i).gameObject, go.transform, _map);
				child.SetActiveInternal(_go.transform.GetChild(i).gameObject.activeSelf, false);
			}
			return go;
		}

		static void CopyFields(object _from, object _to, Dictionary<object, object> _map)
		{
			for (Type t = _from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsPublic)
					{
						object value = f.GetValue(_from);
						object mapped;
						f.SetValue(_to, value != null && _map.TryGetValue(value, out mapped) ? mapped : value);
					}
				}
			}
		}
	}
}
