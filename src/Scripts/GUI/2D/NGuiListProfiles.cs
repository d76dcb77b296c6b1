/*
 * Rebuilds a clickable list of profile names from the profile file, one label row per name. Clicks
 * are reported to the parent object as OnListSelected.
 */
using UnityEngine;

public class NGuiListProfiles : MonoBehaviour, INGuiButtonOnClick
{
	public string SelectedListEntry = string.Empty;

	public void UpdateList()
	{
		for (int i = transform.childCount - 1; i >= 0; i--)
		{
			Destroy(transform.GetChild(i).gameObject);
		}
		ProfileSDF profileSdf = new ProfileSDF();
		string[] profiles = profileSdf.GetProfiles();
		// The saved selection is kept only if that profile is still listed; otherwise nothing is
		// selected.
		SelectedListEntry = System.Array.IndexOf(profiles, profileSdf.GetSelectedProfile()) >= 0 ? profileSdf.GetSelectedProfile() : string.Empty;
		for (int i = 0; i < profiles.Length; i++)
		{
			// Rows are named after their profile so that a click can read the choice from the row
			// name. Each row sits 20 units below the one before it.
			GameObject row = new GameObject(profiles[i]);
			row.transform.parent = transform;
			row.transform.localPosition = new Vector3(0f, -20f * i, 0f);
			row.AddComponent<UILabel>().text = profiles[i];
			row.AddComponent<NGuiButtonOnClickHandler>().OnClickDelegate = this;
		}
	}

	public void NGuiButtonOnClick(Transform _t)
	{
		SelectedListEntry = _t.name;
		transform.parent.gameObject.SendMessage("OnListSelected", null);
	}
}
