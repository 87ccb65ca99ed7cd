/*
 * Supports the customer control panel form: it gates tabs and toolbar actions by permission and
 * company settings, loads the customer/location DataSet, manages customer user-defined columns and
 * runs the move-in prompt. FormLoad is the central routine. It takes options and permissions from
 * remote services, removes tab pages, lets each child control load, and then fills dsCustomer. It
 * fills dsCustomer either from a reused blank DataSet (new customer) or from a fresh service call
 * (existing location). The UDC helpers and IsMandatoryUDC depend on the CustomerMandatoryUDC table
 * inside dsCustomer, so they assume FormLoad has already filled it. ID changes reach listeners
 * through the CustomerIDChanged and LocationIDChanged events, raised by the overridden ID setters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using CustomMessage = NORDABEX.UMS.Client.Common.CustomMessage;
using Globalization = NORDABEX.UMS.Client.Utils.Globalization;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using AccessActivity = NORDABEX.UMS.FWK.UI.UMSActivity;
using HighlightType = NORDABEX.UMS.Skins.HighlightType;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class CustomerControlPanel : ControlPanelBase
    {
        /// <summary>
        /// Raised by the CustomerID setter only when the stored value actually changes.
        /// </summary>
        public event EventHandler CustomerIDChanged;

        /// <summary>
        /// Raised by the LocationID setter only when the stored value actually changes.
        /// </summary>
        public event EventHandler LocationIDChanged;

        public override int CustomerID
        {
            get => base.CustomerID;
            // The equality guard stops the event when the same ID is assigned again. FormLoad sets
            // CustomerID to 0, and this raises CustomerIDChanged only if the previous ID was
            // nonzero.
            set
            {
                if (base.CustomerID == value) return;
                base.CustomerID = value;
                this.RaiseEvent(CustomerIDChanged);
            }
        }

        public override int LocationID
        {
            get => base.LocationID;
            // Same guard as CustomerID: LocationIDChanged fires only on a real change, so repeated
            // resets to 0 stay silent.
            set
            {
                if (base.LocationID == value) return;
                base.LocationID = value;
                this.RaiseEvent(LocationIDChanged);
            }
        }

        public override void ReloadForms()
        {
            // Permissions are checked again after the base reload, so a right revoked while the
            // form is open is acted on here.
            base.ReloadForms();

            // The panel needs both CustomerInquiry and CustomerLocation. NoAccess on either one
            // closes the form.
            if ((AccessManager.GetPermission(UMSActivity.CustomerInquiry) == (int)AccessPermission.NoAccess)
                || (AccessManager.GetPermission(UMSActivity.CustomerLocation) == (int)AccessPermission.NoAccess))
            {
                Close();
            }
        }

        protected override string RequestCustomFormTextCore()
        {
            // Property text is added only when the base text and the property text are both
            // non-empty. For example, "Customer" with property "12 Main St" becomes "Customer - 12
            // Main St", while an empty base title is returned unchanged.
            string formText = base.RequestCustomFormTextCore();
            if (!string.IsNullOrEmpty(formText))
            {
                string propertyText = LocationControl.GetPropertyText();
                if (!string.IsNullOrEmpty(propertyText))
                {
                    System.Text.StringBuilder builder = new System.Text.StringBuilder(formText);
                    builder.Append(" - ");
                    builder.Append(propertyText);
                    formText = builder.ToString();
                }
            }
            return formText;
        }

        private void AssignControlActivities()
        {
            // Each child user control assigns its own activities first. The panel then binds its
            // tab pages and toolbar items.
            UserControls.ForEach(o => o.AssignControlActivities());

            // Each tab page gets the activity that controls it and a minimum permission of View,
            // which the tab control uses to decide access to that page.
            tpgLocation.Activity = UMSActivity.CustomerLocation;
            tpgLocation.MinPermission = AccessPermission.View;
            tpgOwner.Activity = UMSActivity.CustomerInquiry;
            tpgOwner.MinPermission = AccessPermission.View;
            tpgCustomer.Activity = UMSActivity.CustomerInquiry;
            tpgCustomer.MinPermission = AccessPermission.View;
            tpgDemographics.Activity = UMSActivity.CustomerInquiry;
            tpgDemographics.MinPermission = AccessPermission.View;
            tpgNotes.Activity = UMSActivity.CustomerNotes;
            tpgNotes.MinPermission = AccessPermission.View;
            tpgServiceOrder.Activity = UMSActivity.ServiceOrders;
            tpgServiceOrder.MinPermission = AccessPermission.View;
            tpgHistory.Activity = UMSActivity.AccountHistory;
            tpgPaymentArrangements.Activity = UMSActivity.PaymentArrangements;
            tpgPaymentArrangements.MinPermission = AccessPermission.View;

            // Toolbar items follow AccessHelper. Move-in and move-out, payments, misc fees and
            // transfer need add rights, and cancelling a move-in needs modify rights on MoveIn.
            tsmMoveInCust.Enabled = AccessHelper.CanAdd(UMSActivity.MoveIn);
            tsmCancelMoveIn.Enabled = AccessHelper.CanModify(UMSActivity.MoveIn);
            // Cancel Move In is hidden, not just disabled, when the user cannot modify MoveIn.
            tsmCancelMoveIn.Visible = tsmCancelMoveIn.Enabled;
            tsmMoveOut.Enabled = AccessHelper.CanAdd(UMSActivity.MoveOut);
            tsbPayment.Enabled = AccessHelper.CanAdd(UMSActivity.Payments);
            tsbMiscFee.Enabled = AccessHelper.CanAdd(UMSActivity.MiscFees);
            tsbTransfer.Enabled = AccessHelper.CanAdd(UMSActivity.Transfer);
            // Schedule Final is enabled here without a permission check. FormLoad still disables
            // it when no customer is loaded.
            tsbScheduleFinal.Enabled = true;

            tpgContacts.Activity = UMSActivity.Contacts;
            tpgContacts.MinPermission = AccessPermission.View;
        }

        public override void ResetModes()
        {
            // Children reset first. The panel then puts its owner, customer and location tabs, and
            // the remembered customer and location modes, back to View before the base reset runs.
            UserControls.ForEach(o => o.ResetModes());

            tpgOwner.Mode = FWK.UI.FormMode.View;
            enmCustModeBefore = FWK.UI.FormMode.View;
            enmLocModeBefore = FWK.UI.FormMode.View;
            tpgCustomer.Mode = FWK.UI.FormMode.View;
            tpgLocation.Mode = FWK.UI.FormMode.View;
            base.ResetModes();
        }

        internal void SetDefaultValues(DataRow drRow)
        {
            // Every default is written only if its column exists in the row's table, so the same
            // routine works on tables that carry only some of these columns. Flags default to
            // false, IsPublic and IsActive to true, CustomerTypeID to 1, and PersonDOB to a fixed
            // date.
            if (drRow.Table.Columns.Contains("IsBankrupt"))
            {
                drRow["IsBankrupt"] = false;
            }
            if (drRow.Table.Columns.Contains("IncludeCreditBalCust"))
            {
                drRow["IncludeCreditBalCust"] = false;
            }
            if (drRow.Table.Columns.Contains("WillPrenotify"))
            {
                drRow["WillPrenotify"] = false;
            }

            if (drRow.Table.Columns.Contains("IsPublic"))
            {
                drRow["IsPublic"] = true;
            }
            if (drRow.Table.Columns.Contains("IsActive"))
            {
                drRow["IsActive"] = true;
            }
            if (drRow.Table.Columns.Contains("CustomerTypeID"))
            {
                drRow["CustomerTypeID"] = 1;
            }
            if (drRow.Table.Columns.Contains("IsRental"))
            {
                drRow["IsRental"] = false;
            }
            if (drRow.Table.Columns.Contains("PersonDOB"))
            {
                drRow["PersonDOB"] = new DateTime(1900, 01, 01);
            }
            if (drRow.Table.Columns.Contains("NoPayments"))
            {
                drRow["NoPayments"] = false;
            }
        }

        public override bool PreLoadData()
        {
            // Child controls pre-load before the combo boxes are filled and activities are
            // assigned. The audit control may be null, so it is called through the
            // null-conditional operator.
            CustomerControl.OnPreLoad();
            OwnerControl.OnPreLoad();
            ServiceOrderControl.OnPreLoad();
            LocationControl.OnPreLoad();
            AuditControl?.OnPreLoad();
            // Creating a customer/location is allowed by default during pre-load.
            CanCreateCustomerLocation = true;
            PopulateComboboxes();

            tsmMoveInCust.ToolTipText = "Move In";
            tsmMoveOut.ToolTipText = "Move Out";
            AssignControlActivities();
            return base.PreLoadData();
        }

        #region [CCP Load and Value Settings Routine]

        public override void FormLoad()
        {
            try
            {
                // Stock options and the stock and audit permission levels are fetched first
                // because the tab removals below depend on them.
                CompanyStockOptions = RemoteObjects.Invoke<ICompany, CompanyStockOptionModel>(objCompany => objCompany.GetCompanyStockOptions(AccessManager.CompanyID));
                StockCertificatePermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.AdjustStock);
                AuditTabPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.AuditLog);

                // The company's tab configuration decides which optional tabs are removed. Removal
                // only takes pages out of TabPages, so the tab page fields still exist for code
                // that refers to them.
                var currenttTabConfig = RemoteObjects.Invoke<ICodeLibrary, CustomerControlPanelConfig>(objCodeLibrary => objCodeLibrary.GetCCPTabConfig(AccessManager.CompanyID));
                if (!currenttTabConfig.ShowDemographicsTab)
                {
                    tabControlPanel.TabPages.Remove(tpgDemographics);
                }

                if (!currenttTabConfig.ShowServiceOrdersTab)
                {
                    tabControlPanel.TabPages.Remove(tpgServiceOrder);
                }

                if (!currenttTabConfig.ShowRecurringItemsTab)
                {
                    tabControlPanel.TabPages.Remove(tpgRecurringItems);
                }

                if (!currenttTabConfig.ShowSpecialConditionsTab)
                {
                    tabControlPanel.TabPages.Remove(tpgSpecialConditions);
                }

                // The audit tab needs both the configuration flag and AllAccess on AuditLog. Any
                // lower permission removes it.
                if (!currenttTabConfig.ShowAuditTab || AuditTabPermissionLevel != AccessPermission.AllAccess)
                {
                    tabControlPanel.TabPages.Remove(tpgAudit);
                }

                // The stock tab is removed when stock options are missing, the module is disabled
                // in them, the user has NoAccess to AdjustStock, or the module is not licensed.
                if (CompanyStockOptions == null || !CompanyStockOptions.IsStockModuleEnabled
                    || StockCertificatePermissionLevel == AccessPermission.NoAccess || !LicensingManager.Instance.IsStockModuleLicensed)
                {
                    tabControlPanel.TabPages.Remove(tpgStocks);
                }

                UserControls.ForEach(o => o.DisplayTextUpperCase());
                tsmCreateLocationTemplate.EnableControl(false);

                CustomerControl.OnFormLoad();
                HistoryControl.OnFormLoad();
                LocationControl.OnFormLoad();
                OwnerControl.OnFormLoad();

                CustomerArrangementsControl.ApplyArrangementStyle();
                CustomerArrangementsControl.ApplyArrangementDetailStyle("CustomerArrangementDetail");
                // dsCustomer is cleared after the child controls' form-load calls and replaced
                // further down with data from the service.
                this.dsCustomer.Clear();
                UsageControl.OnFormLoad();

                
                tpgOwner.Mode = FWK.UI.FormMode.View;
                enmCustModeBefore = FWK.UI.FormMode.View;
                enmLocModeBefore = FWK.UI.FormMode.View;
                tpgCustomer.Mode = FWK.UI.FormMode.View;
                tpgLocation.Mode = FWK.UI.FormMode.View;

                ServiceOrderControl.OnFormLoad();
                CustomerControl.ClearForLoad();

                // When the panel is not opened from a wizard, both IDs are reset to 0 and the
                // operation is set to CustomerLocation, so the blank-customer path below is taken.
                // A wizard keeps the IDs it set.
                if (!IsFromWizard)
                {
                    CustomerID = 0;
                    LocationID = 0;
                    Operation = ControlPanelOperation.CustomerLocation;
                }

                DataSet tempData;
                // Cache blank customer/location data if opening CCP to add a new customer/location
                if (LocationID == 0)
                {
                    // BlankCustomerInfoDataSet is fetched only when it is still null and is reused
                    // by later loads while it holds a value. The request is made with LocationID
                    // 0.
                    tempData = BlankCustomerInfoDataSet ?? 
                        (BlankCustomerInfoDataSet = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer => objCustomer.GetCustomerInfo(
                            "*", NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo, LocationID)));
                    tempData = tempData.Copy();
                    // The copy above keeps dsCustomer DataSet separate from cached data. Without this, changes in customer/location in CCP
                    // would impact the cache.
                }
                else
                {
                    // An existing location is always loaded fresh from the service, without
                    // caching, so the panel reflects current data.
                    tempData = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer =>
                        objCustomer.GetCustomerInfo("*", NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo, LocationID));
                }
                dsCustomer = tempData;

                CustomerControl.SetAfterLoadEmptyCustomer();
                CustomerArrangementsControl.OnFormLoad();

                // With no customer loaded, the tab control and all customer actions are disabled.
                // Child lists are cleared, tab highlights are removed, and the location controls
                // are reset to their defaults, so nothing from an earlier customer stays visible.
                if (CustomerID == 0)
                {
                    tabControlPanel.EnableControl(false);
                    tsbPayment.EnableControl(false);
                    tsmMoveOut.EnableControl(false);
                    tsbScheduleFinal.EnableControl(false);
                    tsbTransfer.EnableControl(false);
                    tsmMoveInCust.EnableControl(false);
                    tsmCancelMoveIn.EnableControl(false);
                    tsmCancelMoveIn.Visible = false;
                    tsbMiscFee.EnableControl(false);
                    tsbProcessBill.EnableControl(false);

                    ContactsControl.ClearContacts();
                    NotesControl.ClearNotes();
                    RecurringItemsControl.ClearRecurringItems();
                    SpecialConditionsControl.ClearSpecialConditions();
                    StocksControl.ClearStocks();
                    DemographicsControl.ClearDemographics();

                    tpgContacts.Highlight = HighlightType.None;
                    tpgContacts.Text = tpgContacts.Text;

                    LocationControl.ClearAllControls();
                    LocationControl.SetLocationDefaultValues();

                    tpgServiceOrder.Highlight = HighlightType.None;
                    tpgServiceOrder.Text = tpgServiceOrder.Text;
                }
                // Company defaults for location and owner are applied in both cases, after the
                // blank-customer reset above.
                LocationControl.SetCompanyDefaultValuesForLocation();
                OwnerControl.SetCompanyDefaultValuesForOwner();

                // The Customer tab is selected by default. A modal open may switch to another tab
                // once the form is shown.
                tabControlPanel.SelectedTab = tpgCustomer;
                SetPaymentArrangementsTab();
                base.FormLoad();
                CustomerControl.HideDataForPrivateCustomer();
                OwnerControl.HideDataForPrivateCustomer();
                StocksControl.StockReassigned += DemographicsControl.StocksControl_HandleStockReassigned;

                // In a modal open, FormID is compared with the activity values to choose which tab
                // to show once the form appears. Any other FormID leaves the Customer tab
                // selected.
                if (Modal)
                {
                    if (this.FormID == (int)AccessActivity.AccountHistory)
                    {
                        ShowAccountHistoryTabOnShown();
                    }
                    else if (this.FormID == (int)AccessActivity.CustomerNotes)
                    {
                        ShowNotesTabOnShown();
                    }
                    else if (this.FormID == (int)AccessActivity.ServiceOrders)
                    {
                        ShowServiceOrderTabOnShown();
                    }
                    else if (this.FormID == (int)AccessActivity.CustomerLocation)
                    {
                        ShowLocationTabOnShown();
                    }
                }
            }
            catch (FacadeException facadeExc)
            {
                // Facade and SDK exceptions show their own message. Any other exception is shown
                // through CustomMessage as a general error. None of them is rethrown, so the steps
                // after the failing call are skipped and the form stays open.
                MessageBox.Show(this, facadeExc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (SDKException sdkExc)
            {
                MessageBox.Show(this, sdkExc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ValueSettings()
        {
            // Any customer mode other than View uses the full customer value settings. View mode
            // uses only the customer/location settings.
            if (CustomerMode != (int)FWK.UI.FormMode.View)
            {
                CustomerControl.ValueSettings();
            }
            else
            {
                CustomerControl.ValueSettingsCustomerLocation();
            }

            // Owner values are applied only when the location is marked as a rental, because the
            // owner data belongs to rental locations.
            if (LocationControl.GetIsRentalChecked())
            {
                OwnerControl.ValueSettings();
            }
        }

        #endregion

        #region [Other Routines]

        /// <summary>
        /// Deletes User Defined Column
        /// </summary>
        /// <param name="grdUDC">the grid to retrieve UDCValue ID</param>
        /// <param name="customerID">the parameter to pass Customer ID</param>
        internal void DeleteUDC(NordabexDataGridTbg grdUDC, int customerID)
        {
            // The grid's XML for the selected row carries the UDCID checked against the mandatory
            // list. A mandatory UDC is never sent for deletion, and the user gets an error
            // instead.
            string strXml = grdUDC.GetDeleteXML();

            if (!IsMandatoryUDC(strXml))
            {
                RemoteObjects.Invoke((ICustomer objCustomer) =>
                {
                    objCustomer.DelCustomerUDC(strXml);
                });

                // After a deletion the grid is rebound to a fresh UDC table for the customer, so
                // the removed row disappears.
                DataTable dtbUDC = this.PopulateUDC(customerID);
                grdUDC.DataSource = dtbUDC;
            }
            else
            {
                MessageBox.Show(this, Globalization.GetMessage(MessageCatalog.UDCMandatoryMsg.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds User Defined Column
        /// </summary>
        /// <param name="grdUDC">retrieve the UDCValueID from the grid</param>
        /// <param name="customerID">the parameter to pass Customer ID</param>
        internal void AddUDC(NordabexDataGridTbg grdUDC, int customerID)
        {
            // The dialog is disposed when the using block ends. The grid is reloaded afterwards
            // whatever the dialog result, so cancelling also triggers a refresh.
            using (AddEditUDC frmUDC = new AddEditUDC())
            {
                frmUDC.UDCType = UDCType.Customer.ToString();
                frmUDC.UDCTypeID = (int)UDCType.Customer;
                frmUDC.ParentID = customerID;
                frmUDC.StartPosition = FormStartPosition.CenterParent;
                OpenAddDialog(frmUDC, grdUDC);
            }
            DataTable dtbUDC = this.PopulateUDC(customerID);
            grdUDC.DataSource = dtbUDC;
        }

        /// <summary>
        /// Edits User Defined Column
        /// </summary>
        /// <param name="grdUDC">the grid to retrieve UDCValue ID</param>
        /// <param name="customerID">the parameter to pass Customer ID</param>
        internal void EditUDC(NordabexDataGridTbg grdUDC, int customerID)
        {
            // Edit reads the same selection XML that delete uses, to get both the UDCValID to edit
            // and the UDCID for the mandatory check. Int32.Parse throws if the UDCValID read is
            // not an integer string.
            string strXml = grdUDC.GetDeleteXML();

            System.Xml.XPath.XPathDocument doc = new System.Xml.XPath.XPathDocument(new System.IO.StringReader(strXml));
            System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
            Utilities commonFunctions = new Utilities();

            using (AddEditUDC frmUDC = new AddEditUDC())
            {
                frmUDC.UDCType = UDCType.Customer.ToString();
                frmUDC.UDCTypeID = (int)UDCType.Customer;
                frmUDC.ParentID = customerID;
                frmUDC.StartPosition = FormStartPosition.CenterParent;

                frmUDC.UDCValueID = Int32.Parse(commonFunctions.GetXMLValue(nav, "//UDCValID"));

                // The mandatory flag is passed to the dialog so that it can treat mandatory UDCs
                // differently.
                if (!IsMandatoryUDC(strXml))
                {
                    frmUDC.IsMandatory = false;
                }
                else
                {
                    frmUDC.IsMandatory = true;
                }
                OpenEditDialog(frmUDC, grdUDC);
            }
            // The grid is rebound after the dialog closes, whether or not anything was saved.
            DataTable dtbUDC = this.PopulateUDC(customerID);
            grdUDC.DataSource = dtbUDC;
        }

        /// <summary>
        /// Checks whether UDCID of the selected item in the grid
        /// exists in the mandatory UDC list.
        /// </summary>
        private bool IsMandatoryUDC(string strUDCXML)
        {
            // Starts false and becomes true on any match. The loop does not stop at the first hit,
            // which does not change the result.
            bool bReturnValue = false;

            System.Xml.XPath.XPathDocument doc = new System.Xml.XPath.XPathDocument(new System.IO.StringReader(strUDCXML));
            System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
            Utilities commonFunctions = new Utilities();

            // The UDCID is read as text and compared with each mandatory row's UDCID in its string
            // form. For example, XML UDCID "7" matches a row whose UDCID is 7. This needs
            // dsCustomer to hold a CustomerMandatoryUDC table, which FormLoad provides.
            string strUDCID = commonFunctions.GetXMLValue(nav, "//UDCID");

            foreach (System.Data.DataRow drMandatoryUDC in dsCustomer.Tables["CustomerMandatoryUDC"].Rows)
            {
                if (drMandatoryUDC["UDCID"].ToString() == strUDCID)
                {
                    bReturnValue = true;
                }
            }

            return bReturnValue;
        }

        #endregion

        #region [Validation Methods]

        internal bool IsValidMailFormat(string inputValue, StringValidationExpression expressionPattern = StringValidationExpression.Email)
        {
            string patterns = string.Empty;

            // Null, empty or whitespace-only input is rejected before any pattern lookup.
            if (inputValue == null || inputValue.Trim().Length == 0)
            {
                return false;
            }

            try
            {
                // The regex pattern is looked up by the enum's integer value, so each
                // StringValidationExpression member maps to its own stored pattern.
                patterns = Globalization.GetValidationPatterns(
                    ((int)expressionPattern).ToString());

                System.Text.RegularExpressions.Match wordMatch = System.Text.RegularExpressions.Regex.Match(inputValue.Trim(), patterns.Trim());

                // The match must start at index 0 of the trimmed input. Whether it must also cover
                // the whole input depends on the stored pattern. A match found only at index 3
                // returns false.
                if (wordMatch.Success && wordMatch.Index == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// go through the control passed and its children
        /// and clear their errors
        /// </summary>
        private void ClearControlError(Control parentControl)
        {
            // Clears the parent's error first, then recurses depth-first into every child, so
            // nested containers are cleared at every level.
            this.ClearError(parentControl);
            if (parentControl.HasChildren)
            {
                foreach (Control ctl in parentControl.Controls)
                {
                    ClearControlError(ctl);
                }
            }
        }

        #endregion

        #region[Move In and Move Out]

        /// <summary>
        /// Performs Move In validation
        /// </summary>
        private void CheckMoveIN()
        {
            // Works on a local copy of UtilityStatusID. Nothing happens unless the location has at
            // least one utility for this customer.
            int iUtilityStatusID = UtilityStatusID;

            DataTable dtbUtilitiesInfo = RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.ListUtility(LocationID, CustomerID));
            if (dtbUtilitiesInfo != null && dtbUtilitiesInfo.Rows.Count > 0)
            {
                DataTable dtbExisting = RemoteObjects.Invoke((ICustomerUtils objCustUtils) =>  objCustUtils.GetCurrentCustLoc(LocationID));

                DataTable dtbProInactive = dtbUtilitiesInfo.Clone();
                // Rows with UtilityStatusID 2 are gathered now. Later they decide whether the
                // waiting-service case applies and which rows go to the setup dialog.
                DataRow[] drwProInactive = dtbUtilitiesInfo.Select("UtilityStatusID = 2");                

                int iTotalCount = dtbExisting.Rows.Count;
                bool waitingServiceIDMatchesCurrentCustomer = false;
                // If this customer is among the current customers at the location, and the number
                // of waiting services equals the number of status-2 rows, then the status is
                // treated as Current and the count of existing customers as 0. For example, 2
                // status-2 rows and 2 waiting services trigger the prompt with the reconnect text
                // added, while 3 rows and 2 services do not.
                if (iTotalCount > 0)
                {
                    if (dtbExisting.Select("CustomerID = " + CustomerID.ToString()).Length > 0)
                    {
                        DataTable dt = RemoteObjects.Invoke((ICustomerUtils objCustUtils) => objCustUtils.GetWaitingServiceForCurrentCust(CustomerID));
                        if (dt.Rows.Count > 0 && drwProInactive.Length == dt.Rows.Count)
                        {
                            iUtilityStatusID = (int)Enumerations.UtilityStatus.Current;
                            iTotalCount = 0;
                            waitingServiceIDMatchesCurrentCustomer = true;
                        }
                    }
                }

                // check if any utilities were set "pro-inactive".
                if (iTotalCount == 0 && iUtilityStatusID == (int)Enumerations.UtilityStatus.Current)	//To handle the same Move In on multiple click made by the user.
                {
                    string strProtectedInactive = CustomMessage.Get(Globalization.GetMessage(
                        MessageCatalog.MoveInWarningMessageValidation.ToString()), AccountNumber, CustomerName);
                    string strProtectedInactive1 = CustomMessage.Get(Globalization.GetMessage(
                        MessageCatalog.MoveInWarningMessageValidationAddEx.ToString()), AccountNumber, CustomerName);
                    string strMsg = Globalization.GetMessage(MessageCatalog.UpdatedStatus.ToString()) + Environment.NewLine + Environment.NewLine + strProtectedInactive + "  " + strProtectedInactive1;

                    // The reconnect message is placed in front only in the waiting-service case
                    // found above.
                    string msg = waitingServiceIDMatchesCurrentCustomer ? Globalization.GetMessage(MessageCatalog.ReconnectWaitingService.ToString()) + Environment.NewLine + Environment.NewLine + strMsg : strMsg;
                    
                    if (MessageBox.Show(this, msg, Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // On Yes, the status-2 rows are copied into an empty clone of the
                        // utilities table. The clone is renamed "Utility", its Selected column
                        // defaults to false, and its view refuses new rows before it goes to the
                        // setup dialog. Utility info is refreshed only if the dialog returns OK.
                        if (dtbUtilitiesInfo.Rows.Count > 0)
                        {
                            for (int i = 0; i < drwProInactive.Length; i++)
                            {
                                dtbProInactive.ImportRow(drwProInactive[i]);
                            }

                            dtbProInactive.AcceptChanges();
                            dtbProInactive.TableName = "Utility";
                            DataView dvwUtilities = dtbProInactive.DefaultView;
                            dtbProInactive.Columns["Selected"].DefaultValue = false;
                            dtbProInactive.AcceptChanges();
                            dvwUtilities.AllowNew = false;
                            using (SetupQuickCustomerUtilities frmSetupUtilities = new SetupQuickCustomerUtilities())
                            {
                                frmSetupUtilities.Services = dvwUtilities;
                                frmSetupUtilities.LocationID = LocationID;
                                frmSetupUtilities.CustomerID = CustomerID;
                                if (this.OpenDialog(frmSetupUtilities) == DialogResult.OK)
                                {
                                    this.PopulateUtilityInfo();
                                }
                            }
                        }
                    }
                    else
                    {
                        iUtilityStatusID = 0;
                    }
                }
            }
        }

        #endregion

        #region [Credit Score Methods]

        private bool CreditReviewHasErrors(string resultXml)
        {
            // A null result counts as an error, but no message is shown.
            if (resultXml == null)
            {
                return true;
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

            try
            {
                doc.LoadXml(resultXml);
            }
            catch
            {
                return false;
            }

            // Only the first error node under errors is shown. If there is no such node, the
            // result has no errors.
            System.Xml.XmlNode node = doc.SelectSingleNode("//errors/error");

            if (node == null)
            {
                return false;
            }

            MessageBox.Show(this, node.InnerText, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }

        #endregion

    }
}
