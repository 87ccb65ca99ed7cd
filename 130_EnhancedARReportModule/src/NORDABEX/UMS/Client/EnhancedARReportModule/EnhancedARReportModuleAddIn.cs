using NORDABEX.UMS.Addin.Client;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.EnhancedARReportModule.Forms;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.EnhancedARReportModule
{
    /// <summary>
    /// The class present in the Enhanced AR Report Module AddIn assembly and is used to get the assemblies for the wcf services
    /// </summary>
    [Guid("5007DCAD-50F1-4E2F-923B-592F1FD7FF3F")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EnhancedARReportModuleAddIn : IUMSClientAddin
    {
        #region private members
        /// <summary>
        /// field for add in id
        /// </summary>
        private Guid _addinID;

        /// <summary>
        /// field for Menu items
        /// </summary>
        private IMenuItem _menuItem;

        /// <summary>
        /// The field for interface manager
        /// </summary>
        private IInterfaceManager _interfaceManager;
        #endregion

        #region properties
        /// <summary>
        /// The Active form of the Module
        /// Even after the form is being closed and disposed the Form property isn't auto nullifying.
        /// And also unable to restrict the form from opening again.
        /// Hence created a private method to nullify the Form property
        /// </summary>
        private EnhancedARReport ActiveForm { get; set; }
        #endregion

        #region public methods
        /// <summary>
        /// The constructor of EnhancedARReport Module
        /// </summary>
        public EnhancedARReportModuleAddIn()
        {
            // The add-in ID is read from the class's own Guid attribute, so the ID seen by the
            // host always matches the Guid declared on the class; removing that attribute makes
            // this line throw.
            _addinID = new Guid((GetType().GetCustomAttribute(typeof(GuidAttribute)) as GuidAttribute).Value);
        }
        #endregion

        #region IUMSClientAddin methods
        /// <summary>
        /// Gets the module name.
        /// </summary>
        /// <value>The display name for Enhanced AR Report Module.</value>
        public string DisplayName => "Enhanced AR Report";

        /// <summary>
        /// Gets the Add in id of the module.
        /// </summary>
        /// <value>The module id.</value>
        public Guid AddinID => _addinID;

        /// <summary>
        /// Called when the Add in has been activated.
        /// </summary>
        /// <param name="interfaceManager">The interface manager.</param>
        public void OnActivated(IInterfaceManager interfaceManager)
        {
            this._interfaceManager = interfaceManager;
            // The menu item is kept so OnDeactivated can remove this exact entry; the interface
            // manager is kept for later clicks and message boxes.
            _menuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, string.Format("mnu{0}", DisplayName), OnMenuClick, 0);
        }

        /// <summary>
        /// Called on Click of the Enhanced AR Report Menu Item
        /// </summary>
        private void OnMenuClick()
        {
            ///Check is Added to Prohibit the multiple instance of the module
            if (ActiveForm == null)
            {
                // ActiveForm is set before ShowMDI, so a second click while the form is open does
                // nothing and only one window exists.
                try
                {
                    ///Initializes a new instance of the EnhancedARReport form class.
                    ActiveForm = new EnhancedARReport();
                    ///For setting the ActiveForm object to null. 
                    ActiveForm.FormClosed += OnFormClosed;
                    // The handler is attached before the form is shown, so closing it always
                    // clears ActiveForm and the menu entry can open a new window.
                    _interfaceManager.ShowMDI(ActiveForm);
                }
                catch (FacadeException fex)
                {
                    // Clearing the field after a failed load lets the next click try again instead
                    // of being blocked by a form that was never shown.
                    ActiveForm = null;
                    MessageBox.Show(_interfaceManager, fex.Message, DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    ActiveForm = null;
                    // Unlike facade exceptions, whose message is shown as is, other exceptions are
                    // turned into text by CustomMessage.Get.
                    MessageBox.Show(_interfaceManager,CustomMessage.Get(ex), DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// This method is to nullify the Form property
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // The handler is detached before disposing, so the closed form holds no reference back
            // to this add-in.
            if (ActiveForm != null)
            {
                (sender as EnhancedARReport).FormClosed -= OnFormClosed;
                (sender as EnhancedARReport).Dispose();
                ActiveForm = null;
            }
        }

        /// <summary>
        /// Called when the Add in has been disabled/removed.
        /// </summary>
        /// <param name="interfaceManager">The interface manager.</param>
        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // After this, _interfaceManager is null, so the menu must be removed first or a late
            // click could not show errors.
            interfaceManager.RemoveMenuItem(_menuItem);
            interfaceManager = null;
            this._interfaceManager = null;
            this._menuItem = null;
        }

        /// <summary>
        /// Gets the wcf client assemblies.
        /// </summary>
        /// <returns>The collection of wcf service assemblies</returns>
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // Only this add-in's own assembly is offered to the host as a source of WCF client
            // types.
            return new Assembly[] { Assembly.GetAssembly(typeof(EnhancedARReportModuleAddIn)) };
        }
        #endregion
    }
}
