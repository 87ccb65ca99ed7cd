/*
 * Finds a customer by the chosen search and loads the first match, and keeps the utility's rate
 * section in step with the service and rate combos. A position change handled by
 * cmgr_PositionChanged runs FilterRate, which has GetServiceRates narrow dtbRateDetails to one
 * service and then rebinds the rate combo; GetServiceRates starts again each time from the server
 * or from dtbRateDetailsCopy. SetRateCurrenyManager hooks the rate combo's CurrencyManager and,
 * for the current rate, stores its type and measure unit and applies CheckRateType,
 * CheckOverrideGroup and EnableDisableFixeddetails, which loads the three flat amounts through
 * ListFlateRates. The bill date and prime service handlers decide which metered service may be
 * prime. The flags blnFormLoad, IsRateChanged and blnIsActive carry state between these steps and
 * ResetFormStatus.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers.Utilities;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Shared.Models.Utilities;
using Nordabex.Ums.Security;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class UtilityMaintenance : NordabexBaseEditForm, ISearch
    {
        /// <summary>
        /// Bool grid column that leaves a cell blank when its value is null or DBNull, painting
        /// only the background there instead of the base check box; true and false values are drawn
        /// by the base column.
        /// </summary>
        internal class DataGridIsChangeOutColumn : DataGridBoolColumn
        {
            public DataGridIsChangeOutColumn()
            {
                this.Alignment = HorizontalAlignment.Center;
            }
            protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
            {
                object columnValueAtRow = this.GetColumnValueAtRow(source, rowNum);
                if (columnValueAtRow == null || columnValueAtRow == DBNull.Value)
                {
                    // When no Graphics is passed in, one is taken from the owning grid so the
                    // blank cell can still be filled with the row's back brush.
                    if (g == null)
                    {
                        g = this.DataGridTableStyle.DataGrid.CreateGraphics();
                    }
                    Rectangle rect = new Rectangle(bounds.Location, bounds.Size);
                    g.FillRectangle(backBrush, rect);
                    return;
                }
                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
            }
        }

        #region "Public methods"
        /// <summary>
        /// Runs only while the account box is enabled. The account text is emptied first, so the
        /// lookup goes through Utilities.SearchCustomerLocation with the given type and value. An
        /// empty result shows a message and clears the account box; a null result shows nothing and
        /// changes nothing. With one or more rows only row 0 is used: its AccountNo fills the
        /// account box, its CustomerID is stored, and PopulateCustomer and then PopulateUtility are
        /// called.
        /// </summary>
        public void Search(SearchType enmSearchType, string searchValue)
        {
            if (ltgAccountNo.TextBoxEnabled)
            {
                DataTable results = null;
                ltgAccountNo.TextBoxText = string.Empty;
                if (ltgAccountNo.TextBoxText.Trim().Length == 0)
                {
                    CustomerLocationResult tbl = NORDABEX.UMS.Client.Common.Utilities.SearchCustomerLocation(enmSearchType, searchValue, this);
                    if (tbl != null)
                    {
                        results = tbl.ToDataTable();
                    }

                    if (results != null && results.Rows.Count == 0)
                    {
                        // ByAccountNo gets the account-number-not-found message; ByName and every
                        // other search type get the general no-records message.
                        if (enmSearchType == SearchType.ByName)
                        {
                            MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.EX_GENERAL_NO_RECORDS_FOUND), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        if (enmSearchType == SearchType.ByAccountNo)
                        {
                            MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.EX_GENERAL_ACCOUNTS_NUMBER_NOT_FOUND), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        if (enmSearchType != SearchType.ByAccountNo && enmSearchType != SearchType.ByName)
                        {
                            MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.EX_GENERAL_NO_RECORDS_FOUND), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        ClearControls();
                    }
                }
                else
                {
                    if ((ltgAccountNo.TextBoxText.Trim().Length > 0 && enmSearchType != SearchType.ByThisAccount)
                          && (enmSearchType != SearchType.ByAccountNo && enmSearchType != SearchType.ByName && enmSearchType != SearchType.ByBillingAgentName))
                    {
                        string strFilter = ltgAccountNo.TextBoxText;
                    }
                    else if (ltgLocationNo.TextBoxText.Trim().Length > 0 && enmSearchType != SearchType.ByThisLocation &&
                        enmSearchType != SearchType.ByLocationNo && enmSearchType != SearchType.ByLocAddress &&
                        enmSearchType != SearchType.ByLocName && enmSearchType != SearchType.ByPhone)
                    {
                        string strFilter2 = ltgLocationNo.TextBoxText;
                    }

                    DataTable tbl = RemoteObjects.Invoke<ICommonUtils, DataTable>(objCommonUtils => 
                    objCommonUtils
                    .ListCustomerLocations(new CustomerLocationSearchCriterion
                    {
                        FilterText = searchValue,
                        FilterBy = enmSearchType,
                        WildcardSearchID = 2,
                        CompanyID = NORDABEXInit.CompanyID,
                        UserID = NORDABEXInit.UserIDNo,
                        LimitResults = 1
                    }).ToDataTable());
                    results = tbl;
                }
                if (results != null && results.Rows.Count > 0)
                {
                    ltgAccountNo.TextBoxText = results.Rows[0]["AccountNo"].ToString();
                    // The unboxing cast needs CustomerID to hold an Int32; a DBNull or any other
                    // numeric type there throws InvalidCastException.
                    CustomerID = (int)results.Rows[0]["CustomerID"];
                    PopulateCustomer();
                    PopulateUtility();
                }
            }
        }
        #endregion
        #region "Private Methods"
        /// <summary>
        /// Only the account number box is cleared; the location box and the loaded customer are
        /// left as they are.
        /// </summary>
        private void ClearControls()
        {
            ltgAccountNo.TextBoxText = string.Empty;
        }
        /// <summary>
        /// Reloads whichever grid asked for a refresh: the contracts grid lists contracts, the
        /// installed MFI grid lists its items, and any other sender is ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdContracts)
            {
                ListContract();
            }
            else if (sender == grdInstalledMFI)
            {
                ListMFI();
            }
        }
        /// <summary>
        /// Writes the first row of dtbTemp over the first row of the dsUtils table with the same
        /// TableName, column by column where the name exists in both; other columns keep their
        /// values. dsUtils must hold that table with at least one row, or the lookup throws. A null
        /// or empty dtbTemp changes nothing.
        /// </summary>
        private void CopyColumnValues(DataTable dtbTemp)
        {
            if (dtbTemp != null && dtbTemp.Rows.Count > 0)
            {
                DataRow drv = dsUtils.Tables[dtbTemp.TableName].Rows[0];
                // BeginEdit and EndEdit make the copies one edit, so constraint checks and row
                // change events wait until every column is written.
                drv.BeginEdit();
                foreach (DataColumn dtc in dtbTemp.Columns)
                {
                    if (drv.Table.Columns.Contains(dtc.ColumnName))
                        drv[dtc.ColumnName] = dtc.Table.Rows[0][dtc.ColumnName];
                }
                drv.EndEdit();
            }
        }
        /// <summary>
        /// Adds each named column that dtb lacks, all of one type, with a default built from the
        /// text defaultValue; columns already present are left alone whatever their type. Example:
        /// type int with "5" gives a default of 5, and with null Convert.ToInt32 yields 0. byte[]
        /// columns get an empty array whatever defaultValue says; decimal gets no default when
        /// defaultValue is null; DateTime needs parseable text, since DateTime.Parse throws on null
        /// or bad input; any other type is added with no default.
        /// </summary>
        private void AddColums(DataTable dtb, string[] columnName, Type type, string defaultValue)
        {
            foreach (string c in columnName)
            {
                if (!dtb.Columns.Contains(c))
                {
                    if (type == typeof(byte[]))
                    {
                        DataColumn col = new DataColumn(c, type);
                        col.DefaultValue = new byte[0];
                        dtb.Columns.Add(col);
                    }
                    else
                    {
                        DataColumn col = new DataColumn(c, type);
                        if (type == typeof(string))
                        {
                            col.DefaultValue = defaultValue;
                        }
                        else if (type == typeof(int))
                        {
                            col.DefaultValue = Convert.ToInt32(defaultValue);
                        }
                        else if (type == typeof(decimal))
                        {
                            if (defaultValue != null)
                            {
                                col.DefaultValue = decimal.Parse(defaultValue);
                            }
                        }
                        else if (type == typeof(DateTime))
                        {
                            col.DefaultValue = DateTime.Parse(defaultValue);
                        }
                        dtb.Columns.Add(col);
                    }
                }
            }
        }
        /// <summary>
        /// Fills the first, regular and final bill boxes of a flat rate from rows 0, 1 and 2 of the
        /// selected rate's flat rate list, in the order the list comes back. Fewer than three rows,
        /// or no rate selected, empties all three boxes. The cast needs the selected value to be a
        /// boxed Int32, and the later casts need each inner box to be a DecimalTextBox.
        /// </summary>
        private void ListFlateRates()
        {
            if (lcgRateID.ComboBoxSelectedValue != null)
            {
                DataTable flatRateResultTable = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils =>
                    objCustomerUtils.ListUtilityFlatRate((int)lcgRateID.ComboBoxSelectedValue));

                if (flatRateResultTable.Rows.Count >= 3)
                {
                    ltgFirstBill.TextBoxText = flatRateResultTable.Rows[0]["RateCost"].ToString();
                    ltgRegularBill.TextBoxText = flatRateResultTable.Rows[1]["RateCost"].ToString();
                    ltgFinalBill.TextBoxText = flatRateResultTable.Rows[2]["RateCost"].ToString();
                    ((DecimalTextBox)ltgFirstBill.NordabexTextBox).Format();
                    ((DecimalTextBox)ltgRegularBill.NordabexTextBox).Format();
                    ((DecimalTextBox)ltgFinalBill.NordabexTextBox).Format();
                }
                else
                {
                    ltgFirstBill.TextBoxText = string.Empty;
                    ltgRegularBill.TextBoxText = string.Empty;
                    ltgFinalBill.TextBoxText = string.Empty;
                }
            }
            else
            {
                ltgFirstBill.TextBoxText = string.Empty;
                ltgRegularBill.TextBoxText = string.Empty;
                ltgFinalBill.TextBoxText = string.Empty;
            }
        }
        /// <summary>
        /// A flat rate shows the fixed rate group and loads its amounts; any other type hides them
        /// and empties the boxes, so amounts from an earlier flat rate are not left behind in
        /// hidden boxes.
        /// </summary>
        private void EnableDisableFixeddetails(int id)
        {
            if (id == Convert.ToInt32(Enumerations.RateType.FlatRate))
            {
                grpFixedRate.Visible = true;
                ltgFirstBill.Visible = true;
                ltgRegularBill.Visible = true;
                ltgFinalBill.Visible = true;
                ListFlateRates();
            }
            else
            {
                grpFixedRate.Visible = false;
                ltgFirstBill.Visible = false;
                ltgRegularBill.Visible = false;
                ltgFinalBill.Visible = false;
                ltgFirstBill.TextBoxText = string.Empty;
                ltgRegularBill.TextBoxText = string.Empty;
                ltgFinalBill.TextBoxText = string.Empty;
            }
        }
        /// <summary>
        /// While blnFormLoad is set and the form is in edit mode, with a positive rate selected and
        /// save not clicked, NotifyStateChange is called instead of the base reset. Either way
        /// blnFormLoad and IsRateChanged are cleared afterwards, so this path runs once per load
        /// and a pending rate change no longer blocks CheckIsRateChanged.
        /// </summary>
        protected override void ResetFormStatus()
        {
            if (lcgRateID.ComboBoxSelectedValue != null && Convert.ToInt32(lcgRateID.ComboBoxSelectedValue.ToString()) > 0 &&
                !IsSaveClicked && FormMode == (int)FWK.UI.FormMode.Edit && blnFormLoad)
                NotifyStateChange();
            else
                base.ResetFormStatus();
            blnFormLoad = false;
            IsRateChanged = false;
        }
        /// <summary>
        /// Returns false, after a warning, while IsRateChanged is set, and true otherwise;
        /// ResetFormStatus is one place that clears the flag.
        /// </summary>
        private bool CheckIsRateChanged()
        {
            if (IsRateChanged)
            {
                MessageBox.Show(this, "The rate has been changed.  Please save before proceeding.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reloads the full rate list and narrows it to one service, leaving the result in
        /// dtbRateDetails and returning it. With property management licensed and not expired and a
        /// PropertyID set, the list comes from the community rates for that property and bill
        /// period; otherwise it starts again from dtbRateDetailsCopy. A service ID of zero or less
        /// returns dtbRateDetails untouched.
        /// </summary>
        private DataTable GetServiceRates(int intServiceID)
        {
            if (intServiceID > 0)
            {
                DataTable dtbTemp = dtbRateDetails;
                if (PropertyID > 0 && NORDABEXInit.PropertyManagement.IsLicensed && !NORDABEXInit.PropertyManagement.IsExpired)
                {
                    dtbRateDetails = RemoteObjects.Invoke<ILocation, DataTable>(objLocation =>
                        objLocation.ListLocationCommRates(PropertyID, NORDABEXInit.CompanyID, LocationBillPeriod));
                }
                else
                {
                    // Taking the copy's reference is enough: filtering below builds a new table
                    // and never writes into the copy, so it stays whole for the next service.
                    dtbRateDetails = dtbRateDetailsCopy;
                }

                // A null or empty list is kept as it is, unfiltered.
                if (dtbRateDetails != null && dtbRateDetails.Rows.Count > 0)
                {
                    // Example: rows with ServiceID 1, 3 and 3 and a service ID of 3 give a table
                    // of the two ServiceID 3 rows with the same columns. No match gives an empty
                    // table with the columns only, which then replaces dtbRateDetails.
                    DataRow[] drvRate = dtbRateDetails.Select("ServiceID = " + intServiceID.ToString());
                    dtbTemp = dtbRateDetails.Clone();
                    if (drvRate.Length > 0)
                    {
                        foreach (DataRow drv in drvRate)
                        {
                            dtbTemp.ImportRow(drv);
                        }
                        // ImportRow keeps each row's state, so AcceptChanges marks the copies
                        // Unchanged.
                        dtbTemp.AcceptChanges();
                    }

                    dtbRateDetails = dtbTemp;
                }
            }

            return dtbRateDetails;
        }
        /// <summary>
        /// Reloads dtbServices only for a positive community ID in edit mode with property
        /// management licensed and not expired; the request passes PropertyID, LocationID and
        /// CustomerID. In any other case the current dtbServices is returned as it is.
        /// </summary>
        private DataTable GetCommunityServices(int communityID)
        {
            if (communityID > 0 && NORDABEXInit.PropertyManagement.IsLicensed && !NORDABEXInit.PropertyManagement.IsExpired && FormMode == (int)FWK.UI.FormMode.Edit)
            {
                dtbServices = RemoteObjects.Invoke<ILocation, DataTable>(objLocation =>
                    objLocation.ListLocationCommService(PropertyID, NORDABEXInit.CompanyID, LocationID, CustomerID));
                // Accepting the loaded rows marks them Unchanged, so only later edits show as
                // changes.
                dtbServices.AcceptChanges();
            }

            return dtbServices;
        }
        /// <summary>
        /// Hooks the rate combo's current CurrencyManager and applies the current rate. The handler
        /// is removed first, so calls from cmgrRate_PositionChanged and from each rebinding do not
        /// stack handlers on the same manager. With no data source, no manager, an empty list or no
        /// current row it stops early, leaving the stored rate settings and blnIsActive as they
        /// were.
        /// </summary>
        private void SetRateCurrenyManager()
        {
            // Unregister event handler
            if (cmgrRate != null)
                cmgrRate.PositionChanged -= new System.EventHandler(cmgrRate_PositionChanged);

            if (lcgRateID.ComboBoxDataSource == null)
                return;
            // Initialize new Currency Manager and register event
            cmgrRate = (System.Windows.Forms.CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];
            if (cmgrRate == null)
                return;
            cmgrRate.PositionChanged += new System.EventHandler(cmgrRate_PositionChanged);
            if (cmgrRate.Count == 0)
                return;
            DataRowView drv = cmgrRate.Current as DataRowView;
            if (drv == null)
                return;

            // blnIsActive is false while the rate's type, override and fixed-amount settings are
            // applied, and true again once they are done.
            blnIsActive = false;
            // The casts need RateTypeID, and MeasureUnitID when present, to hold Int32 values.
            intRateTypeID = (int)drv["RateTypeID"];
            // A DBNull measure unit leaves intRateMeasureUnit at its earlier value.
            if (drv["MeasureUnitID"] != DBNull.Value)
            {
                intRateMeasureUnit = (int)drv["MeasureUnitID"];
            }
            strRateType = drv["RateType"] as string;
            CheckRateType(drv["RateTypeID"]);
            CheckOverrideGroup(cmgrRate.Current);
            EnableDisableFixeddetails((int)drv["RateTypeID"]);
            blnIsActive = true;
        }
        /// <summary>
        /// Another rate picked in the rate combo applies that rate's type, override and
        /// fixed-amount state again, through the same steps as when the rate list is bound.
        /// </summary>
        private void cmgrRate_PositionChanged(object sender, EventArgs e)
        {
            SetRateCurrenyManager();
        }
        /// <summary>
        /// Budget billing is offered only for rate types that BillPlanRateType accepts, so the
        /// budget bill box is turned off for any other rate type (the bill plan tab clears the
        /// plan details when it opens). The Allocate box follows the rate too.
        /// </summary>
        private void CheckRateType(object rateTypeID)
        {
            // The box is only turned off here; a rate type that passes leaves it as it was.
            if (!BillPlanRateType(rateTypeID))
            {
                chkIsBudgetBill.Enabled = false;
            }
            CheckRUBSRateType();
        }
        /// <summary>
        /// In the override group the usage override can be typed only for a rate that allows it
        /// (its IsUsageOverride); otherwise the maximum usage bounds the minimum usage penalty.
        /// </summary>
        private void CheckOverrideGroup(object currentRate)
        {
            // The cast needs IsUsageOverride to hold a bool; DBNull throws InvalidCastException.
            ltgUsageOverride.TextBoxEnabled = (bool)((DataRowView)currentRate)["IsUsageOverride"];
        }
        /// <summary>
        /// The Allocate box belongs to RUBS (ratio billing) rates, those billed by occupancy,
        /// square footage or both: it is shown only while the selected rate is one of them, and
        /// IsValidData then requires it on an active utility.
        /// </summary>
        private void CheckRUBSRateType()
        {
            // Reads the current rate from its own CurrencyManager lookup rather than the cmgrRate
            // field, so it works whether or not SetRateCurrenyManager has run. With no data
            // source, an empty list or no current row the box is hidden.
            bool isRubsRate = false;
            if (lcgRateID.ComboBoxDataSource != null)
            {
                CurrencyManager manager = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];
                if (manager != null && manager.Count > 0 && manager.Current is DataRowView drv)
                {
                    // Convert.ToInt32 accepts any numeric column type here; a DBNull rate type
                    // throws InvalidCastException.
                    int rateTypeID = Convert.ToInt32(drv["RateTypeID"]);
                    isRubsRate = rateTypeID == (int)Enumerations.RateType.Occupancy ||
                                 rateTypeID == (int)Enumerations.RateType.SquareFootage ||
                                 rateTypeID == (int)Enumerations.RateType.OccupancyAndSquareFootage;
                }
            }
            chkIsAllocate.Visible = isRubsRate;
        }
        /// <summary>
        /// A change of service in the service list narrows the rates to that service.
        /// </summary>
        private void cmgr_PositionChanged(object sender, EventArgs e)
        {
            FilterRate();
        }
        /// <summary>
        /// Binds the rate combo to the rates of the service now selected (GetServiceRates), as a
        /// change in the service combo does; with no service selected the rates stay as they are.
        /// </summary>
        private void FilterRate()
        {
            // A null value or index -1 means no service is chosen, and then the rate combo keeps
            // its current binding.
            if (lcgServiceID.ComboBoxSelectedValue == null || lcgServiceID.ComboBoxSelectedIndex == -1)
                return;
            // GetServiceRates leaves its filtered table in dtbRateDetails, which the next line
            // binds, so the return value is not needed.
            GetServiceRates(Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue));
            lcgRateID.Bind(dtbRateDetails, "RateCode", "RateID", "Rate");
        }
        /// <summary>
        /// The plan's start and end dates (the end date is the month the budget is settled) can
        /// be set only while budget billing is checked and a bill plan is chosen; otherwise they
        /// stay locked, as the bill plan combo leaves them when no plan is chosen.
        /// </summary>
        private void CalculateSettlementMonth()
        {
            bool canSetDates = chkIsBudgetBill.Checked && lcgBillPlanID.ComboBoxSelectedValue != null;
            ldpBillPlanStartDate.DatePickerEnabled = canSetDates;
            ldpBillPlanEndDate.DatePickerEnabled = canSetDates;
        }
        /// <summary>
        /// Read-only permission (View) turns off the actions outside the bound fields: ending a
        /// bill plan, browsing for another account or location, and the contract and fixed-item
        /// grids.
        /// </summary>
        private void Utility_PermissionChanged(NORDABEX.UMS.FWK.UI.FormMode enmMode)
        {
            // Only View mode turns these off; other modes enable nothing here.
            if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.View)
            {
                btnEndPlan.Enabled = false;
                btnBrowseAccountNo.Enabled = false;
                btnBrowseLocationNo.Enabled = false;
                grdContracts.EnableControl(false);
                grdInstalledMFI.EnableControl(false);
            }
        }
        /// <summary>
        /// Sets how the prime service combo behaves from the bill date type, and does nothing while
        /// dsUtils has no MeteredService table. The primary service bill date type enables the
        /// combo; any other type disables it, drops its mandatory flag and clears its selection.
        /// With no bill date chosen, the bill date combo is set to the value 1. Any exception is
        /// shown in an error box instead of leaving the handler.
        /// </summary>
        private void lcgBillDateID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (dsUtils.Tables.Contains("MeteredService"))
                {
                    if (lcgBillDateID.ComboBoxSelectedValue != null)
                    {
                        if (Convert.ToInt32(lcgBillDateID.ComboBoxSelectedValue) == (int)FWK.UI.AccessManager.BillDateType.PrimaryServiceBillDate)
                        {
                            lcgPrimeServiceID.EnableControl(true);
                            // Only enable mandatory selection of Prime SERVICE if multiple metered services ex: electric, water
                            if (dsUtils.Tables["MeteredService"].Rows.Count > 1 && lcgPrimeServiceID.Enabled)
                            {
                                lcgPrimeServiceID.IsMandatory = true;
                            }
                            else
                            {
                                lcgPrimeServiceID.IsMandatory = false;
                            }

                            // With exactly two metered services, if the selected prime service has
                            // no primary meter (HasPrimaryMeter = 0), the combo moves to its item
                            // at index 1. A null selection converts to 0, and the filter then
                            // looks for ServiceID 0.
                            if (dsUtils.Tables["MeteredService"].Rows.Count == 2)
                            {
                                int i = Convert.ToInt32(lcgPrimeServiceID.ComboBoxSelectedValue);
                                if (dsUtils.Tables["MeteredService"].Select("HasPrimaryMeter = 0 and ServiceID = " + i.ToString()).Length == 1)
                                {
                                    lcgPrimeServiceID.ComboBoxSelectedIndex = 1;
                                }
                            }
                        }
                        else
                        {
                            lcgPrimeServiceID.EnableControl(false);
                            lcgPrimeServiceID.IsMandatory = false;
                            lcgPrimeServiceID.ComboBoxSelectedIndex = -1;
                        }
                    }
                    else
                    {
                        lcgBillDateID.ComboBoxSelectedValue = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Checks the chosen prime service against the current rate and the location's meters. It
        /// runs only while the form is not being disposed, the bill date type is primary service
        /// bill date and the prime value is not -1; a null value converts to 0 and passes. Warnings
        /// return or only inform and do not undo the selection. Exceptions, including failed casts
        /// of the rate's ID columns, are shown in an error box.
        /// </summary>
        private void lcgPrimeServiceID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (!Disposing && Convert.ToInt32(lcgBillDateID.ComboBoxSelectedValue) == (int)FWK.UI.AccessManager.BillDateType.PrimaryServiceBillDate &&
                    Convert.ToInt32(lcgPrimeServiceID.ComboBoxSelectedValue) != -1)
                {
                    // The rate manager is read afresh into a local; with no current rate the rate
                    // checks are skipped and only the meter check below runs.
                    CurrencyManager cmgrRate = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];
                    if (cmgrRate != null && cmgrRate.Position > -1 && cmgrRate.Current != null)
                    {
                        int intRateTypeID = (int)((DataRowView)cmgrRate.Current).Row["RateTypeID"];
                        int intServiceID = (int)((DataRowView)cmgrRate.Current).Row["ServiceID"];
                        int intPrimeServiceID = (int)((DataRowView)cmgrRate.Current).Row["PrimeServiceID"];

                        // For rate types outside this list, choosing the rate's own service as
                        // prime warns and stops. For the listed types it warns only when the
                        // rate's service differs from its PrimeServiceID and is the one chosen:
                        // ServiceID 4, PrimeServiceID 2 and a chosen 4 warns, while PrimeServiceID
                        // 4 does not.
                        if (intRateTypeID != (int)Enumerations.RateType.TOU &&
                            intRateTypeID != (int)Enumerations.RateType.ASC &&
                            intRateTypeID != (int)Enumerations.RateType.MeteredService &&
                            intRateTypeID != (int)Enumerations.RateType.SR388 &&
                            intRateTypeID != (int)Enumerations.RateType.Shared &&
                            intRateTypeID != (int)Enumerations.RateType.MemberShip)
                        {
                            if (Convert.ToInt32(lcgPrimeServiceID.ComboBoxSelectedValue) == intServiceID)
                            {
                                MessageBox.Show(this, "Selected prime service is not a metered service", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        else if (intServiceID != intPrimeServiceID && intServiceID == Convert.ToInt32(lcgPrimeServiceID.ComboBoxSelectedValue))
                        {
                            MessageBox.Show(this, "Selected prime service is not a metered service", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    // The utility data is fetched from the server again on each change, and the
                    // meter check runs against that fresh MeteredService table rather than
                    // dsUtils.
                    DataSet utilityData = RemoteObjects.Invoke<ICustomerUtils, DataSet>(objCustUtils =>
                                objCustUtils.PrePopulateUtility2(intUtilityID, NORDABEXInit.CompanyID, intLocationID));
                    if (utilityData.Tables.Contains("MeteredService"))
                    {
                        int i = Convert.ToInt32(lcgPrimeServiceID.ComboBoxSelectedValue);
                        // The warning is held back while either loading flag is set, so filling
                        // the form does not raise it.
                        if (utilityData.Tables["MeteredService"].Select("HasPrimaryMeter = 0 and ServiceID = " + i.ToString()).Length >= 1 && !FormLoading && !blnFormLoading)
                        {
                            MessageBox.Show(this, "The selected metered service does not have any primary meter installed at this location", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// With the upper-case setting on, letters typed in the account and location boxes become
        /// capitals; with it off the casing is left as it is. The casts assume both inner controls
        /// are TextBoxes.
        /// </summary>
        private void DisplayTextUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                ((TextBox)ltgAccountNo.NordabexTextBox).CharacterCasing = CharacterCasing.Upper;
                ((TextBox)ltgLocationNo.NordabexTextBox).CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Each call builds a new controller over the tax exemptions view, with message and error
        /// services bound to this form and the current UtilityID. It replaces any earlier
        /// Controller, then runs Initialize and NotifyStateChange in that order.
        /// </summary>
        private void InitializeTaxExemptions()
        {
            Controller = new UtilityController(taxExemptionsView, 
                new UmsMessageService(this),
                new UmsErrorService(this),
                UtilityID);

            Controller.Initialize();
            Controller.NotifyStateChange(this);
        }
        #endregion
    }
}
