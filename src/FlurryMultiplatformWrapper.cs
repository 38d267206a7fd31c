using System.Collections.Generic;

public static class FlurryMultiplatformWrapper
{
    public static void StartSession(string apiKey_ios, string apiKey_android, string apiKey_wp8)
    {
        #if UNITY_ANDROID
        FlurryAndroid.onStartSession(apiKey_android);
        #elif UNITY_WP8
        FlurryPlugin.Start(apiKey_wp8);
        #endif
    }

    public static void LogEvent(string eventName, bool isTimed = false)
    {
        #if UNITY_ANDROID
        FlurryAndroid.logEvent(eventName, isTimed);
        #elif UNITY_WP8
        FlurryPlugin.LogEvent(eventName, isTimed);
        #endif

        DebugLogEvent(eventName, new Dictionary<string, string>());
    }

    public static void LogEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed = false)
    {
        #if UNITY_ANDROID
        FlurryAndroid.logEvent(eventName, parameters, isTimed);
        #endif

        DebugLogEvent(eventName, parameters);
    }

    private static void DebugLogEvent(string eventName, Dictionary<string, string> parameters)
    {
    }
}
