public class EntityPlayerLocal : EntityPlayer
{
}
