public enum GameInfoString
{
	IP,
	GameName,
	GameHost
}
