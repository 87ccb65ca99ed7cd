/*
 * Code-behind for CustomFieldDetailView; its only logic is the constructor loading the layout
 * defined in XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Admin
{
    /// <summary>
    /// Interaction logic for CustomFieldDetailView.xaml
    /// </summary>
    public partial class CustomFieldDetailView : NordabexUserControl
    {
        public CustomFieldDetailView()
        {
            InitializeComponent();
        }
    }
}
