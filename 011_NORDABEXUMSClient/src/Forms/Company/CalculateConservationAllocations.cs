/*
 * Lets a user pick an allocation type, an action and from, to and history-from dates on top of the
 * inherited limit options, then submits them as one XML request to the server-side conservation
 * allocation process. PreLoadData must run first: it loads the limit options, fills both combos,
 * hooks the limit-option change event so allocation types are requested again with the new filter,
 * and builds the three request tables. Process copies the controls into those tables through
 * GetDetails, merges them with the limit options into a dataset named Where, and sends its XML.
 * The remaining overrides report on a running process by its ID: its record count, its status and,
 * at the end, the first error or a success message.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Common = NORDABEX.UMS.Client.Common;
using System.Diagnostics.CodeAnalysis;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
namespace NORDABEX.UMS.Client.Forms.Company
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    /// Inherits the limit-option groups (location, customer, routes, cycles, communities, bill
    /// group, code filters), the progress bar and the Clear and Close buttons from
    /// BaseLimitOptions. InitializeComponent only adjusts those and adds the Criteria and Action
    /// groups.
    /// </summary>
    public class CalculateConservationAllocations : BaseLimitOptions
    {
        DataSet dtsDataSource = new DataSet();
        DataSet dsLimitOption = new DataSet();
        DataSet dsCodeFilter = new DataSet();
        /// <summary>
        /// Rows shown in the Allocation Type combo. PrePopulateAllocationType fetches them again
        /// whenever the limit options change.
        /// </summary>
        private DataTable dtbConservationAllocationType;
        /// <summary>
        /// Source for the Action combo, built locally with an int ActionID. It is separate from
        /// dtbAction, which carries the chosen value to the server as a string.
        /// </summary>
        private DataTable dtbActions;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAllocationType;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAction;
        private UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
        private UMS.FWK.UI.GroupBox.NordabexGroupBox grpCalculationCriteria;
        private UMS.FWK.UI.GroupBox.NordabexGroupBox grpAction;
        private System.ComponentModel.IContainer components = null;
        #region Data Declaration
        /// <summary>
        /// Request tables created once in CreateTables and cleared and refilled by GetDetails on
        /// each Process call. Their table names (AllocationType, Action, Date) become the element
        /// names in the XML sent to the server.
        /// </summary>
        DataTable dtbAllocationTypeDet;
        DataTable dtbAction;
        DataTable dtbDates;
        #endregion

        #region Designer Generated Code
        /// <summary>
        /// dtpFromDate is compared with dtpToDate and dtpHistoryFrom with dtpFromDate, both with
        /// LessThanEqual, giving the order history-from ≤ from ≤ to. All three start at today.
        /// </summary>
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpToDate;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpFromDate;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpHistoryFrom;
        private UMS.FWK.UI.DateTimePicker.NordabexDatePicker NordabexDatePicker;
        private UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private UMS.FWK.UI.Label.NordabexLabel lblMandatory;
       #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public CalculateConservationAllocations()
        {
            // Builds and lays out the controls. The two combos stay empty until PreLoadData binds
            // them.
            InitializeComponent();
        }
        /// <summary>
        /// Dispose method for the Component container
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer's component container. The base class
            // is disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Designer generated method
        /// <summary>
        /// Method For Initialize the Windows Controls
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCalculationCriteria = new UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dtpToDate = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.dtpFromDate = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgAllocationType = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpAction = new UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnProcess = new UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgAction = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.dtpHistoryFrom = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.NordabexDatePicker = new UMS.FWK.UI.DateTimePicker.NordabexDatePicker(this.components);
            this.NordabexLabel = new UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpCalculationCriteria.SuspendLayout();
            this.grpAction.SuspendLayout();
            this.dtpHistoryFrom.SuspendLayout();
            this.SuspendLayout();
            // 
            // ltgLocation
            // 
            this.ltgLocation.Tag = "ltgLocation";
            // 
            // ltgCustomer
            // 
            this.ltgCustomer.Location = new System.Drawing.Point(10, 66);
            this.ltgCustomer.Tag = "ltgCustomer";
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.Tag = "ltgBillGroup";
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            this.btnSelectRoutes.UseVisualStyleBackColor = false;
            // 
            // pbrProcess
            // 
            this.pbrProcess.TabIndex = 600;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(586, 428);
            this.btnClose.TabIndex = 500;
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // grpCalculationCriteria
            // 
            this.grpCalculationCriteria.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCalculationCriteria.Controls.Add(this.dtpHistoryFrom);
            this.grpCalculationCriteria.Controls.Add(this.dtpToDate);
            this.grpCalculationCriteria.Controls.Add(this.dtpFromDate);
            this.grpCalculationCriteria.Controls.Add(this.lcgAllocationType);
            this.grpCalculationCriteria.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCalculationCriteria.Location = new System.Drawing.Point(368, 10);
            this.grpCalculationCriteria.Name = "grpCalculationCriteria";
            this.grpCalculationCriteria.Size = new System.Drawing.Size(298, 154);
            this.grpCalculationCriteria.TabIndex = 200;
            this.grpCalculationCriteria.TabStop = false;
            this.grpCalculationCriteria.Tag = "grpCalculationCriteria";
            this.grpCalculationCriteria.Text = "Criteria";
            // 
            // dtpToDate
            // 
            this.dtpToDate.CompareWith = null;
            this.dtpToDate.DatePickerCausesValidation = true;
            this.dtpToDate.DatePickerEnabled = true;
            this.dtpToDate.DatePickerFormat = DateTimePickerFormat.Short;
            this.dtpToDate.DatePickerMaxDate = new DateTime(2079, 01, 01);
            this.dtpToDate.DatePickerMinDate = new DateTime(1900, 01, 01);
            this.dtpToDate.DatePickerValue = DateTime.Today;
            this.dtpToDate.DatePickerWidth = 130;
            this.dtpToDate.IsMandatory = false;
            this.dtpToDate.IsRequired = false;
            this.dtpToDate.LabelText = "To date:";
            this.dtpToDate.LabelWidth = 47;
            this.dtpToDate.Location = new System.Drawing.Point(158, 67);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Operator = UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.dtpToDate.ShowUpDown = false;
            this.dtpToDate.Size = new System.Drawing.Size(130, 36);
            this.dtpToDate.TabIndex = 222;
            this.dtpToDate.Tag = "dtpToDate";
            this.dtpToDate.ValueToCompare = null;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CompareWith = this.dtpToDate;
            this.dtpFromDate.DatePickerCausesValidation = true;
            this.dtpFromDate.DatePickerEnabled = true;
            this.dtpFromDate.DatePickerFormat = DateTimePickerFormat.Short;
            this.dtpFromDate.DatePickerMaxDate = new DateTime(2079, 01, 01);
            this.dtpFromDate.DatePickerMinDate = new DateTime(1900, 01, 01);
            this.dtpFromDate.DatePickerValue = DateTime.Today;
            this.dtpFromDate.DatePickerWidth = 130;
            this.dtpFromDate.IsMandatory = false;
            this.dtpFromDate.IsRequired = false;
            this.dtpFromDate.LabelText = "From date:";
            this.dtpFromDate.LabelWidth = 57;
            this.dtpFromDate.Location = new System.Drawing.Point(10, 67);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Operator = UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.dtpFromDate.ShowUpDown = false;
            this.dtpFromDate.Size = new System.Drawing.Size(130, 36);
            this.dtpFromDate.TabIndex = 221;
            this.dtpFromDate.Tag = "dtpFromDate";
            this.dtpFromDate.ValueToCompare = null;
            // 
            // lcgAllocationType
            // 
            this.lcgAllocationType.AddBlankRow = false;
            this.lcgAllocationType.ComboBoxCausesValidation = true;
            this.lcgAllocationType.ComboBoxDataSource = null;
            this.lcgAllocationType.ComboBoxDescriptionMember = "";
            this.lcgAllocationType.ComboBoxDisplayMember = "";
            this.lcgAllocationType.ComboBoxEnabled = true;
            this.lcgAllocationType.ComboBoxItemHeight = 13;
            this.lcgAllocationType.ComboBoxMaxDropDownItems = 8;
            this.lcgAllocationType.ComboBoxMaxLength = 0;
            this.lcgAllocationType.ComboBoxSelectedIndex = -1;
            this.lcgAllocationType.ComboBoxSelectedItem = null;
            this.lcgAllocationType.ComboBoxSelectedText = "";
            this.lcgAllocationType.ComboBoxSelectedValue = null;
            this.lcgAllocationType.ComboBoxShowDescription = false;
            this.lcgAllocationType.ComboBoxSorted = false;
            this.lcgAllocationType.ComboBoxTabIndex = 1;
            this.lcgAllocationType.ComboBoxText = "";
            this.lcgAllocationType.ComboBoxValueMember = "";
            this.lcgAllocationType.ComboBoxWidth = 278;
            this.lcgAllocationType.IsMandatory = true;
            this.lcgAllocationType.IsRequired = false;
            this.lcgAllocationType.LabelAlign = UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgAllocationType.LabelTabIndex = 0;
            this.lcgAllocationType.LabelText = "Allocation Type:";
            this.lcgAllocationType.LabelWidth = 83;
            this.lcgAllocationType.Location = new System.Drawing.Point(10, 20);
            this.lcgAllocationType.Name = "lcgAllocationType";
            this.lcgAllocationType.Size = new System.Drawing.Size(278, 37);
            this.lcgAllocationType.TabIndex = 210;
            this.lcgAllocationType.Tag = "lcgAllocationType";
            this.lcgAllocationType.ViewEnabled = false;
            // 
            // grpAction
            // 
            this.grpAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAction.Controls.Add(this.btnProcess);
            this.grpAction.Controls.Add(this.lcgAction);
            this.grpAction.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAction.Location = new System.Drawing.Point(368, 170);
            this.grpAction.Name = "grpAction";
            this.grpAction.Size = new System.Drawing.Size(298, 100);
            this.grpAction.TabIndex = 230;
            this.grpAction.TabStop = false;
            this.grpAction.Tag = "grpAction";
            this.grpAction.Text = "Action";
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnProcess.ForeColor = System.Drawing.Color.Yellow;
            this.btnProcess.Location = new System.Drawing.Point(112, 68);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 250;
            this.btnProcess.Tag = "btnProcess";
            this.btnProcess.Text = "Process";
            // 
            // lcgAction
            // 
            this.lcgAction.AddBlankRow = false;
            this.lcgAction.ComboBoxCausesValidation = true;
            this.lcgAction.ComboBoxDataSource = null;
            this.lcgAction.ComboBoxDescriptionMember = "";
            this.lcgAction.ComboBoxDisplayMember = "";
            this.lcgAction.ComboBoxEnabled = true;
            this.lcgAction.ComboBoxItemHeight = 13;
            this.lcgAction.ComboBoxMaxDropDownItems = 8;
            this.lcgAction.ComboBoxMaxLength = 0;
            this.lcgAction.ComboBoxSelectedIndex = -1;
            this.lcgAction.ComboBoxSelectedItem = null;
            this.lcgAction.ComboBoxSelectedText = "";
            this.lcgAction.ComboBoxSelectedValue = null;
            this.lcgAction.ComboBoxShowDescription = false;
            this.lcgAction.ComboBoxSorted = false;
            this.lcgAction.ComboBoxTabIndex = 1;
            this.lcgAction.ComboBoxText = "";
            this.lcgAction.ComboBoxValueMember = "";
            this.lcgAction.ComboBoxWidth = 278;
            this.lcgAction.IsMandatory = true;
            this.lcgAction.IsRequired = false;
            this.lcgAction.LabelAlign = UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgAction.LabelTabIndex = 0;
            this.lcgAction.LabelText = "Action:";
            this.lcgAction.LabelWidth = 40;
            this.lcgAction.Location = new System.Drawing.Point(10, 20);
            this.lcgAction.Name = "lcgAction";
            this.lcgAction.Size = new System.Drawing.Size(278, 37);
            this.lcgAction.TabIndex = 240;
            this.lcgAction.Tag = "lcgAction";
            this.lcgAction.ViewEnabled = false;
            // 
            // dtpHistoryFrom
            // 
            this.dtpHistoryFrom.CompareWith = this.dtpFromDate;
            this.dtpHistoryFrom.DatePickerCausesValidation = true;
            this.dtpHistoryFrom.DatePickerEnabled = true;
            this.dtpHistoryFrom.DatePickerFormat = DateTimePickerFormat.Short;
            this.dtpHistoryFrom.DatePickerMaxDate = new DateTime(2079, 01, 01);
            this.dtpHistoryFrom.DatePickerMinDate = new DateTime(1900, 01, 01);
            this.dtpHistoryFrom.DatePickerValue = DateTime.Today;
            this.dtpHistoryFrom.DatePickerWidth = 130;
            this.dtpHistoryFrom.IsMandatory = false;
            this.dtpHistoryFrom.IsRequired = false;
            this.dtpHistoryFrom.LabelText = "History From:";
            this.dtpHistoryFrom.LabelWidth = 68;
            this.dtpHistoryFrom.Location = new System.Drawing.Point(11, 111);
            this.dtpHistoryFrom.Name = "dtpHistoryFrom";
            this.dtpHistoryFrom.Operator = UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.dtpHistoryFrom.ShowUpDown = false;
            this.dtpHistoryFrom.Size = new System.Drawing.Size(130, 36);
            this.dtpHistoryFrom.TabIndex = 223;
            this.dtpHistoryFrom.Tag = "dtpHistoryFrom";
            this.dtpHistoryFrom.ValueToCompare = null;
            // 
            // NordabexDatePicker
            // 
            this.NordabexDatePicker.CompareWith = this.dtpToDate;
            this.NordabexDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.NordabexDatePicker.IsMandatory = false;
            this.NordabexDatePicker.IsValid = true;
            this.NordabexDatePicker.Location = new System.Drawing.Point(0, 16);
            this.NordabexDatePicker.MaxDate = new DateTime(2079, 01, 01);
            this.NordabexDatePicker.MessageKey = null;
            this.NordabexDatePicker.MinDate = new DateTime(1900, 01, 01);
            this.NordabexDatePicker.Name = "NordabexDatePicker";
            this.NordabexDatePicker.Operator = UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.NordabexDatePicker.Size = new System.Drawing.Size(130, 20);
            this.NordabexDatePicker.TabIndex = 2;
            this.NordabexDatePicker.Value = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.NordabexDatePicker.ValueToCompare = null;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(57, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "From date:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            this.lblMandatory.Visible = false;
            // 
            // CalculateConservationAllocations
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(687, 458);
            this.Controls.Add(this.grpAction);
            this.Controls.Add(this.grpCalculationCriteria);
            this.Name = "CalculateConservationAllocations";
            this.ProcessButton = this.btnProcess;
            this.Tag = "CalculateConservationAllocations";
            this.Text = "Calculate Conservation Allocations";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpCalculationCriteria, 0);
            this.Controls.SetChildIndex(this.grpAction, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpCalculationCriteria.ResumeLayout(false);
            this.grpAction.ResumeLayout(false);
            this.dtpHistoryFrom.ResumeLayout(false);
            this.dtpHistoryFrom.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Method to PrePopulate Data
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "NORDABEX.WinForms.Common.CustomMessage.Get(System.Exception,NORDABEX.WinForms.Utils.Enumerations.ErrorType)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        public override bool PreLoadData()
        {
            // Any failure in the remote calls or table setup is shown in a message box and becomes
            // a false return instead of an exception. A FacadeException shows its own message;
            // anything else goes through CustomMessage as an unexpected error.
            try
            {
                // The limit options must be loaded before PrePopulateAllocationType, because that
                // method reads them through GetLimitOptions to filter the allocation types.
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(c => c.PrePopulateLimitOptions(Common.NORDABEXInit.CompanyID)));
                // After each limit option change, the allocation type list is requested again with
                // the new filter.
                LimitOptionChanged += new LimitOptionChangedHandler(CalculationCoservation_LimitOptionChanged);
                PrePopulateAllocationType();
                // Process needs these tables, so it must not run before a successful PreLoadData.
                CreateTables();
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Unexpected), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        private void PrePopulateAllocationType()
        {
            // The current limit options are serialized to XML and passed as the filter. The result
            // is bound with AllocationType as the shown text and AllocationTypeID as the value.
            dtbConservationAllocationType = RemoteObjects.Invoke<ICompanyUtils, DataTable>(c => c.GetDistinctConservationAllocationTypes(base.GetLimitOptions(true).GetXml()));
            lcgAllocationType.Bind(dtbConservationAllocationType, "AllocationType", "AllocationTypeID");

            // A new Action table is built on every call, including every limit option change, so
            // the combo is rebound to a fresh one-row source each time.
            dtbActions = new DataTable("Action");
            dtbActions.Columns.Add("ActionID", typeof(int));
            dtbActions.Columns.Add("Action", typeof(string));
            DataRow dr = dtbActions.NewRow();
            // Calculate with ID 1 is the only action offered. GetDetails passes this ID on as the
            // ActionID.
            dr["ActionID"] = Convert.ToInt32(1);
            dr["Action"] = "Calculate";
            dtbActions.Rows.Add(dr);
            lcgAction.Bind(dtbActions, "Action", "ActionID");
        }
        /// <overloads>Process</overloads>
        /// <summary>
        /// Method To Calculate Conservation Allocations
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "NORDABEX.WinForms.Common.CustomMessage.Get(System.Exception,NORDABEX.WinForms.Utils.Enumerations.ErrorType)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        public override int Process()
        {
            base.Commit();
            // The limit options are read after base.Commit and before the controls are copied into
            // the request tables.
            DataSet dtsWhere = base.GetLimitOptions(true);
            // Renaming the dataset makes Where the root element of the XML sent to the server.
            dtsWhere.DataSetName = "Where";
            GetDetails();
            #region UserAltered
            // Rows exist to stamp only when an allocation type was chosen. With none, the loop is
            // skipped and the table goes out empty.
            if (dtbAllocationTypeDet.Rows.Count > 0)
            {
                // The column is added without a type, so it is a string column and the integer
                // user ID is stored as text. The Contains check stops a later Process call, which
                // reuses the same table, from adding the column twice.
                if (!dtbAllocationTypeDet.Columns.Contains("UserAltered"))
                {
                    dtbAllocationTypeDet.Columns.Add("UserAltered");
                }
                for (int i = 0; i <= dtbAllocationTypeDet.Rows.Count - 1; i++)
                {
                    dtbAllocationTypeDet.Rows[i]["UserAltered"] = Common.NORDABEXInit.UserIDNo;
                }
            }
            #endregion
            // The request tables are attached only long enough to produce the XML and then
            // detached. A DataTable can belong to just one DataSet, and the next Process call adds
            // them again.
            dtsWhere.Tables.Add(dtbAllocationTypeDet);
            dtsWhere.Tables.Add(dtbAction);
            dtsWhere.Tables.Add(dtbDates);
            
            string strXML = "";
            strXML = dtsWhere.GetXml();
            dtsWhere.Tables.Remove(dtbAllocationTypeDet);
            dtsWhere.Tables.Remove(dtbAction);
            dtsWhere.Tables.Remove(dtbDates);
            // The server call receives the complete XML, and its integer result is what Process
            // returns.
            return RemoteObjects.Invoke<IProcess, int>(c => c.ProcessConservationAllocation(strXML));
        }

        protected override int GetTotalRecords(int processID)
        {
            // Forwards the process ID to the server with 0 as the first argument and returns the
            // count unchanged. QueryStatus below uses the same pattern for the status.
            return RemoteObjects.Invoke<IProcess, int>(c => c.TotalRecords(0, processID));
        }

        protected override int QueryStatus(int processID)
        {
            return RemoteObjects.Invoke<IProcess, int>(c => c.QueryStatus(0, processID));
        }
        /// <summary>
        ///Method for  Process Completed
        /// </summary>
        /// <param name="processID"></param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "NORDABEX.WinForms.Common.CustomMessage.Get(System.Exception,NORDABEX.WinForms.Utils.Enumerations.ErrorType)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.MessageBox.Show(System.Windows.Forms.IWin32Window,System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon)")]
        protected override void OnProcessComplete(int processID)
        {
            DataTable dtbParameters = new DataTable();
            // Error records are looked up by the current session and the process ID.
            dtbParameters = RemoteObjects.Invoke<IProcess, DataTable>(c => c.GetProcessErrorRecords(Common.NORDABEXInit.SessionID, processID));
            #region Error Handling
            // A null result and an empty one both count as success. When there are errors, only
            // the first row's ErrorMessage is shown and the success message is skipped.
            if (dtbParameters != null && dtbParameters.Rows.Count > 0)
            {                
                MessageBox.Show(this, dtbParameters.Rows[0]["ErrorMessage"].ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion
            MessageBox.Show(this, "Conservation Allocation(s) created successfully.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        #region CreateTables
        /// <summary>
        /// Method to CreateTables for the datasource to be passed to the server process
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "DataTable.Columns.Add(System.String,System.Type)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "DataTable.Columns.Add(System.String)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "DataTable.Columns.Add(System.String)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "DataTable.Columns.Add(System.String,System.Type)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "DataTable.Columns.Add(System.String)")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "DataTable.Columns.Add(System.String)")]
        private void CreateTables()
        {
            // AllocationTypeID and ActionID are strings here, unlike the combo sources, so the
            // selected values travel as text.
            dtbAllocationTypeDet = new DataTable("AllocationType");
            dtbAllocationTypeDet.Columns.Add("AllocationTypeID", typeof(string));

            dtbAction = new DataTable("Action");
            dtbAction.Columns.Add("ActionID", typeof(string));

            // One table holds all three date columns, but GetDetails puts each date on its own
            // row.
            dtbDates = new DataTable("Date");
            dtbDates.Columns.Add("FromDate", typeof(DateTime));
            dtbDates.Columns.Add("ToDate", typeof(DateTime));
            dtbDates.Columns.Add("HistoryFromDate", typeof(DateTime));
        }
        #endregion

        #region ClearDataTable
        /// <summary>
        /// Method to Clear DataTables 
        /// </summary>
        private void ClearTables()
        {
            // Clear removes rows but keeps the columns, including UserAltered once Process has
            // added it.
            dtbAllocationTypeDet.Clear();
            dtbAction.Clear();
            dtbDates.Clear();
        }
        #endregion
        #region GetDetails
        /// <summary>
        /// Method to fetch Data from ControlGroup
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Data.DataTable.NewRow()")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Data.DataTable.NewRow()")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Data.DataTable.NewRow()")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Data.DataRowCollection.Add(System.Object[])")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Data.DataRowCollection.Add(System.Object[])")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Data.DataRowCollection.Add(System.Object[])")]
        private void GetDetails()
        {
            ClearTables();

            // Empty combo text means nothing is selected. In that case the table gets no row at
            // all rather than a row with a null value.
            if (lcgAllocationType.ComboBoxText != "")
            {
                DataRow dr = dtbAllocationTypeDet.NewRow();
                dr["AllocationTypeID"] = lcgAllocationType.ComboBoxSelectedValue;
                dtbAllocationTypeDet.Rows.Add(dr);
            }
            if (lcgAction.ComboBoxText != "")
            {
                DataRow dr = dtbAction.NewRow();
                dr["ActionID"] = lcgAction.ComboBoxSelectedValue;
                dtbAction.Rows.Add(dr);
            }
            // Each date gets its own row, with the other two columns left DBNull, and GetXml
            // leaves null columns out. The XML therefore holds three Date elements with one child
            // each: FromDate in the first, ToDate in the second, HistoryFromDate in the third.
            DataRow dr1 = dtbDates.NewRow();
            dr1["FromDate"] = dtpFromDate.DatePickerValue;
            dtbDates.Rows.Add(dr1);
            DataRow dr2 = dtbDates.NewRow();
            dr2["ToDate"] = dtpToDate.DatePickerValue;
            dtbDates.Rows.Add(dr2);
            DataRow dr3 = dtbDates.NewRow();
            dr3["HistoryFromDate"] = dtpHistoryFrom.DatePickerValue;
            dtbDates.Rows.Add(dr3);
        }
        #endregion
        private void CalculationCoservation_LimitOptionChanged(object sender, LimitOptionChangedEventArgs e)
        {
            // Refetches the allocation types with the changed limit options and rebuilds the
            // Action combo source.
            PrePopulateAllocationType();
        }
    }
}
