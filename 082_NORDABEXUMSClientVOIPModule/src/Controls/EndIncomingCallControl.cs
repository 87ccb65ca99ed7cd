namespace NORDABEX.UMS.Client.VOIPModule.Controls
{
    /// <summary>
    /// Interaction logic for EndIncomingCallControl.xaml
    /// </summary>
    public partial class EndIncomingCallControl
    {
        public EndIncomingCallControl()
        {
            InitializeComponent();
        }
    }
}
