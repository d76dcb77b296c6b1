/// <summary>
/// Names of the NGUI windows; GUIWindowManager parses window names against these.
/// </summary>
public enum EnumNGUIWindow
{
	TitleMenu,
	OptionsSelect,
	OptionsGraphics,
	OptionsAudio,
	OptionsControls,
	OptionsPlayer,
	AccountSteam,
	ProfileCreator,
	ConnectToServer,
	ServerPassword,
	ScoreBoard
}
