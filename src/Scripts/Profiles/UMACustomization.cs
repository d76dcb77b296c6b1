/*
 * Builds a preview character for profile editing. In edit mode it copies colors and DNA from the
 * current profile; otherwise it rolls random colors and shapes. It then creates a new UMAData
 * object under UmaBase and points the camera tracker at it. ReceiveValues pushes the chosen colors
 * and DNA into that object, so it must run after a generator has set umaData. OnDisable destroys
 * the tracked object, so each enable builds a fresh one.
 */
using UMA;
using UnityEngine;

public class UMACustomization : MonoBehaviour
{
	public static PlayerProfile currentPlayerProfile;
	private static System.Random random = new System.Random();
	public GameObject UmaBase;
	public UMAData umaData;
	public CameraTrack cameraTrack;
	public Color HairColor;
	public Color SkinColor;
	public Color EyeColor;
	public SlotData HairSlot;
	public SlotData BeardSlot;
	public UMADnaHumanoid umaDna;

	public bool IsMale { get; set; } = true;

	private void OnEnable()
	{
		if (NGuiWdwOptionsPlayer.isEditMode)
		{
			IsMale = currentPlayerProfile.IsMale;
			cameraTrack.target = GenerateUMAFromProfile(IsMale);
		}
		else
		{
			RandomizeColors();
			RegenerateUMAShapes();
			cameraTrack.target = GenerateOneUMA(IsMale);
		}
		ReceiveValues();
	}

	private void OnDisable()
	{
		Destroy(cameraTrack.target.gameObject);
	}

	public Transform GenerateUMAFromProfile(bool _isMale)
	{
		HairColor = currentPlayerProfile.HairColor;
		SkinColor = currentPlayerProfile.SkinColor;
		EyeColor = currentPlayerProfile.EyeColor;
		umaDna = currentPlayerProfile.Dna;
		return GenerateOneUMA(_isMale);
	}

	public Transform GenerateOneUMA(bool _isMale)
	{
		umaData = new GameObject("UMA").AddComponent<UMAData>();
		umaData.transform.parent = UmaBase.transform;
		// Base slots come from the male or female archetype, and only their names are copied into
		// new SlotData entries.
		umaData.slots = Archetypes.Instance.GetArchetype(_isMale ? A.WO.CC(71365) : A.WO.CC(71382)).BaseSlots.ConvertAll(s => new SlotData { slotName = s.Name });
		// Find returns null when no slot name contains the text, so HairSlot or BeardSlot may be
		// null.
		HairSlot = umaData.slots.Find(s => s.slotName.Contains("Hair"));
		BeardSlot = umaData.slots.Find(s => s.slotName.Contains("Beard"));
		umaData.Dirty();
		return umaData.transform;
	}

	public void ReceiveValues()
	{
		umaData.colors["HairColor"] = HairColor;
		umaData.colors["SkinColor"] = SkinColor;
		umaData.colors["EyeColor"] = EyeColor;
		umaData.umaDna = umaDna;
	}

	public void RandomizeColors()
	{
		float tone = next();
		// One tone value darkens all three channels together: tone 0 gives (0.95, 0.78, 0.68) and
		// tone 1 gives (0.45, 0.28, 0.23).
		SkinColor = new Color(0.95f - 0.5f * tone, 0.78f - 0.5f * tone, 0.68f - 0.45f * tone);
		HairColor = new Color(next() * 0.6f, next() * 0.4f, next() * 0.2f);
		EyeColor = new Color(next() * 0.4f, next() * 0.6f, next() * 0.8f);
	}

	public void RegenerateUMAShapes()
	{
		umaDna = new UMADnaHumanoid { height = next(), headSize = next() };
	}

	public void UpdateAll()
	{
		umaData.Dirty(true, true, true);
	}

	private static float next()
	{
		return (float)random.NextDouble();
	}
}
