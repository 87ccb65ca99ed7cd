namespace NORDABEX.UMS.Client.Common.Views.Common
{
    using NORDABEX.UMS.Client.Presentation;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using NORDABEX.UMS.Client.ViewModels.Common;
    using System.Windows.Controls.Primitives;
    using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;

    /// <summary>
    /// Interaction logic for ComposeEmailSendView.xaml
    /// </summary>
    public partial class ComposeEmailSendView : NordabexUserControl
    {
        /// <summary>
        /// Constructor only loads the XAML; behaviour comes from whatever DataContext the host
        /// assigns.
        /// </summary>
        public ComposeEmailSendView()
        {
            // The XAML binds the message fields and the Send/Cancel commands.
            InitializeComponent();
        }
    }
}
