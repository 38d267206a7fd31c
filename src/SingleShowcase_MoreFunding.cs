/*
 * Always eligible, so it is kept whenever it is present; clicking opens the in-app store.
 */
using UnityEngine;

public class SingleShowcase_MoreFunding : AbstractSingleShowcase
{
    public override System.Action GetClickAction()
    {
        return StoreOpener.OpenInAppStore;
    }


    public override bool GetEligible()
    {
        return true;
    }
}
