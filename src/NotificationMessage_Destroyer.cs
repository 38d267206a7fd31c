/*
 * Notification with one message, eligible once the miniboss-destroying tutorial phase flag is
 * stored as complete.
 */
using System;

public class NotificationMessage_Destroyer : AbstractNotificationMessage
{
    public NotificationMessage_Destroyer()
        : base() { }
    /// <summary>
    /// No feature requirement here, only this tutorial type.
    /// </summary>
    protected override Type[] GetRequiredTutorialsTypes()
    {
        return new Type[] { 
            typeof(TutorialPhases.TutorialPhase03j_DestroyingMiniboss),
        };
    }

    protected override string[] GetMessages()
    {
        return new string[] {
            Strings.LocalNotification.DESTROYER,
        };
    }
}
