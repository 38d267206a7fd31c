using System.Collections.Generic;

public class StoreDataPack
{
    // ------------------------------
    public List<KeyValuePair<string, int>> LabelIndexList;
    public string ScreenName;

    // ------------------------------
    public System.Action CloseCallback { get; private set; }

    // ------------------------------
    public StoreDataPack(List<KeyValuePair<string, int>> labelIndexList, string screenName, System.Action closeCallback = null)
    {
        LabelIndexList = labelIndexList;
        ScreenName = screenName;
        // CloseCallback may be null when omitted, and cannot be replaced after construction.
        CloseCallback = closeCallback;
    }
}
