/*
 * Eligible only when the persisted FeatureUnlocked_ flag for Unlockable_Shield equals 1; clicking
 * opens the upgrades store.
 */
using UnityEngine;

public class SingleShowcase_Shield : AbstractSingleShowcase
{

    public override System.Action GetClickAction()
    {
        return StoreOpener.OpenUpgradesStore;
    }


    public override bool GetEligible()
    {
        return PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Shield)) == 1;
    }
}
