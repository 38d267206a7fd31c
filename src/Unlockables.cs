/*
 * Holds one shared instance of each AbstractUnlockable subclass, keyed by its Type. The dictionary
 * is filled by reflection when the static Instance is created. Callers look entries up by generic
 * argument or by Type, or ask for the types whose category is Weaponry. Each entry's display name
 * is read from Strings.UNLOCKABLES_NAMES using its runtime type.
 */
using System.Collections.Generic;
using System.Linq;

public class Unlockables
{
	public static Unlockables Instance { get; private set; }
	
	/// <summary>
	/// Lookups use the indexer, so asking for a type that was never registered throws
	/// KeyNotFoundException.
	/// </summary>
	private Dictionary<System.Type,AbstractUnlockable> mUnlockablesDic = new Dictionary<System.Type,AbstractUnlockable>();
	
	/// <summary>
	/// Runs once, before Instance is first read, so callers never see a null Instance.
	/// </summary>
	static Unlockables()
	{
		Instance = new Unlockables();
	}
	
	public Unlockables()
	{
		Util.GetSubclasses<AbstractUnlockable>(true).ForEach( unlockable => {
			// This needs a public parameterless constructor, which the nested classes get by
			// default. Writing through the indexer lets a repeated type overwrite its entry
			// instead of throwing.
			mUnlockablesDic[unlockable] = unlockable.GetConstructor(new System.Type[0]).Invoke(new object[0]) as AbstractUnlockable;
		} );
	}
	
	
	
	public abstract class AbstractUnlockable
	{
		/// <summary>
		/// The lookup uses the runtime type, so a subclass missing from the names table throws when
		/// its Name is read.
		/// </summary>
		public string Name { get { return Strings.UNLOCKABLES_NAMES[this.GetType()]; } }
		
		public abstract eUnlockableType UnlockableType { get; }
	}
	
	
	public class Unlockable_OnFireMode : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Weaponry; } }
	}
	
	public class Unlockable_PowerUp : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Misc; } }
	}
	
	public class Unlockable_PowerUp_Quicksilver : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Weaponry; } }
	}
	
	public class Unlockable_PowerUp_Colossus : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Weaponry; } }
	}
	
	public class Unlockable_PowerUp_Multiple : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Weaponry; } }
	}
	
	public class Unlockable_Consumable_Nuclear : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Weaponry; } }
	}
	
	public class Unlockable_Consumable_Magnetic : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Weaponry; } }
	}
	
	public class Unlockable_Shield : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Weaponry; } }
	}
	
	public class Unlockable_Vehicle_FastCar : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Enemy; } }
	}
	
	public class Unlockable_Vehicle_Helicopter : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Enemy; } }
	}
	
	public class Unlockable_Vehicle_MissileLauncher : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Enemy; } }
	}
	
	public class Unlockable_Vehicle_ArmoredPlane : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Enemy; } }
	}
	
	public class Unlockable_Vehicle_ArmoredTank : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Enemy; } }
	}
	
	public class Unlockable_Boss_Thunderhawk : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Enemy; } }
	}
	
	public class Unlockable_Boss_Warhead : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Enemy; } }
	}
	
	public class Unlockable_SpecialMission : AbstractUnlockable
	{
		public override eUnlockableType UnlockableType { get { return eUnlockableType.Weaponry; } }
	}
	
	
	/// <summary>
	/// The numeric values follow declaration order (Enemy 0, Weaponry 1, Misc 2), so reordering the
	/// members changes them.
	/// </summary>
	public enum eUnlockableType
	{
		Enemy,
		Weaponry,
		Misc
	}
	
	
	
	/// <summary>
	/// Returns the shared registered instance, not a new object.
	/// </summary>
	public Unlockables.AbstractUnlockable GetUnlockable<T>() where T : AbstractUnlockable
	{
		return mUnlockablesDic[typeof(T)];
	}
	
	public Unlockables.AbstractUnlockable GetUnlockable(System.Type unlockableType)
	{
		return mUnlockablesDic[unlockableType];
	}
	
	/// <summary>
	/// With every class shown registered, eight types match: PowerUp (Misc) and the vehicles and
	/// bosses (Enemy) are left out. Dictionary order is not defined, so callers shouldn't rely on
	/// the array's order.
	/// </summary>
	public System.Type[] GetUnlockableWeaponryTypes()
	{
		return mUnlockablesDic.Where( kvp => kvp.Value.UnlockableType == Unlockables.eUnlockableType.Weaponry ).Select( kvp => kvp.Key ).ToArray();
	}
}
