/*
 * Plugs a deposit refund report export into the client as a MEF-exported, shared IUMSClientAddin.
 * The constructor takes the add-in ID from the class's Guid attribute and loads the shared client
 * label resources. OnActivated keeps the interface manager and adds a menu item whose click opens
 * the Controller. OnDeactivated removes that item through the stored manager, so it must follow
 * OnActivated. AddinConstants holds the report title and column texts.
 */
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.BraraLin
{
    [Guid("9404CEDB-578E-4154-AB78-3B392B0D50CB")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IUMSClientAddin))]
    public class Addin : IUMSClientAddin
    {
        private readonly Guid _addinID = Guid.Empty;
        private IInterfaceManager _interfaceManager;
        private static ResourceManager _labelResource = null;
        private IMenuItem _menuItem;

        public string DisplayName { get { return "Deposit Refund Report Export"; } }
        public Guid AddinID { get { return _addinID; } }

        public Addin()
        {
            // Reads the Guid attribute on this class, so AddinID equals the GUID string declared
            // above.
            GuidAttribute guidAttribute = GetType().GetCustomAttribute(typeof(GuidAttribute)) as GuidAttribute;
            _addinID = new Guid(guidAttribute.Value);
            // The field is static, so every construction replaces it for all instances.
            _labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return new[]
            {
                typeof(Addin).Assembly,
            };
        }

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            _interfaceManager = interfaceManager;
            // The menu name prefixes "mnu" to DisplayName, giving "mnuDeposit Refund Report
            // Export".
            _menuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, String.Format("mnu{0}", DisplayName), OnMenuItemClick, 0);
        }

        private void OnMenuItemClick()
        {
            // The resolver is attached only while the report runs, and the finally block detaches
            // it even on failure; removal works with a new delegate because delegates compare
            // equal by target and method.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Extensibility.AddinAssemblyResolver);

            try
            {
                Controller.Show(_interfaceManager);
            }
            catch (Exception ex)
            {
                // The interface manager is passed as the owner of the error dialog.
                MessageBox.Show(_interfaceManager, ex.Message, DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(Extensibility.AddinAssemblyResolver);
            }
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // Uses the manager stored by OnActivated rather than the parameter.
            _interfaceManager.RemoveMenuItem(_menuItem);
            _interfaceManager = null;
            _menuItem = null;
        }

    }

    public class AddinConstants
    {
        public const string REPORT_TITLE = "Finaled Accounts - Deposit Refunds";
        /// <summary>
        /// Placed between the start and end dates, as in "start thru end".
        /// </summary>
        public const string REPORT_DATE_SEPARATOR = " thru ";
        public const string HEADER_CHECK_NO = "Check #";
        public const string HEADER_ACCOUNT_NO = "Account #";
        public const string HEADER_NAME = "Name";
        public const string HEADER_ADDR1 = "Mailing Address1";
        public const string HEADER_ADDR2 = "Mailing Address2";
        public const string HEADER_CITYSTATEZIP = "Mailing City, ST Zip";
        public const string HEADER_REGION = "Region";
        public const string HEADER_DEPOSIT = "Deposit";
        public const string HEADER_APPLIED = "Applied";
        public const string HEADER_REFUND = "Refund";
        public const string HEADER_BJ = "BJ";
        public const string HEADER_EC = "EC";
        public const string HEADER_BILLTECH = "Bill Tech";
        public const string COMMON_TOTAL = "Totals";

    }
}
