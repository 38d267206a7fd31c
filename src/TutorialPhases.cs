/*
 * Implements the tutorial missions as event-driven phases nested in TutorialPhases. Each game
 * event reaches a phase through HandleEvent, which passes it to the phase's OnHandleEvent to
 * update private flags and then asks CompletionCheck and TriggerCheck whether to run OnCompleted
 * or OnTriggered, each at most once until state is cleared. Phases pause the GameLoop and show
 * DialogCaller dialogs on trigger, error and completion, and resume play from DialogDismissed
 * handlers. Completion is stored per phase type through PersistenceManager and read back by
 * CheckCompletion. The abstract middle classes hold one shared flow, and their subclasses only
 * supply dialogs, spawnable types, unlockables or pause options.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialPhases
{

    /// <summary>
    /// Base of every phase. Subclasses report their state through the abstract checks, and
    /// HandleEvent alone moves Triggered and Complete from false to true. Only Reset or
    /// CheckCompletion sets them back.
    /// </summary>
    public abstract class TutorialPhase
    {

        /// <summary>
        /// In-memory completion state behind Complete; the persisted key written by the setter is
        /// what CheckCompletion reloads.
        /// </summary>
        private bool _complete;

        public bool Complete
        {
            get { return _complete; }
            // Setting true writes "TutorialPhaseComplete_" plus the type's full name as 1 and logs
            // a TutorialCompleted analytics event, but only while the stored value is still 0. A
            // phase reloaded as finished by CheckCompletion therefore neither rewrites the key nor
            // logs again. Setting false only changes the field and leaves the stored key as it is.
            protected set
            {
                _complete = value;

                // If we complete a mission for the first time...
                if (_complete && PersistenceManager.Instance.GetInt("TutorialPhaseComplete_" + GetType().ToString()) == 0)
                {
                    PersistenceManager.Instance.SetInt("TutorialPhaseComplete_" + GetType().ToString(), 1);

                    // A nested type's runtime name is "TutorialPhases+" followed by the nested
                    // class name. Removing "TutorialPhases+TutorialPhase" therefore turns
                    // TutorialPhases+TutorialPhase03a_DestroyingNormalCar into the short label
                    // 03a_DestroyingNormalCar, which is sent as the Tutorial parameter.
                    string lKey = GetType().ToString().Replace("TutorialPhases+TutorialPhase", string.Empty);

                    FlurryMultiplatformWrapper.LogEventWithParameters("TutorialCompleted", new Dictionary<string, string> { { "Tutorial", lKey } });

                }


            }
        }



        /// <summary>
        /// Game loop that every phase pauses, clears and spawns through; set once by the
        /// constructor before CheckCompletion runs.
        /// </summary>
        protected GameLoop mGameLoopReference;

        /// <summary>
        /// Set true by HandleEvent the first time TriggerCheck passes. Subclasses clear it in Reset
        /// so the trigger can fire again in a later match.
        /// </summary>
        public bool Triggered { get; protected set; }



        /// <summary>
        /// Evaluated on every event before TriggerCheck. A true result completes the phase even if
        /// it never triggered.
        /// </summary>
        protected abstract bool CompletionCheck();

        /// <summary>
        /// Consulted only when CompletionCheck is false, and it only has an effect while Triggered
        /// is still false.
        /// </summary>
        protected abstract bool TriggerCheck();

        /// <summary>
        /// Runs once, right after Triggered is set; most phases here pause play and show their
        /// trigger dialog from it.
        /// </summary>
        protected abstract void OnTriggered();

        /// <summary>
        /// Runs once, right after Complete is set true and before the completion sound plays.
        /// </summary>
        protected abstract void OnCompleted();

        /// <summary>
        /// Receives every event while the phase is incomplete, always before both checks, so flags
        /// set here are seen by CompletionCheck and TriggerCheck on the same event.
        /// </summary>
        protected abstract void OnHandleEvent(System.EventArgs e);


        /// <summary>
        /// Dialog ids for the trigger, completion and error stages. NoDialog is returned by phases
        /// that show nothing at that stage, and dismissal handlers compare the dismissed id against
        /// these.
        /// </summary>
        protected abstract Enums.eDialogs GetTriggerDialog();

        protected abstract Enums.eDialogs GetCompleteDialog();

        protected abstract Enums.eDialogs GetErrorDialog();


        /// <summary>
        /// Clears per-match progress. CheckCompletion calls it for unfinished phases and most
        /// phases call it on MatchEndedEventArgs. None of the shown overrides touch Complete.
        /// </summary>
        public abstract void Reset();

        /// <summary>
        /// Logs a TutorialFailed analytics event and a debug line under the same short label as the
        /// completion event. Callers show their own error dialog, play the sound and respawn.
        /// </summary>
        protected void OnError()
        {

            string mKey = GetType().ToString().Replace("TutorialPhases+TutorialPhase", string.Empty);

            FlurryMultiplatformWrapper.LogEventWithParameters("TutorialFailed", new Dictionary<string, string> { { "Tutorial", mKey } });

            UnityEngine.Debug.Log("Tutorial Failed: " + mKey);
        }

        /// <summary>
        /// The game loop reference is stored first because CheckCompletion calls the subclass
        /// Reset, which runs before the subclass constructor body. Subclass fields that Reset reads
        /// must therefore be set by field initializers, which C# runs before the base constructor.
        /// </summary>
        public TutorialPhase(GameLoop gameLoop)
        {
            mGameLoopReference = gameLoop;

            CheckCompletion();
        }

        public void CheckCompletion()
        {

            // This must produce the same key the Complete setter writes. ToString yields the
            // type's full name as long as no phase overrides it.
            int cPhaseComplete = PersistenceManager.Instance.GetInt("TutorialPhaseComplete_" + ToString());

            // A stored 1 makes Complete true. The setter's first-time check then sees the stored 1
            // and neither writes nor logs.
            Complete = cPhaseComplete == 1 ? true : false;

            if (!Complete)
            {

                // Only unfinished phases reset. A finished phase never sees events again, because
                // HandleEvent ignores everything once Complete is true.
                Reset();
            }

            // It all starts "Untriggered"
            Triggered = false;

        }

        /// <summary>
        /// Returns Completed or Triggered only on the event that causes that transition, and None
        /// on every other event, including all events after completion. Completion is tested first,
        /// so an event that satisfies both checks completes the phase and skips the trigger step.
        /// Example: 02b's TriggerCheck is always false, so its MatchStarted event goes straight
        /// from OnHandleEvent to CompletionCheck and returns Completed.
        /// </summary>
        public Enums.eTutorialEventHandlingAnswer HandleEvent(object sender, System.EventArgs e)
        {

            if (!Complete)
            {
                OnHandleEvent(e);

                if (CompletionCheck())
                {
                    if (!Complete)
                    {
                        // Complete is set before OnCompleted so the persisted key and the
                        // analytics event are recorded even if the completion handler shows a
                        // dialog and waits.
                        Complete = true;
                        OnCompleted();


                        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.TutorialMissionComplete.ToString(), false, false, 0.9f, 1.1f);


                        return Enums.eTutorialEventHandlingAnswer.Completed;
                    }
                }
                else
                {
                    if (TriggerCheck())
                    {
                        // TriggerCheck can stay true on later events, for example while a captured
                        // target is still held. This guard runs OnTriggered and the sound only
                        // once until Reset clears Triggered.
                        if (!Triggered)
                        {
                            Triggered = true;
                            OnTriggered();


                            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.TutorialMissionGiven.ToString(), false, false, 0.9f, 1.1f);


                            return Enums.eTutorialEventHandlingAnswer.Triggered;
                        }
                    }
                }
            }

            return Enums.eTutorialEventHandlingAnswer.None;
        }


    }

    /// <summary>
    /// Completion-only phase: TriggerCheck is always false, so the first match start with the
    /// shield feature unlocked completes it directly. Play then stays paused through two completion
    /// dialogs shown one after the other.
    /// </summary>
    public class TutorialPhase02b_Shield : TutorialPhase
    {

        /// <summary>
        /// Set when a match starts with the shield unlocked, which CompletionCheck reports; cleared
        /// by Reset at match end.
        /// </summary>
        private bool mComecouJogo;


        public TutorialPhase02b_Shield(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase implementation
        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial02b_Complete;
        }

        /// <summary>
        /// Second completion dialog, outside the base contract; HandleDialogDismissed opens it
        /// after the first one closes.
        /// </summary>
        protected Enums.eDialogs GetCompleteDialog02()
        {
            return Enums.eDialogs.Tutorial02b_Complete02;
        }

        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.NoDialog;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.NoDialog;
        }

        protected override bool CompletionCheck()
        {

            return mComecouJogo;
        }

        protected override bool TriggerCheck()
        {
            return false;
        }

        protected override void OnTriggered()
        {

        }

        protected override void OnCompleted()
        {

            // Pauses before the first dialog is called. Play resumes only after the second dialog
            // is dismissed.
            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);

            DialogCaller.Instance.Call(GetCompleteDialog(), Enums.eDialogModes.NextOk);



            // Subscribed after the call, and kept through both dialogs; the handler removes it
            // itself after the second one.
            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;
        }

        /// <summary>
        /// Chains the completion dialogs. Dismissing Complete opens Complete02, and dismissing
        /// Complete02 unpauses and unsubscribes. Dismissals of any other dialog are ignored, so the
        /// subscription survives unrelated popups.
        /// </summary>
        private void HandleDialogDismissed(object sender, DialogCaller.DialogDimissedEventArgs e)
        {
            if (e.CurrentDialog == GetCompleteDialog())
            {
                DialogCaller.Instance.Call(GetCompleteDialog02(), Enums.eDialogModes.NextOk);
            }
            else if (e.CurrentDialog == GetCompleteDialog02())
            {
                mGameLoopReference.UnpauseAll();

                DialogCaller.Instance.DialogDismissed -= HandleDialogDismissed;
            }
        }


        protected override void OnHandleEvent(System.EventArgs e)
        {

            // Unlock state is read from the stored key "FeatureUnlocked_" plus the unlockable's
            // type name. While the feature is locked, match starts are ignored and the phase waits
            // for a later match.
            if (e is GameLoop.MatchStartedEventArgs && PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Shield)) == 1)
            {
                mComecouJogo = true;
            }

            else if (e is GameLoop.MatchEndedEventArgs)
            {
                Reset();
            }

        }

        public override void Reset()
        {
            // Triggered is cleared too, even though this phase never triggers, to keep the base
            // state consistent.
            mComecouJogo = false;

            Triggered = false;
        }
        #endregion
    }

    /// <summary>
    /// Shared flow for lessons that teach destroying one spawnable type. It waits for a target-type
    /// spawn onto an otherwise empty battlefield, then triggers a paused explanation and, for
    /// two-target lessons, force-spawns the extra type in the target's column. Each target's
    /// removal then counts as destroyed or missed. CheckError restarts the exercise on a failing
    /// combination, and CompletionCheck passes once every target is destroyed.
    /// </summary>
    public abstract class TutorialPhase03_DestroyingSpawnables : TutorialPhase
    {

        /// <summary>
        /// Tracked target instance. Non-null means a target has been captured, which is exactly
        /// what TriggerCheck reports.
        /// </summary>
        private Spawnable mSpawnedSpawnable;
        /// <summary>
        /// Second tracked target, used only when GetExtraSpawnableType returns a type; captured
        /// from a later Spawned event.
        /// </summary>
        private Spawnable mExtraSpawnedSpawnable;

        /// <summary>
        /// Destroyed flags, one per target; CompletionCheck needs the ones that apply and
        /// CheckError combines them with the missed flags.
        /// </summary>
        private bool mDestroyedSpawnable;
        private bool mDestroyedExtraSpawnable;
        /// <summary>
        /// True from an error until the respawned target's Spawned event. It lets that event
        /// replace an already captured target and stops OnHandleEvent from forcing a second extra
        /// spawn, since CheckError already spawns both.
        /// </summary>
        private bool mRecoveringFromError;

        /// <summary>
        /// Missed flags, set when a target reaches the end; CheckError clears all four outcome
        /// flags when it restarts.
        /// </summary>
        private bool mMissedSpawnable;
        private bool mMissedExtraSpawnable;


        /// <summary>
        /// True while the phase waits for the battlefield to empty before force-spawning a fresh
        /// target.
        /// </summary>
        public bool WaitingBattlefieldCleaning { get; private set; }


        protected abstract System.Type GetSpawnableType();
        /// <summary>
        /// Null marks a single-target lesson; CompletionCheck, CheckError and the Spawned branch
        /// all switch on it.
        /// </summary>
        protected virtual System.Type GetExtraSpawnableType()
        {
            return null;
        }
        /// <summary>
        /// Passed as the second argument of ManagePauses when a trigger or error dialog is
        /// dismissed; 03i, 03j and 03k return false.
        /// </summary>
        protected virtual bool GetPauseSpawns()
        {
            return true;
        }
        /// <summary>
        /// Passed as the fifth argument of ManagePauses on the same dismissals; overridden to false
        /// by the same three lessons.
        /// </summary>
        protected virtual bool GetPauseLife()
        {
            return true;
        }

        /// <summary>
        /// When false, misses never raise an error. A missed target just never counts as destroyed,
        /// so the phase stays incomplete until the match ends and Reset clears it.
        /// </summary>
        protected virtual bool HasError()
        {
            return true;
        }

        /// <summary>
        /// Timed lets OnCompleted unpause right away. NextOk keeps play paused until the completion
        /// dialog is dismissed.
        /// </summary>
        protected virtual Enums.eDialogModes GetCompletionDialogMode()
        {
            return Enums.eDialogModes.Timed;
        }



        public TutorialPhase03_DestroyingSpawnables(GameLoop gameLoop) : base(gameLoop)
        {
            WaitingBattlefieldCleaning = false;
        }


        #region TutorialPhase implementation
        protected override bool CompletionCheck()
        {
            // Example for 03c, plane plus car: the plane destroyed with the car still alive gives
            // false, and both destroyed gives true.
            return GetExtraSpawnableType() == null ? mDestroyedSpawnable : mDestroyedSpawnable && mDestroyedExtraSpawnable;
        }

        protected override bool TriggerCheck()
        {
            // The trigger fires on the same Spawned event that captures the target.
            return mSpawnedSpawnable != null;
        }

        protected override void OnTriggered()
        {

            // Play is paused before the field is cleared, so only the target and the extra survive
            // the clear. The keep list may hold a null extra in single-target lessons.
            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);

            mGameLoopReference.ClearBombsAndBattlefieldExcept(new List<Spawnable>() { mSpawnedSpawnable, mExtraSpawnedSpawnable });

            DialogCaller.Instance.Call(GetTriggerDialog(), Enums.eDialogModes.NextOk);

            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;
        }

        private void HandleDialogDismissed(object sender, DialogCaller.DialogDimissedEventArgs e)
        {
            // The handler unsubscribes on the dismissal of one of this phase's own dialogs, and each
            // dialog call subscribes again. This keeps at most one subscription per shown dialog.
            if (e.CurrentDialog == GetTriggerDialog() || e.CurrentDialog == GetErrorDialog() || e.CurrentDialog == GetCompleteDialog())
            {
                DialogCaller.Instance.DialogDismissed -= HandleDialogDismissed;
            }

            // Trigger and error dialogs resume play with this lesson's pause options. The
            // completion dialog unpauses here only in NextOk mode, because Timed mode already
            // unpaused in OnCompleted.
            if (e.CurrentDialog == GetTriggerDialog() || e.CurrentDialog == GetErrorDialog())
            {
                mGameLoopReference.ManagePauses(false, GetPauseSpawns(), false, true, GetPauseLife(), false, false, false);
            }
            else if (e.CurrentDialog == GetCompleteDialog() && GetCompletionDialogMode() == Enums.eDialogModes.NextOk)
            {
                mGameLoopReference.UnpauseAll();
            }
        }

        protected override void OnCompleted()
        {

            // Subscribing after the completion call lets the handler detach on that dialog's
            // dismissal, as the shared check above requires.
            DialogCaller.Instance.Call(GetCompleteDialog(), GetCompletionDialogMode());

            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;

            if (GetCompletionDialogMode() == Enums.eDialogModes.Timed)
            {
                mGameLoopReference.UnpauseAll();
            }
        }


        /// <summary>
        /// Runs after each destroyed or missed outcome. With one target, a miss is an error. With
        /// two, it is an error when both are missed or when one is missed and the other destroyed;
        /// a miss while the other target is still on the field waits for that target's outcome.
        /// Example: plane missed, car alive gives no error, and when the car is then destroyed the
        /// miss-plus-destroyed case restarts the lesson.
        /// </summary>
        private void CheckError()
        {

            bool mError = false;

            if (HasError())
            {

                if (GetExtraSpawnableType() == null)
                {
                    if (mMissedSpawnable)
                    {
                        mError = true;
                    }
                }
                else if (((mMissedSpawnable && mMissedExtraSpawnable) || (mMissedSpawnable && mDestroyedExtraSpawnable) || (mDestroyedSpawnable && mMissedExtraSpawnable)))
                {
                    mError = true;
                }

            }

            if (mError)
            {

                OnError();

                // Empties the whole field so the respawned targets appear alone.
                mGameLoopReference.ClearBombsAndBattlefieldExcept(new List<Spawnable>());

                // Set before the forced spawns so their Spawned event is accepted as the new
                // target despite mSpawnedSpawnable being set.
                mRecoveringFromError = true;

                mDestroyedExtraSpawnable = false;
                mDestroyedSpawnable = false;
                mMissedSpawnable = false;
                mMissedExtraSpawnable = false;

                DialogCaller.Instance.Call(GetErrorDialog(), Enums.eDialogModes.NextOk);

                DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;

                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.TutorialMissionFailed.ToString(), false, false, 0.9f, 1.1f);

                // Both targets are respawned here, which is why the extra spawn in OnHandleEvent
                // is skipped while recovering.
                mGameLoopReference.ForceSpawn(GetSpawnableType(), 1);

                if (GetExtraSpawnableType() != null)
                {
                    mGameLoopReference.ForceSpawn(GetExtraSpawnableType(), 1);
                }

                // Holds play while the error dialog shows; its dismissal resumes play through
                // HandleDialogDismissed.
                mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);
            }
        }



        protected override void OnHandleEvent(System.EventArgs e)
        {

            // Spawned events either capture a target, when none is held or while recovering, or,
            // in two-target lessons, record the extra type once a target is held.
            if (e is AbstractSpawner.SpawnedEventArgs)
            {

                if (mSpawnedSpawnable == null || mRecoveringFromError)
                {

                    if ((e as AbstractSpawner.SpawnedEventArgs).Spawnables.Any(spawnable => spawnable.GetType() == GetSpawnableType()))
                    {

                        // Equal counts mean the batch just spawned is everything on the
                        // battlefield, so the lesson starts without other enemies. Example: three
                        // units already present plus a batch of one car gives 4 against 1, so the
                        // phase clears and waits instead.
                        if (mGameLoopReference.GetBattlefieldSpawnables().Count() == (e as AbstractSpawner.SpawnedEventArgs).Spawnables.Count())
                        {
                            mSpawnedSpawnable = (e as AbstractSpawner.SpawnedEventArgs).Spawnables.First(spawnable => spawnable.GetType() == GetSpawnableType());

                            WaitingBattlefieldCleaning = false;

                            if (GetExtraSpawnableType() != null && !mRecoveringFromError)
                            {
                                // The extra target is forced into the first column index the main
                                // target reports, so both start from the same column.
                                mGameLoopReference.ForceSpawn(GetExtraSpawnableType(), 1, mSpawnedSpawnable.GetCurrentColumnIndexes()[0]);
                            }

                            // Cleared here so only the first matching spawn after an error becomes
                            // the new target.
                            mRecoveringFromError = false;
                        }
                        else
                        {
                            List<Spawnable> bList = new List<Spawnable>();
                            bList.AddRange((e as AbstractSpawner.SpawnedEventArgs).Spawnables);


                            // Hands the new batch to ClearBattlefield and applies a partial pause.
                            // The destroyed and reached-end branches then wait for an empty field.
                            mGameLoopReference.ClearBattlefield(bList);

                            mGameLoopReference.ManagePauses(false, true, false, true, false, false, false, false);

                            WaitingBattlefieldCleaning = true;
                        }
                    }
                }
                else if (GetExtraSpawnableType() != null)
                {
                    if ((e as AbstractSpawner.SpawnedEventArgs).Spawnables.Any(spawnable => spawnable.GetType() == GetExtraSpawnableType()))
                    {

                        mExtraSpawnedSpawnable = (e as AbstractSpawner.SpawnedEventArgs).Spawnables.First(spawnable => spawnable.GetType() == GetExtraSpawnableType());

                    }
                }
            }

            else if (e is BattlefieldOverseer.SpawnableDestroyedAfterEventArgs)
            {
                // While waiting, each removal rechecks the field. The first one that leaves it
                // empty forces a single fresh target, whose Spawned event passes the count check
                // above.
                if (WaitingBattlefieldCleaning)
                {
                    if (mGameLoopReference.GetBattlefieldSpawnables().Count() == 0)
                    {

                        WaitingBattlefieldCleaning = false;

                        mGameLoopReference.ForceSpawn(GetSpawnableType(), 1);
                    }
                }
                else if (mSpawnedSpawnable == (e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable)
                {
                    // Counts toward completion. CheckError still runs, because in two-target
                    // lessons the other target may already have been missed.
                    mDestroyedSpawnable = true;
                    CheckError();
                }
                else if (mExtraSpawnedSpawnable == (e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable)
                {
                    mDestroyedExtraSpawnable = true;
                    CheckError();
                }
            }

            else if (e is BattlefieldOverseer.SpawnableReachedEndEventArgs)
            {
                if (WaitingBattlefieldCleaning)
                {
                    if (mGameLoopReference.GetBattlefieldSpawnables().Count() == 0)
                    {

                        WaitingBattlefieldCleaning = false;

                        mGameLoopReference.ForceSpawn(GetSpawnableType(), 1);
                    }
                }
                else if (mSpawnedSpawnable == (e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable)
                {

                    // A miss becomes an error only through CheckError, which ignores it when
                    // HasError is false.
                    mMissedSpawnable = true;

                    CheckError();
                }
                else if (mExtraSpawnedSpawnable == (e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable)
                {

                    mMissedExtraSpawnable = true;

                    CheckError();
                }
            }

            else if (e is GameLoop.MatchEndedEventArgs)
            {
                // Match end drops all progress and lifts any pause left by an unfinished exercise.
                Reset();

                mGameLoopReference.UnpauseAll();
            }

        }

        public override void Reset()
        {
            // Clearing the target makes the next match start again with the search for a target
            // spawn.
            mSpawnedSpawnable = null;
            mDestroyedSpawnable = false;
            mDestroyedExtraSpawnable = false;



            Triggered = false;

            mRecoveringFromError = false;
            WaitingBattlefieldCleaning = false;


            mMissedSpawnable = false;
            mMissedExtraSpawnable = false;

        }
        #endregion
    }

    /// <summary>
    /// Single-target lesson with a car; its completion dialog is timed, the same as the base
    /// default.
    /// </summary>
    public class TutorialPhase03a_DestroyingNormalCar : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03a_DestroyingNormalCar(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03a_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03a_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03a_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(Car);
        }

        protected override Enums.eDialogModes GetCompletionDialogMode()
        {
            return Enums.eDialogModes.Timed;
        }
        #endregion
    }

    /// <summary>
    /// Single-target lesson with a tank; uses every base default.
    /// </summary>
    public class TutorialPhase03b_DestroyingTank : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03b_DestroyingTank(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03b_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03b_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03b_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(Tank);
        }
        #endregion
    }

    /// <summary>
    /// Two-target lesson: a SmallPlane plus a Car forced into the plane's column, and both must be
    /// destroyed.
    /// </summary>
    public class TutorialPhase03c_DestroyingHelicopter : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03c_DestroyingHelicopter(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03c_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03c_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03c_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(SmallPlane);
        }

        protected override System.Type GetExtraSpawnableType()
        {
            return typeof(Car);
        }
        #endregion
    }

    /// <summary>
    /// Single-target lesson with a missile launcher; uses every base default.
    /// </summary>
    public class TutorialPhase03d_DestroyingMissileLauncher : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03d_DestroyingMissileLauncher(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03d_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03d_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03d_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(MissileLauncher);
        }
        #endregion
    }

    /// <summary>
    /// Single-target lesson with a fast car; uses every base default.
    /// </summary>
    public class TutorialPhase03e_DestroyingFastCar : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03e_DestroyingFastCar(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03e_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03e_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03e_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(FastCar);
        }
        #endregion
    }

    /// <summary>
    /// Single-target lesson with an armored tank; uses every base default.
    /// </summary>
    public class TutorialPhase03f_DestroyingArmoredTank : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03f_DestroyingArmoredTank(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03f_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03f_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03f_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(ArmoredTank);
        }
        #endregion
    }

    /// <summary>
    /// Single-target lesson with a big plane; uses every base default.
    /// </summary>
    public class TutorialPhase03g_DestroyingArmoredPlane : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03g_DestroyingArmoredPlane(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03g_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03g_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03g_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(BigPlane);
        }
        #endregion
    }

    /// <summary>
    /// Protect-the-ally lesson. It captures an AlliedTruck spawned onto an empty field, and after
    /// the trigger dialog it schedules two groups of enemy cars around and in the ally's column.
    /// The phase completes once the ally reaches the end and both enemy groups are destroyed.
    /// Destroying the ally or letting an enemy reach the end restarts it through Error.
    /// </summary>
    public class TutorialPhase03h_NotDestroyingAllied : TutorialPhase
    {


        /// <summary>
        /// Number of enemy groups; each per-group array is sized by it, and the list initializer
        /// below supplies exactly two lists to match.
        /// </summary>
        private const byte ENEMY_ACORSS_ALLY_QTT = 2;

        /// <summary>
        /// Tracked ally; non-null is what TriggerCheck reports, and the enemy waves read its
        /// column.
        /// </summary>
        private Spawnable mSpawnedAlly;
        private bool[] mHasSpawnedEnemies = new bool[ENEMY_ACORSS_ALLY_QTT];
        /// <summary>
        /// Per-group flags, set true when a removal empties that group's list; CompletionCheck
        /// needs all of them.
        /// </summary>
        private bool[] mHasDefeatedEnemies = new bool[ENEMY_ACORSS_ALLY_QTT];


        /// <summary>
        /// Set when the ally reaches the end; one of the three completion conditions.
        /// </summary>
        private bool mSaveAlied;
        /// <summary>
        /// True from Error until the next ally Spawned event, which is then accepted without the
        /// empty-field check.
        /// </summary>
        private bool mRecoveringFromError;

        /// <summary>
        /// Live enemies per group; a destroyed enemy is removed from its list. The lists are
        /// created inline so they exist when the base constructor calls Reset.
        /// </summary>
        private List<Spawnable>[] mSpawnedEnemiess = new List<Spawnable>[ENEMY_ACORSS_ALLY_QTT] { new List<Spawnable>(), new List<Spawnable>() };
        /// <summary>
        /// Handles of the delayed wave spawns, kept so Error and Reset can cancel waves that have
        /// not run yet.
        /// </summary>
        private Coroutine[] mEnemySpawnCoroutine = new Coroutine[ENEMY_ACORSS_ALLY_QTT];

        private bool mWaitingBattlefieldCleaning;


        public TutorialPhase03h_NotDestroyingAllied(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03h_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03h_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03h_Error;
        }

        protected System.Type GetAlliedSpawnableType()
        {
            return typeof(AlliedTruck);
        }

        protected override bool CompletionCheck()
        {
            // Example: the ally reached the end and group 0 is cleared, but group 1 still has its
            // car, so TrueForAll is false and the phase keeps waiting.
            return mSpawnedAlly != null && mSaveAlied && System.Array.TrueForAll(mHasDefeatedEnemies, defeated => { return defeated; });
        }

        protected override bool TriggerCheck()
        {
            return mSpawnedAlly != null;
        }

        private void ResetHasSpawnedEnemiesValues()
        {
            for (int i = 0; i < mHasSpawnedEnemies.Length; i++)
            {
                mHasSpawnedEnemies[i] = false;
            }
        }

        private void ResetHasDefeatedEnemiesValues()
        {
            for (int i = 0; i < mHasDefeatedEnemies.Length; i++)
            {
                mHasDefeatedEnemies[i] = false;
            }
        }

        private void ResetSpawnedEnemiesList()
        {
            for (int i = 0; i < mSpawnedEnemiess.Length; i++)
            {
                mSpawnedEnemiess[i].Clear();
            }
        }

        private void StopAndResetCoroutines()
        {
            for (int i = 0; i < mEnemySpawnCoroutine.Length; i++)
            {
                if (mEnemySpawnCoroutine[i] != null)
                {
                    AsyncManager.Stop(mEnemySpawnCoroutine[i]);
                    mEnemySpawnCoroutine[i] = null;
                }
            }
        }

        protected override void OnTriggered()
        {
            ResetHasSpawnedEnemiesValues();

            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);

            List<Spawnable> cList;
            // The keep list holds the ally plus any enemies already listed, so clearing the field
            // spares only this lesson's units.
            cList = new List<Spawnable>() { mSpawnedAlly };

            cList.AddRange(mSpawnedEnemiess[0]);
            cList.AddRange(mSpawnedEnemiess[1]);

            mGameLoopReference.ClearBombsAndBattlefieldExcept(cList);

            DialogCaller.Instance.Call(GetTriggerDialog(), Enums.eDialogModes.NextOk);

            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;
        }

        /// <summary>
        /// Detaches, resumes play and schedules the two waves with delays of 2.5 and 5, so enemies
        /// start only after the player closes the trigger or error dialog.
        /// </summary>
        private void HandleDialogDismissed(object sender, DialogCaller.DialogDimissedEventArgs e)
        {
            if (e.CurrentDialog == GetTriggerDialog() || e.CurrentDialog == GetErrorDialog())
            {

                DialogCaller.Instance.DialogDismissed -= HandleDialogDismissed;

                mGameLoopReference.ManagePauses(false, true, false, true, true, false, false, false);

                mEnemySpawnCoroutine[0] = AsyncManager.ExecuteAction(null, 2.5f, SpawnEnemies1);
                mEnemySpawnCoroutine[1] = AsyncManager.ExecuteAction(null, 5f, SpawnEnemies2);
            }
        }

        protected override void OnCompleted()
        {

            DialogCaller.Instance.Call(GetCompleteDialog(), Enums.eDialogModes.Timed);

            mGameLoopReference.UnpauseAll();
        }

        private void SpawnEnemies1()
        {

            // One car goes in the column before the ally's and one in the column after, clamped to
            // 0 through 5. Example: ally in column 0 gives columns 0 and 1, column 3 gives 2 and
            // 4, and column 5 gives 4 and 5.
            int cAllySpawnIndex = mSpawnedAlly.GetCurrentColumnIndexes()[0];
            int cFrontCarRange = Mathf.Max(0, cAllySpawnIndex - 1);
            int cBackCarRange = Mathf.Min(5, cAllySpawnIndex + 1);

            mSpawnedEnemiess[0].AddRange(mGameLoopReference.ForceSpawn(typeof(Car), 1, cFrontCarRange));
            mSpawnedEnemiess[0].AddRange(mGameLoopReference.ForceSpawn(typeof(Car), 1, cBackCarRange));

            mHasSpawnedEnemies[0] = true;
        }

        /// <summary>
        /// Second wave: one car in the ally's own column.
        /// </summary>
        private void SpawnEnemies2()
        {
            mSpawnedEnemiess[1].AddRange(mGameLoopReference.ForceSpawn(typeof(Car), 1, mSpawnedAlly.GetCurrentColumnIndexes()[0]));

            mHasSpawnedEnemies[1] = true;
        }


        protected override void OnHandleEvent(System.EventArgs e)
        {
            if (e is AbstractSpawner.SpawnedEventArgs)
            {

                if (mSpawnedAlly == null || mRecoveringFromError)
                {

                    if ((e as AbstractSpawner.SpawnedEventArgs).Spawnables.Any(spawnable => spawnable.GetType() == GetAlliedSpawnableType()))
                    {
                        // Unlike the shared destroy lesson, recovery skips the count check. Error
                        // has already cleared the field and forced the ally spawn, so the first
                        // ally spawn after an error is taken directly.
                        if (mGameLoopReference.GetBattlefieldSpawnables().Count() == (e as AbstractSpawner.SpawnedEventArgs).Spawnables.Count() || mRecoveringFromError)
                        {

                            mRecoveringFromError = false;

                            mSpawnedAlly = (e as AbstractSpawner.SpawnedEventArgs).Spawnables.First(spawnable => spawnable.GetType() == GetAlliedSpawnableType());
                            mWaitingBattlefieldCleaning = false;

                        }
                        else
                        {
                            // Not empty yet: the batch goes to ClearBattlefield and the phase
                            // waits, as in the shared destroy lesson.
                            List<Spawnable> bList = new List<Spawnable>();
                            bList.AddRange((e as AbstractSpawner.SpawnedEventArgs).Spawnables);


                            mGameLoopReference.ClearBattlefield(bList);

                            mGameLoopReference.ManagePauses(false, true, false, true, false, false, false, false);

                            mWaitingBattlefieldCleaning = true;
                        }
                    }
                }

            }
            else if (e is BattlefieldOverseer.SpawnableDestroyedAfterEventArgs)
            {

                if (mWaitingBattlefieldCleaning)
                {
                    if (mGameLoopReference.GetBattlefieldSpawnables().Count() == 0)
                    {
                        mWaitingBattlefieldCleaning = false;

                        mGameLoopReference.ForceSpawn(GetAlliedSpawnableType(), 1);
                    }
                }
                else if (mSpawnedAlly == (e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable)
                {

                    // Losing the ally is an error that clears the whole field.
                    Error(true);
                }
                else
                {
                    // A destroyed enemy leaves its group's list, and the removal that empties a
                    // list marks that group defeated.
                    for (int i = 0; i < mSpawnedEnemiess.Length; i++)
                    {
                        if (mSpawnedEnemiess[i].Contains((e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable))
                        {

                            mSpawnedEnemiess[i].Remove((e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable);

                            if (mSpawnedEnemiess[i].Count == 0)
                            {
                                mHasDefeatedEnemies[i] = true;
                            }
                        }
                    }
                }
            }
            else if (e is BattlefieldOverseer.SpawnableReachedEndEventArgs)
            {

                if (mWaitingBattlefieldCleaning)
                {
                    if (mGameLoopReference.GetBattlefieldSpawnables().Count() == 0)
                    {
                        mWaitingBattlefieldCleaning = false;

                        mGameLoopReference.ForceSpawn(GetAlliedSpawnableType(), 1);
                    }
                }
                else if (mSpawnedAlly == (e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable)
                {

                    // The ally reaching the end is the success condition.
                    mSaveAlied = true;
                }
                else
                {
                    for (int i = 0; i < mSpawnedEnemiess.Length; i++)
                    {
                        if (mSpawnedEnemiess[i].Contains((e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable))
                        {

                            // Any enemy reaching the end is an error; i tells Error which group
                            // failed, and break stops at that group.
                            Error(false, i);

                            break;
                        }
                    }
                }
            }
            else if (e is GameLoop.MatchEndedEventArgs)
            {
                Reset();

                mGameLoopReference.UnpauseAll();
            }
        }

        /// <summary>
        /// Shared restart. It logs the failure, cancels pending waves, clears progress and the
        /// field, empties the enemy lists, respawns the ally and pauses behind the error dialog.
        /// With clearSpawnables false, the enemies of groups after index go to
        /// ClearBombsAndBattlefield: group 1's list for index 0, and an empty list for index 1.
        /// </summary>
        private void Error(bool clearSpawnables, int index = -1)
        {

            OnError();

            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.TutorialMissionFailed.ToString(), false, false, 0.9f, 1.1f);

            StopAndResetCoroutines();

            mSaveAlied = false;
            ResetHasSpawnedEnemiesValues();
            ResetHasDefeatedEnemiesValues();


            if (clearSpawnables)
            {

                mGameLoopReference.ClearBombsAndBattlefieldExcept(new List<Spawnable>());
            }
            else
            {
                List<Spawnable> cList = new List<Spawnable>();

                for (int i = index + 1; i < mSpawnedEnemiess.Length; i++)
                {
                    cList.AddRange(mSpawnedEnemiess[i]);
                }
                mGameLoopReference.ClearBombsAndBattlefield(cList);
            }

            // Emptied only after the clear list is built, because that list is read from these
            // groups.
            ResetSpawnedEnemiesList();

            // Lets the next ally Spawned event replace mSpawnedAlly.
            mRecoveringFromError = true;

            DialogCaller.Instance.Call(GetErrorDialog(), Enums.eDialogModes.NextOk);

            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;

            mGameLoopReference.ForceSpawn(GetAlliedSpawnableType(), 1);

            // Play stays paused until the error dialog is dismissed, and that dismissal also
            // reschedules both waves.
            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);
        }

        public override void Reset()
        {
            // Pending waves are cancelled first so none can spawn into the next match.
            StopAndResetCoroutines();
            ResetHasDefeatedEnemiesValues();
            ResetHasSpawnedEnemiesValues();

            mSpawnedAlly = null;
            mSaveAlied = false;

            Triggered = false;

            mRecoveringFromError = false;
            mWaitingBattlefieldCleaning = false;

            ResetSpawnedEnemiesList();

        }
        #endregion
    }

    public class TutorialPhase03i_DestroyingThunderhawk : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03i_DestroyingThunderhawk(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03i_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03i_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03i_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(Thunderhawk);
        }

        protected override bool GetPauseSpawns()
        {
            return false;
        }

        protected override bool GetPauseLife()
        {
            return false;
        }

        protected override bool HasError()
        {
            return false;
        }
        #endregion
    }

    public class TutorialPhase03j_DestroyingMiniboss : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03j_DestroyingMiniboss(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03j_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03j_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03j_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(MiniBoss);
        }

        protected override bool GetPauseSpawns()
        {
            return false;
        }

        protected override bool GetPauseLife()
        {
            return false;
        }

        protected override bool HasError()
        {
            return false;
        }
        #endregion
    }

    public class TutorialPhase03k_DestroyingWarhead : TutorialPhase03_DestroyingSpawnables
    {

        public TutorialPhase03k_DestroyingWarhead(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase03_DestroyingSpawnables implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial03k_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial03k_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial03k_Error;
        }

        protected override System.Type GetSpawnableType()
        {
            return typeof(Warhead);
        }

        protected override bool GetPauseSpawns()
        {
            return false;
        }

        protected override bool GetPauseLife()
        {
            return false;
        }

        protected override bool HasError()
        {
            return false;
        }
        #endregion
    }




    /// <summary>
    /// On-fire lesson. At a match start with on-fire unlocked, it spawns CAR_QTT cars and triggers
    /// a two-dialog explanation that nearly fills the on-fire bar. It completes when on-fire mode
    /// activates. A streak reset after the trigger counts as an error and rebuilds the setup.
    /// </summary>
    public class TutorialPhase04a_LearningAboutOnFire : TutorialPhase
    {
        public TutorialPhase04a_LearningAboutOnFire(GameLoop gameLoop) : base(gameLoop) { }

        /// <summary>
        /// Cars spawned per attempt; the same count goes to AlmostFillOnFireBar.
        /// </summary>
        private const int CAR_QTT = 3;

        /// <summary>
        /// Set by a qualifying match start; TriggerCheck reports it.
        /// </summary>
        private bool mStartedNewMatch;
        /// <summary>
        /// Set by any OnFireActivated event; CompletionCheck reports it.
        /// </summary>
        private bool mActivatedOnFire;

        #region TutorialPhase implementation
        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial04a_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial04a_Error;
        }

        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial04a_Trigger;
        }

        /// <summary>
        /// Second trigger dialog, outside the base contract; chained after the first.
        /// </summary>
        protected Enums.eDialogs GetTriggerDialog02()
        {
            return Enums.eDialogs.Tutorial04a_Trigger02;
        }

        protected override bool CompletionCheck()
        {
            return mActivatedOnFire;
        }

        protected override bool TriggerCheck()
        {
            return mStartedNewMatch;
        }

        protected override void OnTriggered()
        {
            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);

            DialogCaller.Instance.Call(GetTriggerDialog(), Enums.eDialogModes.NextOk);

            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;
        }

        /// <summary>
        /// Detaches on every dismissal and reattaches only when chaining to the second trigger
        /// dialog. After the error dialog it stays detached until the next error subscribes again.
        /// </summary>
        private void HandleDialogDismissed(object sender, DialogCaller.DialogDimissedEventArgs e)
        {

            DialogCaller.Instance.DialogDismissed -= HandleDialogDismissed;

            if (e.CurrentDialog == GetTriggerDialog())
            {
                DialogCaller.Instance.Call(GetTriggerDialog02(), Enums.eDialogModes.NextOk);

                DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;

                // The bar is prepared once the first dialog closes, while play is still paused by
                // OnTriggered.
                mGameLoopReference.AlmostFillOnFireBar(CAR_QTT);
            }
            else if (e.CurrentDialog == GetTriggerDialog02() || e.CurrentDialog == GetErrorDialog())
            {
                // Either the last explanation or the error dialog closing resumes play with
                // partial pauses.
                mGameLoopReference.ManagePauses(false, true, false, true, true, false, false, false);
            }
        }

        protected override void OnCompleted()
        {
            mGameLoopReference.UnpauseAll();

            DialogCaller.Instance.Call(GetCompleteDialog(), Enums.eDialogModes.Timed);
        }


        protected override void OnHandleEvent(System.EventArgs e)
        {
            if (e is GameLoop.MatchStartedEventArgs
                && PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_OnFireMode)) == 1)
            {

                mGameLoopReference.ForceSpawn(typeof(Car), CAR_QTT);

                mStartedNewMatch = true;
            }

            else if (e is OnFireManager.OnFireActivatedEventArgs)
            {

                mActivatedOnFire = true;
            }

            else if (e is ScoreManager.StreakResetEventArgs && Triggered)
            {

                // Only counted once Triggered is set; streak resets before the trigger are
                // ignored.
                OnError();

                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.TutorialMissionFailed.ToString(), false, false, 0.9f, 1.1f);

                DialogCaller.Instance.Call(GetErrorDialog(), Enums.eDialogModes.NextOk);

                DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;


                // Rebuilds the exercise: empty field, bar nearly full again, CAR_QTT new cars, and
                // a pause until the error dialog closes.
                mGameLoopReference.ClearBombsAndBattlefieldExcept(new List<Spawnable>());

                mGameLoopReference.AlmostFillOnFireBar(CAR_QTT);

                mGameLoopReference.ForceSpawn(typeof(Car), CAR_QTT);



                mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);
            }

            else if (e is GameLoop.MatchEndedEventArgs)
            {

                Reset();

                mGameLoopReference.UnpauseAll();
            }

        }

        public override void Reset()
        {

            Triggered = false;

            mStartedNewMatch = false;
            mActivatedOnFire = false;

        }
        #endregion
    }

    /// <summary>
    /// Power-up lessons. At a match start with the feature unlocked, the next power-up is forced
    /// and a GoldBox is spawned. Capturing that box triggers the phase and destroying it completes
    /// the phase. A box that reaches the end repeats the setup behind an error dialog.
    /// </summary>
    public abstract class TutorialPhase05_LearningAboutPowerUps : TutorialPhase
    {

        /// <summary>
        /// Tracked GoldBox; non-null is what TriggerCheck reports.
        /// </summary>
        private Spawnable mSpawnedSpawnable;

        private bool mDestroyedSpawnable;

        private bool mStartedMatch;
        /// <summary>
        /// True from an error until the next Spawned event, which then replaces the tracked box.
        /// </summary>
        private bool mRecoveringFromError;

        protected abstract Unlockables.AbstractUnlockable GetUunlockableFeature();

        protected abstract IEffectable GetPowerUp();

        public TutorialPhase05_LearningAboutPowerUps(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase implementation
        protected override bool CompletionCheck()
        {
            return mSpawnedSpawnable != null && mDestroyedSpawnable;
        }

        protected override bool TriggerCheck()
        {
            return mSpawnedSpawnable != null;
        }

        protected override void OnTriggered()
        {

            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);

            mGameLoopReference.ClearBombsAndBattlefieldExcept(new List<Spawnable>() { mSpawnedSpawnable });

            DialogCaller.Instance.Call(GetTriggerDialog(), Enums.eDialogModes.NextOk);

            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;
        }

        private void HandleDialogDismissed(object sender, DialogCaller.DialogDimissedEventArgs e)
        {
            if (e.CurrentDialog == GetTriggerDialog() || e.CurrentDialog == GetErrorDialog())
            {

                DialogCaller.Instance.DialogDismissed -= HandleDialogDismissed;

                mGameLoopReference.ManagePauses(false, true, false, true, true, false, false, false);
            }
        }

        protected override void OnCompleted()
        {

            DialogCaller.Instance.Call(GetCompleteDialog(), Enums.eDialogModes.Timed);

            mGameLoopReference.UnpauseAll();
        }


        protected override void OnHandleEvent(System.EventArgs e)
        {
            // Unlock state comes from "FeatureUnlocked_" plus the unlockable's string form; while
            // it reads anything but 1, the match start is ignored.
            if (e is GameLoop.MatchStartedEventArgs
                && PersistenceManager.Instance.GetInt("FeatureUnlocked_" + GetUunlockableFeature().ToString()) == 1)
            {

                mStartedMatch = true;

                // Queued before the box spawn; the error branch repeats the same pair in the same
                // order.
                mGameLoopReference.ForceNextPowerUp(GetPowerUp());

                mGameLoopReference.ForceSpawn(typeof(GoldBox), 1);

            }

            else if (e is AbstractSpawner.SpawnedEventArgs && mStartedMatch)
            {

                // Only the first Spawned event after match start, or the first after an error,
                // sets the tracked box.
                if (mSpawnedSpawnable == null || mRecoveringFromError)
                {
                    mSpawnedSpawnable = (e as AbstractSpawner.SpawnedEventArgs).Spawnables.First(spawnable => spawnable.GetType() == typeof(GoldBox));

                    mRecoveringFromError = false;
                }


            }

            else if (e is BattlefieldOverseer.SpawnableDestroyedAfterEventArgs
                      && mSpawnedSpawnable == (e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable
                      && mStartedMatch)
            {
                mDestroyedSpawnable = true;
            }



            else if (e is BattlefieldOverseer.SpawnableReachedEndEventArgs
                      && mSpawnedSpawnable == (e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable
                      && mStartedMatch)
            {


                OnError();


                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.TutorialMissionFailed.ToString(), false, false, 0.9f, 1.1f);


                // Set before the respawn so the new box's Spawned event replaces the lost one.
                mRecoveringFromError = true;


                DialogCaller.Instance.Call(GetErrorDialog(), Enums.eDialogModes.NextOk);

                DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;


                mGameLoopReference.ForceNextPowerUp(GetPowerUp());

                mGameLoopReference.ForceSpawn(typeof(GoldBox), 1);


                // Play stays paused until the error dialog is dismissed.
                mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);
            }

            else if (e is GameLoop.MatchEndedEventArgs)
            {

                Reset();

                mGameLoopReference.UnpauseAll();
            }

        }

        /// <summary>
        /// Clearing mStartedMatch makes the spawn, destroy and reach-end branches ignore events
        /// until the next qualifying match start.
        /// </summary>
        public override void Reset()
        {
            mSpawnedSpawnable = null;
            mDestroyedSpawnable = false;

            Triggered = false;

            mStartedMatch = false;

        }
        #endregion
    }

    public class TutorialPhase05a_LearningAboutQuicksilver : TutorialPhase05_LearningAboutPowerUps
    {

        public TutorialPhase05a_LearningAboutQuicksilver(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase05_LearningAboutPowerUps implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial05a_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial05a_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial05a_Error;
        }

        protected override Unlockables.AbstractUnlockable GetUunlockableFeature()
        {
            return Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_PowerUp_Quicksilver));
        }

        protected override IEffectable GetPowerUp()
        {
            return new QuicksilverBombsBox();
        }
        #endregion
    }

    public class TutorialPhase05b_LearningAboutColossus : TutorialPhase05_LearningAboutPowerUps
    {

        public TutorialPhase05b_LearningAboutColossus(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase05_LearningAboutPowerUps implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial05b_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial05b_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial05b_Error;
        }

        protected override Unlockables.AbstractUnlockable GetUunlockableFeature()
        {
            return Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_PowerUp_Colossus));
        }

        protected override IEffectable GetPowerUp()
        {
            return new ColossusAimBox();
        }
        #endregion
    }

    public class TutorialPhase05c_LearningAboutMultiple : TutorialPhase05_LearningAboutPowerUps
    {

        public TutorialPhase05c_LearningAboutMultiple(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase05_LearningAboutPowerUps implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial05c_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial05c_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial05c_Error;
        }

        protected override Unlockables.AbstractUnlockable GetUunlockableFeature()
        {
            return Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_PowerUp_Multiple));
        }

        protected override IEffectable GetPowerUp()
        {
            return new MultipleBombsBox();
        }
        #endregion
    }

    /// <summary>
    /// Consumable-bomb lessons. At match start six cars are spawned and tracked, and the phase
    /// triggers once six are held, granting a consumable when the stored count is 0. It completes
    /// when the consumable of GetConsumableType has been used and all six tracked cars are then
    /// destroyed. Destroying a tracked car before using it, or letting one reach the end, restarts
    /// the lesson with six new cars.
    /// </summary>
    public abstract class TutorialPhase06_LearningAboutConsumableBombs : TutorialPhase
    {

        /// <summary>
        /// Number of cars tracked per attempt; TriggerCheck and CompletionCheck both compare
        /// against it.
        /// </summary>
        private const int SPAWN_QTT = 6;


        /// <summary>
        /// Tracked cars; a car is removed as it is destroyed after the consumable is used.
        /// </summary>
        private List<Spawnable> mSpawnedSpawnables = new List<Spawnable>();

        private bool mDestroyedAllSpawnables;

        private bool mStartouMatch;

        private bool mCompletou;
        /// <summary>
        /// Set by a SpecialWeaponConsumed event of the lesson's type; kills count only after this.
        /// </summary>
        private bool mUsedConsumable;
        /// <summary>
        /// Counts tracked cars destroyed after the consumable was used; CompletionCheck needs
        /// exactly SPAWN_QTT.
        /// </summary>
        private int mKillCount;

        protected abstract Unlockables.AbstractUnlockable GetUunlockableFeature();

        protected abstract System.Type GetConsumableType();

        public TutorialPhase06_LearningAboutConsumableBombs(GameLoop gameLoop) : base(gameLoop) { }

        /// <summary>
        /// Stored count key: "ConsumableQtt_" plus the consumable type's full name.
        /// IncBombIfNecessary and OnErrorLocal treat a value of 0 as the case that needs
        /// IncMaxBomb.
        /// </summary>
        private string GetStorageKey()
        {
            return "ConsumableQtt_" + GetConsumableType().ToString();
        }

        #region TutorialPhase implementation
        protected override bool CompletionCheck()
        {
            // Example: consumable used and all six tracked cars destroyed afterwards gives a kill
            // count of 6 and completes. A tracked car destroyed before the consumable restarts the
            // count at 0.
            return mStartouMatch && mUsedConsumable && mKillCount == SPAWN_QTT;
        }

        protected override bool TriggerCheck()
        {
            return mStartouMatch && mSpawnedSpawnables.Count == SPAWN_QTT;
        }

        protected override void OnTriggered()
        {

            // Calls IncMaxBomb only while the stored key reads 0, before play is paused and the
            // field cleared.
            IncBombIfNecessary();

            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);

            // The field is cleared of everything except the tracked cars.
            mGameLoopReference.ClearBombsAndBattlefieldExcept(mSpawnedSpawnables);

            DialogCaller.Instance.Call(GetTriggerDialog(), Enums.eDialogModes.NextOk);

            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;
        }

        private void HandleDialogDismissed(object sender, DialogCaller.DialogDimissedEventArgs e)
        {
            if (e.CurrentDialog == GetTriggerDialog() || e.CurrentDialog == GetErrorDialog())
            {

                DialogCaller.Instance.DialogDismissed -= HandleDialogDismissed;

                mGameLoopReference.ManagePauses(false, true, false, true, true, false, false, false);
            }
        }

        protected override void OnCompleted()
        {
            DialogCaller.Instance.Call(GetCompleteDialog(), Enums.eDialogModes.Timed);

            mGameLoopReference.UnpauseAll();
        }

        private void IncBombIfNecessary()
        {

            // But only if we did not already get it
            if (PersistenceManager.Instance.GetInt(GetStorageKey()) == 0)
            {

                mGameLoopReference.IncMaxBomb(GetConsumableType());
            }
        }

        /// <summary>
        /// Shared restart. It logs the failure, grants the consumable when the key is still 0,
        /// shows the error dialog, clears kills and tracked cars, optionally clears the field,
        /// respawns six cars, pauses and resets the streak. Triggered stays set, so the refilled
        /// list does not trigger again.
        /// </summary>
        private void OnErrorLocal(bool clearSpawnables)
        {
            OnError();

            IncBombIfNecessary();

            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.TutorialMissionFailed.ToString(), false, false, 0.9f, 1.1f);

            DialogCaller.Instance.Call(GetErrorDialog(), Enums.eDialogModes.NextOk);

            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;

            mKillCount = 0;
            mUsedConsumable = false;

            mSpawnedSpawnables.Clear();

            if (clearSpawnables)
            {
                mGameLoopReference.ClearBombsAndBattlefieldExcept(new List<Spawnable>());
            }

            mGameLoopReference.ForceSpawn(typeof(Car), 6);

            // The key is raised from 0 only after IncBombIfNecessary has run. Example: key 0 at
            // the first error gives one IncMaxBomb call and then key 1, and a later error sees 1
            // and skips both.
            if (PersistenceManager.Instance.GetInt(GetStorageKey()) == 0)
            {
                PersistenceManager.Instance.IncInt(GetStorageKey());
            }

            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);

            mGameLoopReference.ResetStreakKill();
        }



        protected override void OnHandleEvent(System.EventArgs e)
        {
            if (e is GameLoop.MatchStartedEventArgs
                && PersistenceManager.Instance.GetInt("FeatureUnlocked_" + GetUunlockableFeature().ToString()) == 1)
            {
                mStartouMatch = true;

                // The count of 6 matches SPAWN_QTT, which TriggerCheck and CompletionCheck compare
                // against.
                mGameLoopReference.ForceSpawn(typeof(Car), 6);
            }

            else if (e is AbstractSpawner.SpawnedEventArgs
                      && mStartouMatch
                      && mSpawnedSpawnables.Count < SPAWN_QTT)
            {

                // Only cars are tracked, and collection stops once the list reaches SPAWN_QTT.
                // After an error the cleared list refills from the respawned cars.
                mSpawnedSpawnables.AddRange((e as AbstractSpawner.SpawnedEventArgs).Spawnables.Where(spawnable => spawnable.GetType() == typeof(Car)));

            }

            else if (e is BattlefieldOverseer.SpawnableDestroyedAfterEventArgs
                      && mSpawnedSpawnables.Contains((e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable)
                      && mStartouMatch)
            {

                // Destroying a tracked car counts only after the consumable was used; before that,
                // it is an error that clears the field.
                if (mUsedConsumable)
                {
                    mSpawnedSpawnables.Remove((e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable);
                    mKillCount++;
                }
                else
                {
                    OnErrorLocal(true);
                }
            }



            else if (e is BattlefieldOverseer.SpawnableReachedEndEventArgs
                      && mSpawnedSpawnables.Contains((e as Spawnable.BattlefieldRoleFinishedEventArgs).Spawnable)
                      && mStartouMatch)
            {
                // A tracked car reaching the end restarts without clearing the field.
                OnErrorLocal(false);
            }



            else if (e is ConsumablesManager.SpecialWeaponConsumedEventArgs && mStartouMatch)
            {
                // Other consumable types are ignored.
                if ((e as ConsumablesManager.SpecialWeaponConsumedEventArgs).weaponType == GetConsumableType())
                {
                    mUsedConsumable = true;
                }
            }

            else if (e is GameLoop.MatchEndedEventArgs)
            {

                Reset();

                mGameLoopReference.UnpauseAll();
            }

        }

        public override void Reset()
        {

            mSpawnedSpawnables.Clear();

            mDestroyedAllSpawnables = false;
            mStartouMatch = false;
            mCompletou = false;
            mUsedConsumable = false;
            mKillCount = 0;

            Triggered = false;

        }
        #endregion
    }

    public class TutorialPhase06a_LearningAboutNuclearBomb : TutorialPhase06_LearningAboutConsumableBombs
    {

        public TutorialPhase06a_LearningAboutNuclearBomb(GameLoop gameloop) : base(gameloop) { }

        #region TutorialPhase06_LearningAboutConsumableBombs implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial06a_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial06a_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial06a_Error;
        }

        protected override Unlockables.AbstractUnlockable GetUunlockableFeature()
        {
            return Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Consumable_Nuclear));
        }

        protected override System.Type GetConsumableType()
        {
            return typeof(NuclearBomb);
        }
        #endregion
    }

    public class TutorialPhase06b_LearningAboutMagneticBomb : TutorialPhase06_LearningAboutConsumableBombs
    {

        public TutorialPhase06b_LearningAboutMagneticBomb(GameLoop gameloop) : base(gameloop) { }

        #region TutorialPhase06_LearningAboutConsumableBombs implementation
        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial06b_Trigger;
        }

        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial06b_Complete;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial06b_Error;
        }

        protected override Unlockables.AbstractUnlockable GetUunlockableFeature()
        {
            return Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Consumable_Magnetic));
        }

        protected override System.Type GetConsumableType()
        {
            return typeof(MagneticBomb);
        }
        #endregion
    }


    /// <summary>
    /// Notice-only phase: TriggerCheck is always false, so the first match start with the stored
    /// PlayerLevel at 1 or more completes it. Play stays paused until its completion dialog is
    /// dismissed.
    /// </summary>
    public class TutorialPhase07a_MissileDisplay : TutorialPhase
    {
        /// <summary>
        /// Set by a qualifying match start; CompletionCheck reports it.
        /// </summary>
        private bool mComecouJogo;

        public TutorialPhase07a_MissileDisplay(GameLoop gameLoop) : base(gameLoop) { }

        #region TutorialPhase implementation
        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial07a_Complete;
        }

        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.NoDialog;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.NoDialog;
        }

        protected override bool CompletionCheck()
        {

            return mComecouJogo;
        }

        protected override bool TriggerCheck()
        {
            return false;
        }

        protected override void OnTriggered()
        {
        }

        protected override void OnCompleted()
        {
            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);

            DialogCaller.Instance.Call(GetCompleteDialog(), Enums.eDialogModes.NextOk);

            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;
        }

        /// <summary>
        /// Other dialogs are ignored, so only this phase's completion dialog unpauses play and
        /// removes the subscription.
        /// </summary>
        private void HandleDialogDismissed(object sender, DialogCaller.DialogDimissedEventArgs e)
        {
            if (e.CurrentDialog == GetCompleteDialog())
            {

                mGameLoopReference.UnpauseAll();

                DialogCaller.Instance.DialogDismissed -= HandleDialogDismissed;
            }
        }


        protected override void OnHandleEvent(System.EventArgs e)
        {

            if (e is GameLoop.MatchStartedEventArgs && PersistenceManager.Instance.GetInt("PlayerLevel") >= 1)
            {
                mComecouJogo = true;
            }

            else if (e is GameLoop.MatchEndedEventArgs)
            {
                Reset();
            }

        }

        public override void Reset()
        {
            mComecouJogo = false;

            Triggered = false;
        }
        #endregion
    }

    /// <summary>
    /// Multi-bombing lesson. It triggers at a match start with the stored PlayerLevel at 1 or more
    /// and completes after REQUIRED_BOMB_COUNT multi-bombing events. From each dismissal of the
    /// trigger or error dialog until completion, an error timer runs with UpdateCoroutineManager.
    /// </summary>
    public class TutorialPhase07b_MultiBombing : TutorialPhase
    {
        /// <summary>
        /// Interval handed to each error timer.
        /// </summary>
        private const float ERROR_INTERVAL = 7;
        /// <summary>
        /// Multi-bombing events needed for completion; CompletionCheck uses &gt;= so extra events
        /// still complete.
        /// </summary>
        private const int REQUIRED_BOMB_COUNT = 1;

        private bool mComecouJogo;
        /// <summary>
        /// Counts MultiBombingHappened events; Reset sets it back to 0.
        /// </summary>
        private int mThrownBombCount;

        /// <summary>
        /// -1 means no error timer is registered. The field initializer sets it before the base
        /// constructor calls Reset, so that first Reset finds nothing to stop.
        /// </summary>
        private int mUpdateCoroutineIndex = -1;

        public TutorialPhase07b_MultiBombing(GameLoop gameLoop) : base(gameLoop)
        {
            // Subscribed once for the phase's lifetime, not per dialog; the handler filters on
            // dialog id.
            DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;
        }

        #region TutorialPhase implementation
        protected override Enums.eDialogs GetCompleteDialog()
        {
            return Enums.eDialogs.Tutorial07b_Complete;
        }

        protected override Enums.eDialogs GetTriggerDialog()
        {
            return Enums.eDialogs.Tutorial07b_Trigger;
        }

        protected override Enums.eDialogs GetErrorDialog()
        {
            return Enums.eDialogs.Tutorial07b_Error;
        }

        protected override bool CompletionCheck()
        {
            return mComecouJogo && mThrownBombCount >= REQUIRED_BOMB_COUNT;
        }

        protected override bool TriggerCheck()
        {
            return mComecouJogo;
        }

        protected override void OnTriggered()
        {
            // Marks that no error timer is held yet; one is registered only when the trigger
            // dialog is dismissed.
            mUpdateCoroutineIndex = -1;
            mGameLoopReference.ManagePauses(true, true, false, true, true, true, true, true);

            DialogCaller.Instance.Call(GetTriggerDialog(), Enums.eDialogModes.NextOk);
        }

        protected override void OnCompleted()
        {
            DialogCaller.Instance.Call(GetCompleteDialog(), Enums.eDialogModes.Timed);

            mGameLoopReference.UnpauseAll();

            // Removes a pending error timer so no error dialog appears after success.
            StopAndRemoveErrorCoroutine();
        }

        private void HandleDialogDismissed(object sender, DialogCaller.DialogDimissedEventArgs e)
        {
            if (e.CurrentDialog == GetTriggerDialog() || e.CurrentDialog == GetErrorDialog())
            {
                // Each dismissal of the trigger or error dialog registers a new error timer with
                // ERROR_INTERVAL. If the player multi-bombs first, OnCompleted removes it.
                UpdateCoroutine lErrorProcedure = new UpdateCoroutine(ErrorProcedure, ERROR_INTERVAL, true);
                mUpdateCoroutineIndex = UpdateCoroutineManager.Instance.AddAndPlayCoroutine(lErrorProcedure);
            }
        }

        /// <summary>
        /// Reports the failure, shows the error dialog and removes its own timer. A new timer
        /// starts only when that dialog is dismissed, so the cycle repeats as timer, error dialog,
        /// dismissal, timer until completion.
        /// </summary>
        private void ErrorProcedure()
        {
            OnError();

            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.TutorialMissionFailed.ToString(), false, false, 0.9f, 1.1f);

            DialogCaller.Instance.Call(Enums.eDialogs.Tutorial07b_Error, Enums.eDialogModes.NextOk);

            StopAndRemoveErrorCoroutine();
        }

        private void StopAndRemoveErrorCoroutine()
        {
            // Guards on -1 so repeated calls, such as from both ErrorProcedure and OnCompleted,
            // stop a timer at most once.
            if (mUpdateCoroutineIndex >= 0)
            {
                UpdateCoroutineManager.Instance.StopAndRemoveCoroutine(mUpdateCoroutineIndex);
                mUpdateCoroutineIndex = -1;
            }
        }

        protected override void OnHandleEvent(System.EventArgs e)
        {
            if (e is GameLoop.MatchStartedEventArgs && PersistenceManager.Instance.GetInt("PlayerLevel") >= 1)
            {
                mComecouJogo = true;
            }
            else if (e is Bomber.MultiBombingHappenedEventArgs)
            {
                // Counted even before the trigger; CompletionCheck also requires mComecouJogo.
                mThrownBombCount++;
            }
            else if (e is GameLoop.MatchEndedEventArgs)
            {
                Reset();
            }
        }

        public override void Reset()
        {
            mComecouJogo = false;
            mThrownBombCount = 0;

            Triggered = false;

            // Stops any pending error timer so it cannot fire after the match ends.
            StopAndRemoveErrorCoroutine();
        }
        #endregion
    }
}
