/*
 * Notification gated only on the special mission unlockable, with no tutorial requirement. Its
 * single message becomes eligible once that feature's flag equals 1.
 */
using static Unlockables;

public class NotificationMessage_SpecialMission : AbstractNotificationMessage
{
    public NotificationMessage_SpecialMission()
        : base() { }

     protected override AbstractUnlockable[] GetRequiredUnlockableFeatures()
    {
        // Resolved during base construction, so Unlockables.Instance must exist before this
        // notification is created.
        return new AbstractUnlockable[] {
            Unlockables.Instance.GetUnlockable<Unlockable_SpecialMission>(),
        };
    }

    protected override string[] GetMessages()
    {
        return new string[] {
            Strings.LocalNotification.SPECIAL_MISSION,
        };
    }
}
