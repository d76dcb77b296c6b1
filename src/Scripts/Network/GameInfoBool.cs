public enum GameInfoBool
{
	IsPasswordProtected,
	EACEnabled
}
