using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controls.Utility
{
    /// <summary>
    /// Class to encapsulate the Process wizard page for the Backflow Detail Changeout process.
    /// </summary>
    public class BackflowDetailChangeoutProcessPage : WizardPageWPFControl
    {
        /// <summary>
        /// Constructor for the BackflowDetailChangeoutProcessPage class.
        /// </summary>
        public BackflowDetailChangeoutProcessPage()
        {
            // The page hosts the control as its content and hands itself to the control as
            // OwnerForm, so the control can reach the wizard page that contains it.
            var backflowDetailChangeoutProcessPageControl = new BackflowDetailChangeoutProcessPageControl();

            Content = backflowDetailChangeoutProcessPageControl;
            backflowDetailChangeoutProcessPageControl.OwnerForm = this;
        }
    }
}
