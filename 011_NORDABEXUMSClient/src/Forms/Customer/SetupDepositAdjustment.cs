/*
 * Edits one deposit adjustment: a date, a signed amount and a reason picked from a list fetched
 * for the current company. PreLoadData fills the reason combo. FormLoad takes the form's
 * DataSource table, makes sure its first row has the ID and audit columns, and binds it to the
 * controls. IsValidData checks the typed amount, and Save sends the form's XML to the customer
 * service's AdjustUtilityDeposit call. The four public ID properties are read only inside
 * FormLoad, so they must be set before it runs for their values to reach the row.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using System.Data;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public class SetupDepositAdjustment : NordabexBaseEditForm
    {
        #region Designer
        private NordabexGroupBox grpAdjustmentDetails;
        private NordabexLblDatePickerControl ldpAdjustmentDate;
        /// <summary>
        /// The amount box has AllowNegative set, so negative adjustments get through the checks in
        /// IsValidData.
        /// </summary>
        private NordabexLblCurTxtGrp ltgAmount;
        /// <summary>
        /// The reason combo gets its data source, display member and value member in
        /// PrePopulateCombo, not here.
        /// </summary>
        private NordabexLblComboGrp lcgAdjReasonID;
        private System.ComponentModel.IContainer components;

        public SetupDepositAdjustment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose; when disposing is false,
            // only the base class cleanup runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is for Designer Support Don't modify the contents with
        /// the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpAdjustmentDetails = new NordabexGroupBox(components);
            ltgAmount = new NordabexLblCurTxtGrp();
            ldpAdjustmentDate = new NordabexLblDatePickerControl();
            lcgAdjReasonID = new NordabexLblComboGrp();
            grpAdjustmentDetails.SuspendLayout();
            base.SuspendLayout();

            //
            // ocgOKCancel
            //
            ocgOKCancel.Location = new System.Drawing.Point(153, 138);
            ocgOKCancel.Name = "ocgOKCancel";
            ocgOKCancel.TabIndex = 40;

            //
            // grpAdjustmentDetails
            //
            grpAdjustmentDetails.Controls.Add(ltgAmount);
            grpAdjustmentDetails.Controls.Add(ldpAdjustmentDate);
            grpAdjustmentDetails.Controls.Add(lcgAdjReasonID);
            grpAdjustmentDetails.FlatStyle = FlatStyle.System;
            grpAdjustmentDetails.Location = new System.Drawing.Point(10, 10);
            grpAdjustmentDetails.Name = "grpAdjustmentDetails";
            grpAdjustmentDetails.Size = new System.Drawing.Size(298, 113);
            grpAdjustmentDetails.TabIndex = 1;
            grpAdjustmentDetails.TabStop = false;
            grpAdjustmentDetails.Text = "Details";

            //
            // ltgAmount
            //
            ltgAmount.AllowNegative = true;
            ltgAmount.compareValidation = false;
            ltgAmount.ControlToCompare = null;
            ltgAmount.IsMandatory = true;
            ltgAmount.IsRequired = false;
            ltgAmount.LabelTabIndex = 0;
            ltgAmount.LabelText = "";
            ltgAmount.LabelWidth = 0;
            ltgAmount.Location = new System.Drawing.Point(110, 20);
            ltgAmount.MaximumValue = new decimal(new int[] {
                                                               -1530494977,
                                                               232830,
                                                               0,
                                                               327680});
            ltgAmount.MinimumValue = new decimal(new int[] {
                                                               -1530494977,
                                                               232830,
                                                               0,
                                                               -2147155968});
            ltgAmount.Name = "ltgAmount";
            ltgAmount.Precision = 15;
            ltgAmount.Scale = 5;
            ltgAmount.Size = new System.Drawing.Size(130, 36);
            ltgAmount.TabIndex = 20;
            ltgAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            ltgAmount.TextBoxCausesValidation = true;
            ltgAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            ltgAmount.TextBoxEnabled = true;
            ltgAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            ltgAmount.TextBoxHeight = 20;
            ltgAmount.TextBoxMaxLength = 16;
            ltgAmount.TextBoxMultiline = false;
            ltgAmount.TextBoxPasswordChar = '\0';
            ltgAmount.TextBoxReadOnly = false;
            ltgAmount.TextBoxTabIndex = 1;
            ltgAmount.TextBoxText = "";
            ltgAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ltgAmount.TextBoxWidth = 125;
            ltgAmount.ValueToCompare = null;

            //
            // ldpAdjustmentDate
            //
            ldpAdjustmentDate.CompareWith = null;
            ldpAdjustmentDate.DatePickerCausesValidation = true;
            ldpAdjustmentDate.DatePickerEnabled = true;
            ldpAdjustmentDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            ldpAdjustmentDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            ldpAdjustmentDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpAdjustmentDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            ldpAdjustmentDate.DatePickerWidth = 90;
            ldpAdjustmentDate.IsMandatory = true;
            ldpAdjustmentDate.IsRequired = false;
            ldpAdjustmentDate.LabelText = "Date:";
            ldpAdjustmentDate.LabelWidth = 31;
            ldpAdjustmentDate.Location = new System.Drawing.Point(10, 20);
            ldpAdjustmentDate.Name = "ldpAdjustmentDate";
            ldpAdjustmentDate.Operator = ValidationCompareOperator.DataTypeCheck;
            ldpAdjustmentDate.ShowUpDown = false;
            ldpAdjustmentDate.Size = new System.Drawing.Size(90, 36);
            ldpAdjustmentDate.TabIndex = 10;
            ldpAdjustmentDate.ValueToCompare = null;

            //
            // lcgAdjReasonID
            //
            lcgAdjReasonID.AddBlankRow = false;
            lcgAdjReasonID.ComboBoxCausesValidation = true;
            lcgAdjReasonID.ComboBoxDataSource = null;
            lcgAdjReasonID.ComboBoxDisplayMember = "";
            lcgAdjReasonID.ComboBoxEnabled = true;
            lcgAdjReasonID.ComboBoxItemHeight = 13;
            lcgAdjReasonID.ComboBoxMaxDropDownItems = 8;
            lcgAdjReasonID.ComboBoxMaxLength = 0;
            lcgAdjReasonID.ComboBoxSelectedIndex = -1;
            lcgAdjReasonID.ComboBoxSelectedItem = null;
            lcgAdjReasonID.ComboBoxSelectedText = "";
            lcgAdjReasonID.ComboBoxSelectedValue = null;
            lcgAdjReasonID.ComboBoxSorted = false;
            lcgAdjReasonID.ComboBoxTabIndex = 1;
            lcgAdjReasonID.ComboBoxText = "";
            lcgAdjReasonID.ComboBoxValueMember = "";
            lcgAdjReasonID.ComboBoxWidth = 278;
            lcgAdjReasonID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            lcgAdjReasonID.IsMandatory = true;
            lcgAdjReasonID.IsRequired = false;
            lcgAdjReasonID.LabelTabIndex = 0;
            lcgAdjReasonID.LabelText = "Reason:";
            lcgAdjReasonID.LabelWidth = 43;
            lcgAdjReasonID.Location = new System.Drawing.Point(10, 66);
            lcgAdjReasonID.Name = "lcgAdjReasonID";
            lcgAdjReasonID.Size = new System.Drawing.Size(278, 37);
            lcgAdjReasonID.TabIndex = 30;
            lcgAdjReasonID.Tag = "lcgAdjReasonID";
            lcgAdjReasonID.ViewEnabled = false;

            //
            // SetupDepositAdjustment
            //
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(318, 168);
            Controls.Add(grpAdjustmentDetails);
            Name = "SetupDepositAdjustment";
            Text = "Setup Deposit Adjustment";
            Controls.SetChildIndex(grpAdjustmentDetails, 0);
            Controls.SetChildIndex(ocgOKCancel, 0);
            grpAdjustmentDetails.ResumeLayout(false);
            base.ResumeLayout(false);
        }
        #endregion

        #region Private Properties
        private int intUtilityDepositID;
        private int intCompanyID;
        private int intCustomerID;
        private int intServiceLocationID;
        private int intDepositID;
        /// <summary>
        /// This is read from NORDABEXInit when the form object is built, because field initializers
        /// run before the constructor body. A later change to UserIDNo does not reach this form.
        /// </summary>
        private int intUserAltered = NORDABEXInit.UserIDNo;
        /// <summary>
        /// This is null until FormLoad runs, and then refers to the same table as DataSource.
        /// </summary>
        private DataTable dtbDepositAdjustment = null;
        #endregion

        #region Public Methods
        public override bool PreLoadData()
        {
            try
            {
                // The company ID must be set before PrePopulateCombo, because it is the argument
                // of ListAdjustmentReason.
                intCompanyID = NORDABEXInit.CompanyID;

                PrePopulateCombo();
                return true;
            }
            catch (FacadeException facEx)
            {
                MessageBox.Show(this
                    , facEx.Message
                    , this.Text
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this
                    , CustomMessage.Get(ex, ErrorType.ProgrammingError)
                    , this.Text
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }

            // Control reaches this line only after a caught error has been shown, so false reports
            // that loading failed.
            return false;
        }

        public override void FormLoad()
        {
            try
            {
                // The cast and the Rows[0] writes below assume DataSource is a DataTable with at
                // least one row. Otherwise the exception lands in the generic catch and is shown
                // as a programming error.
                dtbDepositAdjustment = (DataTable)DataSource;
                // Each column is added only when it is missing, because DataColumnCollection.Add
                // throws on a duplicate name. A table that already has a column keeps it and its
                // type.
                if (!dtbDepositAdjustment.Columns.Contains("CustomerID"))
                {
                    dtbDepositAdjustment.Columns.Add("CustomerID", typeof(int));
                }
                if (!dtbDepositAdjustment.Columns.Contains("ServiceLocationID"))
                {
                    dtbDepositAdjustment.Columns.Add("ServiceLocationID", typeof(int));
                }
                if (!dtbDepositAdjustment.Columns.Contains("DepositID"))
                {
                    dtbDepositAdjustment.Columns.Add("DepositID", typeof(int));
                }
                if (!dtbDepositAdjustment.Columns.Contains("UserAltered"))
                {
                    dtbDepositAdjustment.Columns.Add("UserAltered", typeof(int));
                }
                if (!dtbDepositAdjustment.Columns.Contains("DateAltered"))
                {
                    dtbDepositAdjustment.Columns.Add("DateAltered", typeof(DateTime));
                }
                if (!dtbDepositAdjustment.Columns.Contains("UtilityDepositID"))
                {
                    dtbDepositAdjustment.Columns.Add("UtilityDepositID", typeof(int));
                }                
                // Only the first row is filled. The user and time are stamped when the form loads,
                // not when it saves.
                dtbDepositAdjustment.Rows[0]["UserAltered"] = intUserAltered;
                dtbDepositAdjustment.Rows[0]["DateAltered"] = DateTime.Now;
                dtbDepositAdjustment.Rows[0]["ServiceLocationID"] = ServiceLocationID;
                dtbDepositAdjustment.Rows[0]["CustomerID"] = CustomerID;
                dtbDepositAdjustment.Rows[0]["DepositID"] = DepositID;
                dtbDepositAdjustment.Rows[0]["UtilityDepositID"] = UtilityDepositID;                
                // AcceptChanges makes these stamped values the row's original values and leaves
                // the row Unchanged before the bindings are set.
                dtbDepositAdjustment.AcceptChanges();
                
                SetDataBindings();
            }
            catch (FacadeException facEx)
            {
                MessageBox.Show(this
                    , facEx.Message
                    , this.Text
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this
                    , CustomMessage.Get(ex, ErrorType.ProgrammingError)
                    , this.Text
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Protected Methods
        protected override bool Save()
        {
            try
            {
                var strXML = GetXML();
                // The XML string from GetXML is the only data passed to the remote
                // AdjustUtilityDeposit call.
                RemoteObjects.Invoke<ICustomer>(objCustomer =>
                {
                    objCustomer.AdjustUtilityDeposit(strXML);
                });
                
                return true;
            }
            catch (FacadeException facEx)
            {
                MessageBox.Show(this
                    , facEx.Message
                    , this.Text
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this
                    ,CustomMessage.Get(ex , ErrorType.ProgrammingError)
                    , this.Text
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }

            // Control reaches this line only after a caught error has been shown.
            return false;
        }

        public override bool IsValidData()
        {
            decimal decAmount = 0;

            try
            {
                // An empty or all-space amount skips both checks, and the method returns true.
                if (ltgAmount.TextBoxText.Trim().Length > 0)
                {
                    System.Globalization.NumberFormatInfo ni = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                    // NumberStyles.Currency with the current culture accepts a currency symbol,
                    // group separators, a sign and parentheses. Under en-US, "$1,250.50" gives
                    // 1250.50 and "(40)" gives -40. Text that will not parse throws, is shown by
                    // the generic catch and returns false.
                    decAmount = decimal.Parse(ltgAmount.TextBoxText.Trim(), System.Globalization.NumberStyles.Currency, ni);

                    // A zero amount such as "0.00" is rejected with the not-equal message, filled
                    // with the label text and "0".
                    if (decAmount == decimal.Zero)
                    {
                        string strErrorMessage = Utils.Globalization.GetMessage(Convert.ToInt16(ControlEnumerations.ClientExceptionName.MSG_NOT_EQUAL).ToString());
                        strErrorMessage = CustomMessage.Get(strErrorMessage, new string[] { ltgAmount.LabelText, "0" });
                        // Every colon is removed from the finished message, including any that
                        // comes from the label text.
                        strErrorMessage = strErrorMessage.Replace(":", "");
                        SetError(ltgAmount, strErrorMessage);
                        SetStatusBarMessage(strErrorMessage);
                        return false;
                    }

                    // Only the upper bound is checked. For example, 10000000000 fails and
                    // 9999999999.99 passes, while negative values of any size pass.
                    if (Convert.ToDouble(decAmount) > 9999999999.99)
                    {
                        // Any earlier error on the amount box is cleared before the new one is
                        // set.
                        ClearError(ltgAmount);
                        string strErrorMessage = Utils.Globalization.GetMessage(Convert.ToInt16(ControlEnumerations.ClientExceptionName.MSG_LESS_THAN).ToString());
                        strErrorMessage = CustomMessage.Get(strErrorMessage, new string[] { ltgAmount.LabelText, "9999999999.99" });
                        strErrorMessage = strErrorMessage.Replace(":", "");
                        SetError(ltgAmount, strErrorMessage);
                        SetStatusBarMessage(strErrorMessage);
                        return false;
                    }

                }
            }
            catch (FacadeException facEx)
            {
                MessageBox.Show(this
                    , facEx.Message
                    , this.Text 
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this
                    , CustomMessage.Get(ex , ErrorType.ProgrammingError)
                    , this.Text
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        #endregion

        #region Private Methods
        private void PrePopulateCombo()
        {
            // The returned table must have AdjReasonCode and AdjReasonID columns. If it lacks
            // them, the assignments below throw and PreLoadData reports the failure.
            DataTable dtbPopulate = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.ListAdjustmentReason(intCompanyID));
            DataRow drwNewRow = dtbPopulate.NewRow();
            drwNewRow["AdjReasonCode"] = "";
            drwNewRow["AdjReasonID"] = 0;
            // Inserting at index 0 a row with an empty code and ID 0 gives the list an empty first
            // choice, since AddBlankRow is false on the combo.
            dtbPopulate.Rows.InsertAt(drwNewRow, 0);
            dtbPopulate.AcceptChanges();

            lcgAdjReasonID.ComboBoxDisplayMember = "AdjReasonCode";
            lcgAdjReasonID.ComboBoxValueMember = "AdjReasonID";
            // Copy binds the combo to a separate table with the same schema and rows, including
            // the blank one.
            lcgAdjReasonID.ComboBoxDataSource = dtbPopulate.Copy();

        }

        #endregion

        #region Public Properties
        /// <summary>
        /// This and the three ID properties below are plain stores with no checks. FormLoad copies
        /// their current values into the first row, and any that was never set gives 0.
        /// </summary>
        public int UtilityDepositID
        {
            get { return this.intUtilityDepositID; }
            set { this.intUtilityDepositID = value; }
        }

        public int DepositID
        {
            get { return this.intDepositID; }
            set { this.intDepositID = value; }
        }
        public int CustomerID
        {
            get { return this.intCustomerID; }
            set { this.intCustomerID = value; }
        }
        public int ServiceLocationID
        {
            get { return this.intServiceLocationID; }
            set { this.intServiceLocationID = value; }
        }
        #endregion
    }
}
