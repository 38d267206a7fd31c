/*
 * A cumulative whose key is "ConsumableQtt_" followed by the MagneticBomb type name.
 */
using UnityEngine;

public class Mag : ICumulative
{
	public string CumulativePlayerprefsKey
	{
		get
		{
			return "ConsumableQtt_" + typeof(MagneticBomb);
		}
	}
}
