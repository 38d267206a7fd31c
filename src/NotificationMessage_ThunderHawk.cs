/*
 * Notification gated on both the Thunderhawk boss unlockable and the Thunderhawk-destroying
 * tutorial phase. Both persisted flags must equal 1 before its message counts as eligible.
 */
using System;

using static Unlockables;

public class NotificationMessage_ThunderHawk : AbstractNotificationMessage
{
    public NotificationMessage_ThunderHawk()
        : base() { }

    protected override AbstractUnlockable[] GetRequiredUnlockableFeatures()
    {
        // Resolved while the base constructor runs, so Unlockables.Instance must already be usable
        // at that point.
        return new AbstractUnlockable[] {
            Unlockables.Instance.GetUnlockable<Unlockable_Boss_Thunderhawk>(),
        };
    }

    protected override Type[] GetRequiredTutorialsTypes()
    {
        return new Type[] { 
            typeof(TutorialPhases.TutorialPhase03i_DestroyingThunderhawk),
        };
    }

    protected override string[] GetMessages()
    {
        return new string[] {
            Strings.LocalNotification.THUNDERHAWK,
        };
    }
}
