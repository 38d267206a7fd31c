/*
 * Base for a mission display: Awake caches the description text mesh and one text mesh per price
 * object, then calls the OnAwake hook. SetMissionData runs the OnSetMissionData hook and fits the
 * description with Util.FormatTk2dText, using the subclass's character widths and maximum line
 * length. It then stores the converted gold reward, writes it to every price text, and shows the
 * complete or incomplete background.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class AbstractMissionBehaviour : MonoBehaviour 
{
	public int RewardValue { get; private set; }
	
	public GameObject DescriptionObj;
	public GameObject BGCompleteObj;
	public GameObject BGIncompleteObj;
	public GameObject[] PriceTextObjs;
	
	protected tk2dTextMesh mDescriptionText;
	protected tk2dTextMesh[] mPriceTexts;
	
	protected virtual void OnAwake()
	{
	}

	private void Awake()
	{
		mDescriptionText = DescriptionObj.GetComponent<tk2dTextMesh>();
		mPriceTexts = PriceTextObjs.Select((GameObject priceObj) => { return priceObj.GetComponent<tk2dTextMesh>(); }).ToArray();
		
		OnAwake();
	}
	
	protected virtual void OnSetMissionData(Missions.Mission mission)
	{
	}
	
	public void SetMissionData(Missions.Mission mission)
	{
		// Runs before the formatting below because subclasses build their character width
		// dictionary here.
		OnSetMissionData(mission);

		string text = mission.FinalDescription;
		//Shrink/shift if necessary
		text = Util.FormatTk2dText(mDescriptionText, GetMaxLineLength(), text, GetCharactersLengthDictionary());
		mDescriptionText.text = text;
		mDescriptionText.Commit();

		RewardValue = CurrencyController.ModificateValue(mission.GoldReward);

		BGCompleteObj.SetActive(mission.Complete);
		BGIncompleteObj.SetActive(!mission.Complete);

		UpdateGoldText();
	}
	
	protected void UpdateGoldText()
	{
		mPriceTexts.ForEach((tk2dTextMesh priceText) => 
		                    {
									priceText.text = RewardValue.ToString();
									priceText.Commit();
								});
	}
	
	protected abstract Dictionary<char, float> GetCharactersLengthDictionary();
	protected abstract float GetMaxLineLength();
}
