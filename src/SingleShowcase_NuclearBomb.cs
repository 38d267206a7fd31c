/*
 * Eligible only when the persisted FeatureUnlocked_ flag for Unlockable_Consumable_Nuclear equals
 * 1; clicking opens the consumables store.
 */
using UnityEngine;

public class SingleShowcase_NuclearBomb : AbstractSingleShowcase
{

    public override System.Action GetClickAction()
    {
        return StoreOpener.OpenConsumablesStore;
    }


    public override bool GetEligible()
    {
        return PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Nuclear)) == 1;
    }
}
