/*
 * Points the user data folder at a fresh temporary folder for this process. It builds the children
 * of the player options and profile creator windows, then attaches their window components. It
 * adds a "gender" command and show handlers for the profile list, UMA avatars, the archetype
 * preview and the colour picker.
 */
using System.IO;
using System.Linq;
using UMA;
using UnityEngine;

public static class ProfileScene
{
	public static void Build(Host _host)
	{
		// The process id in the folder name keeps parallel processes apart.
		string folder = Path.Combine(Path.GetTempPath(), "host-userdata-" + System.Environment.ProcessId);
		if (Directory.Exists(folder))
		{
			// Any existing folder is removed with its contents, so profiles start from an empty
			// folder.
			Directory.Delete(folder, true);
		}
		GamePrefs.Set(EnumGamePrefs.UserDataFolder, folder);
		Resources.Register(A.WO.CC(310293), new GameObject(A.WO.CC(310272)));
		Transform options = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.OptionsPlayer);
		Transform panel = WidgetScene.Add(A.WO.CC(304890), options, 0f, 0f).transform;
		foreach (int id in new[] { 307209, 310075, 304871, 310108, -304911, -304932 })
		{
			// A negative id puts the button under the hidden panel; Abs recovers the id itself.
			WidgetScene.Add(A.WO.CC(System.Math.Abs(id)), id < 0 ? panel : options, 0f, 0f).AddComponent<NGuiButtonOnClickHandler>();
		}
		panel.gameObject.SetActive(false);
		WidgetScene.Add(A.WO.CC(310123), options, 0f, 0f);
		options.gameObject.AddComponent<NGuiWdwOptionsPlayer>().profileList = WidgetScene.Add("ProfileList", options, 0f, 0f).AddComponent<NGuiListProfiles>();
		Transform creator = NGUIWindowManager.Instance.GetWindow(EnumNGUIWindow.ProfileCreator);
		Transform buttons = WidgetScene.Add(A.WO.CC(276570), creator, 0f, 0f).transform;
		foreach (int id in new[] { 275920, 304932, 310308 })
		{
			WidgetScene.Add(A.WO.CC(id), buttons, 0f, 0f).AddComponent<NGuiButtonOnClickHandler>();
		}
		NGuiWdwProfileCreator wdw = creator.gameObject.AddComponent<NGuiWdwProfileCreator>();
		wdw.uiInputProfileName = WidgetScene.Add("ProfileName", creator, 0f, 0f).AddComponent<UIInput>();
		wdw.HideMenuItems = new[] { WidgetScene.Add("MenuBackground", null, 0f, 0f).transform };
		GameObject uma = WidgetScene.Add("UMACustomization", creator, 0f, 0f);
		wdw.customization = uma.AddComponent<UMACustomization>();
		wdw.customization.cameraTrack = uma.AddComponent<CameraTrack>();
		_host.AddCommand("gender", a =>
		{
			// Any argument other than "male" passes false.
			wdw.OnGenderChanged(a[0] == "male");
			return _host.RunFrames(1);
		});
		// The selected profile entry is prefixed with "*".
		_host.AddShow(o => o is NGuiListProfiles ? string.Join(", ", ((NGuiListProfiles)o).GetComponentsInChildren<UILabel>().Select(l => l.text == ((NGuiListProfiles)o).SelectedListEntry ? "*" + l.text : l.text)) : null);
		_host.AddShow(o => o is UMAData ? Avatar((UMAData)o) : null);
		_host.AddShow(o => o is XUiC_ArchetypePreviewWindow ? Avatar(((XUiC_ArchetypePreviewWindow)o).archetypePreview.Avatar) : null);
		_host.AddShow(o => o is XUiC_ColorPicker ? Rgb(((XUiC_ColorPicker)o).SelectedColor) : null);
	}

	static string Avatar(UMAData _uma)
	{
		// Prints slot names, each colour entry as r,g,b, DNA height and head size when DNA exists,
		// and "hidden" when the renderer is disabled.
		return string.Join(" ", _uma.slots.Select(s => s.slotName)) + "; " + string.Join(" ", _uma.colors.Select(c => c.Key + " " + Rgb(c.Value))) + (_uma.umaDna != null ? "; dna " + _uma.umaDna.height.ToString("0.##") + " " + _uma.umaDna.headSize.ToString("0.##") : "") + (_uma.myRenderer.enabled ? "" : "; hidden");
	}

	static string Rgb(Color32 _c)
	{
		return _c.r + "," + _c.g + "," + _c.b;
	}
}
