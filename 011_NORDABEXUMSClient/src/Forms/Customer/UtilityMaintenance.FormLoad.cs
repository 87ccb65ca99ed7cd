/*
 * Loads and wires up the utility maintenance form for one customer service location. PreLoadData
 * runs first: it sets the account and location field lengths, populates the utility for Add or
 * Edit mode, sets blnIsAddLoad in Add mode and attaches the active-checkbox handler. FormLoad then
 * styles the contract and fixed-item grids, picks the bill date and prime service, locks account
 * and location numbers that are already known, rebinds the manual usage and usage override boxes,
 * and clears blnIsAddLoad. While blnIsAddLoad is set, a service change leaves the usage override
 * alone. Unchecking the active box warns about unbilled usage fetched over WCF, and contracts are
 * added through a wizard dialog, after which the contract list is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls;
using NORDABEX.UMS.Client.Utils;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.ExternalInterfaces;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.Common.Views.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Contracts;
using NORDABEX.UMS.Client.Common.Forms.Contracts;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using WeifenLuo.WinFormsUI.Docking;
using System.Linq;
using NLog;
using Nordabex.Ums.Security;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using DataRow = System.Data.DataRow;
using DataRowState = System.Data.DataRowState;
using NORDABEX.UMS.Shared.Settings;


namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class UtilityMaintenance : NordabexBaseEditForm, ISearch
    {
        #region Control Event Handlers

        /// <summary>
        /// Asks for confirmation whenever the active checkbox changes. Checking it on a service
        /// whose ServiceLocation row says inactive asks whether to reactivate. Unchecking it looks
        /// up unbilled usage and asks whether to go on. Declining either question flips the
        /// checkbox back, and that programmatic change raises this handler again.
        /// </summary>
        private void ChkIsActive_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsActive.Checked)    // Check to see if the service is being activated again (reactivated)
            {
                // Only row 0 of the ServiceLocation table is read; the code treats it as the
                // current service location.
                if (!(bool)dsUtils.Tables["ServiceLocation"].Rows[0]["ServiceActive"]) // Check to see if the service has been deactivated
                {
                    string deletionMessage = Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.CONFIRM_UTILITY_REACTIVATION);
                    DialogResult deletionResponse = MessageBox.Show(this, deletionMessage, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (deletionResponse == DialogResult.Yes) // User wants to activate the utility again
                    {
                        dsUtils.Tables["ServiceLocation"].Rows[0]["ServiceActive"] = true; // Set ServiceActive field for current row back to true (Active)
                        // AcceptChanges marks the row Unchanged, so setting ServiceActive back to
                        // true is not reported as a pending edit by HasChanges or GetChanges on
                        // this table.
                        dsUtils.Tables["ServiceLocation"].AcceptChanges(); // All rows in the sets are set to Unchanged (reactivate the utility)
                    }
                    else // User does not want to reactivate the utility
                        chkIsActive.Checked = false; // Restore the Checkbox to unchecked              
                }
            } else    // Service is being deactivated again (disconnected)
            {
                // Unbilled usage for the current ServiceLocationID is fetched from the inventory
                // service through WcfFactoryController. An empty collection ends the handler and
                // leaves the box unchecked with no prompt.
                var unbilledUsageSerivceLocation = WcfFactoryController.Invoke<IInventory, ModelCollection<SimpleUnbilledUsageServiceLocation>>(i => i.ListUnbilledUsageServiceLocations(ServiceLocationID));
                if (!unbilledUsageSerivceLocation.Any()) // Nothing to warn about when there is no unbilled usage
                    return;

                // The short message is the dialog's main text. The detail text built below lists
                // each unbilled usage record.
                var message = ResourceHolder.GetMessage("MSG_DELETE_UNBILLED_USAGE");

                var unbilledUsagesInfo = ResourceHolder.GetMessage("MSG_UNBILLED_USAGE_EXISTS_WHILE_DEACTIVATING_A_SERVICE") + Environment.NewLine;

                // Each record adds a line break and then a formatted line. With two records the
                // text reads: header, a blank line, record one, then record two on the next line.
                // The blank line appears because the header already ends with NewLine.
                foreach (var item in unbilledUsageSerivceLocation)
                {
                    unbilledUsagesInfo += Environment.NewLine;
                    // The format message receives five values in this order: serial number, read
                    // measurement type code, raw usage, start read date and end read date.
                    unbilledUsagesInfo += string.Format(ResourceHolder.GetMessage("MSG_UNBILLED_USAGE_INFO"), item.SerialNumber, item.ReadMeasurementTypeCode, item.RawUsage, item.StartReadDate, item.EndReadDate);
                }

                var yesAnswer = new CustomizableMessageBox.Answer(ResourceHolder.GetMessage("MSG_CONFIRM_DELETE_UNBILLED_USAGE"));
                var noAnswer = new CustomizableMessageBox.Answer(ResourceHolder.GetMessage("MSG_CANCEL_DELETE_UNBILLED_USAGE"));
                // GetAnswerFromUser returns the Answer instance that was picked. The check below
                // compares it by reference with yesAnswer, so any other result, including
                // noAnswer, re-checks the box and keeps the service active.
                var selectedAnswer = CustomizableMessageBox.GetAnswerFromUser(this, message, unbilledUsagesInfo, yesAnswer, noAnswer);

                if (selectedAnswer != yesAnswer)
                    chkIsActive.Checked = true;
            }
        }

        /// <summary>
        /// Runs when the service combo selection changes. It first adjusts the usage override for
        /// the rate that is currently selected, then reloads and rebinds the rate list for the new
        /// service. This order matters: the override step reads the rate that was current before
        /// the rebind.
        /// </summary>
        private void lcgServiceID_ComboBoxSelectedIndexChanged()
        {
            //Reset the usage override for the selected rate
            if (lcgRateID.ComboBoxDataSource != null && ((DataTable)lcgRateID.ComboBoxDataSource).Rows.Count > 0 && lcgRateID.ComboBoxSelectedIndex != -1)
            {
                // blnIsAddLoad is set by PreLoadData in Add mode and cleared at the end of
                // FormLoad. Selection changes raised during that first load therefore skip the
                // override reset.
                if (!blnIsAddLoad)
                {
                    // The current rate row comes from the rate combo's CurrencyManager. Its
                    // IsUsageOverride flag decides whether the override box is touched at all.
                    var manager = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];
                    if (manager != null && manager.Count > 0 && manager.Current != null)
                    {
                        var drv = (DataRowView)manager.Current;
                        var dr = drv.Row;
                        if (FormMode == (int)FWK.UI.FormMode.Add)
                        {
                            if (dsUtils != null && dsUtils.Tables.Count > 0 && dsUtils.Tables.Contains("Utility") &&
                                dsUtils.Tables["Utility"].Rows.Count > 0)
                            {
                                if ((bool)dr["IsUsageOverride"])
                                {
                                    // In Add mode, an override rate resets both the Utility row's
                                    // UsageOverride and the text box to zero. The box shows zero
                                    // as 0.0000.
                                    dsUtils.Tables["Utility"].Rows[0]["UsageOverride"] = 0;
                                    ltgUsageOverride.NordabexTextBox.Text = @"0.0000";
                                }
                            }
                        }
                        else
                        {
                            if (dsUtils != null && dsUtils.Tables.Count > 0 && dsUtils.Tables.Contains("Utility") &&
                                dsUtils.Tables["Utility"].Rows.Count > 0)
                            {
                                // In Edit mode the saved UsageOverride from the first Utility row
                                // is shown again instead of being reset.
                                if ((bool)dr["IsUsageOverride"])
                                    ltgUsageOverride.NordabexTextBox.Text = dsUtils.Tables["Utility"].Rows[0]["UsageOverride"].ToString();
                            }
                        }
                    }
                }
            }

            //Load Rate Information
            if ((!IsOkClicked && !IsSaveClicked) && (lcgServiceID.ComboBoxSelectedValue != null && ((DataTable)lcgServiceID.ComboBoxDataSource).Rows.Count > 0 && lcgServiceID.ComboBoxSelectedIndex != -1))
            {
                // This step is reached only when neither OK nor Save has been clicked and a
                // service is selected from a non-empty list. The selected value is converted to
                // the int service ID passed to GetServiceRates.
                var serviceID = Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue);
                GetServiceRates(serviceID);
                // The rate combo is rebound to dtbRateDetails after GetServiceRates has run for
                // the new service. RateCode is displayed and RateID is the value.
                lcgRateID.Bind(dtbRateDetails, "RateCode", "RateID", "Rate");
            }
        }

        /// <summary>
        /// Sets up the rate currency manager lazily. It does this only when the rate combo has
        /// items and no manager exists yet, or the existing one has no rows. FormLoad also calls
        /// SetRateCurrenyManager directly.
        /// </summary>
        private void lcgRateID_ComboBoxSelectedIndexChanged()
        {
            if (lcgRateID.ComboBoxItems.Count > 0)
            {
                if ((cmgrRate == null || cmgrRate.Count == 0))
                    SetRateCurrenyManager();
            }
        }

        /// <summary>
        /// Finishes form setup after PreLoadData has filled the data. Any exception is shown in a
        /// message box and the remaining steps are skipped. A failure part way through therefore
        /// leaves blnIsAddLoad and the foreign-register setting as they were.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                IsRateChanged = false;

                // Add, edit and delete buttons are shown on both grids in every form mode.
                grdContracts.AddBtnVisible = true;
                grdContracts.EditBtnVisible = true;
                grdContracts.DeleteBtnVisible = true;

                grdInstalledMFI.AddBtnVisible = true;
                grdInstalledMFI.EditBtnVisible = true;
                grdInstalledMFI.DeleteBtnVisible = true;

                DisplayTextUpperCase();

                // Both grid styles are applied here. In Add mode they also build the grids' data
                // sources.
                MfiGridStyle();
                ContractGridStyle();

                // 555 Bill Date is saved in an table
                var dtBillDate = RemoteObjects.Invoke<ICustomerUtils, DataTable>(obj => obj.FetchUtilityBillDate(intUtilityID));
                // The fetched table is renamed BillDateUtility. When it has no rows, the bill date
                // and prime service below fall back to the selected rate's values.
                dtBillDate.TableName = "BillDateUtility";

                if (lcgRateID.ComboBoxDataSource != null && ((DataTable)lcgRateID.ComboBoxDataSource).Rows.Count > 0)
                {
                    var manager = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];
                    // With no stored bill date, BillDateID and PrimeServiceID come from the rate
                    // row current in the rate combo. Otherwise they come from the first row of the
                    // fetched table.
                    if (dtBillDate.Rows.Count == 0)
                    {
                        if (manager != null && manager.Count > 0 && manager.Current != null)
                        {
                            var drv = (DataRowView)manager.Current;
                            var dr = drv.Row;
                            var rateTypeID = Convert.ToInt32(dr["RateTypeID"]);
                            var rateType = dr["RateType"].ToString();
                            // The IDs are read as text and converted to int before being selected
                            // in the combos. This conversion throws if the column is DBNull.
                            lcgBillDateID.ComboBoxSelectedValue = Convert.ToInt32(dr["BillDateID"].ToString());
                            lcgPrimeServiceID.ComboBoxSelectedValue = Convert.ToInt32(dr["PrimeServiceID"].ToString());
                        }
                    }
                    else
                    {
                        lcgBillDateID.ComboBoxSelectedValue = dtBillDate.Rows[0]["BillDateID"].ToString();
                        lcgPrimeServiceID.ComboBoxSelectedValue = dtBillDate.Rows[0]["PrimeServiceID"].ToString();
                    }
                }

                //555 PrimeService is cleared unless the Billdate is PrimeReader
                if (lcgBillDateID.ComboBoxSelectedValue != null)
                {
                    // Any bill date ID other than 2 sets the prime service combo's selected index
                    // to -1, so nothing is selected.
                    if (Convert.ToInt32(lcgBillDateID.ComboBoxSelectedValue) != 2)
                    {
                        lcgPrimeServiceID.ComboBoxSelectedIndex = -1;
                    }
                }

                // Do not allow to update LocatioNo once the location is known.
                if (intLocationID > 0 && ltgLocationNo.TextBoxText != "")
                {
                    // Once a location ID and a location number are both present, the number box
                    // and its browse button are disabled, so the location cannot be changed here.
                    ltgLocationNo.EnableControl(false);
                    btnBrowseLocationNo.Enabled = false;
                }

                if (intCustomerID > 0 && ltgAccountNo.TextBoxText != "")
                {
                    // The account number is locked the same way once both the customer ID and the
                    // account number are set.
                    ltgAccountNo.EnableControl(false);
                    btnBrowseAccountNo.Enabled = false;
                }

                //555 999 update bill plan group box while editing a utility
                if (FormMode == (int)FWK.UI.FormMode.Edit)
                    IsBillPlan_change(this, EventArgs.Empty);
                // The bill plan combo is made optional in every mode, after the Edit-mode refresh
                // of the bill plan group above.
                lcgBillPlanID.IsMandatory = false;
                blnFormLoad = true;
                // An empty manual usage box takes the manual usage input box's text before its
                // bindings are cleared and rebuilt.
                if (ltgManualUsage.TextBoxText == "")
                    ltgManualUsage.TextBoxText = ltgManualUsageInput.TextBoxText;
                // The bindings are cleared first. They are rebuilt to ManualUsage in
                // BillPlanDetails only when DataSource is exactly a DataSet; the GetType
                // comparison means a derived type does not match.
                ltgManualUsage.DataBindings.Clear();
                if (DataSource.GetType() == typeof(DataSet))
                {
                    ltgManualUsage.DataBindings.Add("Text", ((DataSet)DataSource).Tables["BillPlanDetails"], "ManualUsage");
                }
                if (lcgRateID.ComboBoxSelectedValue == null)
                {
                    // With no rate selected, bill date IDs 1 and 3 disable the prime service
                    // combo. A null bill date value converts to 0 and disables nothing.
                    if (Convert.ToInt32(lcgBillDateID.ComboBoxSelectedValue) == 1 || Convert.ToInt32(lcgBillDateID.ComboBoxSelectedValue) == 3)
                    {
                        lcgPrimeServiceID.EnableControl(false);
                    }
                }
                if (ltgUsageOverride.NordabexTextBox.DataBindings["Text"] != null)
                {
                    // WinForms throws ArgumentException when a second binding is added to the same
                    // property, so any existing Text binding is removed first.
                    ltgUsageOverride.NordabexTextBox.DataBindings.Remove(ltgUsageOverride.NordabexTextBox.DataBindings["Text"]);
                }
                if (DataSource.GetType() == typeof(DataSet))
                {
                    // A DataSet source binds the override to the Utility table in dsUtils, and a
                    // DataTable source binds it to that table directly. Any other source type
                    // leaves the override box unbound.
                    DataBindingManager.SetDataBinding(ltgUsageOverride, dsUtils.Tables["Utility"], "Text", "UsageOverride");
                }
                else if (DataSource.GetType() == typeof(DataTable))
                {
                    DataBindingManager.SetDataBinding(ltgUsageOverride, (DataTable)DataSource, "Text", "UsageOverride");
                }
                //555 Load the Currency Manager
                SetRateCurrenyManager();
                // blnIsAddLoad is true only on the first FormLoad after an Add-mode PreLoadData.
                // Clearing it here lets later service changes reset the usage override.
                if (blnIsAddLoad)
                {
                    manageUtilizationsController.CanUseForeignRegister = false; //NOTE: new utilities can't use foreign registers, only backflows
                    blnIsAddLoad = false;
                }
                else
                {
                    manageUtilizationsController.CanUseForeignRegister = true;
                }
            }
            catch (FacadeException facadeEx)
            {
                // FacadeException messages are shown as they are. All other exceptions are passed
                // through CustomMessage.Get first.
                MessageBox.Show(this, facadeEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Base Class Override Function
        /// <summary>
        /// Prepares the form before FormLoad and sets the flags FormLoad relies on. It returns true
        /// in every case, including when populating the utility threw and an error box was shown.
        /// Form modes other than Add and Edit skip population but still set up tax exemptions and
        /// the checkbox handler.
        /// </summary>
        public override bool PreLoadData()
        {
            // The maximum lengths of the account and location number boxes come from the
            // NORDABEXInit settings.
            ltgAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
            ltgLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
            if (FormMode == (int)FWK.UI.FormMode.Add)
            {
                blnIsAddLoad = true;
                // In Add mode the whole form is disabled first, then only the account and location
                // number boxes are enabled again. The installed fixed-item group stays disabled.
                EnableControl(false);
                ltgAccountNo.EnableControl(true);
                ltgLocationNo.EnableControl(true);
                grpInstalledMFI.EnableControl(false);
                try
                {
                    // PopulateUtility is called with no ID for a new utility, and with
                    // intUtilityID in Edit mode. The service-on date defaults to the current local
                    // time.
                    PopulateUtility();
                    ldpDateServiceOn.DatePickerValue = DateTime.Now;
                    grpFixedRate.EnableControl(false);
                }
                catch (FacadeException facadeEx)
                {
                    MessageBox.Show(this, facadeEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (FormMode == (int)FWK.UI.FormMode.Edit)
            {
                try
                {
                    PopulateUtility(intUtilityID);
                    // The fixed-rate group is disabled in both Add and Edit mode after population.
                    grpFixedRate.EnableControl(false);
                }
                catch (FacadeException facadeEx)
                {
                    MessageBox.Show(this, facadeEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            InitializeTaxExemptions();
            // Removing the handler before adding it keeps repeated PreLoadData calls from
            // attaching it more than once.
            chkIsActive.CheckedChanged -= ChkIsActive_CheckedChanged;
            chkIsActive.CheckedChanged += ChkIsActive_CheckedChanged;
            return true;
        }
        #endregion

        #region Style Setups
        /// <summary>
        /// Builds the table style for the LocationMultiFixedItem table. The ID and audit columns
        /// have width 0, so they stay in the style but take no visible space. Only item, quantity
        /// and cost per unit are visible, and their header texts are empty.
        /// </summary>
        private void MfiGridStyle()
        {
            var MFStyle = new DataGridTableStyle();
            MFStyle.RowHeadersVisible = false;
            MFStyle.MappingName = "LocationMultiFixedItem";

            var serviceLocationID = new DataGridIntegerColumn();
            serviceLocationID.MappingName = "ServiceLocationItemID";
            serviceLocationID.HeaderText = "ServiceLocationItemID";
            serviceLocationID.Width = 0;
            MFStyle.GridColumnStyles.Add(serviceLocationID);
            var fixedItemID = new DataGridIntegerColumn();
            fixedItemID.MappingName = "ServiceLocationID";
            fixedItemID.HeaderText = "ServiceLocationID";
            fixedItemID.Width = 0;
            MFStyle.GridColumnStyles.Add(fixedItemID);

            var MFItemID = new DataGridIntegerColumn();
            MFItemID.MappingName = "MFItemID";
            MFItemID.HeaderText = "MFItemID";
            MFItemID.Width = 0;
            MFStyle.GridColumnStyles.Add(MFItemID);

            var MFITem = new DataGridStringColumn();
            MFITem.MappingName = "MFItem";
            MFITem.HeaderText = "";
            MFITem.Width = 226;
            MFStyle.GridColumnStyles.Add(MFITem);

            var Quantity = new DataGridIntegerColumn();
            Quantity.MappingName = "Quantity";
            Quantity.HeaderText = "";
            Quantity.Width = 225;
            MFStyle.GridColumnStyles.Add(Quantity);

            var costPerUnit = new DataGridCurrencyColumn();
            costPerUnit.MappingName = "CostPerUnit";
            costPerUnit.HeaderText = "";
            costPerUnit.Width = 253;
            // Cost per unit is shown with 8 decimal digits.
            costPerUnit.CurrencyDecimalDigits = 8;
            MFStyle.GridColumnStyles.Add(costPerUnit);

            var userAltered = new DataGridIntegerColumn();
            userAltered.MappingName = "UserAltered";
            userAltered.HeaderText = " ";
            userAltered.Width = 0;
            MFStyle.GridColumnStyles.Add(userAltered);

            var dateAltered = new DataGridDateTimeColumn();
            dateAltered.MappingName = "DateAltered";
            dateAltered.HeaderText = " ";
            dateAltered.Width = 0;
            MFStyle.GridColumnStyles.Add(dateAltered);

            // In Add mode the style is used to build the grid's data source from its columns. In
            // Edit mode it is only added to the grid's table styles.
            if (FormMode == (int)FWK.UI.FormMode.Add)
                grdInstalledMFI.BuildDataSourceFromGridStyle(MFStyle);
            else
                grdInstalledMFI.TableStyles.Add(MFStyle);
        }

        /// <summary>
        /// Builds the ServiceContract table style the same way: two zero-width ID columns, then
        /// contract number, rate code and installment cost.
        /// </summary>
        private void ContractGridStyle()
        {
            var contractStyle = new DataGridTableStyle();
            contractStyle.RowHeadersVisible = false;
            contractStyle.MappingName = "ServiceContract";

            var serviceLocationContractID = new DataGridIntegerColumn();
            serviceLocationContractID.MappingName = "ServiceLocationContractID";
            serviceLocationContractID.HeaderText = " ";
            serviceLocationContractID.Width = 0;
            contractStyle.GridColumnStyles.Add(serviceLocationContractID);

            var serviceLocationID = new DataGridIntegerColumn();
            serviceLocationID.MappingName = "ServiceLocationID";
            serviceLocationID.HeaderText = " ";
            serviceLocationID.Width = 0;
            contractStyle.GridColumnStyles.Add(serviceLocationID);

            var contractNo = new DataGridStringColumn();
            contractNo.MappingName = "ContractNo";
            contractNo.HeaderText = "";
            contractNo.Width = 237;
            contractStyle.GridColumnStyles.Add(contractNo);


            var rateCode = new DataGridStringColumn();
            rateCode.MappingName = "RateCode";
            rateCode.HeaderText = "";
            rateCode.Width = 235;
            contractStyle.GridColumnStyles.Add(rateCode);

            var installmentCost = new DataGridCurrencyColumn();
            installmentCost.MappingName = "InstallmentCost";
            installmentCost.HeaderText = "";
            installmentCost.Width = 234;
            contractStyle.GridColumnStyles.Add(installmentCost);

            if (FormMode == (int)FWK.UI.FormMode.Add)
                grdContracts.BuildDataSourceFromGridStyle(contractStyle);
            else
                grdContracts.TableStyles.Add(contractStyle);
        }
        #endregion

        public int BackFlowID { get; set; }
        public int ServiceID { get; set; }
        /// <summary>
        /// Wraps intCustomerID, which FormLoad checks before locking the account number.
        /// </summary>
        public int CustomerID
        {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }

        public bool MeteredService { get; set; }

        public string AccountNo
        {
            // Reads and writes the text box directly, so the value is whatever is currently in the
            // box.
            get { return ltgAccountNo.TextBoxText; }
            set { ltgAccountNo.TextBoxText = value; }
        }
        public int LocationID
        {
            get { return intLocationID; }
            set { intLocationID = value; }
        }
        public int PropertyID { get; set; }

        public string LocationNo
        {
            // Like AccountNo, this goes straight to the location number text box.
            get { return ltgLocationNo.TextBoxText; }
            set { ltgLocationNo.TextBoxText = value; }
        }

        public int ServiceLocationID
        {
            get { return intServiceLocationID; }
            set
            {
                // Register utilizations are reinitialized only when the value actually changes.
                // Assigning the same ID again does nothing.
                if (intServiceLocationID != value)
                {
                    intServiceLocationID = value;
                    InitializeRegisterUtilizations();
                }
            }
        }

        public int UtilityID
        {
            get { return intUtilityID; }
            set { intUtilityID = value; }
        }

        public int LocationBillPeriod { get; set; }
        public int LocationDetailID { get; set; }
        public int RateID { get; set; }
        public int RateTypeID
        {
            get { return intRateTypeID; }
            set { intRateTypeID = value; }
        }

        /// <summary>
        /// Runs the new-contract wizard as a modal dialog owned by this form. The view model and
        /// the form are disposed by the using blocks when it closes. The contract list is reloaded
        /// after the dialog closes, whatever the outcome, so a new contract is already in the grid
        /// when SetSelectedRow looks for it.
        /// </summary>
        private void ShowNewContractWizardFormDialog(int serviceLocationID, int customerID, int locationID, int serviceID, int billPeriodID, string locationNo)
        {
            using (var viewModel = new NewContractWizardFormViewModel(serviceLocationID, customerID, locationID, locationNo))
            {
                using (var form = new NewContractWizardForm())
                {
                    // The eight page view models are added in this order. Only the general page
                    // receives the bill period and service IDs.
                    viewModel.PageModels.Add(new NewContractWizardGeneralPageViewModel(billPeriodID, serviceID));
                    viewModel.PageModels.Add(new NewContractWizardAmountsPageViewModel());
                    viewModel.PageModels.Add(new NewContractWizardDownPaymentPageViewModel());
                    viewModel.PageModels.Add(new NewContractWizardNotesPageViewModel());
                    viewModel.PageModels.Add(new NewContractWizardVerifyPageViewModel());
                    viewModel.PageModels.Add(new NewContractWizardProcessingPageViewModel());
                    viewModel.PageModels.Add(new NewContractWizardReviewDownPaymentPageViewModel());
                    viewModel.PageModels.Add(new NewContractWizardFinishPageViewModel());
                    form.ViewModel = viewModel;
                    form.Owner = this;
                    form.ShowDialog();
                    ListContract();
                    // When the wizard asks to show the contract on finish, that contract's row is
                    // selected and then opened through EditContract, which acts on the selected
                    // row.
                    if (viewModel.ShowContractOnFinish)
                    {
                        SetSelectedRow(viewModel.Contract.ContractID);
                        EditContract();
                    }
                }
            }
        }

        /// <summary>
        /// Searches the contract grid's table row by row and takes the first row whose
        /// ServiceLocationContractID matches. For IDs 10, 12 and 15 with a target of 12, index 1 is
        /// selected. When nothing matches, CurrentRowIndex is set to -1.
        /// </summary>
        private void SetSelectedRow(int serviceLocationContractID)
        {
            var dt = grdContracts.DataSource as DataTable;
            int newIndex = -1;
            for (int i = 0; i < dt.Rows.Count; i++)
                if ((int)dt.Rows[i]["ServiceLocationContractID"] == serviceLocationContractID)
                {
                    newIndex = i;
                    break;
                }
            grdContracts.grdBaseEx.CurrentRowIndex = newIndex;
        }

        /// <summary>
        /// Adds a contract only for a utility that has already been saved (UtilityID &gt; 0);
        /// otherwise it shows a save-first message. A utility whose status is Disconnected gets the
        /// PAYMENT_PLAN message instead of the wizard.
        /// </summary>
        private void AddContract()
        {
            if (UtilityID > 0)
            {
                try
                {
                    if (Convert.ToInt32(lcgUtilityStatusID.SelectedValue) != (int)Utils.Enumerations.UtilityStatus.Disconnected)
                    {
                        // DataSource is cast to DataSet here. The wizard is started only when the
                        // Utility table exists and has at least one row.
                        var utilityTable = ((DataSet)DataSource).Tables["Utility"];
                        if (utilityTable != null && utilityTable.Rows.Count > 0)
                        {
                            // The direct int casts require these columns to hold Int32 values. A
                            // DBNull throws, and the general catch below shows the error.
                            // LocationNo goes through Convert.ToString, so DBNull becomes an empty
                            // string.
                            int serviceLocationID = (int)utilityTable.Rows[0]["ServiceLocationID"];
                            int customerID = (int)utilityTable.Rows[0]["CustomerID"];
                            int locationID = (int)utilityTable.Rows[0]["LocationID"];
                            string locationNo = Convert.ToString(utilityTable.Rows[0]["LocationNo"]);
                            int serviceID = (int)utilityTable.Rows[0]["ServiceID"];
                            int billPeriodID = (int)utilityTable.Rows[0]["BillPeriodID"];
                            ShowNewContractWizardFormDialog(serviceLocationID, customerID, locationID, serviceID, billPeriodID, locationNo);
                        }
                    }
                    else
                    {
                        MessageBox.Show( ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.PAYMENT_PLAN));
                    }
                }
                catch (FacadeException facadeEx)
                {
                    MessageBox.Show(this, facadeEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    var message = CustomMessage.Get(ex);
                    MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.NeedSaveUtilityBeforeContract));
            }
        }
    }
}
