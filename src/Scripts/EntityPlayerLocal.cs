/*
 * A local player with stats and active buffs. RunBuffs advances every buff, then drops the expired
 * ones.
 */
using System.Collections.Generic;

public class EntityPlayerLocal : EntityPlayer
{
	public EntityStats Stats = new EntityStats();
	public List<Buff> Buffs = new List<Buff>();

	public void RunBuffs(float _seconds)
	{
		foreach (Buff buff in Buffs)
		{
			buff.Run(_seconds);
		}
		// Removal runs after the loop because changing a List while foreach walks it throws.
		Buffs.RemoveAll(b => b.Expired);
	}
}
