using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.PaymentSetupWizard.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.PaymentSetupWizard
{
    /// <summary>
    /// Client Addin for the Payment Setup Wizard.
    /// </summary>
    [Guid("FECD824E-78FF-44F2-B6C7-C7EAE5B70BEA")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PaymentSetupWizardClientAddin : IUMSClientAddin
    {
        #region Private Members

        private readonly Guid _AddinID;
        private IInterfaceManager InterfaceManager;
        private IMenuItem MenuItem;
        private Forms.PaymentSetupWizard ActiveForm;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the name of the Addin.
        /// </summary>
        public string DisplayName
        {
            get { return ResourceHolder.GetString("PaymentSetupWizard"); }
        }

        /// <summary>
        /// Gets the ID of the Addin, which should match the GUI in the GuidAttribute.
        /// </summary>
        public Guid AddinID
        {
            get { return _AddinID; }
        }

        #endregion

        #region Public Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentSetupWizardClientAddin"/> class.
        /// </summary>
        public PaymentSetupWizardClientAddin()
        {
            // The ID is read from this class's own GuidAttribute, so changing that attribute
            // changes AddinID. Removing it makes the cast yield null and the constructor throw.
            _AddinID = new Guid(((Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute)) as GuidAttribute).Value));
        }

        #endregion

        #region Private Methods

        private void MenuItem_Click()
        {
            // Only one wizard form is kept open. A second menu click brings the existing form
            // forward instead of building a new one.
            var frm = this.ActiveForm;

            if (frm == null)
            {
                try
                {
                    var vm = new ViewModels.PaymentSetupWizardViewModel();

                    // The view model is not awaited, so loading continues after the form is shown.
                    // Exceptions caught here come only from the synchronous part of these calls.
                    vm.InitializeAsync();

                    frm = new global::NORDABEX.UMS.Client.PaymentSetupWizard.Forms.PaymentSetupWizard();
                    frm.FormClosed += ActiveForm_FormClosed;
                    frm.ViewModel = vm;

                    this.InterfaceManager.ShowMDI(frm);
                    // ActiveForm is set only after ShowMDI returns. If showing fails, the next
                    // click tries again with a new form.
                    this.ActiveForm = frm;
                }
                catch (FacadeException ex)
                {
                    MessageBox.Show(InterfaceManager, ex.Message, DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(InterfaceManager, CustomMessage.Get(ex), DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                this.InterfaceManager.ShowMDI(frm);
            }
        }

        private void ActiveForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            var frm = sender as global::NORDABEX.UMS.Client.PaymentSetupWizard.Forms.PaymentSetupWizard;

            if (frm == null) return;

            // ActiveForm is cleared only when the closing form is the tracked one. The form and
            // its view model are disposed either way.
            if (frm == ActiveForm) ActiveForm = null;

            var vm = frm.ViewModel;

            if (vm != null) vm.Dispose();

            frm.Dispose();
        }
        #endregion

        #region IUMSClientAddin Methods

        /// <summary>
        /// Called by UMS when the Addin is activated, this method is used to add menus to the UMS.
        /// </summary>
        /// <param name="InterfaceManager">A reference to the UMS's Interface Manager.</param>
        public void OnActivated(IInterfaceManager InterfaceManager)
        {
            this.InterfaceManager = InterfaceManager;

            // The menu item is added only for administrators. For other users MenuItem stays null,
            // and OnDeactivated then skips the removal.
            if (AccessManager.IsAdmin)
            {
                this.MenuItem = InterfaceManager.AddMenuItem(this.AddinID, ResourceHolder.GetString("mnuPaymentSetupWizard"), "mnuPaymentSetupWizard", this.MenuItem_Click, 0);
            }
        }

        /// <summary>
        /// Called by UMS when the Addin should be deactivated, this method is used to remove menus on exit.
        /// </summary>
        /// <param name="InterfaceManager">A reference to the UMS's Interface Manager.</param>
        public void OnDeactivated(IInterfaceManager InterfaceManager)
        {
            if (this.MenuItem != null)
            {
                this.InterfaceManager.RemoveMenuItem(MenuItem);
                this.MenuItem = null;
            }

            // InterfaceManager is cleared last because the removal above still needs it.
            this.InterfaceManager = null;
        }

        /// <summary>
        /// Gets a list of assemblies that contain WCF contracts for WCF client side types that are used by this client addin.
        /// </summary>
        /// <returns>An empty collection.</returns>
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // No WCF contract assemblies are supplied. This add-in reaches services only through
            // shared client calls.
            Assembly[] res = new Assembly[] 
            {
            };

            return res;
        }
        #endregion
    }
}
