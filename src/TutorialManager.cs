/*
 * Holds the tutorial phases and routes game events to them. SetGameLoop builds one phase per
 * TutorialPhase subclass found by reflection, passing each the game loop, and then decides whether
 * the tutorial is active. HandleEvent sends each event to the phase that is triggered but
 * incomplete, or else offers it to the phases in turn. It re-raises the resulting answer as a
 * completed or triggered event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TutorialManager
{
	public static TutorialManager Instance { get; private set; }

	private bool _active;

	public bool Active
	{
		get { return _active; }
		private set { _active = value; }
	}

	public event EventHandler<TutorialPhaseCompletedEventArgs> TutorialPhaseCompleted;
	public event EventHandler<TutorialPhaseTriggeredEventArgs> TutorialPhaseTriggered;

	public class TutorialPhaseCompletedEventArgs : EventArgs
	{
		public TutorialPhases.TutorialPhase TutorialPhase { get; private set; }

		public TutorialPhaseCompletedEventArgs(TutorialPhases.TutorialPhase tutorialPhase)
		{
			TutorialPhase = tutorialPhase;
		}
	}

	public class TutorialPhaseTriggeredEventArgs : EventArgs
	{
		public TutorialPhases.TutorialPhase TutorialPhase { get; private set; }

		public TutorialPhaseTriggeredEventArgs(TutorialPhases.TutorialPhase tutorialPhase)
		{
			TutorialPhase = tutorialPhase;
		}
	}

	List<TutorialPhases.TutorialPhase> mTutorialPhaseList = new List<TutorialPhases.TutorialPhase>();

	static TutorialManager()
	{
		Instance = new TutorialManager();
	}

	public void SetGameLoop(GameLoop gameLoop)
	{
		Util.GetSubclasses<TutorialPhases.TutorialPhase>(true).ForEach(
			phase =>
			{
				// Each phase type needs a constructor that takes a single GameLoop argument.
				mTutorialPhaseList.Add(phase.GetConstructor(new Type[]{ typeof(GameLoop) }).Invoke(new object[] { gameLoop }) as TutorialPhases.TutorialPhase);
			}
		);

		CheckActive();

		if (Active)
		{
			// Phase events are subscribed back into HandleEvent, so completing or triggering a
			// phase reaches the phases as a new event.
			TutorialPhaseCompleted += this.HandleEvent;
			TutorialPhaseTriggered += this.HandleEvent;
		}
	}

	public void CheckActive()
	{
		mTutorialPhaseList.ForEach(phase => phase.CheckCompletion());
		// Active stays true while any phase is incomplete after each phase rechecks itself; an
		// empty list gives false.
		Active = !mTutorialPhaseList.TrueForAll(phase => phase.Complete);
	}

	public void HandleEvent(object sender, EventArgs e)
	{
		TutorialPhases.TutorialPhase tutorialPhase = null;
		Enums.eTutorialEventHandlingAnswer tutorialAnswer = Enums.eTutorialEventHandlingAnswer.None;

		// The callback stops the walk once a phase gives an answer or is left triggered and
		// incomplete, or at phase 03 while it waits for the battlefield to clear.
		if (mTutorialPhaseList.TrueForAll(phase => !phase.Triggered || phase.Complete))
		{
			mTutorialPhaseList.RepeatUntil(x => { }, phase =>
			{
				bool stopRepeat;

				tutorialAnswer = (tutorialPhase = phase).HandleEvent(sender, e);

				if (tutorialAnswer == Enums.eTutorialEventHandlingAnswer.None && (!phase.Triggered || phase.Complete))
				{
					stopRepeat = phase is TutorialPhases.TutorialPhase03_DestroyingSpawnables && (phase as TutorialPhases.TutorialPhase03_DestroyingSpawnables).WaitingBattlefieldCleaning;
				}
				else
				{
					stopRepeat = true;
				}

				return stopRepeat;
			});
		}
		else
		{
			// Otherwise only the first triggered, incomplete phase handles the event.
			tutorialPhase = mTutorialPhaseList.Where(phase => phase.Triggered && !phase.Complete).ElementAt(0);
			tutorialAnswer = tutorialPhase.HandleEvent(sender, e);
		}

		// tutorialPhase is the last phase consulted, which is the one the answer refers to.
		switch (tutorialAnswer)
		{
			case Enums.eTutorialEventHandlingAnswer.None:
				break;
			case Enums.eTutorialEventHandlingAnswer.Completed:
				if (TutorialPhaseCompleted != null)
				{
					TutorialPhaseCompleted(this, new TutorialPhaseCompletedEventArgs(tutorialPhase));
				}
				break;
			case Enums.eTutorialEventHandlingAnswer.Triggered:
				if (TutorialPhaseTriggered != null)
				{
					TutorialPhaseTriggered(this, new TutorialPhaseTriggeredEventArgs(tutorialPhase));
				}
				break;
		}
	}
}
