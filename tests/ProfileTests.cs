/*
 * Tests the player profile screens through Host commands. They cover listing, selecting and
 * playing a profile, and creating one with a random or chosen gender. They also cover saving,
 * cancelling and deleting, archetype editor colour picking, and colour-string parsing. Profiles()
 * opens OptionsPlayer and creates each named profile via New, a typed name and Save.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Derives from XUiC_ArchetypesWindowGroup so the tests can call getColorFromString and read
/// SelectedArchetype directly.
/// </summary>
public class ProfileTests : XUiC_ArchetypesWindowGroup
{
	static Host Profiles(params string[] _names)
	{
		Host host = new Host();
		host.Run("open OptionsPlayer");
		foreach (string name in _names)
		{
			host.Run("click OptionsPlayer/btnNew", "type ProfileCreator/ProfileName " + name, "click ProfileCreator/Buttons/btnSave");
		}
		return host;
	}

	[Fact]
	public void PlayerOptionsListSelectAndPlay()
	{
		Host host = Profiles();
		// With no profiles, the create-first label shows, Play is inactive and the character
		// preview is open.
		Assert.Equal("OptionsPlayer/lblCreateFirst: active", host.Run("show OptionsPlayer/lblCreateFirst"));
		Assert.Equal("OptionsPlayer/btnPlay: inactive", host.Run("show OptionsPlayer/btnPlay"));
		Assert.Equal("characterPreview: open", host.Run("show characterPreview"));
		host.Run("click OptionsPlayer/btnNew", "type ProfileCreator/ProfileName Bob", "gender female", "click ProfileCreator/Buttons/btnSave");
		host.Run("click OptionsPlayer/btnNew", "type ProfileCreator/ProfileName Alice", "click ProfileCreator/Buttons/btnSave");
		// "*" marks the current profile, here Alice, the one saved last.
		Assert.Equal("OptionsPlayer/ProfileList: *Alice, Bob", host.Run("show OptionsPlayer/ProfileList"));
		host.Run("click OptionsPlayer/ProfileList/Bob");
		Assert.Equal("Bob", ProfileSDF.CurrentProfileName());
		// Selecting Bob makes him current and loads the female gender saved with him.
		Assert.False(PlayerProfile.LoadLocalProfile().IsMale);
		Assert.Equal("OptionsPlayer/btnCustomize: active", host.Run("show OptionsPlayer/btnCustomize"));
		Assert.Equal("OptionsPlayer/lblCreateFirst: inactive", host.Run("show OptionsPlayer/lblCreateFirst"));
		// With ReturnToWindow set to TitleMenu, Play goes there and closes the preview. A later
		// Play without setting it again opens OptionsSelect.
		NGuiWdwTitleMenu.ReturnToWindow = EnumNGUIWindow.TitleMenu;
		host.Run("click OptionsPlayer/btnPlay");
		Assert.Equal("TitleMenu: open", host.Run("show TitleMenu"));
		Assert.Equal("characterPreview: closed", host.Run("show characterPreview"));
		Assert.Equal("OptionsSelect: open", host.Run("open OptionsPlayer", "click OptionsPlayer/btnPlay", "show OptionsSelect"));
	}

	[Fact]
	public void ProfileCreatorRandomGenderSaveAndCancel()
	{
		Host host = Profiles();
		host.Run("click OptionsPlayer/btnNew");
		// The creator hides the menu background, and Random changes the avatar shown.
		Assert.Equal("MenuBackground: inactive", host.Run("show MenuBackground"));
		string before = host.Run("show UMABase/UMA");
		Assert.NotEqual(before, host.Run("click ProfileCreator/Buttons/btnRandom", "show UMABase/UMA"));
		Assert.StartsWith("UMABase/UMA: FemaleBody FemaleEyes FemaleHair;", host.Run("gender female", "show UMABase/UMA"));
		// Substring(13) drops the "UMABase/UMA: " prefix, which is 13 characters.
		string avatar = host.Run("show UMABase/UMA").Substring(13);
		// Resizing the screen hides the avatar until the next frame, which shows the same avatar
		// again.
		Assert.EndsWith("; hidden", host.Run("screen 1600 900", "show UMABase/UMA"));
		Assert.Equal("UMABase/UMA: " + avatar, host.Run("frame", "show UMABase/UMA"));
		host.Run("type ProfileCreator/ProfileName Eve", "click ProfileCreator/Buttons/btnSave");
		Assert.Equal("OptionsPlayer: open", host.Run("show OptionsPlayer"));
		Assert.Equal("MenuBackground: active", host.Run("show MenuBackground"));
		host.Run("click OptionsPlayer/btnCustomize");
		// Customize reopens the creator with Eve's saved avatar. Cancelling after typing Zed saves
		// nothing, so only Eve remains.
		Assert.Equal("UMABase/UMA: " + avatar, host.Run("show UMABase/UMA"));
		host.Run("type ProfileCreator/ProfileName Zed", "click ProfileCreator/Buttons/btnCancel");
		Assert.Equal(new[] { "Eve" }, new ProfileSDF().GetProfiles());
	}

	[Fact]
	public void ArchetypeEditorPicksColoursIntoTheArchetype()
	{
		Host host = Profiles("Bob");
		host.Run("open archetypes");
		// Opening the archetype editor opens itemSensor, and closing it closes itemSensor again.
		Assert.Equal("itemSensor: open", host.Run("show itemSensor"));
		Assert.Equal("archetypes/selectedTextureLabel: MaleBody_d", host.Run("show archetypes/selectedTextureLabel"));
		// Two slot steps reach Shirt, and one colour step selects ShirtButtons_d, whose picker
		// shows 192,192,160.
		host.Run("click archetypes/slotForward", "click archetypes/slotForward", "click archetypes/colorForward");
		Assert.Equal("archetypes/selectedTextTypeLabel: Shirt", host.Run("show archetypes/selectedTextTypeLabel"));
		Assert.Equal("archetypes/selectedTextureLabel: ShirtButtons_d", host.Run("show archetypes/selectedTextureLabel"));
		Assert.Equal("archetypes/colorPicker: 192,192,160", host.Run("show archetypes/colorPicker"));
		// Clicking at 0,256 writes 255,0,0,255 into PreviewSlots[0].Colors[1] and flags the
		// archetype as changed.
		host.Run("mouse 0 256", "click archetypes/colorPicker");
		Assert.Equal("255,0,0,255", SelectedArchetype.PreviewSlots[0].Colors[1]);
		Assert.True(SelectedArchetype.HasChanges);
		// Stepping back to the skin texture and clicking at 85.333,128 sets SkinColor to 0,128,0.
		host.Run("click archetypes/slotBack", "click archetypes/slotBack", "click archetypes/colorBack", "mouse 85.333 128", "click archetypes/colorPicker");
		Assert.Contains("SkinColor 0,128,0", host.Run("show windowArchetypePreview"));
		host.Run("close archetypes");
		Assert.Equal("itemSensor: closed", host.Run("show itemSensor"));
	}

	[Fact]
	public void SaveNeedsANewNonEmptyNameUnlessEditing()
	{
		Host host = Profiles("Bob");
		host.Run("click OptionsPlayer/btnNew");
		// Save stays inactive for an empty name and for the existing name Bob, but is active when
		// editing Bob through Customize.
		Assert.Equal("ProfileCreator/Buttons/btnSave: inactive", host.Run("show ProfileCreator/Buttons/btnSave"));
		Assert.Equal("ProfileCreator/Buttons/btnSave: inactive", host.Run("type ProfileCreator/ProfileName Bob", "show ProfileCreator/Buttons/btnSave"));
		host.Run("click ProfileCreator/Buttons/btnCancel", "click OptionsPlayer/btnCustomize");
		Assert.Equal("ProfileCreator/ProfileName: Bob", host.Run("show ProfileCreator/ProfileName"));
		Assert.Equal("ProfileCreator/Buttons/btnSave: active", host.Run("show ProfileCreator/Buttons/btnSave"));
	}

	[Fact]
	public void DeletingTheSelectedProfileSelectsTheFirstLeft()
	{
		Host host = Profiles("Bob", "Alice", "Carl");
		// In this window btnCopy opens the delete panel. Cancel hides it, and Delete removes Bob
		// and makes Alice current.
		host.Run("click OptionsPlayer/ProfileList/Bob", "click OptionsPlayer/btnCopy");
		Assert.Equal("OptionsPlayer/pnlDelete: inactive", host.Run("click OptionsPlayer/pnlDelete/btnCancel", "show OptionsPlayer/pnlDelete"));
		host.Run("click OptionsPlayer/btnCopy", "click OptionsPlayer/pnlDelete/btnDelete");
		Assert.Equal("OptionsPlayer/ProfileList: *Alice, Carl", host.Run("show OptionsPlayer/ProfileList"));
		Assert.Equal("Alice", ProfileSDF.CurrentProfileName());
	}

	/// <summary>
	/// Passes red, blue and green as the three colours getColorFromString may return for named
	/// colour keys.
	/// </summary>
	static Color Parse(string _color)
	{
		return getColorFromString(_color, Color.red, Color.blue, Color.green);
	}

	[Fact]
	public void EditorColourStrings()
	{
		// HairColor yields the first colour passed in. A four-part comma string is read as bytes
		// including alpha, and six-digit # and 0x hex get alpha 255. Short hex and unknown names
		// fall back to white.
		Assert.Equal(Color.red, Parse("HairColor"));
		Assert.Equal(Color.white, Parse("Panel White"));
		Assert.Equal((Color)new Color32(10, 20, 30, 40), Parse("10,20,30,40"));
		Assert.Equal((Color)new Color32(192, 192, 160, 255), Parse("#C0C0A0"));
		Assert.Equal((Color)new Color32(48, 56, 80, 255), Parse("0x303850"));
		Assert.Equal(Color.white, Parse("#1234"));
		Assert.Equal(Color.white, Parse("0x1234"));
		Assert.Equal(Color.white, Parse("Purple"));
	}
}
