using System;
using System.Collections.Generic;

/// <summary>
/// A power-up effect: the changes it makes to each attribute, and for how long.
/// </summary>
public interface IEffectable
{
	IDictionary<Enums.Attribute, IEnumerable<Func<ValueType, ValueType>>> Effect { get; }

	float Duration { get; }
}
