/*
 * Shows a countdown to the next free mission and switches the UI between the paid and the free
 * mission-generation states. RecalculateMissionTimer rebuilds the remaining time from a saved
 * start timestamp and the current clock, so Awake, resume from pause and an outside reset all call
 * it. Update then counts it down each frame. ActivateTimer and DeactivateTimer set the same three
 * objects in opposite directions and stop or start a pulsing scale animation on the free button,
 * while mTimerActive records which state is showing.
 */
using UnityEngine;

public class MissionTimerBehaviour : MonoBehaviour {

	public GameObject NextFreeMissionBalloonRootObj;
	public GameObject GenerateMissionPriceRootObj;
	public GameObject GenerateMissionFreeObj;
	public GameObject ButtonOnlyRootObj;

	private tk2dTextMesh	mTimerTextMesh;
	
	private float mTimeLeft;
	private bool mTimerActive;

	/// <summary>
	/// Keyframes scale the button from 1.0 to 1.1 and back to 1.0 at times 0, 0.5 and 1.0.
	/// </summary>
	private NewCodeAnimationManager.NewGameobjectAbsoluteScaleAnimation mFreeMissionScalingAnim =
		new NewCodeAnimationManager.NewGameobjectAbsoluteScaleAnimation(
			new float[]{0, 0.5f, 1.0f}, 
			new System.ValueType[]{(Vector3.one * 1.0f), (Vector3.one * 1.1f), (Vector3.one * 1.0f)}, 
			(Vector3.one * 1.0f));

	// Use this for initialization
	void Awake ()
	{
		mTimerTextMesh = GetComponent<tk2dTextMesh>();
		RecalculateMissionTimer();
	}

	private void RecalculateMissionTimer()
	{
		//Calculate if the mission should be available
		long timestampInSecondsWhenMissionTimerStarted = long.Parse(PersistenceManager.Instance.GetString("TimestampInSecondsWhenMissionTimerStarted"));
		long nowInSeconds = Util.TicksToSeconds(System.DateTime.Now.Ticks);
		// At exactly MISSION_TIMER seconds elapsed the timer still activates with 0 left, and the
		// next Update deactivates it.
		long secondsPassedSinceLastMissionGeneration = nowInSeconds - timestampInSecondsWhenMissionTimerStarted;
		
		//if the timer is still running
		if(secondsPassedSinceLastMissionGeneration <= Constantes.MISSION_TIMER)
		{
			//Start mission timer
			ActivateTimer();
			//Remove passed seconds
			mTimeLeft = Constantes.MISSION_TIMER - secondsPassedSinceLastMissionGeneration;
			//Refresh timer text
			RefreshTimerText();
		}
		else //if the mission is available
		{
			DeactivateTimer();
		}
	}
	
	private void RefreshTimerText()
	{
		int roundSeconds = Mathf.RoundToInt(mTimeLeft);
		// Splits the remaining seconds into hours, minutes and seconds, each padded to two digits;
		// e.g. 3725.4 gives 1 hour, (3725.4-3600)/60 = 2 minutes and 3725.4-3600-120 = 5 seconds,
		// shown as 01:02:05.
		long hours = (long)Mathf.FloorToInt(mTimeLeft / (60*60));
		long minutes = Mathf.FloorToInt((mTimeLeft - (hours*(60*60))) / 60);
		long seconds = Mathf.FloorToInt(mTimeLeft - (hours*60*60) - (minutes*60));
		mTimerTextMesh.text = (hours<10?"0":string.Empty) + hours + ":" + (minutes<10?"0":string.Empty) + minutes + ":" + (seconds<10?"0":string.Empty) + seconds;
	}

	private void ActivateTimer()
	{	
		mTimerActive = true;
		NextFreeMissionBalloonRootObj.SetActive(true);
		GenerateMissionPriceRootObj.SetActive(true);
		GenerateMissionFreeObj.SetActive(false);
		NewCodeAnimationManager.Instance.StopAndRemoveAnimation(mFreeMissionScalingAnim);
	}

	private void DeactivateTimer()
	{
		mTimerActive = false;
		NextFreeMissionBalloonRootObj.SetActive(false);
		GenerateMissionPriceRootObj.SetActive(false);
		GenerateMissionFreeObj.SetActive(true);
		NewCodeAnimationManager.Instance.ActivateAnimation(mFreeMissionScalingAnim, new object[]{ButtonOnlyRootObj}, false, true);
	}

	public bool GetFreeMissionAvailable()
	{
		return !mTimerActive;
	}
	public string GetTimer()
	{
		// Returns empty when no text mesh was found on this object.
		if(mTimerTextMesh != null){
			return mTimerTextMesh.text;
		}
		return string.Empty;
	}

	// Update is called once per frame
	void Update ()
	{
		if(mTimerActive)
		{
			// Clamped at zero so the equality test below can match once the countdown runs out.
			mTimeLeft = Mathf.Max(0, mTimeLeft-Time.deltaTime);
			RefreshTimerText();
			
			//Check for CompareTo instead of <= because of floating point math error
			if(mTimeLeft.CompareTo(0.0f) == 0)
			{
				DeactivateTimer();
			}
		}
	}

	private void OnApplicationPause (bool value)
	{
		// Acts only on resume (value false), so time spent in the background is read from the
		// clock rather than from frame deltas.
		if(!value)
		{
			RecalculateMissionTimer();
		}
	}

	public void OnMissionTimerReset()
	{
		RecalculateMissionTimer();
	}

	public void OnLayerWillBeRemoved()
	{
		// The manager keeps the pulse animation outside this object, so it is stopped here when
		// the layer goes away.
		NewCodeAnimationManager.Instance.StopAndRemoveAnimation(mFreeMissionScalingAnim);
	}
}
