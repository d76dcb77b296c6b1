/// <summary>
/// Keys for the runtime values stored in GameStats.
/// </summary>
public enum EnumGameStats
{
	GameState,
	TimeLimitThisRound,
	AirDropMarker,
	IsTeleportEnabled
}
