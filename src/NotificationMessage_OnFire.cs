/*
 * Notification gated on both the on-fire mode unlockable and its tutorial phase. Each persisted
 * flag must equal 1 before its single message counts as eligible.
 */
using System;

using static Unlockables;

public class NotificationMessage_OnFire : AbstractNotificationMessage
{
    public NotificationMessage_OnFire()
        : base() { }

    protected override AbstractUnlockable[] GetRequiredUnlockableFeatures()
    {
        // Fetched during base construction, so Unlockables.Instance must already be available when
        // the notification registry creates this object.
        return new AbstractUnlockable[] {
            Unlockables.Instance.GetUnlockable<Unlockable_OnFireMode>(),
        };
    }

    protected override Type[] GetRequiredTutorialsTypes()
    {
        return new Type[] { 
            typeof(TutorialPhases.TutorialPhase04a_LearningAboutOnFire),
        };
    }

    protected override string[] GetMessages()
    {
        return new string[] {
            Strings.LocalNotification.ON_FIRE,
        };
    }
}
