using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.PhoneTypes
{
    /// <summary>
    /// The phone type list with its Add, Edit, Delete and Close buttons, bound to
    /// SetupPhoneTypesController.
    /// </summary>
    public partial class PhoneTypeSetupView : NordabexUserControl
    {
        public PhoneTypeSetupView()
        {
            InitializeComponent();
        }
    }
}
