/*
 * Opens yes/no pop-ups for missing currency, quitting and rewarded-video offers, each pushed on
 * top through LayerManager as a PopUp layer. The missing-currency path offers a video when
 * AdsMediator has one ready and the store otherwise. It logs an analytics event for each answer
 * and runs the caller's callback on refusal or after a watched video, or hands it to the store on
 * acceptance. For an accepted video the callback is parked in a static field and run by the
 * VideoFinished handler that the static constructor subscribes. The end-game video pop-ups report
 * the answer through a bool callback and keep refusal counts in PersistenceManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class DefaultPopUpsCaller
{
	/// <summary>
	/// Callback parked while an accepted video plays; HandleVideoFinished runs it once and clears
	/// it, and a second acceptance before the video ends replaces the first.
	/// </summary>
	private static Action mInsufCoinsCallback;

	static DefaultPopUpsCaller()
	{
		// Runs on first use of the class, so the video-finished handler is attached before any
		// pop-up can park a callback.
		AdsMediator.Instance.VideoFinished += HandleVideoFinished;
	}
	
	//*********** Common ***********
	public static void CallInsufDiamonds(string origin, Action callback = null)
	{
		CallInsufCurrency(Strings.PopUpTexts.INSUF_DIAMONDS_TITLE, Strings.PopUpTexts.INSUF_DIAMONDS_DESC, origin, callback);
	}
	
	public static void CallInsufCoins(string origin, Action callback = null)
	{
		CallInsufCurrency(Strings.PopUpTexts.INSUF_COINS_TITLE, Strings.PopUpTexts.INSUF_COINS_DESC, origin, callback);
	}
	
	/// <summary>
	/// Chooses the offer by IsVideoAvailable at call time; a no-op replaces a null callback so
	/// every branch below can invoke it without a check.
	/// </summary>
	private static void CallInsufCurrency(string title, string description, string origin, Action callback = null)
	{
		//Adjust callback for null values
		if(callback == null)
			callback = ()=>{};
		
		//Check offer video or navigate to store
		if(AdsMediator.Instance.IsVideoAvailable())
		{    			
			// The video offer keeps the given title but swaps in the video description; the
			// description argument is used only by the store offer.
			PopUpYesNoDatapack packet = new PopUpYesNoDatapack(title,
			                                                   Strings.PopUpTexts.WATCH_VIDEO_EARN_FREE_COINS_DESC,
			                                                   () => {
																		//Analytics: Video accepted
																		{
																			const string eventName = "InsufCurrency_OfferedVideo";
																			Dictionary<string, string> eventParams = new Dictionary<string, string>();
				                                              				eventParams.Add("Accepted", "Yes");
				                                             				FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
				                                      					}
				                                      					//Analytics: Video watched
																		{
				                                              				const string eventName = "WatchedVideo";
				                                              				Dictionary<string, string> eventParams = new Dictionary<string, string>();
				                                              				eventParams.Add("Origin", origin);
				                                             				FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
				                                      					}
																		
																		// Stored instead of invoked, so the caller continues
																		// only after AdsMediator raises VideoFinished.
																		mInsufCoinsCallback = callback;
																		AdsMediator.Instance.ShowVideo();
																	},
																	() => {
																		//Analytics: Video refused
																		const string eventName = "InsufCurrency_OfferedVideo";
																		Dictionary<string, string> eventParams = new Dictionary<string, string>();
																		eventParams.Add("Accepted", "No");
																		FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
																		
																		// Refusing either offer continues the caller at
																		// once.
																		callback.Invoke();
																	},
																	true);
			
			//Pick overlay
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp,
											    true,
											    packet,
											    false,
											    true);
		}
		else
		{
			PopUpYesNoDatapack packet = new PopUpYesNoDatapack(title,
			                                                   description,
			                                                   () => {
																		//Analytics: Store accepted
																		{
																			const string eventName = "InsufCurrency_OfferedStore";
																			Dictionary<string, string> eventParams = new Dictionary<string, string>();
				                                              				eventParams.Add("Accepted", "Yes");
				                                             				FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
				                                      					}
																		
																		// On acceptance the callback goes to the store as
																		// its close callback instead of being run here.
																		LayerOpener.OpenInAppStore(origin, callback);
																	},
																	() => {
																		//Analytics: Store refused
																		const string eventName = "InsufCurrency_OfferedStore";
																		Dictionary<string, string> eventParams = new Dictionary<string, string>();
																		eventParams.Add("Accepted", "No");
																		FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
																		
																		callback.Invoke();
																	},
																	true);
			
			//Pick overlay
			LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp,
											    true,
											    packet,
											    false,
											    true);
		}
	}
	
	/// <summary>
	/// Handles every finished video, including ones started from the store or the end-game offers;
	/// with no parked callback it does nothing.
	/// </summary>
	private static void HandleVideoFinished(object sender, System.EventArgs e)
	{
		if(mInsufCoinsCallback != null)
		{
			mInsufCoinsCallback.Invoke();
			mInsufCoinsCallback = null;
		}
	}
	
	//*********** Special ***********
	
	public static void CallQuitGame()
	{
		// Only the yes answer acts, quitting the application; no leaves the game running.
		PopUpYesNoDatapack packet = new PopUpYesNoDatapack(Strings.PopUpTexts.QUIT_GAME_TITLE,
		                                                   Strings.PopUpTexts.QUIT_GAME_DESC,
		                                                   () => {
																	//Terminate execution
																	Application.Quit();
																},
																() => {
																	//Do nothing
																},
																true);
		
		//Pick overlay
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, packet, false, true);
	}

	/// <summary>
	/// Accepting resets RefusedVideoCount to 0 and refusing increments it, so only refusals in a
	/// row count; e.g. with a limit of 3, refuse, refuse, accept, refuse leaves the count at 1.
	/// Each refusal also sets VideoPopupEnabled to 0.
	/// </summary>
	public static void CallVideoPopUp(Action<bool> answer)
	{
		PopUpYesNoDatapack packet = new PopUpYesNoDatapack(Strings.PopUpTexts.WATCH_VIDEO_EARN_FREE_COINS_TITLE,
		                                                   Strings.PopUpTexts.WATCH_VIDEO_EARN_FREE_COINS_DESC,
		                                                   () => {
																//Analytics: Video accepted
																const string eventName = "WatchedVideo";
																Dictionary<string, string> eventParams = new Dictionary<string, string>();
																eventParams.Add("Origin", "EndGameOffer");
																FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
				
																// answer(true) follows ShowVideo in the same
																// handler, without waiting for VideoFinished.
																AdsMediator.Instance.ShowVideo();

																//Discard disabling
																PersistenceManager.Instance.SetInt("RefusedVideoCount", 0);
																
																answer.Invoke(true);
																},
																() => {
																	//Keep count and set disabled popup for this session
																	PersistenceManager.Instance.IncInt("RefusedVideoCount", 1);
																	PersistenceManager.Instance.SetInt("VideoPopupEnabled", 0);
																   
																	// Checked after the increment, so the refusal that
																	// reaches REFUSE_VIDEO_DISABLE_COUNT is the one that
																	// sets the permanent flag and logs the event.
																	if(PersistenceManager.Instance.GetInt("RefusedVideoCount") >= Constantes.REFUSE_VIDEO_DISABLE_COUNT)
																	{
																		PersistenceManager.Instance.SetInt("VideoPopupDisabledForever", 1);
																		
																		//Analytics: Video disabled
																		const string eventName = "VideoOfferDisabled";
																		Dictionary<string, string> eventParams = new Dictionary<string, string>();
																		// Logged with the lifetime watched-video total read
																		// from PersistenceManager.
																		eventParams.Add("TotalVideosEverWatched", PersistenceManager.Instance.GetInt("TotalVideosEverWatched").ToString());
																		FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
																	}
																	
																	answer.Invoke(false);
																},
																true);
		
		//Pick overlay
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, packet, false, true);
	}
	
	/// <summary>
	/// Same accept path as CallVideoPopUp minus the counter reset; refusing here changes no
	/// persisted counters.
	/// </summary>
	public static void CallAnotherVideoPopUp(Action<bool> answer)
	{
		PopUpYesNoDatapack packet = new PopUpYesNoDatapack(Strings.PopUpTexts.WATCH_ANOTHER_VIDEO_TITLE,
		                                                   Strings.PopUpTexts.WATCH_ANOTHER_VIDEO_DESC,
		                                                   () => {
																//Analytics: Video accepted
																const string eventName = "WatchedVideo";
																Dictionary<string, string> eventParams = new Dictionary<string, string>();
																// Logs the same EndGameOffer origin as
																// CallVideoPopUp, so both offers share one analytics
																// origin.
																eventParams.Add("Origin", "EndGameOffer");
																FlurryMultiplatformWrapper.LogEventWithParameters(eventName, eventParams, false);
				
																AdsMediator.Instance.ShowVideo();
																
																answer.Invoke(true);
																},
																() => {
																	answer.Invoke(false);
																},
																true);
		
		//Pick overlay
		LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.PopUp, true, packet, false, true);
	}
}
