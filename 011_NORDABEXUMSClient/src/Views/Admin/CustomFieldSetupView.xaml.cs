/*
 * Code-behind for CustomFieldSetupView; its only logic is the constructor loading the layout
 * defined in XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Admin
{
    /// <summary>
    /// Interaction logic for CustomFieldSetupView.xaml
    /// </summary>
    public partial class CustomFieldSetupView : NordabexUserControl
    {
        public CustomFieldSetupView()
        {
            InitializeComponent();
        }
    }
}
