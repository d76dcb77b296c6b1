// Stand-in for UMA's UMAData: an avatar's slots, shared colours and DNA; a dirty avatar is rebuilt on the next frame.
using System.Collections.Generic;
using UnityEngine;

namespace UMA
{
	public class UMAData : MonoBehaviour
	{
		public bool isTextureDirty;
		public Renderer myRenderer;
		public UMADnaHumanoid umaDna;
		public List<SlotData> slots = new List<SlotData>();
		public Dictionary<string, Color> colors = new Dictionary<string, Color>();

		private void Awake()
		{
			myRenderer = gameObject.AddComponent<Renderer>();
		}

		public void Dirty(bool _dnaDirty = false, bool _textureDirty = false, bool _meshDirty = false)
		{
			isTextureDirty |= _textureDirty || !(_dnaDirty || _meshDirty);
		}

		private void Update()
		{
			isTextureDirty = false;
		}
	}
}
