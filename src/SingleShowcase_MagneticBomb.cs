/*
 * Eligible only when the persisted FeatureUnlocked_ flag for Unlockable_Consumable_Magnetic equals
 * 1; clicking opens the consumables store.
 */
using UnityEngine;

public class SingleShowcase_MagneticBomb : AbstractSingleShowcase
{

    public override System.Action GetClickAction()
    {
        return StoreOpener.OpenConsumablesStore;
    }


    public override bool GetEligible()
    {
        return PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Magnetic)) == 1;
    }
}
