using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The root of a screen layer. Its child ITouchables are bound by GameObject name to the actions
/// given to RegisterButtonAction; InputManager hands it the touches that land on them, and
/// LayerManager tells it of its data pack, its start and its appearing and leaving effects.
/// </summary>
public abstract class IInputReceivable : MonoBehaviour
{
	/// <summary>
	/// What a touchable runs when a finger goes down on it, and when the finger lifts over it.
	/// </summary>
	private class ButtonAction
	{
		public Action OnPressed;
		public Action OnReleased;
	}

	private readonly Dictionary<string, ButtonAction> mButtonActions = new Dictionary<string, ButtonAction>();

	private List<ITouchable> mTouchables;

	/// <summary>
	/// Every touchable under this root, inactive ones included. Gathered on first use, and again by
	/// OnLayerChanged once the root has added or removed children.
	/// </summary>
	private List<ITouchable> Touchables
	{
		get
		{
			if (mTouchables == null)
			{
				OnLayerChanged();
			}
			return mTouchables;
		}
	}

	/// <summary>
	/// Whether the layer opened just above this one takes the input together with it.
	/// </summary>
	internal bool HasLayerAbove { get { return GetHasLayerAbove(); } }

	/// <summary>
	/// Whether the layer just below this one takes the input together with it.
	/// </summary>
	internal bool HasLayerBelow { get { return GetHasLayerBelow(); } }

	/// <summary>
	/// Binds the touchables of that name: onPressed runs when a finger goes down on one, onReleased
	/// when the finger lifts over it again. A second call for the same name replaces the actions.
	/// </summary>
	protected void RegisterButtonAction(string touchableName, Action onPressed, Action onReleased)
	{
		ButtonAction buttonAction = new ButtonAction();
		buttonAction.OnPressed = onPressed;
		buttonAction.OnReleased = onReleased;
		mButtonActions[touchableName] = buttonAction;
	}

	/// <summary>
	/// A disabled touchable still takes the touches that land on it, but runs no action.
	/// </summary>
	protected void SetITouchableEnabled(string touchableName, bool enabled)
	{
		foreach (ITouchable touchable in Touchables)
		{
			if (touchable != null && touchable.name == touchableName)
			{
				touchable.IsITouchableEnabled = enabled;
			}
		}
	}

	protected void SetAllITouchablesEnabled(bool enabled)
	{
		foreach (ITouchable touchable in Touchables)
		{
			if (touchable != null)
			{
				touchable.IsITouchableEnabled = enabled;
			}
		}
	}

	/// <summary>
	/// Gathers the touchables again, after the root copied or destroyed children that hold some.
	/// </summary>
	protected void OnLayerChanged()
	{
		mTouchables = new List<ITouchable>(GetComponentsInChildren<ITouchable>(true));
	}

	//================================================
	// CALLED BY LAYERMANAGER AND INPUTMANAGER
	//================================================

	/// <summary>
	/// Called by LayerManager once, on the frame after the layer was opened, when its Start has run.
	/// </summary>
	internal void DidStart()
	{
		OnDidStart();
	}

	/// <summary>
	/// The touchable of this layer that owns the collider, or null.
	/// </summary>
	internal ITouchable GetTouchable(Collider collider)
	{
		ITouchable touchable = collider.GetComponent<ITouchable>();
		return touchable != null && Touchables.Contains(touchable) ? touchable : null;
	}

	internal void HandleTouchBegan(ITouchable touchable)
	{
		if (!touchable.IsITouchableEnabled)
		{
			return;
		}

		touchable.OnTouchBegan();

		ButtonAction buttonAction;
		if (mButtonActions.TryGetValue(touchable.name, out buttonAction))
		{
			buttonAction.OnPressed();
		}
	}

	/// <summary>
	/// The finger that went down on the touchable moved between these two screen points. On the
	/// layer's scrolled list (a touchable in it, or the list itself) it drags the list; true then.
	/// </summary>
	internal bool HandleTouchMoved(ITouchable touchable, Vector3 from, Vector3 to)
	{
		ScrollingArea scrollingArea = GetComponentInChildren<ScrollingArea>();
		if (scrollingArea == null || !touchable.transform.IsChildOf(scrollingArea.transform))
		{
			return false;
		}

		scrollingArea.Drag(from, to);
		return true;
	}

	/// <summary>
	/// released: the finger lifted over the touchable it went down on, so its action runs.
	/// </summary>
	internal void HandleTouchEnded(ITouchable touchable, bool released)
	{
		if (!touchable.IsITouchableEnabled)
		{
			return;
		}

		touchable.OnTouchEnded();

		ButtonAction buttonAction;
		if (released && mButtonActions.TryGetValue(touchable.name, out buttonAction))
		{
			buttonAction.OnReleased();
		}
	}

	//================================================
	// OVERRIDABLE
	//================================================

	/// <summary>
	/// Called on the frame after the layer was opened, once its Start has run.
	/// </summary>
	protected virtual void OnDidStart()
	{
	}

	/// <summary>
	/// Returns whether the layer handled the key; the layers below it are not asked then.
	/// </summary>
	public virtual bool OnEscapeKeyDown()
	{
		return false;
	}

	/// <summary>
	/// The data pack given to LayerManager.AddLayerOnTop, handed over right after the layer opens.
	/// </summary>
	public virtual void OnDataPackReceived(object dataPack)
	{
	}

	/// <summary>
	/// The layer starts coming into view (removing false) or leaving it (removing true): when it is
	/// opened or closed, and when a full-screen layer above it closes or opens.
	/// </summary>
	public virtual void OnLayerEffectStarted(bool removing)
	{
	}

	public virtual void OnLayerEffectFinished(bool removing)
	{
	}

	/// <summary>
	/// True when the layer opened just above this one is part of the same screen and takes the
	/// input with it.
	/// </summary>
	protected virtual bool GetHasLayerAbove()
	{
		return false;
	}

	protected virtual bool GetHasLayerBelow()
	{
		return false;
	}

	/// <summary>
	/// Among the layers of one screen, the touches go first to the one of highest priority. A layer
	/// that gives none counts as 0.
	/// </summary>
	public virtual bool TryGetInputPriority(out int inputPriority)
	{
		inputPriority = 0;
		return false;
	}
}
