/*
 * Wires the credits layer's buttons on Start: the currency button opens the in-app store, the war
 * button opens pre-match, and the back button and the Escape key both play the back sound and pop
 * the top layer.
 */
using UnityEngine;

public class Credits : IInputReceivable
{
    private void Start()
    {
        RegisterButtonAction("MoreCoinsBtn", () =>
        {

        }, () =>
        {
            LayerOpener.OpenInAppStore("Credits_MoreCurrencyBtn", null);
        });

        RegisterButtonAction("BackBtn", () =>
        {

        }, () =>
        {
            BackAction();
        });

        RegisterButtonAction("GoToWarButton", () =>
        {

        }, () =>
        {
            LayerOpener.OpenPreMatch();
        });
    }

    private void BackAction()
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BackButtonPress.ToString());
        LayerManager.Instance.RemoveTopLayer();
    }

    public override bool OnEscapeKeyDown()
    {
        BackAction();
        return true;
    }
}
