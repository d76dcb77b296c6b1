// Stand-in for the Unity engine's Resources: assets the host registers; a blank placeholder of the asked type otherwise.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string _path, Object _asset)
		{
			if (_asset is GameObject)
			{
				Detach(((GameObject)_asset).transform);
			}
			assets[_path] = _asset;
		}

		public static Object Load(string _path)
		{
			return Load(_path, typeof(GameObject));
		}

		public static Object Load(string _path, Type _systemTypeInstance)
		{
			Object asset;
			if (assets.TryGetValue(_path, out asset))
			{
				return _systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
			}
			// A path with no registered asset gives a new blank object, cached under that path,
			// where Unity returns null.
			if (_systemTypeInstance == typeof(GameObject) || _systemTypeInstance == typeof(Object))
			{
				GameObject go = new GameObject(_path);
				Register(_path, go);
				return go;
			}
			asset = (Object)Activator.CreateInstance(_systemTypeInstance, true);
			asset.name = _path;
			assets[_path] = asset;
			return asset;
		}

		static void Detach(Transform _t)
		{
			EngineLoop.objects.Remove(_t.gameObject);
			foreach (Transform child in _t.children)
			{
				Detach(child);
			}
		}

		internal static void Reset()
		{
			assets.Clear();
		}
	}
}
