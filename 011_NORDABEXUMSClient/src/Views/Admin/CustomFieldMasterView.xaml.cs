/*
 * Code-behind for CustomFieldMasterView; its only logic is the constructor loading the layout
 * defined in XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Admin
{
    /// <summary>
    /// Interaction logic for CustomFieldMasterView.xaml
    /// </summary>
    public partial class CustomFieldMasterView : NordabexUserControl
    {
        public CustomFieldMasterView()
        {
            InitializeComponent();
        }
    }
}
