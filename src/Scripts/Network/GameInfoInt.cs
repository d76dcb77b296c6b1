public enum GameInfoInt
{
	Port
}
