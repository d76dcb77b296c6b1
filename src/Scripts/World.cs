public class World
{
	public DictionaryList<int, EntityPlayer> Players = new DictionaryList<int, EntityPlayer>();
	private readonly EntityPlayerLocal localPlayer;

	public World(EntityPlayerLocal _localPlayer)
	{
		localPlayer = _localPlayer;
		Players.dict[_localPlayer.entityId] = _localPlayer;
	}

	public EntityPlayerLocal GetLocalPlayer()
	{
		return localPlayer;
	}
}
