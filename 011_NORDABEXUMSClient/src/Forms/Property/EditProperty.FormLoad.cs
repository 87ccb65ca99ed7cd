/*
 * Sets up the property edit form when it loads. FormLoad sets button permissions and tab
 * visibility and calls the base load. It then fetches lookup tables and the property's related
 * data from remote services and binds them to combos, lists and grids. It also stamps defaults
 * into the bound property record, depending on whether the form is in add or edit mode. Fee
 * distribution rows come from company-level fee types in add mode and from the property's own rows
 * in edit mode, and both feed one styled grid. PostFormLoad sets the billing buttons for the
 * current mode and ties the window caption to the property name. The country combo handler narrows
 * the state and county lists to the selected country and state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using System.Collections.Generic;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System.ComponentModel;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Property
{
    public partial class EditProperty : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {		
        #region Form Load

        public override void FormLoad()
        {
            // The country and state lookup buttons are usable only by administrators; for everyone
            // else they stay disabled.
            btnCountryLookUp.Enabled = NORDABEXInit.IsAdmin;
            btnStateLkUp.Enabled = NORDABEXInit.IsAdmin;
            // Each billing button is tied to the same activity, but with a different minimum
            // permission: editing billing info needs the closed-period edit level, history only
            // needs view access, and variances gets no minimum set here.
            this.btnBillingInfo.ActivityForm = UMSActivity.PropertyBillingInfo;
            this.btnBillingInfo.MinPermission = AccessPermission.ViewAddEditDeleteonClosedPeriod;
            this.btnVariances.ActivityForm = UMSActivity.PropertyBillingInfo;
            this.btnBillingHistory.ActivityForm = UMSActivity.PropertyBillingInfo;
            this.btnBillingHistory.MinPermission = AccessPermission.ViewOnly;
            grdServiceSel.AddBtnVisible = true;
            grdServiceSel.DeleteBtnVisible = true;
            grdServiceSel.EnableMultipleSelection = false;
            tbtnServiceRates.Enabled = false;
            tbtnAssociateRoutes.DeleteBtnEnabled = false;
            lcgCodeType.ViewEnabled = true;
            grdAssocCommunityCodes.AddBtnVisible = true;
            grdAssocCommunityCodes.DeleteBtnVisible = true;
            lstRates.WillNotifyStateChange = false;

            // The export tab and the interface group are shown only when the interface license is
            // both licensed and not expired.
            if (NORDABEXInit.RealPageInterfaceLicense.IsLicensed && !NORDABEXInit.RealPageInterfaceLicense.IsExpired)
            {
                // The Contains checks keep the tab from being added twice, or removed when absent,
                // if FormLoad runs more than once on the same form.
                if (!tabProperty.Controls.Contains(tpgExportDetails))
                {
                    tabProperty.Controls.Add(tpgExportDetails);
                }

                grpInterface.Visible = true;
            }

            else
            {
                if (tabProperty.Controls.Contains(tpgExportDetails))
                {
                    tabProperty.Controls.Remove(tpgExportDetails);
                }

                grpInterface.Visible = false;
            }

            // The services tab is put back if an earlier pass removed it, so it is always present
            // before the base load runs.
            if (!tabProperty.Controls.Contains(tpgServices))
            {
                tabProperty.Controls.Add(tpgServices);
            }

            // The base load runs after the tab set has been arranged, so when the license is valid
            // it sees the export tab in place.
            base.FormLoad();            

            // Once the base load returns, the export tab is taken out in both license cases; only
            // grpInterface visibility still follows the license check above.
            if (tabProperty.Controls.Contains(tpgExportDetails))
            {
                tabProperty.Controls.Remove(tpgExportDetails);
            }

            // Each Add button is moved onto its Edit button's location, so the two share one spot
            // on the toolbar.
            tbtnServiceRates.NordabexAddBtn.Location = tbtnServiceRates.NordabexEditBtn.Location;
            tbtnAssociateRoutes.NordabexAddBtn.Location = tbtnAssociateRoutes.NordabexEditBtn.Location;

            // To set the statement date field to todays date while creating the property initially & 
            // This control shouldn't be changed as it is used for certian reasons.
            ldpPropertyStmtDate.DatePickerValue = System.DateTime.Today;

            //EBill has been moved to company level so need to be disabled from here
            lcgEBillTypeID.EnableControl(false);
            lcgEBillTypeID.Visible = false;
            lcgEBillPasswordTypeID.EnableControl(false);
            lcgEBillPasswordTypeID.Visible = false;

            // The company ID is copied into a local before the remote call lambda captures it.
            int companyId = NORDABEXInit.CompanyID;
            // An exception from any step below skips the rest of the setup and is reported in a
            // message box instead of escaping FormLoad.
            try
            {
                // Code to get the values of the City State and Country combo box from database
                this.dsPropertyAddressInfo = RemoteObjects.Invoke((IPropertyUtils objPropertyUtils) => objPropertyUtils.PrePopulateProperty(companyId));

                // The address combos are bound only when the prepopulate call returned a data set
                // with at least one table.
                if (this.dsPropertyAddressInfo != null && this.dsPropertyAddressInfo.Tables.Count > 0)
                {
                    System.Data.DataTable dtbCountry = this.dsPropertyAddressInfo.Tables["Country"];
                    this.lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID", "CountryName");
                    // An index of -1 leaves the country combo with no initial selection.
                    this.lcgCountryID.ComboBoxSelectedIndex = -1;

                    System.Data.DataTable dtbState = this.dsPropertyAddressInfo.Tables["State"];
                    this.lcgStateID.Bind(dtbState, "StateAbv", "StateID", "StateName");

                    System.Data.DataTable dtbCounty = this.dsPropertyAddressInfo.Tables["County"];
                    this.lcgCountyID.Bind(dtbCounty, "CountyAbv", "CountyID", "CountyName");

                    System.Data.DataTable dtbExportType = this.dsPropertyAddressInfo.Tables["ExportType"];
                    // AddBlankRow is set before Bind so that the export type combo gets an empty
                    // choice.
                    lcgExportTypeID.AddBlankRow = true;
                    this.lcgExportTypeID.Bind(dtbExportType, "ExportType", "ExportTypeID");
                }

                dsAssocCommunityCode = RemoteObjects.Invoke((IPropertyUtils objPropertyUtils) => objPropertyUtils.PrePopulateCodeType());
                lcgCodeType.AddBlankRow = false;
                lcgCodeType.Bind(dsAssocCommunityCode.Tables[0], "CodeType", "CodeTypeId");
                ApplyAssocCommunityCodeGridStyles();


                System.Data.DataTable dtEBillTypeID = RemoteObjects.Invoke((ICompanyUtils objCompanyUtils) => objCompanyUtils.ListEBillTypes());
                this.lcgEBillTypeID.Bind(dtEBillTypeID, "EBillType", "EBillTypeID");

                System.Data.DataTable dtEBillPasswordTypeID = RemoteObjects.Invoke((ICompanyUtils objCompanyUtils) => objCompanyUtils.ListEBillPasswordTypes());
                this.lcgEBillPasswordTypeID.Bind(dtEBillPasswordTypeID, "EBillPasswordType", "EBillPasswordTypeID");


                PopulateCombo();

                // Adding an extra blank row to the County Dataset 
                DataRow newRow = dsPropertyAddressInfo.Tables["County"].NewRow();
                // The -1 IDs mark a blank county row at position 0. The county filter in the
                // country handler always keeps CountyID = -1, so this blank entry survives every
                // state filter.
                newRow["StateID"] = -1;
                newRow["CountyID"] = -1;
                dsPropertyAddressInfo.Tables["County"].Rows.InsertAt(newRow, 0);

                // The property information is bound to the respective controls in the base class
                if (this.DataSource != null)
                {

                    // In add mode the new record gets its default flags and company ID, but only
                    // when the data source is a DataTable.
                    if (FormMode.Equals((int)NordabexFormMode.ADD_MODE))
                    {
                        // A CompanyID column is added if the table lacks one. The defaults set
                        // afterwards are not accepted, so they remain pending changes on the row.
                        if (DataSource is DataTable)
                        {
                            ((DataTable)DataSource).Rows[0]["IsOverridePayoff"] = 0;
                            ((DataTable)DataSource).AcceptChanges();

                            // Added to support AddIn
                            if (!((DataTable)DataSource).Columns.Contains("CompanyID"))
                            {
                                ((DataTable)DataSource).Columns.Add("CompanyID");
                            }

                            ((DataTable)DataSource).Rows[0]["IsActive"] = true;
                            ((DataTable)DataSource).Rows[0]["IsBillOnly"] = false;
                            ((DataTable)DataSource).Rows[0]["IsOverrideEBill"] = false;
                            ((DataTable)DataSource).Rows[0]["DoNotAcceptPayments"] = false;
                            ((DataTable)DataSource).Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                        }
                    }

                    // Only a source of exactly type DataTable has its first row stamped; any other
                    // source is cast to a DataSet and its Property table is stamped instead.
                    // AcceptChanges keeps the user stamp from counting as an edit.
                    if (DataSource.GetType() == typeof(DataTable))
                    {
                        ((DataTable)DataSource).Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                        ((DataTable)DataSource).AcceptChanges();
                    }
                    else
                    {
                        ((DataSet)DataSource).Tables["Property"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                        ((DataSet)DataSource).Tables["Property"].AcceptChanges();
                    }

                    if (DataSource is DataTable)
                    {
                        // PropertyID and PropertyName are read only from a DataTable source; with
                        // a DataSet source these fields keep whatever values they already held.
                        intPropertyID = (int)((DataTable)DataSource).Rows[0]["PropertyID"];
                        strPropertyName = ((DataTable)DataSource).Rows[0]["PropertyName"].ToString();
                    }

                    // This comes after intPropertyID is set because PopulateFeeDistributionData
                    // uses that ID in edit mode.
                    SetDataBindings();
                    PopulateFeeDistributionData();
                    if (FormMode.Equals((int)NordabexFormMode.EDIT_MODE))
                    {
                        // The logo is fetched only in edit mode. A null or empty byte array leaves
                        // the image control as it was.
                        byte[] propertyLogo = RemoteObjects.Invoke((IProperty objProperty) => objProperty.GetPropertyLogo(intPropertyID));
                        if (propertyLogo != null && propertyLogo.Length > 0)
                        {
                            Image imgPropertyImg = null;
                            imgPropertyImg = ConvertByteArrayToImage(propertyLogo);
                            this.imgprePropertyLogo.Image = imgPropertyImg;
                        }

                        dtbRoutes = RemoteObjects.Invoke((IProperty objProperty) => objProperty.GetAssociatedRoutes(intPropertyID));
                        this.lstRoutes.DisplayMember = "RouteDesc";
                        this.lstRoutes.DataSource = dtbRoutes;
                        // Convert.ToBoolean turns the route count into a flag: 0 routes disables
                        // Delete, while 3 routes (any nonzero count) enables it.
                        tbtnAssociateRoutes.DeleteBtnEnabled = Convert.ToBoolean(lstRoutes.Items.Count);

                        // The deleted-rate tracking lists and tables are emptied before the rates
                        // are reloaded. Otherwise deletions pending from an earlier load would
                        // carry over into this one.
                        if (arlDeletedRates != null)
                        {
                            arlDeletedRates.Clear();
                            this.dtbDeletedServiceRateRecs.Rows.Clear();
                            this.dtbDeletedServiceRateRecs.AcceptChanges();
                        }

                        if (arlDeletedOverriddenRates != null)
                        {
                            arlDeletedOverriddenRates.Clear();
                            this.dtbDeletedOverriddenRateRecs.Rows.Clear();
                            this.dtbDeletedOverriddenRateRecs.AcceptChanges();
                        }

                        // The old rate rows are cleared and accepted before the fresh table
                        // replaces the reference.
                        if (dtbServiceRates != null)
                        {
                            dtbServiceRates.Rows.Clear();
                            dtbServiceRates.AcceptChanges();
                        }

                        dtbServiceRates = RemoteObjects.Invoke((IProperty objProperty) => objProperty.GetAssocCommunityRates(intPropertyID));
                        dtbServiceRateOverrides = RemoteObjects.Invoke((IProperty objProperty) => objProperty.GetCommunityOverridenCodes(intPropertyID));
                        // The overrides table is renamed to "RateOverride" whatever name the
                        // service gave it.
                        dtbServiceRateOverrides.TableName = "RateOverride";

                        //Only fetch the information about the settings like printpayoff, etc... if one has been created earlier
                        if (((DataSet)DataSource).Tables["Property"].Rows[0]["PayOffPriorityID"].ToString() != DBNull.Value.ToString())
                        {
                            // With a payoff priority present, an IsOverridePayoff of 0 hides and
                            // disables Define; any other value shows and enables it.
                            if (Convert.ToInt32(((DataSet)DataSource).Tables["Property"].Rows[0]["IsOverridePayoff"]) == 0)
                            {
                                this.btnDefine.Visible = false;
                                this.btnDefine.Enabled = false;
                            }
                            else
                            {
                                this.btnDefine.Visible = true;
                                this.btnDefine.Enabled = true;
                            }
                            // A new empty payoff data set is created only when a payoff priority
                            // already exists.
                            dsPayoff = new DataSet();
                        }
                        else
                        {
                            this.btnDefine.Enabled = false;
                            this.btnDefine.Visible = false;
                        }

                        //Disable IsOverride Check box if the logged on user doesnot have the permission to edit the payoff priorities
                        if (AccessManager.GetPermission((int)UMSActivity.PropertyPayoffEdit) == 0)
                        {
                            // With no permission for payoff edits, the checkbox and Define are
                            // disabled. This overrides the enabling above, even when override is
                            // on.
                            this.chkIsOverridePayoff.Enabled = false;
                            this.btnDefine.Enabled = false;
                        }
                    }

                    // In add mode the fee distribution override is forced to 0 and accepted. The
                    // group then collapses to a 60-pixel height with the grid and Edit hidden.
                    if (FormMode.Equals((int)NordabexFormMode.ADD_MODE))
                    {
                        ((DataSet)DataSource).Tables["Property"].Rows[0]["IsOverrideFeeDistribution"] = 0;
                        ((DataSet)DataSource).Tables["Property"].AcceptChanges();
                        // The 60 and 211 heights are the group's collapsed and expanded sizes;
                        // only the expanded size leaves room for the grid.
                        grdFeeDistribution.Visible = false;
                        btnEdit.Visible = false;
                        grpCommunityDefinedFeeDistribution.Height = 60;
                    }

                    else
                    {
                        chkIsOverrideFeeDistribution.Visible = true;
                        // The stored flag is cast straight to bool, so in edit mode this column
                        // must hold a non-null boolean.
                        if (((bool)((DataSet)DataSource).Tables["Property"].Rows[0]["IsOverrideFeeDistribution"]))
                        {
                            btnEdit.Visible = true;
                            grdFeeDistribution.Visible = true;
                            grpCommunityDefinedFeeDistribution.Height = 211;
                        }
                        else
                        {
                            grdFeeDistribution.Visible = false;
                            btnEdit.Visible = false;
                            grpCommunityDefinedFeeDistribution.Height = 60;
                        }
                    }


                }

                dsAssocCommunityCode = RemoteObjects.Invoke((IPropertyUtils objPropertyUtils) => objPropertyUtils.PrePopulateCodeType());
                lcgCodeType.AddBlankRow = false;
                lcgCodeType.Bind(dsAssocCommunityCode.Tables[0], "CodeType", "CodeTypeId");
                // The association grid is filled after the code type combo has been bound with its
                // data.
                PopulateAssocCommunityGrid();

                PopulateCommunicationHelperInterface();
                GetGateWayDetails();

                GetCheckEndorsementsDetails();
                PopulateCheckEndorsementsCombo();

                GetPaymentStubEndorsementsDetails();
                PopulatePaymentStubEndorsementsCombo();

                // Both endorsement counters are reset to zero after their details and combos have
                // been loaded.
                checkEndorsementAdded = 0;
                paymentStubEndorsementAdded = 0;
                PopulateInterfaceList();

                // We need to disable the Export Transactions button if no Connection Details aren't stored in dtbPropertyInterfaceData. 
                // If the data is not null but the columnValues are DBNull.Value, we again need to disable the button.
                if (dtbPropertyInterfaceData.Rows.Count > 0 && dtbPropertyInterfaceData.Rows[0]["ConnDetails"] != null)
                {
                    // Export Transactions is enabled only when there is at least one interface row
                    // and its ConnDetails value is not null; otherwise the button keeps its
                    // previous state.
                    this.btnExportTransactions.Enabled = true;
                }

                // need to disable the Setup Interface button if no Interface is Selected in the combo box.
                if (this.lcgInterface.ComboBoxSelectedValue != null)
                {
                    // Setup Interface is enabled only when the interface combo has a selected
                    // value.
                    btnSetupInterface.Enabled = true;
                }

                DisplayTextUpperCase();

                // Transaction codes need an existing property. A zero ID, as for a new record,
                // leaves the button as it was, and PostFormLoad disables it in add mode anyway.
                if (intPropertyID != 0)
                {
                    btnTranCodes.Enabled = true;
                }

                PopulateGrid();
                // The EBill selection handler is attached only after the EBill combo has been
                // bound.
                this.lcgEBillTypeID.ComboBoxSelectedValueChanged += lcgEBillTypeID_ComboBoxSelectedValueChanged;

                SetEBillStatus();

                lcgCodeType.ComboBoxSelectedValue = 0;
                lstRoutes.SelectionMode = SelectionMode.One;
                // The rate selection handler is called directly with null arguments so the
                // dependent controls match the current selection before the button states are set.
                lstRates_SelectedIndexChanged(null, null);
                SetRateButtonStatus();
                SetRouteButtonStatus();

                ApplyPreferredDateGridStyles();
                ApplyFiscalPeriodGridStyles();

                PopulateUserShutOffNotificationList();
                PopulateUserAutopaySignupNotificationList();
            }
            catch (FacadeException facadeException)
            {
                System.Windows.Forms.MessageBox.Show(this, facadeException.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                // Only this one facade error code closes the form; every other facade error leaves
                // it open after the message is shown.
                if (facadeException.ErrorCode == 90017)
                {
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                // Any other exception is turned into a warning message through CustomMessage and
                // shown, and the form stays open.
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.Warning), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Fetches company details for ID 0, then appends the company fee types as new rows through
        /// CopyFeeTables.
        /// </summary>
        private void GetFeeDistributionCompanyWise()
        {
            dsCompanyDetails = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke((ICompany objCompany) => objCompany.FetchCompany(0));
            CopyFeeTables();
        }

        /// <summary>
        /// Sorts the CalcMethod table by FeeTypeID and binds it to the fee grid. It selects the
        /// first row if nothing is selected, and disables Edit when the table is empty.
        /// </summary>
        private void PopulateFeeDistributionGrid()
        {
            dsCompanyDetails.Tables["CalcMethod"].DefaultView.Sort = "FeeTypeID ASC";
            grdFeeDistribution.DataSource = dsCompanyDetails.Tables["CalcMethod"];
            ApplyFeeDistributionGridStyles(dsCompanyDetails.Tables["CalcMethod"]);
            ApplyFeeDistributionGridStyles(dsCompanyDetails.Tables["CalcMethod"]);
            if (dsCompanyDetails.Tables["CalcMethod"].Rows.Count > 0)
            {
                if (this.grdFeeDistribution.GetSelectedRows().Rows.Count == 0)
                {
                    this.grdFeeDistribution.Select(0);
                }
            }
            else
            {
                btnEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the fee distribution rows for the current mode and then fills the grid. In any
        /// mode other than add or edit, the previous dsCompanyDetails is reused as is.
        /// </summary>
        private void PopulateFeeDistributionData()
        {
            intCompanyID = NORDABEXInit.CompanyID;
            NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke((ICompanyUtils objCompanyUtils) => objCompanyUtils.CompanyPrePopulate());
            // Add mode starts from company-level fee types. Edit mode loads the property's saved
            // rows and adds the FormMode column to them without setting any value in it.
            if (FormMode.Equals((int)NordabexFormMode.ADD_MODE))
            {
                GetFeeDistributionCompanyWise();
            }

            else if (FormMode.Equals((int)NordabexFormMode.EDIT_MODE))
            {
                dsCompanyDetails = RemoteObjects.Invoke((IProperty objProperty) => objProperty.FetchFeeDistribution(intPropertyID));
                AddModeColumn(dsCompanyDetails.Tables["CalcMethod"]);
            }
            PopulateFeeDistributionGrid();
        }

        /// <summary>
        /// Adds an integer FormMode column when it is missing. A null table or an existing column
        /// leaves everything unchanged, so repeated calls are harmless.
        /// </summary>
        private void AddModeColumn(DataTable dtbMode)
        {
            if (dtbMode != null)
            {
                if (!dtbMode.Columns.Contains("FormMode"))
                {
                    dtbMode.Columns.Add("FormMode", typeof(int));                   
                }
            }
        }

        /// <summary>
        /// Appends one CalcMethod row for each FeeTypeDetails row. Each new row has zeroed company
        /// IDs, the current time and user, and FormMode set to add. For example, 3 fee types append
        /// 3 rows after any existing rows; nothing happens when FeeTypeDetails is missing or empty.
        /// </summary>
        private void CopyFeeTables() //copy of main tables
        {
            DataRow row = null;
            
            DataTable dtbFeeDetails = dsCompanyDetails.Tables["CalcMethod"];

            AddModeColumn(dtbFeeDetails);                        
                                              
            if (dsCompanyDetails.Tables["FeeTypeDetails"] != null && dsCompanyDetails.Tables["FeeTypeDetails"].Rows.Count > 0)
            {
                for (int i = 0; i < dsCompanyDetails.Tables["FeeTypeDetails"].Rows.Count; i++)
                {
                    row = dtbFeeDetails.NewRow();
                    row["CompanyFeeDistributionID"] = 0;
                    row["CompanyID"] = 0;
                    row["FeeDistributionID"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeDistributionID"];
                    row["FeeDistribution"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeDistribution"];
                    row["FeeCalcMethodID"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeCalcMethodID"];
                    row["FeeCalcMethod"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeCalcMethod"];
                    row["FeeTypeID"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeTypeID"];
                    row["FeeType"] = dsCompanyDetails.Tables["FeeTypeDetails"].Rows[i]["FeeType"];
                    row["DateAltered"] = System.DateTime.Now;
                    row["UserAltered"] = NORDABEXInit.UserIDNo;
                    row["FormMode"] = (int)NordabexFormMode.ADD_MODE;
                    // The rows are added without AcceptChanges, so they keep the Added row state.
                    dtbFeeDetails.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Builds a header-less style for the fee grid, mapped by table name. The three ID columns
        /// have width 0 and come first, so only fee type, calculation method and distribution are
        /// visible, at widths of 110, 150 and 300.
        /// </summary>
        private void ApplyFeeDistributionGridStyles(DataTable dtbFeeDetails)
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = dtbFeeDetails.TableName;
            tableStyle.RowHeadersVisible = false;

            DataGridColumnStyle colFeeType = new DataGridStringColumn();
            DataGridColumnStyle colFeeTypeID = new DataGridIntegerColumn();
            DataGridColumnStyle colFeeCalcMethod = new DataGridStringColumn();
            DataGridColumnStyle colFeeCalcMethodID = new DataGridIntegerColumn();
            DataGridColumnStyle colFeeDistribution = new DataGridStringColumn();
            DataGridColumnStyle colFeeDistributionID = new DataGridStringColumn();
                        
            colFeeType.MappingName = "FeeType";
            colFeeType.HeaderText = "";
            colFeeType.ReadOnly = true;
            colFeeType.NullText = "";
            colFeeType.Width = 110;

            colFeeTypeID.MappingName = "FeeTypeID";
            colFeeTypeID.HeaderText = "";
            colFeeTypeID.Width = 0;

            colFeeCalcMethod.MappingName = "FeeCalcMethod";
            colFeeCalcMethod.HeaderText = "";
            colFeeCalcMethod.ReadOnly = true;
            colFeeCalcMethod.NullText = "";
            colFeeCalcMethod.Width = 150;

            colFeeCalcMethodID.MappingName = "FeeCalcMethodID";
            colFeeCalcMethodID.HeaderText = "";
            colFeeCalcMethodID.Width = 0;

            colFeeDistribution.MappingName = "FeeDistribution";
            colFeeDistribution.ReadOnly = true;
            colFeeDistribution.NullText = "";
            colFeeDistribution.HeaderText = "";
            colFeeDistribution.Width = 300;

            colFeeDistributionID.MappingName = "FeeDistributionID";
            colFeeDistributionID.HeaderText = "";
            colFeeDistributionID.Width = 0;

            tableStyle.GridColumnStyles.Add(colFeeTypeID);
            tableStyle.GridColumnStyles.Add(colFeeCalcMethodID);
            tableStyle.GridColumnStyles.Add(colFeeDistributionID);
            tableStyle.GridColumnStyles.Add(colFeeType);
            tableStyle.GridColumnStyles.Add(colFeeCalcMethod);
            tableStyle.GridColumnStyles.Add(colFeeDistribution);            

            // A style is added only while the grid has none, so the first style built stays in
            // place and later calls leave it unchanged.
            if (grdFeeDistribution.TableStyles.Count == 0)
            {
                grdFeeDistribution.TableStyles.Add(tableStyle);
            }
        }

        /// <summary>
        /// Add mode disables every billing button and transaction codes. Edit mode enables billing
        /// info and history, and enables variances only when the service grid has rows.
        /// </summary>
        protected override void PostFormLoad()
        {
            if (FormMode == (int)NordabexFormMode.ADD_MODE)
            {
                this.btnBillingInfo.EnableControl(false);
                this.btnBillingHistory.EnableControl(false);
                this.btnVariances.EnableControl(false);
                this.btnTranCodes.Enabled = false;
            }
            else if (FormMode == (int)NordabexFormMode.EDIT_MODE)
            {
                this.btnBillingInfo.EnableControl(true);
                this.btnBillingHistory.EnableControl(true);
                this.btnVariances.EnableControl(grdServiceSel.Count > 0);
                lstRoutes.WillNotifyStateChange = false;
            }

            // The helper starts from the current caption and the property name. ReadValue pushes
            // FormText into the caption right away instead of waiting for a change.
            _NameHelper = new NameBindingHelper(this.Text);
            _NameHelper.Name = this.ltgPropertyName.NordabexTextBox.Text;
            this.DataBindings.Add("Text", _NameHelper, "FormText", false, DataSourceUpdateMode.OnPropertyChanged).ReadValue();
            // Validated fires only after the name box passes validation, so the caption follows
            // the committed name rather than each keystroke.
            this.ltgPropertyName.NordabexTextBox.Validated += new EventHandler(ltgPropertyName_NordabexTextBox_Validated);
            base.PostFormLoad();
        }

        private void ltgPropertyName_NordabexTextBox_Validated(object sender, EventArgs e)
        {
            // Updating the helper's Name lets the OnPropertyChanged binding refresh the caption.
            _NameHelper.Name = this.ltgPropertyName.NordabexTextBox.Text;
        }

        #endregion

        #region Populate Controls Method

        /// <summary>
        /// Displays the States and Counties on the basis of the selected Country
        /// </summary>
        private void lcgCountryID_ComboBoxSelectedIndexChanged()
        {
            // A failure while filtering or binding is shown in a message box instead of escaping
            // the combo handler.
            try
            {
                // The CountryState table's default view is filtered on the country text shown in
                // the combo and sorted by state abbreviation.
                DataView dvState = this.dsPropertyAddressInfo.Tables["CountryState"].DefaultView;
                dvState.Sort = "StateAbv ASC";
                dvState.RowFilter = "CountryAbv = '" + this.lcgCountryID.ComboBoxText + "'";
                this.lcgStateID.ComboBoxDataSource = dvState;
                this.lcgStateID.Bind(dvState, "StateAbv", "StateID", "StateName");

                // The county view is filtered on the state combo's text, plus the -1 blank row.
                // For example, a state text of "TX" keeps the counties whose StateAbv is 'TX' and
                // the blank entry.
                DataView dtvCounty = this.dsPropertyAddressInfo.Tables["County"].DefaultView;
                dtvCounty.Sort = "CountyAbv ASC";
                dtvCounty.RowFilter = "StateAbv = '" + this.lcgStateID.ComboBoxText + "' OR CountyID = -1";
                this.lcgCountyID.ComboBoxDataSource = dtvCounty;
                this.lcgCountyID.Bind(dtvCounty, "CountyAbv", "CountyID");
                // When more than one state matches, the state selection is cleared so the user has
                // to choose; a single match stays selected outside add mode.
                if (this.lcgStateID.ComboBoxItems.Count > 1)
                {
                    this.lcgStateID.ComboBoxSelectedValue = -1;
                    this.lcgStateID.ComboBoxSelectedIndex = -1;
                }
                // In add mode the state selection is always cleared, even when only one state
                // matches.
                if (FormMode == (int)NordabexFormMode.ADD_MODE)
                {
                    this.lcgStateID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (FacadeException facadeException)
            {
                System.Windows.Forms.MessageBox.Show(this, facadeException.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.Warning), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion Populate Controls Method
    }
}
