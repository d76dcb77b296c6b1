/// <summary>
/// Id -1 gives the local player; other ids are looked up in Players.
/// </summary>
public class XUiM_Player
{
	public static EntityPlayer GetPlayer(int _id)
	{
		World world = GameManager.Instance.World;
		return _id == -1 ? world.GetLocalPlayer() : world.Players.dict[_id];
	}
}
