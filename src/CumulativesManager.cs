/*
 * Keeps one instance of each type that Util.GetImplementing returns for ICumulative and for
 * IInterwaveRewardable. The types are found by reflection and built with their parameterless
 * constructors when the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public static class CumulativesManager
{
	private static List<ICumulative> mCumulativesList;
	private static List<IInterwaveRewardable> mInterwaveRewardablesList;

	static CumulativesManager()
	{
		mCumulativesList = new List<ICumulative>();
		Util.GetImplementing<ICumulative>(true).ForEach(cumulativeType => 
		{
            // A type that implements both interfaces, such as Coin, gets a separate instance in
            // each of the two lists.
            mCumulativesList.Add(cumulativeType.GetConstructor(Type.EmptyTypes).Invoke(new object[]{ }) as ICumulative);
		});
		
		mInterwaveRewardablesList = new List<IInterwaveRewardable>();
		Util.GetImplementing<IInterwaveRewardable>(true).ForEach(interwaveRewardableType =>
		{
			mInterwaveRewardablesList.Add(interwaveRewardableType.GetConstructor(Type.EmptyTypes).Invoke(new object[] { }) as IInterwaveRewardable);
		});
	}

	public static IEnumerable<ICumulative> GetCumulatives()
	{
		return mCumulativesList;
	}
	
	public static IEnumerable<IInterwaveRewardable> GetEligibleInterwaveRewardables()
	{
		// The filter is lazy, so InterwaveEligible is read again each time the result is
		// enumerated.
		return mInterwaveRewardablesList.Where(rewardable => rewardable.InterwaveEligible);
	}
}
