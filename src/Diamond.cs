/*
 * Describes the hard currency as a cumulative stored under "HardCurrency" and as an interwave
 * reward with weight 2 that is always eligible.
 */
using System.Collections.Generic;
using UnityEngine;

public class Diamond : ICumulative, IInterwaveRewardable
{
	public string CumulativePlayerprefsKey
	{
		get
		{
			return "HardCurrency";
		}
	}

	public string InterwaveAnimName
	{
		get
		{
			return "Diamond";
		}
	}
	
	public int InterwaveWeight
	{
		get
		{
			return 2;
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
			// Like Coin, it builds a fresh list on every read, with the same four values.
			List<int> values = new List<int>();
			values.Add(20);
			values.Add(30);
			values.Add(40);
			values.Add(50);
			return values;
		}
	}
}
