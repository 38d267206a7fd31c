/*
 * Static registry that creates one instance of every AbstractNotificationMessage subclass.
 * GetEligibleMessages gathers the message texts of all instances whose requirements are currently
 * met.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NotificationManager
{
    static NotificationManager()
    {
        mCompleteNotificationsList = new List<AbstractNotificationMessage>();
        // Each subclass needs a public parameterless constructor for this reflective creation to
        // succeed.
        Util.GetSubclasses<AbstractNotificationMessage>().ForEach(notifMsgType => mCompleteNotificationsList.Add(notifMsgType.GetConstructor(new Type[] { }).Invoke(new object[] { }) as AbstractNotificationMessage));
    }

    private static List<string> GetEligibleMessages()
    {
        List<string> eligibleMsgs = new List<string>();
        // Texts come out in registry order, and within each instance in the order of its Messages
        // array.
        mCompleteNotificationsList.Where(notifMsg => notifMsg.GetEligible()).ForEach(notifMsg => notifMsg.Messages.ForEach(msg => eligibleMsgs.Add(msg)));
        return eligibleMsgs;
    }

    public static void CancelAllPendingNotifications()
    {
    }

    public static void ScheduleNotification(int hours)
    {
    }

    // collector
    private static List<AbstractNotificationMessage> mCompleteNotificationsList;
}
