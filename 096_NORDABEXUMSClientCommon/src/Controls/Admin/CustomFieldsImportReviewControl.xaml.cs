/*
 * Code-behind with only a constructor, which loads the XAML markup for the custom fields import
 * review view and adds no state.
 */
#region

using NORDABEX.UMS.Client.Presentation;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for CustomFieldsImportReviewControl.xaml
    /// </summary>
    public partial class CustomFieldsImportReviewControl : NordabexUserControl
    {
        public CustomFieldsImportReviewControl()
        {
            InitializeComponent();
        }
    }
}
