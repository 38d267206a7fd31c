using System;

public partial class StorePurchases
{
	/// <summary>
	/// A coin purchase bought level by level. Its level is saved under one or more keys
	/// (PassiveBomberModifications_X or PowerUpUpgrade_X, the level indexes the skill's or
	/// power-up's multipliers), all raised together; the price of the next level comes from
	/// Constantes.DEFAULT_UPGRADABLE_PURCHASE_PRICES, whose length is the maximum level.
	/// </summary>
	public abstract class AbstractUpgradePurchase : AbstractCoinPurchase, IUpgradableStorePurchase
	{
		/// <summary>
		/// The saved level keys; the first one gives CurrentLevel.
		/// </summary>
		protected abstract string[] GetLevelKeys();

		public int CurrentLevel { get { return PersistenceManager.Instance.GetInt(GetLevelKeys()[0]); } }

		public int MaxLevel { get { return Constantes.DEFAULT_UPGRADABLE_PURCHASE_PRICES.Length; } }

		/// <summary>
		/// 0 once the maximum level is reached.
		/// </summary>
		public override int Price
		{
			get
			{
				int level = CurrentLevel;
				return level < MaxLevel ? Constantes.DEFAULT_UPGRADABLE_PURCHASE_PRICES[level] : 0;
			}
		}

		public override bool CanBuy()
		{
			return CurrentLevel < MaxLevel && base.CanBuy();
		}

		protected override void ApplyEffect()
		{
			foreach (string key in GetLevelKeys())
			{
				PersistenceManager.Instance.IncInt(key);
			}
		}

		protected static string PassiveSkillKey(Enums.PassiveSkills skill)
		{
			return Constantes.StorageKeys.PASSIVE_SKILLS_LEVELS_PREFIX + skill;
		}

		protected static string PowerUpUpgradeKey(Enums.PowerUpUpgrades upgrade)
		{
			return Constantes.StorageKeys.POWER_UP_UPGRADE_PREFIX + upgrade;
		}
	}
}
