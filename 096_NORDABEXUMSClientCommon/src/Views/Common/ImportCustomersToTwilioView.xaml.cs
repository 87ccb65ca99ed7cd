/*
 * Code-behind for a user control that only loads its XAML, so all layout and behaviour come from
 * the markup.
 */
namespace NORDABEX.UMS.Client.Common.Views.Common
{
    using NORDABEX.UMS.Client.Presentation;
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for ImportCustomersToTwilioView.xaml
    /// </summary>
    public partial class ImportCustomersToTwilioView : NordabexUserControl
    {
        public ImportCustomersToTwilioView()
        {
            InitializeComponent();
        }
    }
}
