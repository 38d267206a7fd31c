/*
 * Notification gated on both the nuclear consumable unlockable and the nuclear-bomb tutorial
 * phase. Both persisted flags must equal 1 before its message counts as eligible.
 */
using System;

using static Unlockables;

public class NotificationMessage_Nuke : AbstractNotificationMessage
{
    public NotificationMessage_Nuke()
        : base() { }

    protected override AbstractUnlockable[] GetRequiredUnlockableFeatures()
    {
        // This runs from the base constructor, so Unlockables.Instance must already be usable when
        // the notification registry is built.
        return new AbstractUnlockable[] {
            Unlockables.Instance.GetUnlockable<Unlockable_Consumable_Nuclear>(),
        };
    }

    protected override Type[] GetRequiredTutorialsTypes()
    {
        return new Type[] { 
            typeof(TutorialPhases.TutorialPhase06a_LearningAboutNuclearBomb),
        };
    }

    protected override string[] GetMessages()
    {
        return new string[] {
            Strings.LocalNotification.NUKE,
        };
    }
}
