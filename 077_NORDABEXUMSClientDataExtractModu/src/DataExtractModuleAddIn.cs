using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.DataExtractModule.Forms;
using NORDABEX.UMS.FWK.UI;


namespace NORDABEX.UMS.Client.DataExtractModule
{
    /// <summary>
    /// class representing the data extract module addin
    /// </summary>
    [Guid("BDC0A865-E72F-436B-A7BE-CF09AB407F08")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataExtractModuleAddIn : IUMSClientAddin
    {

        #region Member Variables

        private Guid _AddinID;
        private IInterfaceManager _InterfaceManager = null;
        private IMenuItem _MenuItem = null;
        #endregion

        #region Construstors

        /// <summary>
        /// Default constructor
        /// </summary>
		public DataExtractModuleAddIn()
        {
            // The add-in ID comes from this class's own Guid attribute, so changing that attribute
            // changes the ID given to AddMenuItem; if the attribute were removed, indexing [0]
            // would throw.
            this._AddinID = new Guid(((GuidAttribute)GetType()
                .GetCustomAttributes(typeof(GuidAttribute), true)[0])
                .Value);
        }
        #endregion

        #region Properties

        private DataExtractController ActiveForm { get; set; }

        #endregion Properties 
		#region IUMSClientAddin Members

        /// <summary>
        /// Display name for the addin
        /// </summary>
        public string DisplayName
        {
            get { return "Data Extract Tool"; }
        }


        /// <summary>
        /// The global identifier for the addin
        /// </summary>
        public Guid AddinID
        {
            get { return this._AddinID; }
        }


        /// <summary>
        /// Called when the addin is loaded; adds the menu item when the data extract tool is licensed
        /// </summary>
        public void OnActivated(IInterfaceManager InterfaceManager)
        {
            this._InterfaceManager = InterfaceManager;
            // The menu item is added only when the data extract tool is licensed; otherwise
            // _MenuItem stays null and OnDeactivated passes null to RemoveMenuItem.
            if (LicensingManager.Instance.IsDataExtractToolLicensed)   
            {
                this._MenuItem = InterfaceManager.AddMenuItem(this.AddinID, "Data Extract", "mnuDataExtract", this.OnMenuClick, 0);
            }
        }

        private void OnMenuClick()
        {
            // Each click calls the static DataExtractController.Show rather than using the
            // ActiveForm property.
            DataExtractController.Show(UMSActivity.None);
        }

        #endregion

		#region IUMSClientAddin Members

        /// <summary>
        /// The client notifies the addin to remove the data extract menu item
        /// </summary>
        public void OnDeactivated(IInterfaceManager InterfaceManager)
        {
            InterfaceManager.RemoveMenuItem(this._MenuItem);
            // This clears only the parameter, not the _InterfaceManager field, so the field still
            // holds the manager after deactivation.
            InterfaceManager = null;
            this._MenuItem = null;
        }

        /// <summary>
        /// Gets the list of wcf clients
        /// </summary>
        public IEnumerable<System.Reflection.Assembly> GetWcfClientAssemblies()
        {
            // The client is given this add-in's own assembly as the one that holds its WCF
            // clients.
            return new[] { typeof(DataExtractModuleAddIn).Assembly };
        }
        #endregion

	}
}
