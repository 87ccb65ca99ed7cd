/*
 * Code-behind for a user control whose list of preferences is defined entirely in XAML. Its code
 * only loads that markup and supplies an image-button click handler with an empty body.
 */
namespace NORDABEX.UMS.Client.Common.Views.Common
{
    using NORDABEX.UMS.Client.Presentation;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI;
    using System.Windows;
    using System.Windows.Controls;
    using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;
    /// <summary>
    /// Interaction logic for CommunicationPreferenceView.xaml
    /// </summary>
    public partial class CommunicationPreferenceView : NordabexUserControl
    {
        public CommunicationPreferenceView()
        {
            // The XAML lists the preferences to select.
            InitializeComponent();
        }

        /// <summary>
        /// The XAML image button's clicks arrive here and run no code.
        /// </summary>
        private void ImageButton_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
