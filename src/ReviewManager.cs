using UnityEngine;

public static class ReviewManager
{
    /// <summary>
    /// Set when the review link is opened, and cleared only by GetAndResetJustTouchedReviewBtn.
    /// </summary>
    private static bool mJustTouchedReviewBtn = false;

    /// <summary>
    /// Funcao deve ser chamada depois de ler os valores setados
    /// desta classe
    /// Apos ler os valores, serao setadas para false
    /// </summary>
    public static bool GetAndResetJustTouchedReviewBtn()
    {
        var valueToReturn = mJustTouchedReviewBtn;
        mJustTouchedReviewBtn = false;

        return valueToReturn;
    }

    private static void OpenReviewURL()
    {
        // Set before the URL opens so the caller can tell, once the app regains focus, that the
        // user just went to review.
        mJustTouchedReviewBtn = true;

        PostLevelUpActionManager.TryLogEvent("ClickedReview");
        Application.OpenURL("http://services.example/redirectme.php?appAlias=TANK_INVADERS");

        // Review realizado
        // Nunca mais pegar na popup de review
        PersistenceManager.Instance.SetInt("IsShowReviewDeactivated", 1);

    } // OpenReviewURL()

    public static bool IsReviewNotificationActive()
    {
        // The notification needs the global flag off and its own flag set; a stored zero for
        // either hides it.
        return PersistenceManager.Instance.GetInt("IsShowReviewDeactivated") == 0 &&
               PersistenceManager.Instance.GetInt("ShowReviewNotif") == 1;

    } // IsReviewNotificationActive()

    public static void ClickedReviewNotification()
    {
        OpenReviewURL();

    } // ClickedReviewNotification()

    public static void ClosedReviewNotification()
    {
        // Hides the notification only; the popup and the global flag are left as they are.
        PersistenceManager.Instance.SetInt("ShowReviewNotif", 0);

    } // ClosedReviewNotification()

    public static bool IsReviewPopUpActive()
    {
        return PersistenceManager.Instance.GetInt("IsShowReviewDeactivated") == 0 &&
               PersistenceManager.Instance.GetInt("IsPopUpShowReviewActivated") == 1;

    } // IsReviewPopUpActive()

    public static void ReviewPopUpYesTouched()
    {
        OpenReviewURL();

    } // ReviewPopUpYesTouched()

    public static void ReviewPopUpAskMeLaterTouched()
    {
        // Clears only the popup flag, so the notification can still show and the popup can return
        // if the flag is set to 1 again.
        PersistenceManager.Instance.SetInt("IsPopUpShowReviewActivated", 0);

    } // ReviewPopUpAskMeLaterTouched()

    public static void ReviewPopUpDontAskAgainTouched()
    {
        // Usuario nunca mais quer fazer o review
        PersistenceManager.Instance.SetInt("IsShowReviewDeactivated", 1);

    } // ReviewPopUpDontAskAgainTouched()

} // ReviewManager
