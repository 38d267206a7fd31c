/*
 * Queues completed missions and shows them one at a time in a box that slides down, waits, and
 * slides back up. Update runs a four-state cycle: taking a mission sets the description and gold
 * text and starts the downward move. Each later state waits for mAnimationEnded, set by the move's
 * end event, before starting the next move. Missions that arrive mid-cycle wait in the queue.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionCompleteBox : MonoBehaviour 
{
#region CONSTS & STATICS
	
	/// <summary>
	/// Maximum line width passed to Util.FormatTk2dText when wrapping the description.
	/// </summary>
	const float MAX_LINE_LENGTH = 0.9931248f;
	
	const float COME_DOWN_TIME = 0.5f;
	const float WAIT_TIME = 1.5f;
	const float GO_UP_TIME = 0.5f;
	
#endregion
#region FIELDS

	/// <summary>
	/// Distance the box travels: down by OFFSET and back up by the same amount, so it ends where it
	/// started.
	/// </summary>
	readonly Vector3 OFFSET = new Vector3(0, 0.31f, 0);
	
	private List<Missions.Mission> mMissionQueue = new List<Missions.Mission>();
	
	private eUpdateStates mCurrentUpdateState = eUpdateStates.ProcessingQueue;
	private Missions.Mission mCurrentMission;
	private bool mAnimationEnded = false;

	public GameObject DescriptionObj;
	public GameObject GoldValueObj;

	private tk2dTextMesh mDescriptionTextMesh;
	private tk2dTextMesh mGoldValueTextMesh;

#endregion
#region METHODS
#region Event Handlers

		public void OnMissionComplete(Missions.Mission mission)
		{
			mMissionQueue.Add(mission);
			
			// The character width table is built once and shared through static fields, using the
			// first caller's description text mesh.
			if(!sCreatedCharactersLengthDic)
			{
				sCreatedCharactersLengthDic = true;
				sCharactersLengthDictionary = Util.CreateCharactersLengthDictionary(mDescriptionTextMesh);
			}
		}

#endregion	
#region Unity Methods
	
		static bool sCreatedCharactersLengthDic = false;
	
		static Dictionary<char, float> sCharactersLengthDictionary = null;
	
		void Awake()
		{
			mDescriptionTextMesh = DescriptionObj.GetComponent<tk2dTextMesh>();
			mGoldValueTextMesh = GoldValueObj.GetComponent<tk2dTextMesh>();
		}
	
		void Update()
		{
			switch( mCurrentUpdateState )
			{
			case eUpdateStates.ProcessingQueue:
				if( mMissionQueue.Count > 0 )
				{
					SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.MissionComplete.ToString());
					
					mCurrentMission = mMissionQueue[0];
					mMissionQueue.RemoveAt(0);
					
					string formattedDesc = mCurrentMission.FinalDescription;
					formattedDesc = Util.FormatTk2dText(mDescriptionTextMesh, MAX_LINE_LENGTH, formattedDesc, sCharactersLengthDictionary);
					mDescriptionTextMesh.text = formattedDesc;
					// The gold shown is GoldReward after CurrencyController.ModificateValue, not
					// the raw value.
					mGoldValueTextMesh.text = CurrencyController.ModificateValue(mCurrentMission.GoldReward).ToString();
				
					SwitchUpdateState(eUpdateStates.ShowingMission_ComingDown);
					
					CodeAnimationManager.GameobjectMovement move = new CodeAnimationManager.GameobjectMovement(
					        gameObject, transform.position, transform.position - OFFSET, COME_DOWN_TIME);
					move.AnimationEnded += HandleAnimationEnded;
					CodeAnimationManager.Instance.AddAnimation(move);
				}
				break;
			case eUpdateStates.ShowingMission_ComingDown:
				if( mAnimationEnded )
				{
					// Clears the flag before starting the next move so the previous move's end
					// isn't counted twice.
					mAnimationEnded = false;
					
					SwitchUpdateState(eUpdateStates.ShowingMission_Waiting);
					
					// A move from the current position to itself acts as a WAIT_TIME timer that
					// raises the same end event.
					CodeAnimationManager.GameobjectMovement move = new CodeAnimationManager.GameobjectMovement(
						gameObject, transform.position, transform.position, WAIT_TIME);
					
					move.AnimationEnded += HandleAnimationEnded;
					CodeAnimationManager.Instance.AddAnimation(move);
				}
				break;
			case eUpdateStates.ShowingMission_Waiting:
				if( mAnimationEnded )
				{
					mAnimationEnded = false;
					
					SwitchUpdateState(eUpdateStates.ShowingMission_GoingUp);
					
					CodeAnimationManager.GameobjectMovement move = new CodeAnimationManager.GameobjectMovement(
						gameObject, transform.position, transform.position + OFFSET, GO_UP_TIME);
					
					move.AnimationEnded += HandleAnimationEnded;
					CodeAnimationManager.Instance.AddAnimation(move);
				}
				break;
			case eUpdateStates.ShowingMission_GoingUp:
				if( mAnimationEnded )
				{
					mAnimationEnded = false;
					
					// Returning to ProcessingQueue lets the next queued mission start on a later
					// frame.
					SwitchUpdateState(eUpdateStates.ProcessingQueue);
				}
				break;
			}
		}

		private void HandleAnimationEnded(object sender, System.EventArgs e)
		{
			mAnimationEnded = true;
		}

		private void SwitchUpdateState( eUpdateStates nextState )
		{
			mCurrentUpdateState = nextState;
		}

#endregion
#endregion
#region Types

enum eUpdateStates
{
	ProcessingQueue,
	ShowingMission_ComingDown,
	ShowingMission_Waiting,
	ShowingMission_GoingUp
}

#endregion

}
