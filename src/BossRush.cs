/// <summary>
/// Mode: short phases, so bosses come one after another. Ruling the Waves asks for more bosses.
/// </summary>
public class BossRush : ISpinnableSpecialEffect
{
	public BossRush()
	{
		ModifiedMissionValues[typeof(RulingTheWaves)] = new SpinnableMissionVariablesDatapack(3, new int[] { 3 });
	}

	public override string GetSpinnableLabel()
	{
		return Strings.SpinnablesNames.Modes.BOSS_RUSH;
	}
}
