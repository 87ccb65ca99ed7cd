/*
 * Shows one property's billing history in a read-only address box, a grid of bills, and a grid of
 * detail lines for the selected bill, with an optional date filter. PreLoadData sets the through
 * date, installs both grid table styles, then calls PopulatePropertyBillHistoryInfo. That method
 * asks the remote IPropertyUtils service for a three-table DataSet, names the tables, builds the
 * address text, and links bills to details with a DataRelation so the detail grid follows the bill
 * selection. PropertyID must be set before PreLoadData, because only the fetch reads it. The
 * filter checkbox and the Search button both trigger fresh fetches.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Property
{
    public class PropertyBillingHistory : NordabexBaseSetupForm
    {
        #region - Private fields -

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpProperty;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFilter;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPropertyBillHistory;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPropertyBillHistoryDetails;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox txtPropInfo;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdPropertyBillHistory;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdPropertyBillHistoryDetails;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkLimitDates;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFromDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpThroughDate;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Property key passed to every remote fetch; stays 0 if PropertyID is never set.
        /// </summary>
        private int intPropertyID;
        /// <summary>
        /// Reassigned by each fetch, and both grids are then rebound to the new set.
        /// </summary>
        private DataSet dtsPropertyInfo;

        #region - Constructor/Destructor -

        /// <summary>
        /// Initializes a new instance of the PropertyBillingHistory class.
        /// </summary>
        public PropertyBillingHistory() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region - Windows Form Designer generated code -
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpProperty = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.txtPropInfo = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.grpFilter = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkLimitDates = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpThroughDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpPropertyBillHistory = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdPropertyBillHistory = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpPropertyBillHistoryDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdPropertyBillHistoryDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpProperty.SuspendLayout();
            this.grpFilter.SuspendLayout();
            this.grpPropertyBillHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPropertyBillHistory)).BeginInit();
            this.grpPropertyBillHistoryDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPropertyBillHistoryDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(881, 437);
            this.btnClose.TabIndex = 150;
            // 
            // grpProperty
            // 
            this.grpProperty.Controls.Add(this.txtPropInfo);
            this.grpProperty.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpProperty.Location = new System.Drawing.Point(10, 20);
            this.grpProperty.Name = "grpProperty";
            this.grpProperty.Size = new System.Drawing.Size(318, 107);
            this.grpProperty.TabIndex = 154;
            this.grpProperty.TabStop = false;
            this.grpProperty.Tag = "grpProperty";
            // 
            // txtPropInfo
            // 
            this.txtPropInfo.Expression = "";
            this.txtPropInfo.IsMandatory = false;
            this.txtPropInfo.IsValid = true;
            this.txtPropInfo.IsValidated = false;
            this.txtPropInfo.Length = 0;
            this.txtPropInfo.Location = new System.Drawing.Point(10, 20);
            this.txtPropInfo.MessageKey = null;
            this.txtPropInfo.Multiline = true;
            this.txtPropInfo.Name = "txtPropInfo";
            this.txtPropInfo.ReadOnly = true;
            this.txtPropInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPropInfo.Size = new System.Drawing.Size(238, 64);
            this.txtPropInfo.TabIndex = 7;
            this.txtPropInfo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.A_N_Extended;
            this.txtPropInfo.ViewEnabled = false;
            // 
            // grpFilter
            // 
            this.grpFilter.Controls.Add(this.chkLimitDates);
            this.grpFilter.Controls.Add(this.ldpFromDate);
            this.grpFilter.Controls.Add(this.ldpThroughDate);
            this.grpFilter.Controls.Add(this.btnSearch);
            this.grpFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFilter.Location = new System.Drawing.Point(338, 20);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.Size = new System.Drawing.Size(618, 107);
            this.grpFilter.TabIndex = 152;
            this.grpFilter.TabStop = false;
            this.grpFilter.Tag = "grpFilter";
            this.grpFilter.Text = "Filter";
            // 
            // chkLimitDates
            // 
            this.chkLimitDates.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLimitDates.Location = new System.Drawing.Point(10, 20);
            this.chkLimitDates.Name = "chkLimitDates";
            this.chkLimitDates.Size = new System.Drawing.Size(120, 24);
            this.chkLimitDates.TabIndex = 5;
            this.chkLimitDates.Text = "Limit dates:";
            this.chkLimitDates.CheckedChanged += new System.EventHandler(this.chkLimitDates_CheckedChanged);
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.CompareWith = null;
            this.ldpFromDate.DatePickerCausesValidation = true;
            this.ldpFromDate.DatePickerEnabled = false;
            this.ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFromDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerWidth = 90;
            this.ldpFromDate.IsMandatory = false;
            this.ldpFromDate.IsRequired = false;
            this.ldpFromDate.LabelText = "From date:";
            this.ldpFromDate.LabelWidth = 57;
            this.ldpFromDate.Location = new System.Drawing.Point(10, 54);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFromDate.ShowUpDown = false;
            this.ldpFromDate.Size = new System.Drawing.Size(90, 36);
            this.ldpFromDate.TabIndex = 6;
            this.ldpFromDate.TabStop = false;
            this.ldpFromDate.ValueToCompare = null;
            // 
            // ldpThroughDate
            // 
            this.ldpThroughDate.CompareWith = null;
            this.ldpThroughDate.DatePickerCausesValidation = true;
            this.ldpThroughDate.DatePickerEnabled = false;
            this.ldpThroughDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpThroughDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpThroughDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpThroughDate.DatePickerValue = new System.DateTime(2006, 5, 15, 13, 32, 20, 809);
            this.ldpThroughDate.DatePickerWidth = 90;
            this.ldpThroughDate.IsMandatory = false;
            this.ldpThroughDate.IsRequired = false;
            this.ldpThroughDate.LabelText = "Through date:";
            this.ldpThroughDate.LabelWidth = 74;
            this.ldpThroughDate.Location = new System.Drawing.Point(110, 54);
            this.ldpThroughDate.Name = "ldpThroughDate";
            this.ldpThroughDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpThroughDate.ShowUpDown = false;
            this.ldpThroughDate.Size = new System.Drawing.Size(90, 36);
            this.ldpThroughDate.TabIndex = 6;
            this.ldpThroughDate.TabStop = false;
            this.ldpThroughDate.ValueToCompare = null;
            // 
            // btnSearch
            // 
            this.btnSearch.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Enabled = false;
            this.btnSearch.Image = null;
            this.btnSearch.Location = new System.Drawing.Point(210, 68);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.SelectNextWhenDisabled = true;
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 151;
            this.btnSearch.Tag = "btnSearch";
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grpPropertyBillHistory
            // 
            this.grpPropertyBillHistory.Controls.Add(this.grdPropertyBillHistory);
            this.grpPropertyBillHistory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPropertyBillHistory.Location = new System.Drawing.Point(10, 137);
            this.grpPropertyBillHistory.Name = "grpPropertyBillHistory";
            this.grpPropertyBillHistory.Size = new System.Drawing.Size(946, 140);
            this.grpPropertyBillHistory.TabIndex = 153;
            this.grpPropertyBillHistory.TabStop = false;
            this.grpPropertyBillHistory.Tag = "grpPropertyBillHistory";
            this.grpPropertyBillHistory.Text = "Property Bill History";
            // 
            // grdPropertyBillHistory
            // 
            this.grdPropertyBillHistory.CaptionVisible = false;
            this.grdPropertyBillHistory.DataMember = "";
            this.grdPropertyBillHistory.EnableMultipleSelection = false;
            this.grdPropertyBillHistory.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdPropertyBillHistory.HeaderKey = null;
            this.grdPropertyBillHistory.IsColumnResized = false;
            this.grdPropertyBillHistory.Location = new System.Drawing.Point(10, 20);
            this.grdPropertyBillHistory.Name = "grdPropertyBillHistory";
            this.grdPropertyBillHistory.Position = -1;
            this.grdPropertyBillHistory.PrimaryKey = null;
            this.grdPropertyBillHistory.ReadOnly = true;
            this.grdPropertyBillHistory.RowHeadersVisible = false;
            this.grdPropertyBillHistory.Size = new System.Drawing.Size(238, 110);
            this.grdPropertyBillHistory.TabIndex = 0;
            this.grdPropertyBillHistory.Tag = "grdPropertyBillHistory";
            this.grdPropertyBillHistory.WillNotifyStateChange = false;
            // 
            // grpPropertyBillHistoryDetails
            // 
            this.grpPropertyBillHistoryDetails.Controls.Add(this.grdPropertyBillHistoryDetails);
            this.grpPropertyBillHistoryDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPropertyBillHistoryDetails.Location = new System.Drawing.Point(10, 287);
            this.grpPropertyBillHistoryDetails.Name = "grpPropertyBillHistoryDetails";
            this.grpPropertyBillHistoryDetails.Size = new System.Drawing.Size(946, 140);
            this.grpPropertyBillHistoryDetails.TabIndex = 153;
            this.grpPropertyBillHistoryDetails.TabStop = false;
            this.grpPropertyBillHistoryDetails.Tag = "grpPropertyBillHistoryDetails";
            this.grpPropertyBillHistoryDetails.Text = "Property Bill History Details";
            // 
            // grdPropertyBillHistoryDetails
            // 
            this.grdPropertyBillHistoryDetails.CaptionVisible = false;
            this.grdPropertyBillHistoryDetails.DataMember = "";
            this.grdPropertyBillHistoryDetails.EnableMultipleSelection = false;
            this.grdPropertyBillHistoryDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdPropertyBillHistoryDetails.HeaderKey = null;
            this.grdPropertyBillHistoryDetails.IsColumnResized = false;
            this.grdPropertyBillHistoryDetails.Location = new System.Drawing.Point(10, 20);
            this.grdPropertyBillHistoryDetails.Name = "grdPropertyBillHistoryDetails";
            this.grdPropertyBillHistoryDetails.Position = -1;
            this.grdPropertyBillHistoryDetails.PrimaryKey = null;
            this.grdPropertyBillHistoryDetails.ReadOnly = true;
            this.grdPropertyBillHistoryDetails.RowHeadersVisible = false;
            this.grdPropertyBillHistoryDetails.Size = new System.Drawing.Size(926, 110);
            this.grdPropertyBillHistoryDetails.TabIndex = 0;
            this.grdPropertyBillHistoryDetails.Tag = "grdPropertyBillHistoryDetails";
            this.grdPropertyBillHistoryDetails.WillNotifyStateChange = false;
            // 
            // PropertyBillingHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(966, 465);
            this.Controls.Add(this.grpPropertyBillHistory);
            this.Controls.Add(this.grpFilter);
            this.Controls.Add(this.grpProperty);
            this.Controls.Add(this.grpPropertyBillHistoryDetails);
            this.Name = "PropertyBillingHistory";
            this.Tag = "PropertyBillHistory";
            this.Text = ResourceHolder.GetString("PropertyBillHistory");
            this.Controls.SetChildIndex(this.grpPropertyBillHistoryDetails, 0);
            this.Controls.SetChildIndex(this.grpProperty, 0);
            this.Controls.SetChildIndex(this.grpFilter, 0);
            this.Controls.SetChildIndex(this.grpPropertyBillHistory, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.grpProperty.ResumeLayout(false);
            this.grpProperty.PerformLayout();
            this.grpFilter.ResumeLayout(false);
            this.grpPropertyBillHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPropertyBillHistory)).EndInit();
            this.grpPropertyBillHistoryDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPropertyBillHistoryDetails)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The setter only stores the value; nothing reloads until the next fetch.
        /// </summary>
        public int PropertyID
        {
            get { return this.intPropertyID; }
            set
            {
                this.intPropertyID = value;
            }
        }

        /// <summary>
        /// Returns the fetch result, so false means the service call threw or returned no tables.
        /// </summary>
        public override bool PreLoadData()
        {
            // Set the Through Date to the current date
            this.ldpThroughDate.DatePickerValue = DateTime.Now;

            // Styles are added before binding; their mapping names must equal the table names
            // assigned in PopulatePropertyBillHistoryInfo, or the grids fall back to default
            // columns.
            this.ApplyBillHistoryGridStyles();
            this.ApplyBillHistoryDetailGridStyles();

            return this.PopulatePropertyBillHistoryInfo();
        }

        /// <summary>
        /// Retrieves the Property info and populates the bill history grids with it
        /// </summary>
        private bool PopulatePropertyBillHistoryInfo()
        {
            try
            {
                // Both dates are sent even when the box is unchecked, together with the checkbox
                // state as the last argument.
                this.dtsPropertyInfo = RemoteObjects.Invoke<IPropertyUtils, DataSet>(objPropertyUtils => objPropertyUtils.GetPropertyBillHistoryInfo(this.intPropertyID,
                                                                                                                                                    this.ldpFromDate.DatePickerValue,
                                                                                                                                                    this.ldpThroughDate.DatePickerValue,
                                                                                                                                                    this.chkLimitDates.Checked));

                // Past this check the code expects at least three tables and one row in the first;
                // otherwise an indexer throws and the general catch below reports it as an error.
                if (dtsPropertyInfo.Tables.Count > 0)
                {
                    // These names are what the table styles map to and what the binding paths
                    // below refer to, so all three places must change together.
                    this.dtsPropertyInfo.Tables[0].TableName = "PropertyInfo";
                    this.dtsPropertyInfo.Tables[1].TableName = "PropertyBillHistory";
                    this.dtsPropertyInfo.Tables[2].TableName = "PropertyBillHistoryDetails";

                    // Setting Property Info
                    StringBuilder sbPropInfo = new StringBuilder();
                    // Each blank or DBNull field is skipped, since DBNull.ToString() is empty. For
                    // example, name "Oak Court", empty street and Address1 "12 Main" give "Oak
                    // Court", a newline, "12 Main".
                    this.AppendToBuilder(sbPropInfo, this.dtsPropertyInfo.Tables[0].Rows[0]["PropertyName"]);
                    this.AppendToBuilder(sbPropInfo, this.dtsPropertyInfo.Tables[0].Rows[0]["StreetName"]);
                    this.AppendToBuilder(sbPropInfo, this.dtsPropertyInfo.Tables[0].Rows[0]["Address1"]);
                    this.AppendToBuilder(sbPropInfo, this.dtsPropertyInfo.Tables[0].Rows[0]["Address2"]);
                    this.AppendToBuilder(sbPropInfo, this.dtsPropertyInfo.Tables[0].Rows[0]["CityStateZip"]);
                    this.AppendToBuilder(sbPropInfo, this.dtsPropertyInfo.Tables[0].Rows[0]["CountryName"]);
                    this.txtPropInfo.Text = sbPropInfo.ToString();

                    // Making the bill ID the key means duplicate bill IDs from the service throw
                    // here.
                    this.dtsPropertyInfo.Tables[1].PrimaryKey = new DataColumn[] { dtsPropertyInfo.Tables[1].Columns["PropertyBillHistoryID"] };

                    // With constraints on by default, adding this relation throws if a detail row
                    // carries a bill ID not present in the bill table.
                    DataRelation billHistoryDetailREL = new DataRelation("BillHistoryDetail",
                                                                          dtsPropertyInfo.Tables[1].Columns["PropertyBillHistoryID"],
                                                                          dtsPropertyInfo.Tables[2].Columns["PropertyBillHistoryID"]);
                    dtsPropertyInfo.Relations.Add(billHistoryDetailREL);

                    // Binding the detail grid through the relation path
                    // "PropertyBillHistory.BillHistoryDetail" makes it show only the children of
                    // the bill row currently selected in the master grid.
                    this.grdPropertyBillHistory.SetDataBinding(this.dtsPropertyInfo, "PropertyBillHistory");
                    this.grdPropertyBillHistoryDetails.SetDataBinding(this.dtsPropertyInfo, "PropertyBillHistory.BillHistoryDetail");

                    return true;
                }
            }
            catch (FacadeException fe)
            {
                // Service-layer errors show their own message; any other exception is formatted by
                // CustomMessage.Get in the next handler.
                MessageBox.Show(this,
                                fe.Message,
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                             CustomMessage.Get(ex, Enumerations.ErrorType.Form),
                                             this.Text,
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Error);
            }

            // Reached after any caught exception or when the service returned no tables.
            return false;
        }

        /// <summary>
        /// Adds value to the builder only when its text is non-blank, putting Environment.NewLine
        /// before every value except the first, so the result has no leading or trailing line
        /// break.
        /// </summary>
        private void AppendToBuilder(StringBuilder sbPropInfo, object value)
        {
            if (value != null && value.ToString().Trim().Length > 0)
            {
                if (sbPropInfo.Length > 0)
                {
                    sbPropInfo.AppendFormat("{0}{1}", Environment.NewLine, value);
                }
                else
                    sbPropInfo.Append(value);
            }
        }

        /// <summary>
        /// Checking the box only enables the filter inputs and waits for Search; unchecking
        /// disables them and reloads at once, so the grids never stay filtered while the filter
        /// looks off.
        /// </summary>
        private void chkLimitDates_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the Search button when the user enable the filter
            if (this.chkLimitDates.Checked)
            {
                // The designer creates both pickers and the Search button disabled, so this is the
                // only place they become usable.
                this.ldpFromDate.DatePickerEnabled = true;
                this.ldpThroughDate.DatePickerEnabled = true;
                this.btnSearch.Enabled = true;
            }
            else
            {
                this.ldpFromDate.DatePickerEnabled = false;
                this.ldpThroughDate.DatePickerEnabled = false;
                this.btnSearch.Enabled = false;
                this.PopulatePropertyBillHistoryInfo();
            }
        }

        /// <summary>
        /// The bill grid shows just the bill date column. The style is keyed by table name, so it
        /// applies only once the table is named "PropertyBillHistory".
        /// </summary>
        private void ApplyBillHistoryGridStyles()
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = "PropertyBillHistory";
            tableStyle.ReadOnly = true;
            tableStyle.RowHeadersVisible = false;

            DataGridDateTimeColumn colBillDate = new DataGridDateTimeColumn();
            colBillDate.MappingName = "BillDate";
            colBillDate.Width = 234;
            colBillDate.DataAlignment = HorizontalAlignment.Center;
            colBillDate.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colBillDate);

            // A table style collection refuses a second style with the same mapping name, so the
            // style is added only when the grid has none yet.
            if (this.grdPropertyBillHistory.TableStyles.Count <= 0)
                this.grdPropertyBillHistory.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// Defines eleven read-only detail columns, using date, currency, decimal and checkbox
        /// column types. Each MappingName must match a column name returned by the service for that
        /// column to be shown.
        /// </summary>
        private void ApplyBillHistoryDetailGridStyles()
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = "PropertyBillHistoryDetails";
            tableStyle.ReadOnly = true;
            tableStyle.RowHeadersVisible = false;

            DataGridStringColumn colService = new DataGridStringColumn();
            colService.MappingName = "Service";
            colService.Width = 90;
            colService.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colService);

            DataGridDateTimeColumn colPropertyStartDate = new DataGridDateTimeColumn();
            colPropertyStartDate.MappingName = "PropertyStartDate";
            colPropertyStartDate.Width = 70;
            colPropertyStartDate.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colPropertyStartDate);

            DataGridDateTimeColumn colPropertyEndDate = new DataGridDateTimeColumn();
            colPropertyEndDate.MappingName = "PropertyEndDate";
            colPropertyEndDate.Width = 70;
            colPropertyEndDate.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colPropertyEndDate);

            DataGridStringColumn colAllocationType = new DataGridStringColumn();
            colAllocationType.MappingName = "AllocationType";
            colAllocationType.Width = 88;
            colAllocationType.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colAllocationType);

            DataGridCurrencyColumn colActualAmount = new DataGridCurrencyColumn();
            colActualAmount.MappingName = "ActualAmount";
            colActualAmount.Width = 90;
            colActualAmount.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colActualAmount);

            DataGridDecimalColumn colActualUsage = new DataGridDecimalColumn();
            colActualUsage.MappingName = "ActualUsage";
            colActualUsage.Width = 88;
            colActualUsage.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colActualUsage);

            DataGridCurrencyColumn colBilledAmount = new DataGridCurrencyColumn();
            colBilledAmount.MappingName = "BilledAmount";
            colBilledAmount.Width = 90;
            colBilledAmount.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colBilledAmount);

            DataGridDecimalColumn colBilledUsage = new DataGridDecimalColumn();
            colBilledUsage.MappingName = "BilledUsage";
            colBilledUsage.Width = 90;
            colBilledUsage.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colBilledUsage);

            DataGridDecimalColumn colAllocation = new DataGridDecimalColumn();
            colAllocation.MappingName = "Allocation";
            colAllocation.Width = 86;
            colAllocation.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colAllocation);

            DataGridDecimalColumn colCommonArea = new DataGridDecimalColumn();
            colCommonArea.MappingName = "CommonArea";
            colCommonArea.Width = 70;
            colCommonArea.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colCommonArea);

            DataGridCheckBoxColumn colIncludeVacantUnits = new DataGridCheckBoxColumn();
            colIncludeVacantUnits.MappingName = "IncludeVacantUnits";
            colIncludeVacantUnits.Width = 90;
            colIncludeVacantUnits.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colIncludeVacantUnits);

            // Same guard as the bill grid: only the first call adds the style.
            if (this.grdPropertyBillHistoryDetails.TableStyles.Count <= 0)
                this.grdPropertyBillHistoryDetails.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// Reloads using the current picker values; the button is enabled only while the
        /// limit-dates box is checked.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.PopulatePropertyBillHistoryInfo();
        }
    }
}
