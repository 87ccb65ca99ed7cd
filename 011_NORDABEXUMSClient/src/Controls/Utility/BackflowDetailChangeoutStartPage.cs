using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controls.Utility
{
    /// <summary>
    /// Class to encapsulate the Start wizard page for the Backflow Detail Changeout process.
    /// </summary>
    public class BackflowDetailChangeoutStartPage : WizardPageWPFControl
    {
        /// <summary>
        /// Constructor for the BackflowDetailChangeoutStartPage class.
        /// </summary>
        public BackflowDetailChangeoutStartPage()
        {
            // As with the process page, the start page control is set as content and receives this
            // page as its OwnerForm.
            var _backflowDetailChangeoutStartPageControl = new BackflowDetailChangeoutStartPageControl();

            Content = _backflowDetailChangeoutStartPageControl;
            _backflowDetailChangeoutStartPageControl.OwnerForm = this;
        }
    }
}
