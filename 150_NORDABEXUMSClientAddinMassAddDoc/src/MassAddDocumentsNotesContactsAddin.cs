/*
 * Adds a mass-add menu entry to the client UI while the add-in is active and removes it again on
 * deactivation. Clicking the entry opens the mass-add screen through its controller. Any exception
 * from opening it is published and then reported to the user as a generic error box instead of
 * propagating.
 */
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controllers;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts
{
    /// <summary>
    /// The shared creation policy makes a MEF container reuse one instance, and the Guid here is
    /// the same value the constructor assigns to AddinID.
    /// </summary>
    [Export(typeof(IUMSClientAddin))]
    [Guid("71bbca9b-aa6c-4191-b40f-b3eb34ecc393")]
    [PartCreationPolicy(CreationPolicy.Shared)]

    public class MassAddDocumentsNotesContactsAddin : IUMSClientAddin
    {
        #region "Private Mambers"

        /// <summary>
        /// Assigned in OnActivated and read in OnDeactivated; it stays null until activation, which
        /// tells deactivation there is nothing to remove.
        /// </summary>
        private IMenuItem _menuItem;
        private readonly Guid _addinIdGuid;
        private readonly Assembly[] _clientAssemblies;

        #endregion

        #region "Public properties"

        public string DisplayName => MassAddDocumentsNotesContactsResources.Title;
        public Guid AddinID => _addinIdGuid;

        #endregion

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return _clientAssemblies;
        }

        public MassAddDocumentsNotesContactsAddin()
        {
            _addinIdGuid = new Guid("71bbca9b-aa6c-4191-b40f-b3eb34ecc393");
            // Only this add-in's own assembly is offered as a source of WCF client types.
            _clientAssemblies = new[] { typeof(MassAddDocumentsNotesContactsAddin).Assembly };
        }

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            if (interfaceManager == null)
            {
                throw new ArgumentNullException("interfaceManager");
            }

            _menuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, MassAddDocumentsNotesContactsResources.MenuName, OnMenuItemClick, 0);
        }

        /// <summary>
        /// The null check on _menuItem comes before the argument check, so deactivating an add-in
        /// that was never activated returns quietly even when the manager is null.
        /// </summary>
        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            if (_menuItem == null)
            {
                return;
            }

            if (interfaceManager == null)
            {
                throw new ArgumentNullException("interfaceManager");
            }

            interfaceManager.RemoveMenuItem(_menuItem);
        }

        private void OnMenuItemClick()
        {
            try
            {
                MassAddDocumentsNotesContactsController.Show(UMSActivity.MassAddDocumentsNotesContacts);
            }
            catch (Exception ex)
            {
                // The exception is published before the message box is shown, and the box is owned
                // by AccessManager.CUSIMDI.
                Publisher.Publish(ex);
                MessageBox.Show(AccessManager.CUSIMDI, MassAddDocumentsNotesContactsResources.GeneralError,
                    MassAddDocumentsNotesContactsResources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
