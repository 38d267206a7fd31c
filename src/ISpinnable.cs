using System;
using System.Collections.Generic;

/// <summary>
/// Anything the pre-match wheel can land on. The four categories (reward, mission, scenario and
/// special effect) derive straight from this class and the wheel finds them by reflection, so
/// each concrete spinnable needs a public parameterless constructor.
/// </summary>
public abstract class ISpinnable
{
	/// <summary>
	/// Spinnables of other categories that may not be drawn together with this one. Declaring a
	/// pair on one side is enough: the wheel checks it both ways.
	/// </summary>
	public List<Type> BlockedSpinnables { get; private set; }

	protected ISpinnable()
	{
		BlockedSpinnables = new List<Type>();
	}

	/// <summary>
	/// Whether the wheel may draw this spinnable now; by default always.
	/// </summary>
	public virtual bool GetEligible()
	{
		return true;
	}

	public abstract string GetSpinnableLabel();

	protected static bool IsFeatureUnlocked(Type unlockableType)
	{
		return PersistenceManager.Instance.GetInt("FeatureUnlocked_" + unlockableType) == 1;
	}
}
