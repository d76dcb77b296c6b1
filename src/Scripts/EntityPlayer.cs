public class EntityPlayer
{
	public int entityId;
	public string EntityName;
	public int Score;
}
