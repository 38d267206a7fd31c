/*
 * Describes the soft currency as a cumulative stored under "Currency" and as an interwave reward
 * with weight 1 that is always eligible.
 */
using System.Collections.Generic;
using UnityEngine;

public class Coin : ICumulative, IInterwaveRewardable
{
	public string CumulativePlayerprefsKey
	{
		get
		{
			return "Currency";
		}
	}

	public string InterwaveAnimName
	{
		get
		{
			return "Coin";
		}
	}
	
	public int InterwaveWeight
	{
		get
		{
			return 1;
		}
	}
	
	public bool InterwaveEligible
	{
		get
		{
			return true;
		}
	}
	
	public List<int> InterwaveRewardValues
	{
		get
		{
			// Builds a new list on each read, so a change one caller makes to it never reaches
			// another read.
			List<int> values = new List<int>();
			values.Add(20);
			values.Add(30);
			values.Add(40);
			values.Add(50);
			return values;
		}
	}
}
