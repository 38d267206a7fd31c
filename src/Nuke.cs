using UnityEngine;

public class Nuke : ICumulative
{
	public string CumulativePlayerprefsKey
	{
		get
		{
			// Renaming NuclearBomb changes this key and loses stored counts.
			return "ConsumableQtt_" + typeof(NuclearBomb);
		}
	}
}
