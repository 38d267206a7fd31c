// Stand-in for the AdColony SDK's static AdColony class (its Unity plugin's API). It never has a video to show:
// no zone is ever available, and asking to show one answers false at once.
using UnityEngine;

public static class AdColony
{
	public delegate void VideoFinishedDelegate(bool ad_was_shown);

	public delegate void V4VCResultDelegate(bool success, string name, int amount);

	public static VideoFinishedDelegate OnVideoFinished;

	public static V4VCResultDelegate OnV4VCResult;

	public static void Configure(string app_version, string app_id, params string[] zone_ids)
	{
		Debug.Log("AdColony: configured " + app_id + " with " + zone_ids.Length + " zone(s), none has a video");
	}

	public static bool IsV4VCAvailable(string zone_id) { return false; }

	/// <summary>Answers whether the video started; here never.</summary>
	public static bool ShowV4VC(bool popup_result, string zone_id) { return false; }
}
