/*
 * Mission row on the pause screen that shows either a completed sprite or a progress text, sharing
 * one character width dictionary across all its instances.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseMissionBehavior : AbstractMissionBehaviour 
{
	public GameObject ProgressRoot;
	public GameObject MissionCompleteSprite;
	public GameObject ProgressText;
	
	private static bool sCreatedCharactersLengthDic = false;
	private static Dictionary<char, float> sCharactersLengthDictionary = null;
	
	protected override void OnSetMissionData(Missions.Mission mission)
	{
		if(!sCreatedCharactersLengthDic)
		{
			sCreatedCharactersLengthDic = true;			
			// Built on the first call and reused afterwards.
			sCharactersLengthDictionary = Util.CreateCharactersLengthDictionary(mDescriptionText);
		}

		MissionCompleteSprite.SetActive(mission.Complete);
		ProgressRoot.SetActive(!mission.Complete);
		
		// The target alone decides the k form for both numbers: current 1500 of 2500 shows
		// "1k/2k", current 500 of 2500 shows "0k/2k", and 500 of 1000 shows "500/1000".
		string missionValueText = (mission.GetTargetValue() > 1000)? Mathf.FloorToInt((float)(mission.GetCurrentValue()/1000)).ToString() + "k" : mission.GetCurrentValue().ToString();
		string missionGoal = (mission.GetTargetValue() > 1000)? Mathf.FloorToInt((float)(mission.GetTargetValue()/1000)).ToString() + "k" : mission.GetTargetValue().ToString();
		ProgressText.GetComponent<tk2dTextMesh>().text = missionValueText + "/" + missionGoal;
		ProgressText.GetComponent<tk2dTextMesh>().Commit();
	}
	
	protected override Dictionary<char, float> GetCharactersLengthDictionary()
	{
		return sCharactersLengthDictionary;
	}
	
	protected override float GetMaxLineLength()
	{
		return 1.094625f;
	}
}
