using System;

/// <summary>
/// An object a pool hands out again: Available while it is back in the pool, Destroyed when it leaves for good.
/// </summary>
public interface IReusable
{
	bool Available { get; }

	event EventHandler<EventArgs> Destroyed;
}
