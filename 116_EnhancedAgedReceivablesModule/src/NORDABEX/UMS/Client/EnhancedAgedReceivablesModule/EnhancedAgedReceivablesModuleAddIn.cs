/*
 * Provides a client add-in, exported to the host through MEF as a shared instance, that adds one
 * menu item and opens the aged receivables form as an MDI child when that item is clicked.
 * OnActivated has to run before any click, because it stores the interface manager that the click
 * handler uses to show the form and its error dialogs. ActiveForm holds at most one form instance.
 * While it is set, further clicks do nothing. The close handler unhooks, disposes and clears it,
 * so the next click builds a new form. OnDeactivated removes the menu item and drops the stored
 * references.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows.Forms;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.EnhancedAgedReceivablesModule.Forms;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using System;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.Client.EnhancedAgedReceivablesModule
{
    [Guid("AFDCA9CD-3C82-4ABC-AE91-23306BECFA9D")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EnhancedAgedReceivablesModuleAddIn : IUMSClientAddin
    {
        private Guid _addinID;
        private IMenuItem _menuItem;
        private IInterfaceManager _interfaceManager;
        /// <summary>
        /// Null when no report form is open; OnMenuClick checks it to allow only one open form at a
        /// time.
        /// </summary>
        private EnhancedAgedReceivables ActiveForm { get; set; }

        public EnhancedAgedReceivablesModuleAddIn()
        {
            // The ID is read from this class's own Guid attribute, so AddinID always matches that
            // attribute.
            _addinID = new Guid((Attribute.GetCustomAttribute(this.GetType(), typeof(GuidAttribute)) as GuidAttribute).Value);
        }

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            _interfaceManager = interfaceManager;

            // Create the addin menu structure
            _menuItem = interfaceManager.AddMenuItem(this.AddinID, this.DisplayName, String.Format("mnu{0}", DisplayName), OnMenuClick, 0);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // Remove the addin menu structure
            interfaceManager.RemoveMenuItem(_menuItem);

            interfaceManager = null;
            _interfaceManager = null;
            _menuItem = null;
        }

        public string DisplayName
        {
            get
            { return "Enhanced Aged Receivables Report"; }
        }

        public Guid AddinID
        {
            get
            {
                return _addinID;
            }
        }

        private void OnMenuClick()
        {
            // A click while the form is already open leaves the existing instance untouched.
            if (ActiveForm == null)
            {
                try
                {
                    // Create the form and set it as the active form
                    ActiveForm = new EnhancedAgedReceivables();

                    // Subscribe for the after close event
                    ActiveForm.FormClosed += OnFormClosed;
                    // Show the form
                    _interfaceManager.ShowMDI(ActiveForm);
                }
                catch (FacadeException ex)
                {
                    // Cleared so the next click can try again instead of being blocked by a form
                    // that failed to open.
                    ActiveForm = null;
                    MessageBox.Show(_interfaceManager, ex.Message, DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    ActiveForm = null;
                    // Non-facade exceptions get a generic unexpected-error text from CustomMessage
                    // rather than their raw message.
                    MessageBox.Show(_interfaceManager, CustomMessage.Get(ex, ErrorType.Unexpected), DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // The event is unhooked and the form disposed before clearing ActiveForm, so the next
            // click starts from a fresh instance.
            if (ActiveForm != null)
            {
                (sender as EnhancedAgedReceivables).FormClosed -= OnFormClosed;
                (sender as EnhancedAgedReceivables).Dispose();
                ActiveForm = null;
            }
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        { return new Assembly[] { typeof(EnhancedAgedReceivablesModuleAddIn).Assembly }; }
    }
}
