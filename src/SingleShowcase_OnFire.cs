/*
 * Eligible only when the persisted FeatureUnlocked_ flag for Unlockable_OnFireMode equals 1;
 * clicking opens the upgrades store.
 */
using UnityEngine;

public class SingleShowcase_OnFire : AbstractSingleShowcase
{
    public override System.Action GetClickAction()
    {
        return StoreOpener.OpenUpgradesStore;
    }


    public override bool GetEligible()
    {
        return PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_OnFireMode)) == 1;
    }
}
