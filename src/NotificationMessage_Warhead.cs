/*
 * Notification gated on both the Warhead boss unlockable and the Warhead-destroying tutorial
 * phase. Both persisted flags must equal 1 before its single message counts as eligible.
 */
using System;

using static Unlockables;

public class NotificationMessage_Warhead : AbstractNotificationMessage
{
    public NotificationMessage_Warhead()
        : base() { }

    protected override AbstractUnlockable[] GetRequiredUnlockableFeatures()
    {
        // Resolved while the base constructor runs, so Unlockables.Instance must be usable by
        // then.
        return new AbstractUnlockable[] {
            Unlockables.Instance.GetUnlockable<Unlockable_Boss_Warhead>(),
        };
    }

    protected override Type[] GetRequiredTutorialsTypes()
    {
        return new Type[] { 
            typeof(TutorialPhases.TutorialPhase03k_DestroyingWarhead),
        };
    }

    protected override string[] GetMessages()
    {
        return new string[] {
            Strings.LocalNotification.WARHEAD,
        };
    }
}
