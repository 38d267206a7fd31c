using System.Collections.Generic;

/// <summary>
/// A reward that can be given between waves: its animation, whether it may be chosen, the values
/// by wave and its weight in the choice.
/// </summary>
public interface IInterwaveRewardable
{
	string InterwaveAnimName { get; }

	bool InterwaveEligible { get; }

	List<int> InterwaveRewardValues { get; }

	int InterwaveWeight { get; }
}
