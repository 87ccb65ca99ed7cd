/*
 * Code-behind with only a constructor, which loads the XAML markup for the custom fields review
 * view and holds no state of its own.
 */
#region

using NORDABEX.UMS.Client.Presentation;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for CustomFieldsReviewControl.xaml
    /// </summary>
    public partial class CustomFieldsReviewControl : NordabexUserControl
    {
        #region Constructors and Destructors

        public CustomFieldsReviewControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
