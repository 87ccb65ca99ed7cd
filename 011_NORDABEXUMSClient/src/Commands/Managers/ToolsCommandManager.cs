/*
 * Provides the Tools menu commands for the MDI client: sending an email, opening setup options and
 * customizing the menu. Each command is created once in the constructor and exposed through a
 * read-only property tagged with a menu entry type. The email command reads the active MDI child
 * to pick a recipient, possibly fetching the customer's address through a remote call, and then
 * launches a mailto URL. The customize command builds a view model with resource types and shows
 * it in a modal window owned by the MDI form.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Common.ViewModels.UI;
using NORDABEX.UMS.Client.Common.Windows.UI;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// Exported through MEF under IUmsCommandManager, so a composition container can find it by
    /// that contract rather than by its concrete type.
    /// </summary>
    [Export(typeof(IUmsCommandManager))]
    public class ToolsCommandManager : CommandManagerBase
    {
        #region Instance Data
        private readonly DelegateCommand _EmailCommand;
        /// <summary>
        /// Unlike the other two commands, this one gets no handler methods here; it is built only
        /// from the SetupOptions form type and the UMSAdmin activity.
        /// </summary>
        private readonly StandardFormMenuDelegateCommand<SetupOptions> _SetupOptionsCommand;
        private readonly DelegateCommand _CustomizeMenuCommand;
        #endregion
        #region consctructors
        public ToolsCommandManager()
            : base()
        {
            _EmailCommand = new DelegateCommand(DoEmailCommand, CanDoEmailCommand);
            _SetupOptionsCommand = new StandardFormMenuDelegateCommand<SetupOptions>(UMSActivity.UMSAdmin);
            _CustomizeMenuCommand = new DelegateCommand(DoCustomizeMenuCommand, CanDoCustomizeMenuCommand);
        }
        #endregion
        #region CommandDeclarations

        /// <summary>
        /// The attribute links each command property to a menu entry type; the property returns the
        /// same instance made in the constructor.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.Email)]
        public ICommand EmailCommand { get { return _EmailCommand; } }

        [MenuItemEntryType(MenuItemEntryType.SetupOptions)]
        public ICommand SetupOptionsCommand { get { return _SetupOptionsCommand; } }

        [MenuItemEntryType(MenuItemEntryType.CustomizeMenu)]
        public ICommand CustomizeMenuCommand { get { return _CustomizeMenuCommand; } }
        #endregion

        #region CommandHandling

        private void DoEmailCommand()
        {
            // Repeats the can-execute check so that a direct call obeys the same rule as the bound
            // menu item.
            if (!CanDoEmailCommand())
                return;

            ICUSIMDI CUSIMDI = AccessManager.CUSIMDI;
            if (CUSIMDI == null)
                return;

            DataTable dtrecords = null;
            String sEmailAddress = "";

            // Only the active MDI child decides the recipient; any other form type leaves the
            // address empty.
            Form frm = CUSIMDI.ActiveMdiChild;
            if (frm is BaseLimitOptions)
            {
                // A limit-options form yields a recipient only when its selected option is
                // CustomerLocation; every other option gives a bare "mailto:".
                if (((BaseLimitOptions)frm).LimitOptionsSelectedValue == (int)FWK.UI.ControlEnumerations.LimitOptions.CustomerLocation)
                {
                    // A customer ID of zero skips the remote lookup and opens a message with no
                    // recipient.
                    if (((BaseLimitOptions)frm).CustomerID == 0)
                    {
                        sEmailAddress = "mailto:";
                    }
                    else
                    {
                        dtrecords = RemoteObjects.Invoke<ICommonUtils, DataTable>(objcomm => objcomm.GetCustomerEmailAddress(((BaseLimitOptions)frm).CustomerID.ToString(), AccessManager.CompanyID));
                        if (dtrecords != null)
                            sEmailAddress = "mailto:" + dtrecords.Rows[0]["Email"].ToString();
                    }
                }
                else
                    sEmailAddress = "mailto:";
            }
            else if (frm is ICustomerSearch)
            {
                if (((ICustomerSearch)frm).CustomerID == 0)
                {
                    sEmailAddress = "mailto:";
                }
                else
                {
                    dtrecords = RemoteObjects.Invoke<ICommonUtils, DataTable>(objcomm => objcomm.GetCustomerEmailAddress(((ICustomerSearch)frm).CustomerID.ToString(), NORDABEXInit.CompanyID));
                    if (dtrecords != null)
                        sEmailAddress = "mailto:" + dtrecords.Rows[0]["Email"].ToString();
                }
            }

            try
            {
                // An empty address becomes "mailto:", so the launch always receives a URL with a
                // scheme even when no form supplied one.
                Help.ShowHelp(Form.ActiveForm, sEmailAddress == "" ? sEmailAddress = "mailto:" : sEmailAddress);
            }
            catch (Exception exp)
            {
                // Any failure during the launch shows a localized message that no email client is
                // set up, owned by the MDI window and using its caption.
                string sMessage = Globalization.GetMessage(ClientExceptionName.EmailClientServerNotSetup);
                MessageBox.Show(CUSIMDI, sMessage, CUSIMDI.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private bool CanDoEmailCommand()
        {
            return true;
        }
        private void DoCustomizeMenuCommand()
        {
            if (!CanDoCustomizeMenuCommand())
            {
                return;
            }

            // Both the view model and the window are disposed when their using blocks end, which
            // happens only after the modal dialog closes.
            using (var viewmodel = new CustomizeUserInterfaceViewModel())
            {
                // The resource types are set before initialization so the view model can draw menu
                // text from all three resource sets.
                viewmodel.ResourceTypes = new[]
                {
                    typeof(NORDABEX.UMS.Client.Presentation.Properties.Resources),
                    typeof(NORDABEX.UMS.FWK.UI.Properties.Resources),
                    typeof(Client.Properties.Resources)
                };

                viewmodel.InitializeAsync();

                using (var window = new CustomizeUserInterfaceWindow())
                {
                    // Setting the owner to the MDI form, together with CenterOwner, centers the
                    // dialog over the main window; ShowDialog blocks until the user closes it.
                    window.OwnerForm = AccessManager.CUSIMDI;
                    window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    window.ViewModel = viewmodel;
                    window.ShowDialog();
                }
            }
        }
        private bool CanDoCustomizeMenuCommand()
        {
            return true;
        }

        #endregion
    }
}
