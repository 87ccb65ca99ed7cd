using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Demographics
{
    /// <summary>
    /// The demographics tab's account demographics, embedded in the customer control panel: the
    /// account demographics control with its refresh button (the account wizard's embedded copy
    /// hides it). The tab sets the view model as the DataContext.
    /// </summary>
    public partial class EditEmbeddedAccountDemographicsControl : NordabexUserControl
    {
        public EditEmbeddedAccountDemographicsControl()
        {
            InitializeComponent();
        }
    }
}
