namespace NORDABEX.UMS.Client.Common.Controls.Information
{
    /// <summary>
    /// The content of the EventNotification pop-up: the event's subject and a button that dismisses it
    /// (EventNotificationViewModel). Its markup is not in the sources; this is a plain view.
    /// </summary>
    public partial class EventNotificationControl
    {
        public EventNotificationControl()
        {
            InitializeComponent();
        }
    }
}
