namespace NORDABEX.UMS.Client.VOIPModule.Controls
{
    /// <summary>
    /// Interaction logic for IncomingCallNotificationControl.xaml
    /// </summary>
    public partial class IncomingCallNotificationControl
    {
        public IncomingCallNotificationControl()
        {
            InitializeComponent();
        }
    }
}
