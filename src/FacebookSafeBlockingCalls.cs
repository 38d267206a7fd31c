/*
 * Login/logout and share are static calls that take score and wave arguments, yet each only writes
 * a warning that Facebook is disabled and returns.
 */
using UnityEngine;

public class FacebookSafeBlockingCalls
{
    #region Login/Logout
    private static bool mClosedLoginBlockingPopUp = false;

    public static void LoginLogout(bool shareOnLoginSuccess = false, int score = 0, int wave = 0)
    {
        Debug.LogWarning("Facebook está desativado atualmente.");
    }
    #endregion

    #region Share
    private static bool mClosedLogoutBlockingPopUp;
	
    private static bool mClosedShareBlockingPopUp;

    public static void Share(int score = 0, int wave = 0)
    {
        Debug.LogWarning("Facebook está desativado atualmente.");
    }
    #endregion
}
