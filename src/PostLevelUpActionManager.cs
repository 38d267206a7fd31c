/*
 * Logs one PostLevelUpAction analytics event with the given action name through the Flurry
 * wrapper, but only while WaitingAction is set. It then clears the flag, so later calls log
 * nothing until something sets it again.
 */
using System;
using System.Collections.Generic;

public static class PostLevelUpActionManager {

    public static bool WaitingAction = false;


    public static void TryLogEvent(String action)
    {
        if (WaitingAction)
        {
            String eventName = "PostLevelUpAction";
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("Action", action);
            FlurryMultiplatformWrapper.LogEventWithParameters(eventName, dictionary, false);

            WaitingAction = false;
        }
    }
}
