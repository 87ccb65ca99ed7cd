/*
 * Code-behind for the batch process WPF user control; it only loads its XAML layout.
 */
using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.Adp.Client.Views
{
    /// <summary>
    /// Interaction logic for AdpBatchProcessView.xaml
    /// </summary>
    public partial class AdpBatchProcessView : NordabexUserControl
    {
        public AdpBatchProcessView()
        {
            InitializeComponent();
        }
    }
}
