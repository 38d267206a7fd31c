/*
 * Handles the store screen's bottom Play and Back buttons and the Escape key. Play reads a
 * persisted unlock flag: when it is set, the pre-match screen opens; otherwise two layers are
 * popped and the match starts directly. Back and Escape both run BackAction, which plays a sound
 * and pops three layers. The receiver reports a layer below it and a fixed input priority of 2.
 */
using UnityEngine;

public class Store04_BottomButtons : IInputReceivable
{
    // ------------------------------
    protected override void OnDidStart()
    {
        RegisterButtonAction("Play", () =>
        {
        }, () =>
        {
            // The key is the prefix joined with the Nuclear consumable type's name, and only a
            // stored value of exactly 1 counts as unlocked; any other value takes the else branch.
            if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Nuclear)) == 1)
            {
                LayerOpener.OpenPreMatch();

            }
            else
            {
                // Both pops run without animation, so the two layers disappear at once before the
                // match starts.
                LayerManager.Instance.RemoveTopLayer(useAnimation: false, wasClosingCurrently: true);
                LayerManager.Instance.RemoveTopLayer(useAnimation: false, wasClosingCurrently: true);
                LayerOpener.StartMatch();
            }
        });

        RegisterButtonAction("Back", () =>
        {
        }, () =>
        {
            BackAction();
        });
    }

    // ------------------------------
    void BackAction()
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BackButtonPress.ToString(), false, false, .9f, 1.1f);

        LayerManager.Instance.RemoveTopLayer(useAnimation: false, wasClosingCurrently: true);
        LayerManager.Instance.RemoveTopLayer(useAnimation: false, wasClosingCurrently: true);
        // Only this third removal animates, so the visible transition plays on the last layer
        // closed.
        LayerManager.Instance.RemoveTopLayer(useAnimation: true, wasClosingCurrently: true);
    }

    // ------------------------------
    public override bool OnEscapeKeyDown()
    {
        BackAction();
        return true;
    }

    // ------------------------------
    protected override bool GetHasLayerBelow()
    {
        return true;
    }

    // ------------------------------
    public override bool TryGetInputPriority(out int inputPriority)
    {
        // The priority is always reported with true, so this receiver always takes part in input
        // ordering.
        inputPriority = 2;
        return true;
    }
}
