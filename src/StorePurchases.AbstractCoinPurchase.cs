using System;

public partial class StorePurchases
{
	/// <summary>
	/// A store purchase paid in coins ("Currency"). A purchase that a feature unlocks names it in
	/// RequiredFeature and cannot be bought until that feature's FeatureUnlocked_ flag is 1.
	/// </summary>
	public abstract class AbstractCoinPurchase : IStorePurchasable
	{
		public abstract string Name { get; }

		public abstract string Description { get; }

		public abstract int Price { get; }

		/// <summary>
		/// The Unlockables.Unlockable_X type this purchase waits for; null when always available.
		/// </summary>
		public virtual Type RequiredFeature { get { return null; } }

		public bool Unlocked
		{
			get
			{
				return RequiredFeature == null
					|| PersistenceManager.Instance.GetInt(Constantes.StorageKeys.FEATURE_UNLOCKED_PREFIX + RequiredFeature) == 1;
			}
		}

		public virtual bool CanBuy()
		{
			return Unlocked && PersistenceManager.Instance.GetInt(Constantes.StorageKeys.CURRENCY) >= Price;
		}

		/// <summary>
		/// The price is taken before the effect is applied, since an upgrade's price follows its
		/// level.
		/// </summary>
		public void Buy(Action success, Action failure)
		{
			if (CanBuy())
			{
				PersistenceManager.Instance.DecInt(Constantes.StorageKeys.CURRENCY, Price);
				ApplyEffect();
				success();
			}
			else
			{
				failure();
			}
		}

		/// <summary>
		/// Writes what was bought to the saved keys the game reads.
		/// </summary>
		protected abstract void ApplyEffect();
	}
}
