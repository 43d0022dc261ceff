namespace RenreLin.Admin.QuickTips.Notification
{
    /// <summary>Quick tip for the notifications sent when a user is provisioned.</summary>
    public class OnInsertNotificationQuickTip : QuickTip
    {
        public OnInsertNotificationQuickTip() : base("On Insert", "E-mails queued when a run provisions a new user. Each one is sent when its condition is true.") { }
    }

    /// <summary>Quick tip for the notifications sent when a user is updated.</summary>
    public class OnUpdateNotificationQuickTip : QuickTip
    {
        public OnUpdateNotificationQuickTip() : base("On Update", "E-mails queued when a run updates a user. Each one is sent when its condition is true, e.g. when an attribute changed.") { }
    }

    /// <summary>Quick tip for the notifications sent when a user is disabled.</summary>
    public class OnDisableNotificationQuickTip : QuickTip
    {
        public OnDisableNotificationQuickTip() : base("On Disable", "E-mails queued when a run disables a user. Each one is sent when its condition is true.") { }
    }

    /// <summary>Quick tip for the notifications sent when a run completes.</summary>
    public class OnCompleteNotificationQuickTip : QuickTip
    {
        public OnCompleteNotificationQuickTip() : base("On Complete", "E-mails queued when a run completes, with the process fields, e.g. its counts and errors. Each one is sent when its condition is true.") { }
    }
}
