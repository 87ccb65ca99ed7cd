/*
 * Prepares the company edit form: PreLoadData sets license-driven visibility and defaults and
 * fills the two AMS payment method combos, and FormLoad fetches reference lists and the company
 * data set and then fills the rest of the form. Both methods share form fields: dsCompanyInfo
 * holds the lookup tables, dtbCounty the county rows, dsCompanyDetails the company and fee tables,
 * and intCompanyID the company being shown. FormLoad needs dsCompanyDetails before it builds the
 * fee grid or calls the display methods. In Add mode, CopyFeeTables rebuilds the CalcMethod rows
 * from FeeTypeDetails. Each method catches its own errors and shows them in a message box.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using System.IO;
using NORDABEX.UMS.Client.Common.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Forms.RUBS;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NordabexBaseEditForm
    {
        #region	PreLoadData
        /// <summary>
        /// Returns true when all setup succeeds. On failure it shows the error and returns false: a
        /// FacadeException shows its own message, and any other exception is formatted through
        /// CustomMessage.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // The association checkbox's visibility is set only in Add mode. In Edit mode it
                // keeps whatever visibility it already had.
                if (FormMode == FormModes.Add)
                {
                    if (NORDABEXInit.PropertyManagement.IsLicensed && !NORDABEXInit.PropertyManagement.IsExpired)
                    {
                        this.chkIsCommLocationAssociation.Visible = true;
                    }
                    else
                    {
                        this.chkIsCommLocationAssociation.Visible = false;
                    }
                }
                // Shown only while the accounting interface is both licensed and unexpired.
                this.chkWillRequireGLToPost.Visible = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired;
                PopulateCommunicationHelperInterface();
                PopulateCreditReviewInterface();
                this.ldpDateRangeFinal.NordabexDatePicker.Value = DateTime.Now;
                this.ldpDateRangeInitial.NordabexDatePicker.Value = DateTime.Now;
                // The daily interest checkbox starts disabled in both Add and Edit mode.
                chkWillCalcInterestDaily.Enabled = false;
                this.chkWillApplyCredit.Checked = true;
                this.chkWillApplyOverPaymentToUnbilledContract.Checked = true;
                // One service call returns every payment method. Both combos below filter this
                // same collection, so each list stays ordered by PayMethod.
                ModelCollection<PaymentMethod> paymentMethods = WcfFactoryController.Invoke<Interfaces.ICommonUtils, ModelCollection<PaymentMethod>>(c => c.GetPayMethods());

                // For example, methods whose core type is CreditCard or ACH appear in the credit
                // card combo, and RegularPayment or OtherPayment ones appear in the check combo
                // below. A method of any other core type appears in neither.
                this.lcgAMSCreditCardPayMethod.ComboBoxDataSource = paymentMethods.Where(AMSCreditCardPayMethodPredicate).OrderBy((o => o.PayMethod)).ToList();

                this.lcgAMSCheckPayMethod.ComboBoxDataSource = paymentMethods.Where(AMSCheckPayMethodPredicate).OrderBy((o => o.PayMethod)).ToList();

                // The combos above are filled even without an AMS license. Without the license,
                // the whole AMS options group is disabled, so the lists show but can't be used.
                if (!NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface))
                {
                    grpAMSPaymentOptions.EnableControl(false);
                }
                chkAllowBillSuppression.Checked = false;
                chkBatchElectronicPaymentsAuto.Checked = false;
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// A null entry returns false, so it is dropped from the list instead of throwing inside
        /// the Where filter.
        /// </summary>
        private bool AMSCreditCardPayMethodPredicate(PaymentMethod paymentMethod)
        {
            if (paymentMethod != null)
            {
                switch (paymentMethod.CorePayMethod)
                {
                    case CorePayMethod.CreditCard:
                    case CorePayMethod.ACH:
                        return true;
                    default:
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Same shape as the credit card predicate, but it accepts only the RegularPayment and
        /// OtherPayment core types.
        /// </summary>
        private bool AMSCheckPayMethodPredicate(PaymentMethod paymentMethod)
        {
            if (paymentMethod != null)
            {
                switch (paymentMethod.CorePayMethod)
                {
                    case CorePayMethod.RegularPayment:
                    case CorePayMethod.OtherPayment:
                        return true;
                    default:
                        return false;
                }
            }
            return false;
        }
        #endregion

        #region	FormLoad
        /// <summary>
        /// Returns nothing; a failure shows a message box instead. Only a FacadeException with code
        /// 90017 closes the form. Any other error leaves the form open with whatever had loaded
        /// before the throw.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                //Gets the detail about the new state and a few other nuggets
                dsCompanyInfo = WcfFactoryController.Invoke<Interfaces.ICompanyUtils, DataSet>(c => c.CompanyPrePopulate());
                if (dsCompanyInfo != null && dsCompanyInfo.Tables.Count > 0)
                {
                    DataTable dtbCountry = dsCompanyInfo.Tables["Country"];
                    lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID", "CountryName");
                    // An index of -1 leaves no country selected, so the user has to choose one.
                    this.lcgCountryID.ComboBoxSelectedIndex = -1;

                    // The county table is kept in the dtbCounty field rather than a local, so it
                    // outlives this method.
                    dtbCounty = dsCompanyInfo.Tables["County"];
                    lcgCountyID.Bind(dtbCounty, "CountyAbv", "CountyID", "CountyName");

                    DataTable dtbState = dsCompanyInfo.Tables["State"];
                    lcgStateID.Bind(dtbState, "StateAbv", "StateID", "StateName");
                }

                //Gets the available gateways and populates the companies fields
                this.PopulateGatewayCombo();
                this.PopulateDefaultAccountStatusCombo();
                //Adds state -1 to help default the county correctly
                dtbCounty = dsCompanyInfo.Tables["County"];
                DataRow dr = dtbCounty.NewRow();
                dr["StateID"] = -1;
                dr["CountyID"] = -1;
                dtbCounty.Rows.InsertAt(dr, 0);

                //Loads all the current company data
                if (FormMode.Equals(FormModes.Add))
                {
                    // Add mode still calls FetchCompany with the current intCompanyID. Its Company
                    // table is renamed CompanyDetails, which is the name the later lines look up.
                    // CopyFeeTables then swaps its fee rows for template rows.
                    dsCompanyDetails = WcfFactoryController.Invoke<Interfaces.ICompany, DataSet>(c => c.FetchCompany(intCompanyID));
                    dsCompanyDetails.Tables["Company"].TableName = "CompanyDetails";
                    this.btnPreferredDateLkUp.Enabled = false;
                    CopyFeeTables();
                }
                else if (FormMode.Equals(FormModes.Edit))
                {

                    // The company to edit is taken from the first row of the form's DataSource
                    // table. If that table is null or empty, intCompanyID keeps its earlier value.
                    DataTable dtbCompanies = (DataTable)DataSource;
                    if (dtbCompanies != null && dtbCompanies.Rows.Count > 0)
                    {
                        intCompanyID = Convert.ToInt32(dtbCompanies.Rows[0]["CompanyID"]);
                    }
                    // Preferred date lookup stays enabled only when editing the session's own
                    // company. Add mode always disables it.
                    if (intCompanyID != NORDABEXInit.CompanyID)
                    {
                        this.btnPreferredDateLkUp.Enabled = false;
                    }
                    dsCompanyDetails = WcfFactoryController.Invoke<Interfaces.ICompany, DataSet>(c => c.FetchCompany(intCompanyID));
                    dsCompanyDetails.Tables["Company"].TableName = "CompanyDetails";
                    // Edit mode adds only an empty FormMode column. In Add mode, CopyFeeTables
                    // adds the column and sets it to 1 on every row.
                    AddModeColumn(dsCompanyDetails.Tables["CalcMethod"]);
                    FetchCompanyLogo();
                }

                // A DataGrid bound to a DataTable shows that table's DefaultView, so this sort
                // puts the fee rows in ascending FeeTypeID order.
                dsCompanyDetails.Tables["CalcMethod"].DefaultView.Sort = "FeeTypeID ASC";
                this.grdFeeDistribution.DataSource = dsCompanyDetails.Tables["CalcMethod"];
                ApplyGridStyles(dsCompanyDetails.Tables["CalcMethod"]);
                
                // The first fee row is selected when there is one. With no rows, Edit is disabled
                // because there is nothing to edit.
                if (dsCompanyDetails.Tables["CalcMethod"].Rows.Count > 0)
                {
                    grdFeeDistribution.Select(0);
                }
                else
                {
                    btnEdit.Enabled = false;
                }

                //Fetches the Demographic IDs
                PopulateAccountBudgetsDemographicItemIDS();
                DisplayCompanyDetails();
                AdjustDelinquecyTypesAtPaymentArrangement();
                DisplayCompanyArrangement();
                DisplayArrangementWarnings();
                DisplayCompanyBackflow();
                DisplayFiscalPeriods();
                DisplayCompanyDeposit();
                GetGateWayDetails();
                GetCheckEndorsementsDetails();
                PopulateCheckEndorsementsCombo();
                GetPaymentStubEndorsementsDetails();
                PopulatePaymentStubEndorsementsCombo();
                PopulateUserShutOffNotificationList();
                PopulateUserAutopaySignupNotificationList();

                // Both endorsement counters go back to 0 after their combos have been filled
                // above.
                checkEndorsementAdded = 0;
                paymentStubEndorsementAdded = 0;


                // Window days is enabled and mandatory only if the automate reading box is checked
                // at this point, after the display calls above.
                if (this.chkWillAutomateReading.Checked)
                {
                    this.ltgWindowDays.EnableControl(true);
                    this.ltgWindowDays.IsMandatory = true;
                }
                else
                {
                    this.ltgWindowDays.EnableControl(false);
                    this.ltgWindowDays.IsMandatory = false;
                }

                ApplyPreferredDateGridStyles();
                ApplyFiscalPeriodGridStyles();
                this.chkUseAdvancedAccounting.Visible = LicensingManager.Instance.IsAccountingInterfaceLicensed;

                // The handler is attached after all values are displayed. Setting the checkbox
                // during loading therefore doesn't raise it through this subscription.
                chkUseAdvancedAccounting.CheckedChanged += chkUseAdvancedAccounting_CheckedChanged;
                // Reached only if nothing above threw, so a failed load doesn't set the loaded
                // flag.
                IsFormLoaded = true;

                // Geocode is shown only when three things hold: the tax interface is licensed, the
                // form is in Edit mode, and the company is the session's own. Enabled always
                // follows Visible.
                this.imgGeoCode.Visible = NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface) &&
                                           FormMode == FormModes.Edit &&
                                           intCompanyID == NORDABEXInit.CompanyID;
                this.imgGeoCode.Enabled = this.imgGeoCode.Visible;

                // In Add mode the combos default to the CreditCard and OtherPayment core values
                // cast to int. In Edit mode the saved IDs are read from the first CompanyDetails
                // row.
                if (FormMode.Equals(FormModes.Add))
                {
                    lcgAMSCreditCardPayMethod.SelectedValue = (int)CorePayMethod.CreditCard;
                    lcgAMSCheckPayMethod.SelectedValue = (int)CorePayMethod.OtherPayment;
                }
                else if (FormMode.Equals(FormModes.Edit))
                {
                    lcgAMSCreditCardPayMethod.SelectedValue = NORDABEX.UMS.SDK.Common.Utils.Extensions.DataRecords.GetValue<int>(dsCompanyDetails.Tables["CompanyDetails"].Rows[0], "AMSCreditCardPayMethodID");
                    lcgAMSCheckPayMethod.SelectedValue = NORDABEX.UMS.SDK.Common.Utils.Extensions.DataRecords.GetValue<int>(dsCompanyDetails.Tables["CompanyDetails"].Rows[0], "AMSCheckPayMethodID");
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                if (fex.ErrorCode == 90017)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the default account status combo from a service table, showing AccountStatus and
        /// using AccountStatusID as the value.
        /// </summary>
        private void PopulateDefaultAccountStatusCombo()
        {
            var dataTable = WcfFactoryController.Invoke<Interfaces.ICodeLibrary, DataTable>(c => c.ListAccountStatusesAsTable());
            this.cmbDefaultAccountStatus.DataSource = dataTable;
            this.cmbDefaultAccountStatus.DisplayMember = "AccountStatus";
            this.cmbDefaultAccountStatus.ValueMember = "AccountStatusID";
        }

        /// <summary>
        /// Fetches demographic items for intCompanyID. It also runs again after the add dialog
        /// closes, so each call binds a freshly fetched table.
        /// </summary>
        private void PopulateAccountBudgetsDemographicItemIDS()
        {
            var dataTable = WcfFactoryController.Invoke<Interfaces.IWaterConservation, DataTable>(c => c.GetDemographicItemForCompany(intCompanyID));
            // Adds a computed column. For example, DemographicType "Meter" and DemographicItem "A"
            // give "Meter-A".
            dataTable.Columns.Add("DemographicItemAndType", typeof(String), "DemographicType + '-' + DemographicItem");

            lcgAccountBudgetsDemographicItemID.ComboBoxDataSource = dataTable;
            lcgAccountBudgetsDemographicItemID.ComboBoxDisplayMember = "DemographicItemAndType";
            lcgAccountBudgetsDemographicItemID.ComboBoxValueMember = "DemographicItemID";

            if (FormMode == FormModes.Add)
            {
                // In Add mode the list is filled but its combo is disabled.
                lcgAccountBudgetsDemographicItemID.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the item editor in Add mode as a modal dialog centred on this form. After the
        /// dialog closes, whatever its result, the combo is refetched. The using block disposes the
        /// dialog.
        /// </summary>
        private void AddNewDemographicItem(object sender, EventArgs e)
        {
            using (EditDemographicItem editDemographicItem = new EditDemographicItem(intCompanyID))
            {
                ((Form)editDemographicItem).StartPosition = FormStartPosition.CenterParent;
                editDemographicItem.FormMode = FormModes.Add;
                editDemographicItem.FormParent = this;
                ((Form)editDemographicItem).ShowDialog(this);
                PopulateAccountBudgetsDemographicItemIDS();
            }
        }

        /// <summary>
        /// Loads the logo only when a row exists, its CompanyLogo is not DBNull, and the byte array
        /// is non-empty. Otherwise the current image stays. Exceptions are rethrown to FormLoad's
        /// handlers.
        /// </summary>
        private void FetchCompanyLogo()
        {
            try
            {
                DataTable dtbLogo = WcfFactoryController.Invoke<Interfaces.ICompany, DataTable>(c => c.FetchLogo(intCompanyID));
                if (dtbLogo != null && dtbLogo.Rows.Count > 0)
                {
                    if ((dtbLogo.Rows[0]["CompanyLogo"] != DBNull.Value))
                    {
                        byte[] MyData = (byte[])dtbLogo.Rows[0]["CompanyLogo"];

                        if (MyData.Length > 0)
                        {
                            // The stream is not closed after decoding. GDI+ needs the source
                            // stream to stay open for as long as an Image built with
                            // Image.FromStream is in use.
                            MemoryStream ms = new MemoryStream();

                            ms.Write(MyData, 0, MyData.Length);
                            // The position must return to 0 after Write, or FromStream would start
                            // reading at the end of the data.
                            ms.Position = 0;

                            System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
                            imgCompanyLogo.Image = image;
                            image = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Does nothing for a null table or one that already has FormMode. Repeated calls therefore
        /// add the column only once.
        /// </summary>
        private void AddModeColumn(DataTable dtbMode)
        {
            if (dtbMode != null)
            {
                if (!dtbMode.Columns.Contains("FormMode"))
                {
                    dtbMode.Columns.Add("FormMode", typeof(System.Int32));
                }
            }
        }

        /// <summary>
        /// Turns FeeTypeDetails into fresh CalcMethod rows for a new company. For example, three
        /// detail rows give three rows, each with CompanyFeeDistributionID and CompanyID set to 0,
        /// FormMode 1, the current time and the current user. If FeeTypeDetails is missing or
        /// empty, CalcMethod stays empty and FormLoad disables Edit.
        /// </summary>
        private void CopyFeeTables()
        {
            DataRow dr = null;

            // The fetched rows are removed first, so only the copied template rows remain.
            dsCompanyDetails.Tables["CalcMethod"].Clear();
            DataTable dtbFeeDetails = dsCompanyDetails.Tables["CalcMethod"];
            AddModeColumn(dtbFeeDetails);

            if (dsCompanyDetails.Tables["FeeTypeDetails"] != null && dsCompanyDetails.Tables["FeeTypeDetails"].Rows.Count > 0)
            {
                for (int i = 0; i < dsCompanyDetails.Tables["FeeTypeDetails"].Rows.Count; i++)
                {
                    dr = dtbFeeDetails.NewRow();
                    dr["CompanyFeeDistributionID"] = 0;
                    dr["CompanyID"] = 0;
                    dr["FeeDistributionID"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeDistributionID"];
                    dr["FeeDistribution"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeDistribution"];
                    dr["FeeCalcMethodID"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeCalcMethodID"];
                    dr["FeeCalcMethod"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeCalcMethod"];
                    dr["FeeTypeID"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeTypeID"];
                    dr["FeeType"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeType"];
                    dr["DateAltered"] = DateTime.Now;
                    dr["UserAltered"] = NORDABEXInit.UserIDNo;
                    dr["FormMode"] = 1;
                    dtbFeeDetails.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Marks each fee row by its CompanyFeeDistributionID: 0 gives FormMode 1, and any positive
        /// ID gives FormMode 2. Negative IDs are left unchanged. A DBNull ID makes Convert.ToInt32
        /// throw.
        /// </summary>
        private void CheckFeeStatus(DataTable dtb_FeeType)
        {
            if (dtb_FeeType != null && dtb_FeeType.Rows.Count > 0)
            {
                for (int i = 0; i < dtb_FeeType.Rows.Count; i++)
                {
                    if (Convert.ToInt32(dtb_FeeType.Rows[i]["CompanyFeeDistributionID"]) == 0)
                    {
                        dtb_FeeType.Rows[i].BeginEdit();
                        dtb_FeeType.Rows[i]["FormMode"] = 1;
                        dtb_FeeType.Rows[i].EndEdit();
                    }
                    else if (Convert.ToInt32(dtb_FeeType.Rows[i]["CompanyFeeDistributionID"]) > 0)
                    {
                        dtb_FeeType.Rows[i].BeginEdit();
                        dtb_FeeType.Rows[i]["FormMode"] = 2;
                        dtb_FeeType.Rows[i].EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Six column styles are created, but only FeeType, FeeCalcMethod and FeeDistribution are
        /// added. These three show with widths 100, 145 and 195 and empty headers. The width-0 ID
        /// styles are never added to the grid.
        /// </summary>
        private void ApplyGridStyles(DataTable dtbFeeDetails)
        {
            DataGridTableStyle feeTableStyle = new DataGridTableStyle();

            // The style applies only because its MappingName equals the bound table's name,
            // CalcMethod.
            feeTableStyle.MappingName = dtbFeeDetails.TableName;
            feeTableStyle.RowHeadersVisible = false;

            DataGridColumnStyle grdFeeTypeColumn = new DataGridStringColumn();
            DataGridColumnStyle grdFeeTypeIDColumn = new DataGridIntegerColumn();

            DataGridColumnStyle grdFeeCalcMethodColumn = new DataGridStringColumn();
            DataGridColumnStyle grdFeeCalcMethodIDColumn = new DataGridIntegerColumn();

            DataGridColumnStyle grdFeeDistributionColumn = new DataGridStringColumn();
            DataGridColumnStyle grdFeeDistributionIDColumn = new DataGridStringColumn();

            // Fee Type
            grdFeeTypeColumn.MappingName = "FeeType";
            grdFeeTypeColumn.HeaderText = "";
            grdFeeTypeColumn.ReadOnly = true;
            grdFeeTypeColumn.NullText = "";
            grdFeeTypeColumn.Width = 100;

            // Fee Type ID
            grdFeeTypeIDColumn.MappingName = "FeeTypeID";
            grdFeeTypeIDColumn.HeaderText = "";
            grdFeeTypeIDColumn.Width = 0;

            //Fee Calculation Method
            grdFeeCalcMethodColumn.MappingName = "FeeCalcMethod";
            grdFeeCalcMethodColumn.HeaderText = "";
            grdFeeCalcMethodColumn.ReadOnly = true;
            grdFeeCalcMethodColumn.NullText = "";
            grdFeeCalcMethodColumn.Width = 145;

            // Fee Calculation Method ID
            grdFeeCalcMethodIDColumn.MappingName = "FeeCalcMethodID";
            grdFeeCalcMethodIDColumn.HeaderText = "";
            grdFeeCalcMethodIDColumn.Width = 0;

            //Fee Distribution
            grdFeeDistributionColumn.MappingName = "FeeDistribution";
            grdFeeDistributionColumn.ReadOnly = true;
            grdFeeDistributionColumn.NullText = "";
            grdFeeDistributionColumn.HeaderText = "";
            grdFeeDistributionColumn.Width = 195;

            // Fee Distribution ID
            grdFeeDistributionIDColumn.MappingName = "FeeDistributionID";
            grdFeeDistributionIDColumn.HeaderText = "";
            grdFeeDistributionIDColumn.Width = 0;

            feeTableStyle.GridColumnStyles.Add(grdFeeTypeColumn);
            feeTableStyle.GridColumnStyles.Add(grdFeeCalcMethodColumn);
            feeTableStyle.GridColumnStyles.Add(grdFeeDistributionColumn);
            // Existing styles are cleared first, because a DataGrid won't take two table styles
            // with the same MappingName.
            grdFeeDistribution.TableStyles.Clear();
            grdFeeDistribution.TableStyles.Add(feeTableStyle);
        }

        /// <summary>
        /// Builds the arrangement warnings grid style. It has two hidden width-0 ID columns, a
        /// read-only combo column that shows the text for each ExceptionConditionID, and two
        /// 150-wide integer columns for WarningCount and WarningMonths.
        /// </summary>
        private void ApplyPaymentArrangementGridStyles(DataTable dtbArrangementWarnings)
        {
            DataGridTableStyle companyArrangementExcpTableStyle = new DataGridTableStyle();

            companyArrangementExcpTableStyle.MappingName = dtbArrangementWarnings.TableName;
            companyArrangementExcpTableStyle.RowHeadersVisible = false;
            companyArrangementExcpTableStyle.ReadOnly = false;

            DataGridColumnStyle grdArrangementWarningIDCoumn = new DataGridIntegerColumn();
            grdArrangementWarningIDCoumn.MappingName = "ArrangementWarningID";
            grdArrangementWarningIDCoumn.Width = 0;
            companyArrangementExcpTableStyle.GridColumnStyles.Add(grdArrangementWarningIDCoumn);

            DataGridColumnStyle grdCompanyIDColumn = new DataGridIntegerColumn();
            grdCompanyIDColumn.MappingName = "CompanyID";
            grdCompanyIDColumn.Width = 0;
            companyArrangementExcpTableStyle.GridColumnStyles.Add(grdCompanyIDColumn);

            // Every call fetches the exception condition list from the service again to use as the
            // combo column's lookup.
            DataTable dtbExcpConditions = WcfFactoryController.Invoke<Interfaces.ICompanyUtils, DataTable>(c => c.ListExcpConditions());
            DataGridComboBoxColumn cbxColumn = new DataGridComboBoxColumn();
            cbxColumn.Width = 255;
            cbxColumn.MappingName = "ExceptionConditionID";
            cbxColumn.DisplayMember = "ExceptionCondition";
            cbxColumn.ValueMember = "ExceptionConditionID";
            cbxColumn.DataSource = dtbExcpConditions.DefaultView;
            cbxColumn.ReadOnly = true;
            companyArrangementExcpTableStyle.GridColumnStyles.Add(cbxColumn);

            DataGridColumnStyle grdWarningCountColumn = new DataGridIntegerColumn();
            grdWarningCountColumn.MappingName = "WarningCount";
            grdWarningCountColumn.Width = 150;
            companyArrangementExcpTableStyle.GridColumnStyles.Add(grdWarningCountColumn);

            DataGridColumnStyle grdWarningMonthsColumn = new DataGridIntegerColumn();
            grdWarningMonthsColumn.MappingName = "WarningMonths";
            grdWarningMonthsColumn.Width = 150;
            companyArrangementExcpTableStyle.GridColumnStyles.Add(grdWarningMonthsColumn);

            // Old styles are cleared so a repeat call doesn't add a second style with the same
            // mapping name.
            if (grdArrangementWarnings.TableStyles.Count > 0)
            {
                grdArrangementWarnings.TableStyles.Clear();
            }
            grdArrangementWarnings.TableStyles.Add(companyArrangementExcpTableStyle);
            // Index 0 is the style just added. Sorting is turned off on it, and the grid as a
            // whole is read-only even though the style itself is not.
            grdArrangementWarnings.TableStyles[0].AllowSorting = false;
            grdArrangementWarnings.ReadOnly = true;
        }
#endregion
    }
}
