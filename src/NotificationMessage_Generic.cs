/// <summary>
/// Notification with no feature or tutorial requirements, contributing two generic message texts.
/// </summary>
public class NotificationMessage_Generic : AbstractNotificationMessage
{
    public NotificationMessage_Generic()
        : base() { }

    protected override string[] GetMessages()
    {
        return new string[] {
            Strings.LocalNotification.GENERIC_01,
            Strings.LocalNotification.GENERIC_02,
        };
    }
}
