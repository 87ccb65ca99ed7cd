using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.RUBSReportModule.Forms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.RUBSReportModule
{
    /// <summary>
    /// The constructor reads this Guid back as the add-in ID, so changing it changes the ID the
    /// menu item is registered under.
    /// </summary>
    [Guid("5F7A8451-458E-40ee-B7C6-E4073BEF9B9F")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class RUBSReportModuleAddIn : IUMSClientAddin
    {
        #region Fields
        private Guid _AddinID;
        private IInterfaceManager _InterfaceManager;
        private IMenuItem _MenuItem;
        #endregion

        #region Members
        private RUBSReportExport ActiveForm { get; set; }
        #endregion

        #region Constructors
        public RUBSReportModuleAddIn()
        {
            // Takes element 0 without checking, so removing the Guid attribute above makes
            // construction throw.
            _AddinID = new Guid((GetType().GetCustomAttributes(typeof(GuidAttribute), true)[0] as GuidAttribute).Value);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Show the RUBS report export on clicking the menu.
        /// </summary>
        private void OnMenuClick()
        {
            const string TITLE = "RUBS Report";
            // Only one export window exists at a time, and a later click brings the existing one
            // back up.
            if (ActiveForm == null)
            {
                try
                {
                    ActiveForm = new RUBSReportExport();
                    // Hooked before showing, so every close clears ActiveForm and lets the next
                    // click build a new window.
                    ActiveForm.FormClosed += OnFormClosed;
                    _InterfaceManager.ShowMDI(ActiveForm);
                }
                catch (FacadeException ex)
                {
                    // Reset so the next click builds a fresh form rather than reusing one that
                    // failed to show.
                    ActiveForm = null;
                    MessageBox.Show(_InterfaceManager, ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    ActiveForm = null;
                    MessageBox.Show(_InterfaceManager, Common.CustomMessage.Get(ex, ErrorType.Other), TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                _InterfaceManager.ShowMDI(ActiveForm);
            }
        }

        /// <summary>
        /// Release the assets once the form is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            if (ActiveForm != null)
            {
                // The sender is the closing form. It is unhooked and disposed here, so nothing
                // keeps a reference to it after close.
                RUBSReportExport form = sender as RUBSReportExport;
                form.FormClosed -= OnFormClosed;
                form.Dispose();
                ActiveForm = null;
            }
        }
        #endregion

        #region IUMSClientAddin interface
        public string DisplayName
        {
            get
            {
                return "RUBS Report";
            }
        }

        public Guid AddinID
        {
            get
            {
                return _AddinID;
            }
        }
        /// <summary>
        /// Called when the UMS Client Application has activated this add-in.
        /// </summary>
        /// <param name="InterfaceManager">The <see cref="IInterfaceManager"/> object to use when interfacing with the client.</param>
        public void OnActivated(IInterfaceManager InterfaceManager)
        {
            _InterfaceManager = InterfaceManager;
            // The returned item is kept so OnDeactivated can remove exactly this entry.
            _MenuItem = InterfaceManager.AddMenuItem(AddinID, DisplayName, "mnuRubsReport", OnMenuClick, 0);
        }

        /// <summary>
        /// Called when the UMS Client Application has deactivated this add-in.
        /// </summary>
        /// <param name="InterfaceManager">The <see cref="IInterfaceManager"/> object to use when interfacing with the client.</param>
        public void OnDeactivated(IInterfaceManager InterfaceManager)
        {
            InterfaceManager.RemoveMenuItem(_MenuItem);
            InterfaceManager = null;
            _MenuItem = null;
        }

        /// <summary>
        /// Allows an Add-In to load assemblies that different from the ClientUtils project
        /// that may also be required when using the WCF communications.
        /// This method will only be called once and any changes will require an UMS client application restart.
        /// </summary>
        /// <returns>A list of <see cref="Assembly"/> objects.</returns>
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // Only this add-in's own assembly is offered for the WCF client types.
            return new Assembly[] { typeof(RUBSReportModuleAddIn).Assembly };
        }
        #endregion
    }
}
