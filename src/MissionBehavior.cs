/*
 * Mission row that shows either a completed marker or a skip option, with its own line length and
 * character widths for description formatting.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionBehavior : AbstractMissionBehaviour 
{
	public GameObject MissionCompleteRoot;
	public GameObject SkipMissionRoot;
	public GameObject RewardTextObj;
	
	private static bool sCreatedCharactersLengthDic = false;
	private static Dictionary<char, float> sCharactersLengthDictionary = null;
	
	public tk2dTextMesh RewardText { get { return RewardTextObj.GetComponent<tk2dTextMesh>(); } }
	
	protected override void OnAwake()
	{
	}
	
	protected override void OnSetMissionData(Missions.Mission mission)
	{
		// Static, so the width dictionary is built once from the first instance's description mesh
		// and shared by all rows of this class.
		if(!sCreatedCharactersLengthDic)
		{
			sCreatedCharactersLengthDic = true;			
			sCharactersLengthDictionary = Util.CreateCharactersLengthDictionary(mDescriptionText);
		}

		MissionCompleteRoot.SetActive(mission.Complete);
		SkipMissionRoot.SetActive(!mission.Complete);
	}
	
	protected override Dictionary<char, float> GetCharactersLengthDictionary()
	{
		return sCharactersLengthDictionary;
	}
	
	protected override float GetMaxLineLength()
	{
		return 1.169875f;
	}
}
