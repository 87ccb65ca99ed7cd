/*
 * Registers a UMS client add-in that, when licensed for the tax interface, adds an "Adp Sales/Use
 * Tax" popup menu with Configuration and Batch Process entries, and removes them on deactivation.
 * Each entry hosts a WPF view in a WinForms element-host form, wires it to its controller and
 * shows it as an MDI child. The open form is kept in a presenter field, so a repeat click brings
 * it forward instead of opening a second copy. Closing the form unhooks its handler, disposes it
 * and clears that field. The interface manager from OnActivated is stored statically so other
 * classes can show dialogs and reports through InterfaceManager and ShowReport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Addin;
using static NORDABEX.UMS.Addin.AddinEnumerations;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using Nordabex.Ums.Adp.Client.Controllers;
using Nordabex.Ums.Adp.Client.ViewModels;
using Nordabex.Ums.Adp.Client.Views;
using Form = System.Windows.Forms.Form;

namespace Nordabex.Ums.Adp.Client
{
    /// <summary>
    /// MEF exports this as IUMSClientAddin with a shared policy, so there is one instance per
    /// container; the GuidAttribute value is what AddinID returns.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof (IUMSClientAddin))]
    [Guid("7631D56B-B8E3-4c45-8722-4A2E0F103E36")]
    public class AdpClientAddIn : IUMSClientAddin
    {
        #region Private Variables

        /// <summary>
        /// Cached add-in id, filled on the first read of AddinID.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// Top-level popup menu item; it is the parent of both sub-items and is removed last in
        /// OnDeactivated.
        /// </summary>
        private IMenuItem _item;
        private IMenuItem _adpConfig;
        private IMenuItem _adpBatchProcess;
        /// <summary>
        /// Static so that the static InterfaceManager property and ShowReport can reach it from
        /// classes such as AdpClientProvider; it is set in OnActivated and cleared in
        /// OnDeactivated.
        /// </summary>
        private static IInterfaceManager _iMgr;

        //Form information for Tax Service
        private IUmsViewPresenter _configPresenter;
        /// <summary>
        /// Open Batch Process form, or null when none is open; _configPresenter plays the same role
        /// for Configuration.
        /// </summary>
        private IUmsViewPresenter _batchPresenter;

        #endregion

        #region Interface Members

        #region Public Methods

        /// <summary>
        /// This method is called when the Add-In is Activated in UMS.
        /// </summary>
        /// <param name="InterfaceManager">A reference to the UMS Interface Manager. This class
        /// is how the Add-In interacts with UMS by adding menu items, show forms, etc.</param>
        public void OnActivated(IInterfaceManager InterfaceManager)
        {
            // Without the tax interface license no menus are added and _iMgr is left unset, so
            // InterfaceManager stays null.
            if (!LicensingManager.IsLicensed(LicensingManager.Instance.TaxInterface))
            {
                return;
            }

            //Add to interface
            _iMgr = InterfaceManager;
            _item = _iMgr.AddPopupMenuItem(AddinID, DisplayName, "_adpClient", 0);

            // The last argument is the position under the popup: Configuration goes at 0 and Batch
            // Process at 1.
            _adpConfig = _iMgr.AddSubMenuItem(_item, MenuItemType.Standard, AddinID,
                                              "Configuration", "_adpConfig", ConfigurationClick, 0);
            _adpBatchProcess = _iMgr.AddSubMenuItem(_item, MenuItemType.Standard, AddinID,
                                                    "Batch Process", "_adpBatchProcess", BatchProcessClick, 1);
        }

        /// <summary>
        /// This method is called when the Add-In is Deactivated in UMS.
        /// </summary>
        /// <param name="InterfaceManager">A reference to the UMS Interface Manager. This class
        /// is how the Add-In interacts with UMS by adding menu items, etc.</param>
        public void OnDeactivated(IInterfaceManager InterfaceManager)
        {
            //Remove from interface
            if (_adpBatchProcess != null && _item != null)
            {
                // Sub-items are removed before their parent popup; the null checks let this run
                // even when OnActivated returned early for lack of a license.
                InterfaceManager.RemoveSubMenuItem(_item, _adpBatchProcess);
            }
            if (_adpConfig != null && _item != null)
            {
                InterfaceManager.RemoveSubMenuItem(_item, _adpConfig);
            }
            if (_item != null)
            {
                InterfaceManager.RemoveMenuItem(_item);
            }

            // Clearing every reference lets a later OnActivated build fresh menu items.
            _iMgr = null;
            _item = null;
            _adpConfig = null;
            _adpBatchProcess = null;

            _item = null;
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // Only this add-in's own assembly is returned.
            return new[] { typeof(AdpClientAddIn).Assembly };
        }

        #endregion

        #region Properties

        /// <summary>
        /// The display name to be displayed in the main UMS Configuration form.
        /// </summary>
        public string DisplayName { get { return "Adp Sales/Use Tax"; } }

        /// <summary>
        /// Returns the Add-In ID.  This is a unique ID for this Add-In.
        /// </summary>
        public Guid AddinID
        {
            get
            {
                // Computed once and cached: the class's GuidAttribute value, or a random Guid if
                // the attribute were absent, which would then stay fixed only for this instance.
                if (_id == Guid.Empty)
                {
                    var guidAttr = GetType().GetCustomAttributes(typeof(GuidAttribute), false).Cast<GuidAttribute>().FirstOrDefault();
                    if (guidAttr != null)
                    {
                        _id = new Guid(guidAttr.Value);
                    }
                    else
                    {
                        _id = Guid.NewGuid();
                    }
                }
                return _id;
            }
        }

        #endregion

        #endregion

        #region Events

        //Click event fired when the Configuration menu item is clicked
        private void ConfigurationClick()
        {
            // A Configuration form is already open, so it is only brought forward instead of
            // creating a second one.
            if (_configPresenter != null)
            {
                //Bring form to front.
                _iMgr.ShowMDI(_configPresenter as Form);
                return;
            }

            // The WPF view is wrapped in a WinForms host so it can be shown as an MDI child; the
            // message and error services report through that host form.
            var elementHostForm = new NordabexBaseElementHostForm(new AdpConfigurationView(), true);
            var controller = new AdpConfigurationController(elementHostForm.View,
                                                            new UmsMessageService(elementHostForm),
                                                            new UmsErrorService(elementHostForm));
            // If the controller fails to initialize, the form is disposed and _configPresenter
            // stays null, so the next click starts again from scratch.
            if (controller.Initialize())
            {
                _iMgr.ShowMDI(elementHostForm);
            }
            else
            {
                elementHostForm.Dispose();
                return;
            }

            // Recorded only after a successful show; the FormClosed handler clears it again.
            _configPresenter = elementHostForm;
            elementHostForm.FormClosed += OnConfigFormClosed;
        }

        private void OnConfigFormClosed(object sender, FormClosedEventArgs e)
        {
            // Nothing is left to release if the field was already cleared.
            if (_configPresenter == null)
            {
                return;
            }

            (sender as Form).FormClosed -= OnConfigFormClosed;
            (sender as Form).Dispose();
            // Clearing the field lets the next Configuration click create a new form.
            _configPresenter = null;
        }

        //Click event fired when the Batch Process menu item is clicked
        private void BatchProcessClick()
        {
            // Same single-form pattern as ConfigurationClick, applied to the Batch Process view
            // and AdpBatchProcessController.
            if (_batchPresenter != null)
            {
                //Bring form to front.
                _iMgr.ShowMDI(_batchPresenter as Form);
                return;
            }

            var elementHostForm = new NordabexBaseElementHostForm(new AdpBatchProcessView(), true);
            var controller = new AdpBatchProcessController(elementHostForm.View,
                                                           new UmsMessageService(elementHostForm),
                                                           new UmsErrorService(elementHostForm));
            if (controller.Initialize())
            {
                _iMgr.ShowMDI(elementHostForm);
            }
            else
            {
                elementHostForm.Dispose();
                return;
            }

            _batchPresenter = elementHostForm;
            elementHostForm.FormClosed += OnBatchProcessFormClosed;
        }

        /// <summary>
        /// Mirrors OnConfigFormClosed: it unhooks the handler, disposes the form and clears
        /// _batchPresenter.
        /// </summary>
        private void OnBatchProcessFormClosed(object sender, FormClosedEventArgs e)
        {
            if (_batchPresenter == null)
            {
                return;
            }

            (sender as Form).FormClosed -= OnBatchProcessFormClosed;
            (sender as Form).Dispose();
            _batchPresenter = null;
        }

        #endregion

        #region Internal Methods

        internal static void ShowReport(ReportDocument report, IUmsViewPresenter presenter, bool modal)
        {
            // The presenter is passed as the owner window; the call goes through the static
            // manager, so OnActivated must have run first.
            InterfaceManager.ShowReport(report, presenter as IWin32Window, modal);
        }

        internal static void ShowReport(ReportDocument report, IUmsViewPresenter presenter)
        {
            // Convenience overload that always shows the report non-modally.
            ShowReport(report, presenter, modal : false);
        }

        #endregion

        #region Internal Properties

        internal static IInterfaceManager InterfaceManager { get { return _iMgr; } }

        #endregion
    }
}
