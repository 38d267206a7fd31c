/*
 * Wires the three review-prompt buttons. Each one reports its choice to ReviewManager, removes the
 * top layer, and only then runs the matching callback given to SetOptionsActions.
 */
using System;

public class ReviewPopUp : IInputReceivable
{
    public void SetOptionsActions(Action yesAction, Action laterAction, Action neverAction)
    {
        RegisterButtonAction("ButtonYes", () => { }, () =>
        {
            ReviewManager.ReviewPopUpYesTouched();
            LayerManager.Instance.RemoveTopLayer(false, true);
            yesAction();
        });
            
        RegisterButtonAction("ButtonAskMeLater", () => { }, () =>
        {
            ReviewManager.ReviewPopUpAskMeLaterTouched();
            LayerManager.Instance.RemoveTopLayer(false, true);
            laterAction();
        });
            
        RegisterButtonAction("ButtonDontAskAgain", () => { }, () =>
        {
            ReviewManager.ReviewPopUpDontAskAgainTouched();
            LayerManager.Instance.RemoveTopLayer(false, true);
            neverAction();
        });
    }
}
