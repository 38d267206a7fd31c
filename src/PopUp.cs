/*
 * Fills in a modal pop-up from a data pack and wires up its buttons. OnDataPackReceived checks the
 * pack's concrete type, writes the title and body through SetTexts, hides the buttons that layout
 * does not use and registers actions on the others. Every registered action removes the top layer,
 * and so does the escape key. The four pack classes carry the texts plus the callbacks each layout
 * needs. A per-character width table and the width of the body text present at first use are
 * cached statically, and all pop-ups share them when formatting texts.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopUp : IInputReceivable
{
	//inner variables, non changeable
	private static Dictionary<char,float> sCharactersLength = null;

//scene variables, changeable in inspector
	public  GameObject 	TitleObj,
						TextObj,

						YesButtonObj,
						NoButtonObj,
						OkButtonObj,
						CancelButtonObj;
	
	private bool 		mActivated;

	private tk2dTextMesh mTitleText,
						mTextText;

	private static float sMaxLineLength;

	private Coroutine 	mAppearButtonCoroutine;

	void Awake()
	{
		mTitleText = TitleObj.GetComponent<tk2dTextMesh>();
		mTextText = TextObj.GetComponent<tk2dTextMesh>();
	}
	void OnDestroy()
	{
		if(mAppearButtonCoroutine != null)
			AsyncManager.Stop(mAppearButtonCoroutine); 
	}
	/// <summary>
	/// Runs its body only for the first pop-up: whatever body text it holds then fixes
	/// sMaxLineLength, and every later pop-up reuses that width.
	/// </summary>
	private void CreateCharactersDic()
	{
		if(sCharactersLength == null)
		{
			sMaxLineLength = mTextText.GetEstimatedMeshBoundsForString(mTextText.text).size.x;
			sCharactersLength = new Dictionary<char, float>();
			sCharactersLength = Util.CreateCharactersLengthDictionary(mTextText);
		}
	}
	public override void OnDataPackReceived (object dataPack)
	{
		CreateCharactersDic ();
		if(dataPack is PopUpOkDatapack)
		{
			PopUpOkDatapack okDataPack = dataPack as PopUpOkDatapack;
			SetTexts(okDataPack.Title, okDataPack.Text);
			YesButtonObj.SetActiveRecursively(false);
			NoButtonObj.SetActiveRecursively(false);
			CancelButtonObj.SetActiveRecursively(false);
			// The caller's OK action runs before the pop-up layer is removed.
			RegisterButtonAction(OkButtonObj.name, () => {return;},() =>
			{
				okDataPack.OkAction();
				LayerManager.Instance.RemoveTopLayer(false, true);
			});
		}
		else if(dataPack is PopUpYesNoDatapack)
		{
			PopUpYesNoDatapack yesNoDataPack = dataPack as PopUpYesNoDatapack;
			SetTexts(yesNoDataPack.Title, yesNoDataPack.Text);
			OkButtonObj.SetActiveRecursively(false);
			CancelButtonObj.SetActiveRecursively(false);
			// RemovalFirst makes the Yes and No actions run after this pop-up is already off the
			// layer stack; otherwise they run first and the layer is removed afterwards.
			if(yesNoDataPack.RemovalFirst)
			{
				RegisterButtonAction(YesButtonObj.name, () => {return;},() =>
				{
					LayerManager.Instance.RemoveTopLayer(false, true);
					yesNoDataPack.YesAction();
				});
				RegisterButtonAction(NoButtonObj.name, () => {return;},() =>
				{
					LayerManager.Instance.RemoveTopLayer(false, true);
					yesNoDataPack.NoAction();
				});
			}
			else
			{
				RegisterButtonAction(YesButtonObj.name,() => {return;},() =>
				{
					yesNoDataPack.YesAction();
					LayerManager.Instance.RemoveTopLayer(false, true);
				});
				RegisterButtonAction(NoButtonObj.name, () => {return;},() =>
				{
					yesNoDataPack.NoAction();
					LayerManager.Instance.RemoveTopLayer(false, true);
				});
			}
		}
		else if(dataPack is PopUpCancelDatapack)
		{
			PopUpCancelDatapack cancelDataPack = dataPack as PopUpCancelDatapack;
			SetTexts(cancelDataPack.Title, cancelDataPack.Text);
			// All four buttons start hidden; Cancel is shown after ButtonAppearDelay seconds,
			// which defaults to 0.
			YesButtonObj.SetActiveRecursively(false);
			NoButtonObj.SetActiveRecursively(false);
			OkButtonObj.SetActiveRecursively(false);
			CancelButtonObj.SetActiveRecursively(false);
			// The handle is kept so OnDestroy can stop the delayed show if the pop-up is destroyed
			// before it fires.
			mAppearButtonCoroutine = AsyncManager.ExecuteAction(null, cancelDataPack.ButtonAppearDelay, () => 
				{
					CancelButtonObj.SetActiveRecursively(true);
				});
			RegisterButtonAction(CancelButtonObj.name,() => {return;} ,() =>
			{
				cancelDataPack.CancelAction();
				LayerManager.Instance.RemoveTopLayer(false, true);
			});
		}
		else if(dataPack is PopUpNoButtonDatapack)
		{
			// No button action is registered here; the escape key still closes this pop-up.
			PopUpNoButtonDatapack noButtonDataPack = dataPack as PopUpNoButtonDatapack;
			SetTexts(noButtonDataPack.Title, noButtonDataPack.Text);
			YesButtonObj.SetActiveRecursively(false);
			NoButtonObj.SetActiveRecursively(false);
			OkButtonObj.SetActiveRecursively(false);
			CancelButtonObj.SetActiveRecursively(false);
		}
	}
	private void SetTexts(string title, string text)
	{
		mTitleText.text = Util.FormatTk2dText(mTitleText, sMaxLineLength, title, sCharactersLength);
		mTitleText.Commit();
		mTextText.text = Util.FormatTk2dText(mTextText, sMaxLineLength, text, sCharactersLength);
		mTextText.Commit();
	}
	/// <summary>
	/// Always consumes the escape key and closes the pop-up without running any of the pack's
	/// callbacks.
	/// </summary>
	public override bool OnEscapeKeyDown ()
	{
		LayerManager.Instance.RemoveTopLayer(false, true);
		return true;
	}
}

public abstract class PopUpAbstractDatapack
{
	public string Title,
				  Text;
	public PopUpAbstractDatapack (string title, string text)
	{
		Title = title;
		Text = text;
	}
}
public class PopUpCancelDatapack : PopUpAbstractDatapack
{
	private const float DEFAULT_DELAY = 0f;

	public System.Action	CancelAction;
	public float ButtonAppearDelay;

	public PopUpCancelDatapack (string title, string text, System.Action cancelAction, float buttonAppearDelay = DEFAULT_DELAY) : base(title, text)
	{
		CancelAction = cancelAction;
		ButtonAppearDelay = buttonAppearDelay;

	}
}
public class PopUpOkDatapack : PopUpAbstractDatapack
{
	public System.Action	OkAction;

	public PopUpOkDatapack (string title, string text, System.Action okAction) : base(title, text)
	{
		OkAction = okAction;
		
	}
}
public class PopUpYesNoDatapack : PopUpAbstractDatapack
{
	public System.Action		YesAction,
								NoAction;
	/// <summary>
	/// True closes the pop-up before the Yes or No action runs; false runs the action first.
	/// </summary>
	public bool					RemovalFirst;
	public PopUpYesNoDatapack (string title, string text, System.Action yesAction, System.Action noAction, bool removalFirst = false) : base(title, text)
	{
		YesAction = yesAction;
		NoAction = noAction;
		RemovalFirst = removalFirst;
	}
}
public class PopUpNoButtonDatapack : PopUpAbstractDatapack
{
	public PopUpNoButtonDatapack (string title, string text) : base(title, text)
	{
	}
}
