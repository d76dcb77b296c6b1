/// <summary>
/// Respawn kinds; Teleport is the only value defined.
/// </summary>
public enum RespawnType
{
	Teleport
}
