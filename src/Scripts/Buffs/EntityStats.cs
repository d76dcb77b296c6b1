public class EntityStats
{
	public Stat Health = new Stat(100f);
	public Stat Stamina = new Stat(100f);
	public Stat Gassiness = new Stat(100f);
	public Stat Sickness = new Stat(100f);
	public Stat SpeedModifier = new Stat(1f);
	public Stat Wellness = new Stat(100f);
	public Stat CoreTemp = new Stat(70f);
	public Stat Food = new Stat(100f);
	public Stat Water = new Stat(100f);
}
