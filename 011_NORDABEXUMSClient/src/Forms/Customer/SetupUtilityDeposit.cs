/*
 * Adds or edits one utility deposit, held in row 0 of the "UtilityDeposit" table of a DataSet data
 * source. The host sets the identifying properties and DataSource. PreLoadData then reads the
 * existing deposit ID and fills the service and deposit type combos. FormLoad stamps mode columns,
 * applies defaults and enables the payment, adjustment and history buttons by posted state and
 * permission. Each deposit type or service change reloads the deposit code list and rebinds the
 * cost and balance fields to it. Save copies the date and typed amount into the row, serializes it
 * with GetXML and sends it to AddUtilityDeposit or EditUtilityDeposit, while History builds
 * one-row filter tables and runs a report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Payments;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    /// <summary>
    /// Summary description for Setup_Utility_Deposit.
    /// </summary>
    public partial class SetupUtilityDeposit : NordabexBaseEditForm 
    {
        #region Constructors

        public SetupUtilityDeposit()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer's component container is released here; the base form cleans up
            // the rest after it.
            if( disposing && components != null )
                components.Dispose();

            base.Dispose( disposing );
        }
        #endregion

        #region "Property Procedures"

        /// <summary>
        /// Utility used in add mode as the row's UtilityID by SetAdditionalValues, and in the
        /// deposit code lookup whenever the service combo is not in use.
        /// </summary>
        public int UtilityID
        {
            get { return intUtilityID; }
            set { intUtilityID = value; }
        }

        /// <summary>
        /// Any value set before loading is replaced, since PreLoadData resets it to 0 and, in edit
        /// mode, reads it from the data source; History filters by it only when it is above 0.
        /// </summary>
        public int UtilityDepositID
        {
            get { return intUtilityDepositID; }
            set { intUtilityDepositID = value; }
        }
        /// <summary>
        /// Copied into the read-only location field by SetDefault and passed to the payment dialog.
        /// </summary>
        public string LocationNo
        {
            get { return strLocationNo; }
            set { strLocationNo = value; }

        }
        /// <summary>
        /// Copied into the read-only customer number field by SetDefault and passed to the payment
        /// dialog.
        /// </summary>
        public string AccountNo
        {
            get { return strAccountNo; }
            set { strAccountNo = value; }

        }
        /// <summary>
        /// Shown in the service field by SetDefault, and written back into that field when Save
        /// fails.
        /// </summary>
        public string Service
        {
            get { return strService; }
            set { strService = value; }

        }
        /// <summary>
        /// Rows of this table feed the service combo directly, so the combo's binding position is
        /// also the row index Save and the code lookup use to read UtilityID.
        /// </summary>
        public DataTable CustomerService
        {
            get { return dtbCustService; }
            set { dtbCustService = value; }
        }

        /// <summary>
        /// Replaced in edit mode by the row's DepositID in SetAdditionalValues; passed on to the
        /// adjustment dialog.
        /// </summary>
        public int DepositID
        {
            get { return intDepositID; }
            set { intDepositID = value; }
        }

        /// <summary>
        /// Only passed on to the adjustment dialog.
        /// </summary>
        public int CustomerID
        {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }

        /// <summary>
        /// Only passed on to the adjustment dialog.
        /// </summary>
        public int ServiceLocationID
        {
            get { return intServiceLocationID; }
            set { intServiceLocationID = value; }
        }
        #endregion

        #region "Override Methods"

        public override bool PreLoadData()
        {
            try
            {
                //Check to see if the deposit is a new deposit or already
                //exists
                intUtilityDepositID = 0;

                // In edit mode the ID comes from row 0 of either a bare DataTable or the DataSet's
                // "UtilityDeposit" table, so that table must hold at least one row when it has the
                // column.
                if (FormMode == (int) FormModeInfo.FormModes.EDIT)
                {
                    DataTable dtbNewDeposit = null;

                    if (DataSource is DataTable)
                        dtbNewDeposit = DataSource as DataTable;
                    else if (DataSource is DataSet)
                        dtbNewDeposit = (DataSource as DataSet).Tables["UtilityDeposit"];

                    if (dtbNewDeposit != null && dtbNewDeposit.Columns.Contains("UtilityDepositID"))
                        intUtilityDepositID = Convert.ToInt32(dtbNewDeposit.Rows[0]["UtilityDepositID"].ToString());
                }//End if
                // Runs after the ID is set because it ends with the first deposit code lookup, and
                // that lookup sends intUtilityDepositID to the server.
                PrePopulateCombo();
                return true;
            }
            catch(ExceptionManager.FacadeException eLMS)
            {
                MessageBox.Show(this, eLMS.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(Exception e)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached only after an error has been shown, which tells the caller not to continue
            // loading.
            return false;
        }

        public override void FormLoad()
        {
            int depositTypeID = 0;
            try
            {
                if (DataSource != null)
                {
                    dtbDeposit = (DataTable)DataSource;

                    if (dtbDeposit != null)
                    {
                        if (dtbDeposit.Columns.Contains("DepositCost"))
                            dtbDeposit.Columns.Remove("DepositCost");
                    }//End if

                    SetDataBindings();
                }//End if

                // From here on every step works on row 0 of the DataSet's "UtilityDeposit" table.
                dtbDeposit = (DataSource as DataSet).Tables["UtilityDeposit"];

                #region Use modified values for editing

                // Save writes the typed amount into this column, so it is added once if the server
                // data lacks it.
                if (!dtbDeposit.Columns.Contains("ModifiedDepositCost"))
                    dtbDeposit.Columns.Add("ModifiedDepositCost", typeof(System.Decimal));

                // Commits current values as original so the schema change and earlier writes are
                // not treated as pending edits.
                dtbDeposit.AcceptChanges();
                #endregion

                // Must run before the mode branches below, because in edit mode it loads
                // intUtilityDepositID and intDepositID, which the adjustment dialog later uses.
                SetAdditionalValues();

                //Set defaults
                if (FormMode == (int) FormModeInfo.FormModes.ADD)
                {
                    // A new deposit starts with zero amounts, one installment and today's date,
                    // and all three action buttons stay off.
                    SetDefault();

                    btnAdjustment.Enabled = false;
                    btnPayment.Enabled = false;
                    btnHistory.Enabled = false;
                }//End if
                else if (FormMode == (int) FormModeInfo.FormModes.EDIT)
                {
                    if (dtbDeposit.Rows[0]["DepositID"] != null && dtbDeposit.Rows[0]["DepositID"].ToString().Length > 0)
                    {
                        depositTypeID = (int)dtbDeposit.Rows[0]["DepositID"];

                        if (dtbDepositCode != null && dtbDepositCode.Rows.Count > 0)
                        {
                            DataRow[] drsDeposit = dtbDepositCode.Select("DepositID = " + depositTypeID);

                            if (drsDeposit.Length > 0)
                            {
                                decimal.Parse(drsDeposit[0]["DepositBalance"].ToString(),
                                    System.Globalization.NumberStyles.Currency,
                                    System.Globalization.CultureInfo.CurrentCulture);
                            }//End if
                        }//End if
                    }

                    #region "Is Posted: Disable the control fields"
                    // IsPosted must hold a bool; a DBNull value would fail this cast and end in
                    // the generic error handler.
                    bool isPosted = (bool)dtbDeposit.Rows[0]["IsPosted"];

                    if (isPosted == true)
                    {
                        #region "Disable the control fields"
                        lcgDepositTypeID.NordabexCombo.Enabled = false;
                        lcgDepositID.NordabexCombo.Enabled = false;
                        ltgDepositCost.EnableControl(false);
                        #endregion
                    }
                    #endregion

                    if (isPosted == true)
                    {
                        // Posted deposits enable payment and adjustment only when the
                        // SETUP_DEPOSIT permission is nonzero; unposted deposits never enable
                        // them.
                        intPermissionPayment = AccessManager.GetPermission(UMSActivity.SETUP_DEPOSIT);

                        if (intPermissionPayment == 0)
                        {
                            btnPayment.Enabled = false;
                            btnAdjustment.Enabled = false;
                        }
                        else
                        {
                            // isPosted is always true on this branch, so both buttons are enabled.
                            btnPayment.Enabled = isPosted;
                            btnAdjustment.Enabled = isPosted;
                        }
                    }
                    else
                    {
                        btnPayment.Enabled = false;
                        btnAdjustment.Enabled = false;
                    }
                }//End if

                // Runs after the posted checks; it locks identifying fields in edit mode and also
                // disables the cost field again when the deposit is posted.
                EnableDisableControls();

                // History relies on these empty filter tables, which are created only here.
                CreateTable();
                // Checked last so a view-only permission overrides any enabling done above.
                if (PermissionID == (int) AccessPermission.View)
                {
                    btnPayment.Enabled = false;
                    btnAdjustment.Enabled = false;
                }
            }
            catch(ExceptionManager.FacadeException eLMS)
            {
                MessageBox.Show(this, eLMS.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(Exception e)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        public override bool IsValidData()
        {
            // Base validation always runs, so its field errors are still shown when the date check
            // fails too.
            bool base_error = base.IsValidData();
            bool customEnabled = true;
            // Both range ends are inclusive: a date equal to DateRangeFinal passes, a later one
            // fails. When the company has no range row, the date is accepted.
            var companyPostDateRange = RemoteObjects.Invoke((IProcessUtils x) => x.GetCompanyPostDateRange(NORDABEXInit.CompanyID));
            if (companyPostDateRange.Rows.Count > 0)
            {
                var rangeInitial = companyPostDateRange.Rows[0].GetValue<DateTime>("DateRangeInitial");
                var rangeFinal = companyPostDateRange.Rows[0].GetValue<DateTime>("DateRangeFinal");
                var valueCompare = ldpDateDeposit.DatePickerValue;
                customEnabled = valueCompare >= rangeInitial && valueCompare <= rangeFinal;
            }

            if (!customEnabled)
            {
                // Colons are stripped from the label for the message, so "Date of first
                // installment:" is inserted as "Date of first installment".
                string errorMessage = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.CE_INVALID_COMPARE_null), new string[] { ldpDateDeposit.LabelText.Replace(":", string.Empty) });

                SetError(ldpDateDeposit, errorMessage);
            }
            else
            {
                ClearError(ldpDateDeposit);
            }

            // Both results must hold for the form to be valid.
            return base_error && customEnabled;
        }

        protected override bool Save()
        {
            try
            {
                // Without a parent form nothing is saved, and false is returned without any
                // message.
                if (FormParent != null)
                {
                    dtbDeposit = (DataSource as DataSet).Tables["UtilityDeposit"];

                    if (dtbDeposit != null && dtbDeposit.Rows.Count > 0)
                    {
                        // Groups the writes into one edit of row 0 before it is serialized.
                        dtbDeposit.Rows[0].BeginEdit();
                        dtbDeposit.Rows[0]["DateDeposit"] = ldpDateDeposit.DatePickerValue;
                        // Currency style accepts text such as the "c"-formatted zero from
                        // SetDefault; empty or malformed text throws and is reported by the
                        // handlers below.
                        dtbDeposit.Rows[0]["ModifiedDepositCost"] = decimal.Parse(ltgDepositCost.TextBoxText,
                            System.Globalization.NumberStyles.Currency,
                            System.Globalization.CultureInfo.CurrentCulture);

                        if (FormParent != null)
                        {
                            if ((FormParent.GetType() == typeof(SetupDeposit))
                                || (FormParent.GetType() == typeof(CustomerControlPanel)))
                            {
                                if (FormMode == (int)FormModeInfo.FormModes.ADD)
                                {
                                    // The CurrencyManager position of the service combo selects
                                    // the matching CustomerService row, whose UtilityID overrides
                                    // the one set at load.
                                    int intSelectedService = ((CurrencyManager)lcgServiceID.NordabexCombo.BindingContext[lcgServiceID.ComboBoxDataSource]).Position;
                                    dtbDeposit.Rows[0]["UtilityID"] = Convert.ToInt32(dtbCustService.Rows[intSelectedService]["UtilityID"]);
                                }
                            }
                        }

                        dtbDeposit.Rows[0].EndEdit();
                    }//End if

                    // Serialized after EndEdit, so the new date, amount and utility are included.
                    string strXML = GetXML();

                    if (FormMode == (int) FormModeInfo.FormModes.ADD)
                    {
                        RemoteObjects.Invoke((ICustomer objCustomer) =>
                            objCustomer.AddUtilityDeposit(strXML));
                    }

                    if (FormMode == (int) FormModeInfo.FormModes.EDIT)
                    {
                        RemoteObjects.Invoke((ICustomer objCustomer) =>
                            objCustomer.EditUtilityDeposit(strXML));
                    }
                    return true;
                }
            }
            catch(ExceptionManager.FacadeException eLMS)
            {
                // Puts the service name from the property back into the field before the error is
                // shown.
                ltgService.TextBoxText = strService;
                MessageBox.Show(this, CustomMessage.Get(eLMS, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(Exception e)
            {
                ltgService.TextBoxText = strService;
                MessageBox.Show(this, CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }
        #endregion

        #region "Main routines"

        /// <summary>
        /// Mode "1" marks an add and "2" anything else. Add stamps the user, time and utility. Edit
        /// reads the IDs, so those columns must hold non-null ints.
        /// </summary>
        private void SetAdditionalValues()
        {
            if (FormMode == (int) FormModeInfo.FormModes.ADD)
            {
                dtbDeposit.Rows[0]["Mode"] = "1";
                dtbDeposit.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                dtbDeposit.Rows[0]["DateAltered"] = DateTime.Now;
                dtbDeposit.Rows[0]["UtilityID"] = UtilityID;
            }//End if
            else
            {
                dtbDeposit.Rows[0]["Mode"] = "2";

                intUtilityDepositID = (int) dtbDeposit.Rows[0]["UtilityDepositID"];
                intDepositID = (int) dtbDeposit.Rows[0]["DepositID"];
            }
        }
        
        /// <summary>
        /// Set Defaults for Location and Account No.
        /// </summary>
        private void SetDefault()
        {
            // Zero is shown in the current culture's currency format, for example "$0.00" under
            // en-US.
            if (FormMode == (int) FormModeInfo.FormModes.ADD)
            {
                ltgDepositCost.TextBoxText = decimal.Parse("0").ToString("c");
                ltgDepositPaid.TextBoxText = decimal.Parse("0").ToString("c");
                ltgDepositBalance.TextBoxText = decimal.Parse("0").ToString("c");
                ltgInstallmentCount.TextBoxText = "1";
                ldpDateDeposit.DatePickerValue = DateTime.Today;
            }

            // Runs on every deposit type change as well, so these three fields are refilled from
            // the properties each time.
            ltgAccountNo.TextBoxText = strAccountNo;
            ltgLocationNo.TextBoxText = strLocationNo;
            ltgService.TextBoxText = strService;
        }
        
        /// <summary>
        /// Calculation fields never take input; in edit mode the identifying fields, installment
        /// count and date are locked too.
        /// </summary>
        private void EnableDisableControls()
        {
            //Calculation is disabled all time.
            grpCalculations.EnableControl(false);

            ltgDepositCost.TextBoxEnabled = true;
            ltgAccountNo.TextBoxEnabled = false;
            ltgLocationNo.TextBoxEnabled = false;
            ltgService.TextBoxEnabled = false;
            
            if (FormMode == (int) FormModeInfo.FormModes.EDIT)
            {
                lcgDepositTypeID.NordabexCombo.Enabled = false;
                ltgLocationNo.NordabexTextBox.Enabled = false;
                ltgAccountNo.NordabexTextBox.Enabled = false;
                ltgDepositNo.NordabexTextBox.Enabled = false;
                ltgService.NordabexTextBox.Enabled = false;
                ltgInstallmentCount.TextBoxEnabled = false;
                ldpDateDeposit.NordabexDatePicker.Enabled = false;

                // Equals(true) treats DBNull as not posted, so the cost stays editable in that
                // case.
                if (dtbDeposit.Rows[0]["IsPosted"].Equals(true))
                {
                    ltgDepositCost.TextBoxEnabled = false;
                }
            }//End if
        }
        
        private void PrePopulateCombo()
        {
            // Add mode opened from SetupDeposit or CustomerControlPanel swaps the service text
            // field for a combo. Any other mode or a missing parent shows the text field. Add mode
            // under another parent type changes neither control.
            if (FormParent != null && FormMode == (int) FormModeInfo.FormModes.ADD)
            {
                #region "Multiple Services are available"
                if ((FormParent.GetType() == typeof(SetupDeposit))
                    || (FormParent.GetType() == typeof(CustomerControlPanel)))
                {
                    ltgService.Visible = false;
                    ltgService.EnableControl(false);
                    ltgService.IsMandatory = false;

                    lcgServiceID.Visible = true;
                    lcgServiceID.ComboBoxDisplayMember = "Service";
                    lcgServiceID.ComboBoxValueMember = "ServiceID";
                    lcgServiceID.ComboBoxDataSource = CustomerService;

                    // Moving to another service in the combo's binding reloads the deposit codes
                    // through ServiceID_PositionChanged.
                    lcgServiceID.NordabexCombo.BindingContext[lcgServiceID.ComboBoxDataSource]
                        .PositionChanged += ServiceID_PositionChanged;
                }
                #endregion
            }//End if
            else
            {
                ltgService.Visible = true;
                ltgService.EnableControl(true);
                ltgService.IsMandatory = true;

                lcgServiceID.Visible = false;
            }//End if

            dtbDepositType = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) =>
                objCustomerUtils.ListDepositType());

            lcgDepositTypeID.ComboBoxDisplayMember = "DepositType";
            lcgDepositTypeID.ComboBoxValueMember = "DepositTypeID";
            // The combo is bound to a copy, so dtbDepositType keeps the list as it came from the
            // server.
            lcgDepositTypeID.ComboBoxDataSource = dtbDepositType.Copy();

            // Called directly so the code list is loaded for the type selected after binding,
            // without waiting for a user selection.
            lcgDepositTypeID_ComboBoxSelectedIndexChanged();
        }
        
        /// <summary>
        /// Event
        /// </summary>
        private void lcgDepositTypeID_ComboBoxSelectedIndexChanged()
        {
            // Resets the displayed fields first; in add mode this also clears any amount typed for
            // the previous type.
            SetDefault();

            // With no type selected, the codes and bindings are left as they were.
            if (lcgDepositTypeID.ComboBoxSelectedValue != null)
            {
                #region "Save to temporary table"
                if (DataSource != null && DataSource is DataSet)
                {
                    if ((DataSource as DataSet).Tables["UtilityDeposit"].Columns.Contains("InstallmentCount")
                        && (DataSource as DataSet).Tables["UtilityDeposit"].Rows.Count > 0)
                    {
                        (DataSource as DataSet).Tables["UtilityDeposit"].Rows[0].BeginEdit();

                        // Keeps the type, service name and, in add mode, an installment count of 1
                        // in the deposit row whenever the type changes.
                        string strServiceTmp = ltgService.TextBoxText;

                        (DataSource as DataSet).Tables["UtilityDeposit"].Rows[0]["DepositTypeID"] = lcgDepositTypeID.ComboBoxSelectedValue;
                        (DataSource as DataSet).Tables["UtilityDeposit"].Rows[0]["Service"] = strServiceTmp;

                        if (FormMode == (int) FormModeInfo.FormModes.ADD)
                            (DataSource as DataSet).Tables["UtilityDeposit"].Rows[0]["InstallmentCount"] = 1;
                    }
                }
                #endregion

                #region "Multiple Services are available"
                // The utility comes from the selected service row in add mode under SetupDeposit
                // or CustomerControlPanel, and from UtilityID otherwise; the current deposit ID is
                // sent with it, which is 0 in add mode.
                if (FormParent != null)
                {
                    if ((FormParent.GetType() == typeof(SetupDeposit))
                        || (FormParent.GetType() == typeof(CustomerControlPanel)))
                    {
                        if (FormMode == (int) FormModeInfo.FormModes.ADD)
                        {
                            int intSelectedService = ((CurrencyManager)lcgServiceID.NordabexCombo.BindingContext[lcgServiceID.ComboBoxDataSource]).Position;

                            dtbDepositCode = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) =>
                                objCustomerUtils.ListUtilityDepositCodes(
                                    Convert.ToInt32(dtbCustService.Rows[intSelectedService]["UtilityID"]),
                                    Convert.ToInt32(lcgDepositTypeID.ComboBoxSelectedValue),
                                    intUtilityDepositID));
                        }
                        else
                        {
                            dtbDepositCode = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) =>
                                objCustomerUtils.ListUtilityDepositCodes(intUtilityID,
                                    Convert.ToInt32(lcgDepositTypeID.ComboBoxSelectedValue),
                                    intUtilityDepositID));
                        }//End if
                    }
                    else
                    {
                        dtbDepositCode = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) =>
                            objCustomerUtils.ListUtilityDepositCodes(intUtilityID,
                                Convert.ToInt32(lcgDepositTypeID.ComboBoxSelectedValue),
                                intUtilityDepositID));
                    }
                }
                #endregion

                #region "Add dummy record for add mode"
                if (FormMode == (int) FormModeInfo.FormModes.ADD)
                {
                    // Add mode gets a placeholder code row with ID 0 and zero cost, paid and
                    // balance at the top, so the form starts on a zero-cost entry.
                    DataRow dtrNewProfile = dtbDepositCode.NewRow();

                    dtrNewProfile["DepositID"] = 0;
                    dtrNewProfile["DepositCost"] = 0;
                    dtrNewProfile["DepositPaid"] = 0;
                    dtrNewProfile["DepositBalance"] = 0;

                    dtbDepositCode.Rows.InsertAt(dtrNewProfile, 0);
                    // Committed so the placeholder is not a pending insert, then copied so the
                    // bound table is a fresh instance.
                    dtbDepositCode.AcceptChanges();

                    dtbDepositCode = dtbDepositCode.Copy();
                }
                #endregion

                //Bind data to control
                lcgDepositID.Bind(dtbDepositCode, "DepositCode", "DepositID", "Deposit");

                //Bind data source
                DataBindingManager.SetDataBindings(dtbDepositCode, ltgDepositCost);
                // The cost, paid and balance fields follow whichever code row is current.
                DataBindingManager.SetDataBindings(dtbDepositCode, grpCalculations);
                // Ties the deposit code combo to the deposit row.
                DataBindingManager.SetDataBindings(dtbDeposit, lcgDepositID);
            }//End if
        }
        
        /// <summary>
        /// Event
        /// </summary>
        private void btnAdjustment_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The child dialog receives the four IDs and builds its own data table before it
                // is shown modally with this form as its parent.
                SetupDepositAdjustment objNew = new SetupDepositAdjustment();

                objNew.UtilityDepositID = intUtilityDepositID;
                objNew.ServiceLocationID = intServiceLocationID;
                objNew.CustomerID = intCustomerID;
                objNew.DepositID = intDepositID;

                DataTable dtb = new DataTable();

                objNew.BuildDataSource(dtb);
                objNew.DataSource = dtb;
                objNew.DataMember = dtb.TableName;
                objNew.FormParent = this;
                objNew.StartPosition = FormStartPosition.CenterParent;

                //Bind existing controls
                SetDataBindings();

                objNew.ShowDialog(this);
            }
            catch (ExceptionManager.FacadeException eLMS)
            {
                MessageBox.Show(this, eLMS.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Event
        /// </summary>
        private void btnPayment_Click(object sender, System.EventArgs e)
        {
            // Payments open only for a saved deposit in edit mode, using the customer and location
            // numbers.
            if (FormMode == (int) FormModeInfo.FormModes.EDIT)
            {
                NewPaymentController.ShowDialog(this, AccountNo, LocationNo);
            }
        }
        #endregion

        /// <summary>
        /// Event
        /// </summary>
        private void btnHistory_Click(object sender, System.EventArgs e)
        {
            DataSet dst = new DataSet();
            try
            {
                dst.Reset();
                // The reused filter tables are emptied first, so repeated clicks do not pile up
                // rows.
                dtbCustomers.Clear();
                dtbLocation.Clear();
                dtbUtilityDeposit.Clear();
                dtbCompany.Rows.Clear();
                // Each filter table is added only when its value is present, with one row holding
                // that value.
                if (ltgAccountNo.TextBoxText.ToString() != "")
                {
                    DataRow dtrRow = dtbCustomers.NewRow();
                    dtrRow["AccountNo"] = ltgAccountNo.TextBoxText.ToString();
                    dtbCustomers.Rows.Add(dtrRow);

                    if (dst.Tables.Contains(dtbCustomers.TableName))
                    {
                        dst.Tables.Remove(dtbCustomers.TableName);
                        dst.Tables.Add(dtbCustomers);
                    }
                    else
                        dst.Tables.Add(dtbCustomers.Copy());
                }

                if (ltgLocationNo.TextBoxText.ToString() != "")
                {
                    DataRow dtrRow = dtbLocation.NewRow();
                    dtrRow["LocationNo"] = ltgLocationNo.TextBoxText.ToString();
                    dtbLocation.Rows.Add(dtrRow);
                    if (dst.Tables.Contains(dtbLocation.TableName))
                    {
                        dst.Tables.Remove(dtbLocation.TableName);
                        dst.Tables.Add(dtbLocation);
                    }
                    else
                        dst.Tables.Add(dtbLocation.Copy());
                }



                // A company ID of 0 adds no company filter.
                if (NORDABEXInit.CompanyID != 0)
                {
                    DataRow dtrRow = dtbCompany.NewRow();
                    dtrRow["CompanyID"] = NORDABEXInit.CompanyID;
                    dtbCompany.Rows.Add(dtrRow);
                    if (dst.Tables.Contains(dtbCompany.TableName))
                    {
                        dst.Tables.Remove(dtbCompany.TableName);
                        dst.Tables.Add(dtbCompany);
                    }
                    else
                        dst.Tables.Add(dtbCompany.Copy());
                }

                // An unsaved deposit, ID 0, adds no deposit filter.
                if (UtilityDepositID > 0)
                {
                    DataRow dtrRow = dtbUtilityDeposit.NewRow();
                    dtrRow["UtilityDepositID"] = UtilityDepositID;
                    dtbUtilityDeposit.Rows.Add(dtrRow);

                    if (dst.Tables.Contains(dtbUtilityDeposit.TableName))
                    {
                        dst.Tables.Remove(dtbUtilityDeposit.TableName);
                        dst.Tables.Add(dtbUtilityDeposit);
                    }
                    else
                        dst.Tables.Add(dtbUtilityDeposit.Copy());
                }


                LaunchReport(dst);


            }
            catch (ExceptionManager.FacadeException eLMS)
            {
                MessageBox.Show(this, eLMS.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The filter set is released whether the report ran or failed.
                dst.Dispose();
                dst = null;
            }
        }

        /// <summary>
        /// The table and column names here become the element names of the filter XML sent with the
        /// report request.
        /// </summary>
        private void CreateTable()
        {
            dtbCustomers = new DataTable("tblCustomer");
            dtbCustomers.Columns.Add("AccountNo", typeof(string));

            dtbLocation = new DataTable("tblLocation");
            dtbLocation.Columns.Add("LocationNo", typeof(string));

            dtbUtilityDeposit = new DataTable("tblUtilityDeposit");
            dtbUtilityDeposit.Columns.Add("UtilityDepositID", typeof(int));

            dtbCompany = new DataTable("tblCompany");
            dtbCompany.Columns.Add("CompanyID", typeof(int));

        }

        private void LaunchReport(DataSet Filter)
        {
            // The report is always looked up by this fixed ID.
            const int reportID = 96; // Hard coded Report ID for Utility Deposit Report
            objReportBase = new NordabexReportBaseForm(true);
            objReportBase.Text = "";

            DataTable dtbReport = RemoteObjects.Invoke((IReport objReport) =>
                objReport.GetReportListDetail(reportID));

            int intReportQueryID = dtbReport.Rows.Count > 0 ? (int)dtbReport.Rows[0]["ReportQueryID"] : 0;

            CrystalDecisions.CrystalReports.Engine.ReportDocument objRptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            // Gets the report document for the current company and default view; when none exists,
            // no report is generated.
            objRptDoc = Utilities.GetReportDocument(reportID, NORDABEXInit.CompanyID, (int)NORDABEX.UMS.Shared.Models.Reports.ReportView.Default); //Crystal Report

            if (objRptDoc != null)
            {
                // The filter set's XML goes to the server query, and the returned data, the
                // document and the filters are passed to the report form for an SQL-based report.
                objReportBase.GenerateReport(ReportAction.SQL,
                    RemoteObjects.Invoke(
                        (IReport objReport) => objReport.GetReportData(reportID, NORDABEXInit.CompanyID,
                            Filter.GetXml(), Utilities.ReportQueryID)), objRptDoc, Filter);
            }//End if
        }

        private void SetupUtilityDeposit_PermissionChanged(NORDABEX.UMS.FWK.UI.FormMode enmMode)
        {
            // Read mode turns payment and adjustment off; other modes leave the buttons as they
            // are.
            if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.READ)
            {
                btnAdjustment.Enabled = false;
                btnPayment.Enabled = false;
            }
        }

        private void lcgServiceID_ComboBoxSelectedIndexChanged()
        {
            // Mirrors the chosen service name into the hidden text field, which the type change
            // handler then copies into the row's Service column.
            ltgService.TextBoxText = lcgServiceID.ComboBoxText;
        }

        private void ServiceID_PositionChanged(object sender, EventArgs e)
        {
            // A new service means a different utility, so the deposit codes are reloaded for the
            // current type.
            lcgDepositTypeID_ComboBoxSelectedIndexChanged();
        }
    }
}
