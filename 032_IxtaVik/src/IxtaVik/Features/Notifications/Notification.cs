/*
 * Holds one notification's caption, message, status and color, plus an attached object, stamped
 * with the local time when it is created.
 */
using System;

namespace IxtaVik.Features.Notifications;

public class Notification
{
    public string Caption { get; set; }
    public string Message { get; set; }
    public NotificationStatus Status { get; set; }
    public string Color { get; set; }
    public DateTime DateTime { get; set; } = DateTime.Now;
    public object InfoObject { get; set; }
}
