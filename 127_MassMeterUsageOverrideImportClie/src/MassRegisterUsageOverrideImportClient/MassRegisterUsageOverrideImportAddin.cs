/*
 * Adds a menu entry to the host client that opens the register usage override import window as an
 * MDI child. The host finds the class through a shared MEF export. It calls OnActivated to add the
 * menu item and OnDeactivated to remove it, so deactivation relies on the manager and item saved
 * during activation. Clicking the item builds a ViewModel and a Host form, links them and shows
 * the form, and any failure is reported in an error dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.SDK.Common.Utils;

namespace MassRegisterUsageOverrideImportClient
{
    [Guid("F74A9B39-7CD6-4451-9450-55463DD02BE4")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MassRegisterUsageOverrideImportAddin : IUMSClientAddin
    {
        private readonly Guid addinID;
        private IInterfaceManager interfaceManager;
        private IMenuItem menuItem;

        private Host activeForm { get; set; }

        #region Constructor
        public MassRegisterUsageOverrideImportAddin()
        {
            // The add-in ID is read back from the class's own Guid attribute, so AddinID always
            // matches the value declared on the class.
            System.Runtime.InteropServices.GuidAttribute attribute =
                Attribute.GetCustomAttribute(this.GetType(), typeof(GuidAttribute)) as System.Runtime.InteropServices.GuidAttribute;
            this.addinID = new Guid(attribute.Value);
        }
        #endregion Constructor

        #region IUMSClientAddin Members
        public string DisplayName
        {
            get
            {
                return "Mass Register Usage Override Import";
            }
        }

        public Guid AddinID
        {
            get { return this.addinID; }
        }

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            this.interfaceManager = interfaceManager;
            // The returned item is kept so OnDeactivated can pass the same instance to
            // RemoveMenuItem.
            menuItem = interfaceManager.AddMenuItem(this.AddinID, this.DisplayName, "mnuMassRegisterUsageOverrideImport", OnMenuItemClick, 0);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            this.interfaceManager.RemoveMenuItem(menuItem);
            this.interfaceManager = null;
            menuItem = null;
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // Always provide the service reference to NordabexUMSService
            return new[] { typeof(MassRegisterUsageOverrideImportAddin).Assembly };
        }

        #endregion IUMSClientAddin Members

        #region Private Methods

        private void OnMenuItemClick()
        {
            // The add-in assembly resolver is hooked only while the form and view model are built
            // and shown; the finally block unhooks it whether or not that succeeded.
            AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;

            try
            {
                var viewModel = new ViewModel();
                this.activeForm = new Host();
                this.activeForm.ViewModel = viewModel;
                this.interfaceManager.ShowMDI(this.activeForm);
            }
            catch (Exception ex)
            {
                // On failure the half-built form is dropped and the error is shown modally, with
                // the interface manager as owner.
                activeForm = null;
                string msg = CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Error);
                MessageBox.Show(this.interfaceManager, msg, this.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
            }
        }

        #endregion Private Methods
    }
}
