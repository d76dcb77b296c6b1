// Stand-in for the Unity engine's GameObject: components, activation with the lifecycle messages, SendMessage and Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string _name)
		{
			name = _name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineLoop.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// Any value is accepted here, whereas Unity rejects layers outside 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type _type)
		{
			foreach (RequireComponentAttribute r in _type.GetCustomAttributes(typeof(RequireComponentAttribute), true))
			{
				if (GetComponent(r.requiredComponent) == null)
				{
					AddComponent(r.requiredComponent);
				}
			}
			Component c = (Component)Activator.CreateInstance(_type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy && c is Behaviour)
			{
				((Behaviour)c).Activate();
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			return components.FindAll(c => c is T && c).ConvertAll(c => (T)(object)c).ToArray();
		}

		internal Component GetComponent(Type _type)
		{
			foreach (Component c in components)
			{
				if (_type.IsInstanceOfType(c) && c)
				{
					return c;
				}
			}
			return null;
		}

		public void SetActive(bool _value)
		{
			SetActiveInternal(_value, true);
		}

		internal void SetActiveInternal(bool _value, bool _notify)
		{
			bool was = activeInHierarchy;
			active = _value;
			if (_notify && was != activeInHierarchy)
			{
				Propagate(activeInHierarchy);
			}
		}

		internal void Propagate(bool _active)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is Behaviour && c)
				{
					if (_active)
					{
						((Behaviour)c).Activate();
					}
					else
					{
						((Behaviour)c).Deactivate();
					}
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					child.gameObject.Propagate(_active);
				}
			}
		}

		public void SendMessage(string _methodName, object _value)
		{
			SendMessage(_methodName, _value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string _methodName, object _value, SendMessageOptions _options)
		{
			// The options argument is ignored here; with RequireReceiver, Unity logs an error when
			// no component has the method.
			foreach (Component c in components.ToArray())
			{
				if (c)
				{
					c.Call(_methodName, _value);
				}
			}
		}

		internal override void DestroyNow()
		{
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			if (activeInHierarchy)
			{
				Propagate(false);
			}
			foreach (Component c in components.ToArray())
			{
				c.DestroyNow();
			}
			if (transform.parent != null)
			{
				transform.parent.children.Remove(transform);
			}
			EngineLoop.objects.Remove(this);
			base.DestroyNow();
		}

		public static GameObject Find(string _name)
		{
			foreach (GameObject go in EngineLoop.objects)
			{
				// The whole name is compared here, whereas Unity treats "/" in the name as a
				// hierarchy path.
				if (go.name == _name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}
	}
}
