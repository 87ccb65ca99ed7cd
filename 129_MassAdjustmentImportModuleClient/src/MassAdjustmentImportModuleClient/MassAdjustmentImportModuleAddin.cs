/*
 * Client add-in, exported through MEF, that adds a Mass Adjustment Import menu item to the host
 * and opens the import screen in an MDI window. As a shared part, it keeps at most one open
 * window. A click either shows the existing window again, or builds a new host form, has a
 * controller initialize against that form's view and shows it. Closing the form detaches the
 * handler, disposes the form and clears the reference, so the next click builds a new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI.Views;
using MassAdjustmentImportModuleClient;

namespace MassAdjustmentImportModuleClient
{
    [Guid("823AB55D-1230-4136-BA2E-AD004007332B")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MassAdjustmentImportModuleAddin : IUMSClientAddin
    {
        #region Private Members
        private readonly Guid _AddinID;
        private IInterfaceManager _InterfaceManager;
        private IMenuItem _MenuItem;
        private IUmsViewPresenter _ViewPresenter;
        #endregion

        #region Constructor
        public MassAdjustmentImportModuleAddin()
        {
            // The ID is read back from the class's own Guid attribute, so AddinID always matches
            // that attribute.
            _AddinID = new Guid(((this.GetType().GetCustomAttribute(typeof(GuidAttribute)) as GuidAttribute).Value));
        }
        #endregion

        #region IUMSClientAddin Implementation
        /// <summary>
        /// The display name of the Addin.
        /// </summary>
        public string DisplayName
        {
            get { return "Mass Adjustment Import"; }
        }

        /// <summary>
        /// The Addin's AddinID.
        /// </summary>
        public Guid AddinID
        {
            get { return _AddinID; }
        }

        /// <summary>
        /// Called when the Addin is Activated.
        /// </summary>
        /// <param name="interfaceManager">The Interface Manager.</param>
        public void OnActivated(IInterfaceManager interfaceManager)
        {
            _InterfaceManager = interfaceManager;
            // The returned menu item is kept so that OnDeactivated can remove this exact item.
            _MenuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, "mnuMassAdjustmentImport", OnMenuItemClick, 0);
        }

        /// <summary>
        /// Called when the Addin is Deactivated.
        /// </summary>
        /// <param name="interfaceManager">The Interface Manager.</param>
        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            interfaceManager.RemoveMenuItem(_MenuItem);

            interfaceManager = null;
            _MenuItem = null;
        }

        /// <summary>
        /// Called when Processing the Client side Addins.
        /// </summary>
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // Returns a single assembly: the one that contains this add-in.
            yield return typeof(MassAdjustmentImportModuleAddin).Assembly;
        }
        #endregion

        #region Event Handlers
        private void OnMenuItemClick()
        {
            if (_ViewPresenter != null)
            {
                // A window that is already open is shown again instead of creating a second one.
                _InterfaceManager.ShowMDI(_ViewPresenter as Form);
                return;
            }

            var host = GetHost();

            // The controller is not stored here; the view keeps hold of it as its data context. If
            // Initialize returns false, the form is disposed and nothing is remembered.
            if (new MassAdjustmentImportController(host.View, new UmsMessageService(host), new UmsErrorService(host)).Initialize())
            {
                _InterfaceManager.ShowMDI(host);
            }
            else
            {
                host.Dispose();
                return;
            }

            // The form is remembered only after it has been shown successfully.
            _ViewPresenter = host;

            host.FormClosed += new FormClosedEventHandler(host_FormClosed);
        }
        #endregion

        #region Private Methods
        private NordabexBaseElementHostForm GetHost()
        {
            var view = new MassAdjustmentImportView();

            NordabexBaseElementHostForm host = new NordabexBaseElementHostForm(view, false)
            {
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable,
                Text = DisplayName,
                Size = new System.Drawing.Size(800, 400),
                ShowIcon = false
            };

            return host;
        }

        /// <summary>
        /// The null guard makes a second close notification do nothing once the form has already
        /// been released.
        /// </summary>
        private void host_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_ViewPresenter == null)
                return;

            (sender as Form).FormClosed -= new FormClosedEventHandler(host_FormClosed);
            (sender as Form).Dispose();
            _ViewPresenter = null;
        } 
        #endregion
    }
}
