/*
 * Base window for transaction search screens. A filter combo decides which of three overlapping
 * inputs (free text, date picker or amount box) is shown, and the Search button validates the
 * amount box before calling the overridable Search. The grid's Add, Edit and Delete buttons, and
 * the Post button, route to overridable methods. A derived form sets Filters, CompanyID,
 * TransactionType and isSetupUnpostedAdjustment, calls PopulateFilterCombo and ApplyGridStyle,
 * then fills Transactions and calls PopulateTransactions from its Search. GetSearchXML turns the
 * current filter controls into the request text. isSetupUnpostedAdjustment changes the grid
 * columns and the FilterBy encoding, and can reveal Post.
 */
#region Using

using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;


using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.SDK.Common;

#endregion

namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    /// <summary>
    /// Summary description for NordabexBaseTranSetupForm.
    /// </summary>

    #region Class/Interface

    public class NordabexBaseTranSetupForm : NordabexBaseSetupForm
    {
        #region Data Elements

        #region Controls
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel3;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel4;
        /// <summary>
        /// Protected so derived forms can disable or click it; it is also the form's AcceptButton.
        /// </summary>
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;
        /// <summary>
        /// Hidden and disabled at design time; only ApplyGridStyle shows it and only
        /// PopulateTransactions enables it.
        /// </summary>
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPost;
        /// <summary>
        /// Its selection drives lcgFilter_ComboBoxSelectedIndexChanged, which toggles ltgFor,
        /// dtpFor and ltgForAmt, which all sit at the same location.
        /// </summary>
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFilter;
        protected NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGrid;
        protected NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearch;        
        /// <summary>
        /// Holds the search results; its DataSource must be a DataTable, because btnSearch_Click
        /// casts it to one when clearing rows.
        /// </summary>
        protected NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdTranDetails;

        /// <summary>
        /// The designer container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region General Data

        /// <summary>
        /// Backing store for Filters; PopulateFilterCombo binds it to lcgFilter.
        /// </summary>
        private DataTable dtbFilter;
        /// <summary>
        /// Backing store for Transactions; the filter handler clears it whenever the selection
        /// changes.
        /// </summary>
        private DataTable dtbTranRecord;
        /// <summary>
        /// Shown only when the filter value is "4", yet GetSearchXML writes its value into
        /// FilterDate on every search.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpFor;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel5;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel6;
        /// <summary>
        /// Free-text filter input; GetSearchXML reads it whenever the amount box is hidden or
        /// empty.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgFor;
        private int intCompanyID;
        private string strTranType;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel1;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel2;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel7;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel8;
        /// <summary>
        /// Amount filter input, shown for filter value "5"; its Visible flag decides how
        /// GetSearchXML builds FilterText.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgForAmt;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel9;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel10;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel11;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel12;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel13;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel nordabexLabel14;
        /// <summary>
        /// Set by a derived form before ApplyGridStyle and GetSearchXML run; it switches the grid
        /// layout, the FilterBy encoding and the Post button check.
        /// </summary>
        protected bool isSetupUnpostedAdjustment = false;
        /// <summary>
        /// Written only by CheckSecurity, which ApplyGridStyle calls only in unposted-adjustment
        /// mode, so it stays false in every other mode.
        /// </summary>
        private bool hasDeleteAuthority = false;

        #endregion

        #endregion
        #region Constructor and Destructor
        public NordabexBaseTranSetupForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Set the Default Button for the form.
            this.AcceptButton = this.btnSearch;
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not when disposing is
            // false during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSearch = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPost = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.nordabexLabel3 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel4 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.dtpFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexLabel5 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel6 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ltgForAmt = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.nordabexLabel9 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel10 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel11 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel12 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel13 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel14 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ltgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel7 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel8 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpGrid = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdTranDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpSearch.SuspendLayout();
            this.lcgFilter.SuspendLayout();
            this.dtpFor.SuspendLayout();
            this.ltgForAmt.SuspendLayout();
            this.ltgFor.SuspendLayout();
            this.grpGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(584, 345);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 60;
            this.btnClose.Tag = "btnClose";
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.lcgFilter);
            this.grpSearch.Controls.Add(this.dtpFor);
            this.grpSearch.Controls.Add(this.ltgForAmt);
            this.grpSearch.Controls.Add(this.ltgFor);
            this.grpSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearch.Location = new System.Drawing.Point(10, 10);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(649, 67);
            this.grpSearch.TabIndex = 0;
            this.grpSearch.TabStop = false;
            this.grpSearch.Tag = "grpSearchOption";
            this.grpSearch.Text = "Search";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(564, 34);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 30;
            this.btnSearch.Tag = "btnSearch";
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lcgFilter
            // 
            this.lcgFilter.AddBlankRow = true;
            this.lcgFilter.ComboBoxCausesValidation = true;
            this.lcgFilter.ComboBoxDataSource = null;
            this.lcgFilter.ComboBoxDisplayMember = "";
            this.lcgFilter.ComboBoxEnabled = true;
            this.lcgFilter.ComboBoxItemHeight = 13;
            this.lcgFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgFilter.ComboBoxMaxLength = 0;
            this.lcgFilter.ComboBoxSelectedIndex = -1;
            this.lcgFilter.ComboBoxSelectedItem = null;
            this.lcgFilter.ComboBoxSelectedText = "";
            this.lcgFilter.ComboBoxSelectedValue = null;
            this.lcgFilter.ComboBoxSorted = false;
            this.lcgFilter.ComboBoxTabIndex = 1;
            this.lcgFilter.ComboBoxText = "";
            this.lcgFilter.ComboBoxValueMember = "";
            this.lcgFilter.ComboBoxWidth = 278;
            this.lcgFilter.Controls.Add(this.nordabexLabel3);
            this.lcgFilter.Controls.Add(this.nordabexLabel4);
            this.lcgFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFilter.IsMandatory = false;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter:";
            this.lcgFilter.LabelWidth = 32;
            this.lcgFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.Size = new System.Drawing.Size(278, 37);
            this.lcgFilter.TabIndex = 10;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = false;
            this.lcgFilter.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFilter_ComboBoxSelectedIndexChanged);
            // 
            // nordabexLabel3
            // 
            this.nordabexLabel3.AutoSize = true;
            this.nordabexLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel3.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel3.Name = "nordabexLabel3";
            this.nordabexLabel3.Size = new System.Drawing.Size(32, 16);
            this.nordabexLabel3.TabIndex = 0;
            this.nordabexLabel3.Text = "Filter:";
            // 
            // nordabexLabel4
            // 
            this.nordabexLabel4.AutoSize = true;
            this.nordabexLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nordabexLabel4.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel4.Name = "nordabexLabel4";
            this.nordabexLabel4.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel4.TabIndex = 1;
            // 
            // dtpFor
            // 
            this.dtpFor.CompareWith = null;
            this.dtpFor.Controls.Add(this.nordabexLabel5);
            this.dtpFor.Controls.Add(this.nordabexLabel6);
            this.dtpFor.DatePickerCausesValidation = true;
            this.dtpFor.DatePickerEnabled = true;
            this.dtpFor.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFor.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpFor.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpFor.DatePickerValue = new System.DateTime(2004, 6, 15, 15, 50, 11, 403);
            this.dtpFor.DatePickerWidth = 256;
            this.dtpFor.IsMandatory = false;
            this.dtpFor.IsRequired = false;
            this.dtpFor.LabelText = "For:";
            this.dtpFor.LabelWidth = 24;
            this.dtpFor.Location = new System.Drawing.Point(298, 20);
            this.dtpFor.Name = "dtpFor";
            this.dtpFor.Operator = FWK.UI.ValidationCompareOperator.Equal;
            this.dtpFor.ShowUpDown = false;
            this.dtpFor.Size = new System.Drawing.Size(256, 36);
            this.dtpFor.TabIndex = 20;
            this.dtpFor.Tag = "ltgFor";
            this.dtpFor.ValueToCompare = null;
            this.dtpFor.Visible = false;
            // 
            // nordabexLabel5
            // 
            this.nordabexLabel5.AutoSize = true;
            this.nordabexLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel5.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel5.Name = "nordabexLabel5";
            this.nordabexLabel5.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel5.TabIndex = 0;
            // 
            // nordabexLabel6
            // 
            this.nordabexLabel6.AutoSize = true;
            this.nordabexLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nordabexLabel6.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel6.Name = "nordabexLabel6";
            this.nordabexLabel6.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel6.TabIndex = 1;
            // 
            // ltgForAmt
            // 
            this.ltgForAmt.AllowNegative = true;
            this.ltgForAmt.compareValidation = false;
            this.ltgForAmt.Controls.Add(this.nordabexLabel9);
            this.ltgForAmt.Controls.Add(this.nordabexLabel10);
            this.ltgForAmt.Controls.Add(this.nordabexLabel11);
            this.ltgForAmt.Controls.Add(this.nordabexLabel12);
            this.ltgForAmt.Controls.Add(this.nordabexLabel13);
            this.ltgForAmt.Controls.Add(this.nordabexLabel14);
            this.ltgForAmt.ControlToCompare = null;
            this.ltgForAmt.IsMandatory = false;
            this.ltgForAmt.IsRequired = false;
            this.ltgForAmt.LabelTabIndex = 0;
            this.ltgForAmt.LabelText = "For:";
            this.ltgForAmt.LabelWidth = 24;
            this.ltgForAmt.Location = new System.Drawing.Point(298, 20);
            this.ltgForAmt.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgForAmt.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgForAmt.Name = "ltgForAmt";
            this.ltgForAmt.Precision = 0;
            this.ltgForAmt.Scale = 0;
            this.ltgForAmt.Size = new System.Drawing.Size(256, 36);
            this.ltgForAmt.TabIndex = 20;
            this.ltgForAmt.Tag = "ltgFor";
            this.ltgForAmt.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgForAmt.TextBoxCausesValidation = true;
            this.ltgForAmt.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgForAmt.TextBoxEnabled = true;
            this.ltgForAmt.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgForAmt.TextBoxHeight = 20;
            this.ltgForAmt.TextBoxMaxLength = 12;
            this.ltgForAmt.TextBoxMultiline = false;
            this.ltgForAmt.TextBoxPasswordChar = '\0';
            this.ltgForAmt.TextBoxReadOnly = false;
            this.ltgForAmt.TextBoxTabIndex = 1;
            this.ltgForAmt.TextBoxText = "";
            this.ltgForAmt.TextBoxWidth = 256;
            this.ltgForAmt.ValueToCompare = null;
            // 
            // nordabexLabel9
            // 
            this.nordabexLabel9.AutoSize = true;
            this.nordabexLabel9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel9.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel9.Name = "nordabexLabel9";
            this.nordabexLabel9.Size = new System.Drawing.Size(24, 16);
            this.nordabexLabel9.TabIndex = 0;
            this.nordabexLabel9.Text = "For:";
            // 
            // nordabexLabel10
            // 
            this.nordabexLabel10.AutoSize = true;
            this.nordabexLabel10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nordabexLabel10.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel10.Name = "nordabexLabel10";
            this.nordabexLabel10.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel10.TabIndex = 1;
            // 
            // nordabexLabel11
            // 
            this.nordabexLabel11.AutoSize = true;
            this.nordabexLabel11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel11.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel11.Name = "nordabexLabel11";
            this.nordabexLabel11.Size = new System.Drawing.Size(24, 16);
            this.nordabexLabel11.TabIndex = 0;
            this.nordabexLabel11.Text = "For:";
            // 
            // nordabexLabel12
            // 
            this.nordabexLabel12.AutoSize = true;
            this.nordabexLabel12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nordabexLabel12.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel12.Name = "nordabexLabel12";
            this.nordabexLabel12.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel12.TabIndex = 1;
            // 
            // nordabexLabel13
            // 
            this.nordabexLabel13.AutoSize = true;
            this.nordabexLabel13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel13.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel13.Name = "nordabexLabel13";
            this.nordabexLabel13.Size = new System.Drawing.Size(24, 16);
            this.nordabexLabel13.TabIndex = 0;
            this.nordabexLabel13.Text = "For:";
            // 
            // nordabexLabel14
            // 
            this.nordabexLabel14.AutoSize = true;
            this.nordabexLabel14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nordabexLabel14.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel14.Name = "nordabexLabel14";
            this.nordabexLabel14.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel14.TabIndex = 1;
            // 
            // ltgFor
            // 
            this.ltgFor.Controls.Add(this.nordabexLabel1);
            this.ltgFor.Controls.Add(this.nordabexLabel2);
            this.ltgFor.Controls.Add(this.nordabexLabel7);
            this.ltgFor.Controls.Add(this.nordabexLabel8);
            this.ltgFor.Expression = "";
            this.ltgFor.IsMandatory = false;
            this.ltgFor.IsRequired = false;
            this.ltgFor.LabelTabIndex = 0;
            this.ltgFor.LabelText = "For:";
            this.ltgFor.LabelWidth = 24;
            this.ltgFor.Length = 0;
            this.ltgFor.Location = new System.Drawing.Point(298, 20);
            this.ltgFor.Name = "ltgFor";
            this.ltgFor.Size = new System.Drawing.Size(256, 36);
            this.ltgFor.TabIndex = 20;
            this.ltgFor.Tag = "ltgFor";
            this.ltgFor.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFor.TextBoxCausesValidation = true;
            this.ltgFor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFor.TextBoxEnabled = true;
            this.ltgFor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFor.TextBoxHeight = 20;
            this.ltgFor.TextBoxMaxLength = 32767;
            this.ltgFor.TextBoxMultiline = false;
            this.ltgFor.TextBoxPasswordChar = '\0';
            this.ltgFor.TextBoxReadOnly = false;
            this.ltgFor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgFor.TextBoxTabIndex = 1;
            this.ltgFor.TextBoxText = "";
            this.ltgFor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgFor.TextBoxWidth = 256;
            this.ltgFor.Type = FWK.UI.StringValidationExpression.None;
            this.ltgFor.ViewEnabled = false;
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.AutoSize = true;
            this.nordabexLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(24, 16);
            this.nordabexLabel1.TabIndex = 1;
            this.nordabexLabel1.Text = "For:";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.AutoSize = true;
            this.nordabexLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel2.TabIndex = 1;
            // 
            // nordabexLabel7
            // 
            this.nordabexLabel7.AutoSize = true;
            this.nordabexLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel7.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel7.Name = "nordabexLabel7";
            this.nordabexLabel7.Size = new System.Drawing.Size(24, 16);
            this.nordabexLabel7.TabIndex = 0;
            this.nordabexLabel7.Text = "For:";
            // 
            // nordabexLabel8
            // 
            this.nordabexLabel8.AutoSize = true;
            this.nordabexLabel8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nordabexLabel8.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel8.Name = "nordabexLabel8";
            this.nordabexLabel8.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel8.TabIndex = 1;
            // 
            // grpGrid
            // 
            this.grpGrid.Controls.Add(this.grdTranDetails);
            this.grpGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGrid.Location = new System.Drawing.Point(10, 87);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Size = new System.Drawing.Size(649, 243);
            this.grpGrid.TabIndex = 41;
            this.grpGrid.TabStop = false;
            this.grpGrid.Text = "Bad debt reinstatements";
            // 
            // grdTranDetails
            // 
            this.grdTranDetails.AddBtnTag = "NordabexAddBtn";
            this.grdTranDetails.AddBtnText = "Add...";
            this.grdTranDetails.DataMember = "";
            this.grdTranDetails.DataSource = null;
            this.grdTranDetails.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdTranDetails.DeleteBtnText = "Delete";
            this.grdTranDetails.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdTranDetails.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdTranDetails.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdTranDetails.EditBtnTag = "NordabexEditBtn";
            this.grdTranDetails.EditBtnText = "Edit...";
            this.grdTranDetails.FlatMode = false;
            this.grdTranDetails.FormId = 0;
            this.grdTranDetails.GridSize = new System.Drawing.Size(629, 180);
            this.grdTranDetails.HeaderTextID = 0;
            this.grdTranDetails.Location = new System.Drawing.Point(10, 20);
            this.grdTranDetails.MessageID = 132;
            this.grdTranDetails.Name = "grdTranDetails";
            this.grdTranDetails.Position = -1;
            this.grdTranDetails.PrimaryKey = "TranMasterID";
            this.grdTranDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdTranDetails.Size = new System.Drawing.Size(629, 213);
            this.grdTranDetails.TableName = "TranMaster";
            this.grdTranDetails.TabIndex = 50;
            this.grdTranDetails.TabStop = false;
            this.grdTranDetails.TriBtnLocation = new System.Drawing.Point(394, 190);
            this.grdTranDetails.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdTranDetails_AddClick);
            this.grdTranDetails.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdTranDetails_DeleteClick);
            this.grdTranDetails.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdTranDetails_EditClick);
            // 
            // btnPost
            // 
            this.btnPost.Location = new System.Drawing.Point(484, 345);
            this.btnPost.Name = "btnPost";
            this.btnPost.Size = new System.Drawing.Size(75, 23);
            this.btnPost.TabIndex = 30;
            this.btnPost.Tag = "btnPost";
            this.btnPost.Text = "Post";
            this.btnPost.Visible = false;
            this.btnPost.Enabled = false;
            this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
            // 
            // NordabexBaseTranSetupForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(669, 375);
            this.Controls.Add(this.grpGrid);
            this.Controls.Add(this.grpSearch);
            this.Controls.Add(this.btnPost);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "NordabexBaseTranSetupForm";
            this.Text = "NordabexBaseTranSetupForm";
            this.Controls.SetChildIndex(this.btnPost, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpSearch, 0);
            this.Controls.SetChildIndex(this.grpGrid, 0);
            this.grpSearch.ResumeLayout(false);
            this.lcgFilter.ResumeLayout(false);
            this.dtpFor.ResumeLayout(false);
            this.ltgForAmt.ResumeLayout(false);
            this.ltgFor.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Interface

        /// <summary>
        /// Populates the Filter ComboBox using the DataTable, returned from Filters method, as it's DataSource.
        /// </summary>
        protected void PopulateFilterCombo()
        {
            // The filter table must carry CONST_NAME (shown text) and CONST_VAL (value) columns;
            // the values feed the switch in the filter handler. With Filters null, the combo is
            // left unbound.
            if (Filters != null)
            {
                lcgFilter.Bind(Filters, "CONST_NAME", "CONST_VAL");
            }
        }

        /// <summary>
        /// Populates the Transactions DataGrid using the DataTable, returned from Transactions method, as it's DataSource.
        /// </summary>
        protected void PopulateTransactions()
        {
            // With Transactions null, the grid and the Post button keep their previous state.
            if (Transactions != null)
            {
                grdTranDetails.DataSource = Transactions;

                // Post is enabled only when there are rows to post, but it stays hidden unless
                // ApplyGridStyle made it visible.
                if (Transactions.Rows.Count > 0)
                {
                    btnPost.Enabled = true;
                }
                else
                {
                    btnPost.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Applies the Dynamic Style for the Transactions DataGrid.
        /// </summary>
        protected void ApplyGridStyle()
        {
            #region Get and Set HeaderKey

            // Builds the key "TranSetupForm.grdTranDetails" from the grid's Name.
            grdTranDetails.HeaderKey = string.Format("{0}{1}{2}", "TranSetupForm", ".", grdTranDetails.Name);

            #endregion

            #region DataGridStyle

            DataGridTableStyle styleTble = new DataGridTableStyle();
            styleTble.RowHeadersVisible = false;
            // The grid applies this style only to a table whose TableName is "Transactions", so
            // the derived form's result table must carry that name.
            styleTble.MappingName = "Transactions";


            //TranMaster ID
            DataGridColumnStyle colCol = new DataGridIntegerColumn();
            // The ID columns get zero width, so they stay in the rows for editing and posting but
            // are not seen.
            colCol.MappingName = "TranMasterID";
            colCol.Width = 0;
            styleTble.GridColumnStyles.Add(colCol);

            //Location ID
            colCol = new DataGridIntegerColumn();
            colCol.MappingName = "LocationID";
            colCol.Width = 0;
            styleTble.GridColumnStyles.Add(colCol);

            //Customer ID
            colCol = new DataGridIntegerColumn();
            colCol.MappingName = "CustomerID";
            colCol.Width = 0;
            styleTble.GridColumnStyles.Add(colCol);

            //Tran Type ID
            colCol = new DataGridIntegerColumn();
            colCol.MappingName = "TranTypeID";
            colCol.Width = 0;
            styleTble.GridColumnStyles.Add(colCol);

            // The permission check runs here, before the AccountNo column, because that column's
            // width depends on hasDeleteAuthority.
            if (isSetupUnpostedAdjustment)
            {
                CheckSecurity();

                if (hasDeleteAuthority)
                {
                    // Post becomes visible only for users with the permission in
                    // unposted-adjustment mode; it still needs rows before PopulateTransactions
                    // enables it.
                    btnPost.Visible = true;
                    styleTble.ReadOnly = true;
                    grdTranDetails.ReadOnly = false;
                }
            }

            //AccountNo
            colCol = new DataGridStringColumn();
            colCol.MappingName = "AccountNo";
            colCol.HeaderText = "Customer No.";
            colCol.NullText = "";
            // AccountNo is 110 wide with permission, 173 without it, and 167 outside unposted
            // mode. In that last mode the four visible columns total 167+167+150+140 = 624, which
            // fits the 629-wide grid.
            if (isSetupUnpostedAdjustment)
            {
                if (hasDeleteAuthority)
                {
                    colCol.Width = 110;
                }
                else
                {
                    colCol.Width = 173;
                }
            }
            else
            {
                colCol.Width = 167;
            }
            colCol.ReadOnly = true;
            styleTble.GridColumnStyles.Add(colCol);

            //LocationNo
            colCol = new DataGridStringColumn();
            colCol.MappingName = "LocationNo";
            colCol.HeaderText = "Location No.";
            colCol.NullText = "";
            if (isSetupUnpostedAdjustment)
            {
                colCol.Width = 110;
            }
            else
            {
                colCol.Width = 167;
            }
            colCol.ReadOnly = true;
            styleTble.GridColumnStyles.Add(colCol);

            // Customer name and service address are added only in unposted-adjustment mode; column
            // order in the style is the display order.
            if (isSetupUnpostedAdjustment)
            {
                //CustomerName
                colCol = new DataGridStringColumn();
                colCol.MappingName = "CustomerName";
                colCol.NullText = "";
                colCol.Width = 175;
                colCol.ReadOnly = true;
                styleTble.GridColumnStyles.Add(colCol);

                //LocationServiceAddress
                colCol = new DataGridStringColumn();
                colCol.MappingName = "LocationServiceAddress";
                colCol.NullText = "";
                colCol.Width = 120;
                colCol.ReadOnly = true;
                styleTble.GridColumnStyles.Add(colCol);
            }

            //TranDate
            colCol = new DataGridDateTimeColumn();
            colCol.MappingName = "TranDate";
            colCol.HeaderText = "Date";
            colCol.NullText = "";
            // Date is narrowed from 150 to 68 in unposted mode to make room for the extra columns.
            if (isSetupUnpostedAdjustment)
            {
                colCol.Width = 68;
            }
            else
            {
                colCol.Width = 150;
            }
            colCol.ReadOnly = true;
            styleTble.GridColumnStyles.Add(colCol);

            // UserID has no NullText, so it falls back to the column's default null display,
            // unlike its neighbours.
            if (isSetupUnpostedAdjustment)
            {
                //UserID
                colCol = new DataGridStringColumn();
                colCol.MappingName = "UserID";
                colCol.Width = 75;
                colCol.ReadOnly = true;
                styleTble.GridColumnStyles.Add(colCol);

                //AdjReasonCode
                colCol = new DataGridStringColumn();
                colCol.MappingName = "AdjReasonCode";
                colCol.NullText = "";
                colCol.Width = 100;
                colCol.ReadOnly = true;
                styleTble.GridColumnStyles.Add(colCol);
            }

            //Amount
            colCol = new DataGridCurrencyColumn();
            colCol.MappingName = "Amount";
            colCol.HeaderText = "Amount";
            colCol.NullText = "";
            if (isSetupUnpostedAdjustment)
            {
                colCol.Width = 75;
            }
            else
            {
                colCol.Width = 140;
            }
            colCol.ReadOnly = true;
            styleTble.GridColumnStyles.Add(colCol);

            // The style is registered before the data source is replaced, so the new source is
            // shown with these columns and widths.
            grdTranDetails.TableStyles.Add(styleTble);
            // The grid is bound to an empty table shaped by the style, so ApplyGridStyle must run
            // before PopulateTransactions or it will discard loaded rows.
            grdTranDetails.DataSource = grdTranDetails.BuildDataSourceFromGridStyle(styleTble);

            #endregion
        }

        private void CheckSecurity()
        {
            // The flag is true when the access level for the post-adjustments activity is 15 or
            // higher.
            hasDeleteAuthority = NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(Convert.ToInt32(UMSActivity.POST_ADJUSTMENTS)) >= 15;
        }
        /// <summary>
        /// Returns a formatted XML content, needed for a Search Method.
        /// </summary>
        /// <returns></returns>
        protected string GetSearchXML()
        {
            // Holds the FilterText value; it stays empty only if neither text branch below assigns
            // it.
            string active = "";

            //Create a New Instance of XMLDocument an load the parent element.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Search></Search>");
            XmlElement root = doc.DocumentElement;

            // Appends the child elements, to the parent element.
            XmlElement elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "CompanyID", null);
            // CompanyID is 0 if never set.
            elm.InnerText = CompanyID.ToString();
            root.AppendChild(elm);

            elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "TranType", null);
            // TransactionType must be set first, since calling ToString on a null string throws.
            elm.InnerText = TransactionType.ToString();
            root.AppendChild(elm);

            elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "FilterBy", null);

            // Unposted mode sends the bound CONST_VAL value, while other modes send the combo's
            // position, so the two modes expect differently coded FilterBy values. A null
            // SelectedValue would throw here.
            if (isSetupUnpostedAdjustment)
                elm.InnerText = (lcgFilter.SelectedValue.ToString());
            else
                elm.InnerText = lcgFilter.ComboBoxSelectedIndex.ToString();

            root.AppendChild(elm);

            elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "FilterDate", null);
            // The "s" format gives an invariant yyyy-MM-ddTHH:mm:ss value. It is sent even when
            // the date picker is hidden.
            elm.InnerText = dtpFor.DatePickerValue.ToString("s", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            root.AppendChild(elm);

            // With the amount box hidden, the free text is sent with each single quote doubled, so
            // O'Neil becomes O''Neil.
            if (ltgForAmt.Visible == false)
            {
                active = ltgFor.TextBoxText;
                active = active.Replace("'", "''");
            }

            // A visible but empty amount box also falls back to ltgFor, which the "5" case has
            // already cleared to "", so FilterText is empty.
            if (ltgForAmt.Visible == true && ltgForAmt.TextBoxText == "")
            {
                active = ltgFor.TextBoxText;
                active = active.Replace("'", "''");
            }
            else if (ltgForAmt.Visible == true)
            {
                // Starts at zero, so a blank or invalid amount is sent as "0".
                decimal aTran = decimal.Parse("0.0");
                NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;

                if (ltgForAmt.TextBoxText.Trim().Length > 0)
                {
                    // Validates again because this method can be called without going through
                    // btnSearch_Click.
                    ltgForAmt.NordabexTextBox.ValidateData();

                    if (ltgForAmt.NordabexTextBox.IsValid)
                    {
                        // Currency style accepts symbols and grouping in the current culture; in
                        // en-US, "$1,234.50" parses to 1234.50.
                        aTran = decimal.Parse(ltgForAmt.TextBoxText, NumberStyles.Currency, nfi);
                    }
                    else
                    {
                        // After the error message, the method still returns XML, with FilterText
                        // "0".
                        MessageBox.Show(this, ltgForAmt.NordabexTextBox.MessageKey, this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Formatted with the current culture, so 1234.50 becomes "1234.50" in en-US or
                // "1234,50" where a comma is the decimal separator.
                active = Convert.ToString(aTran);
            }

            elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "FilterText", null);
            elm.InnerText = active;
            root.AppendChild(elm);

            return doc.OuterXml;
        }

        /// <summary>
        /// Returns a formatted XML content, needed for a Search Method.
        /// </summary>
        /// <returns></returns>
        protected string GetSearchXMLForCustLoc(int intCompanyID, string strTranType, string strAccountNo, string strLocationNo)
        {
            //Create a New Instance of XMLDocument an load the parent element.
            XmlDocument doc = new XmlDocument();
            // Builds a fixed customer-and-location search from its parameters, which shadow the
            // intCompanyID and strTranType fields, so the form's properties are not read.
            doc.LoadXml("<Search></Search>");
            XmlElement root = doc.DocumentElement;

            // Appends the child elements, to the parent element.
            XmlElement elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "CompanyID", null);
            elm.InnerText = intCompanyID.ToString();
            root.AppendChild(elm);

            elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "TranType", null);
            elm.InnerText = strTranType;
            root.AppendChild(elm);

            elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "FilterBy", null);
            // FilterBy and AdditionalFilterBy are hard-coded codes that pair with FilterText and
            // AdditionalFilterText; the two pairs are sent together.
            elm.InnerText = "2";
            root.AppendChild(elm);

            elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "FilterText", null);
            elm.InnerText = strAccountNo;
            root.AppendChild(elm);

            elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "AdditionalFilterBy", null);
            elm.InnerText = "3";
            root.AppendChild(elm);

            elm = (XmlElement)doc.CreateNode(XmlNodeType.Element, "AdditionalFilterText", null);
            elm.InnerText = strLocationNo;
            root.AppendChild(elm);

            return doc.OuterXml;
        }

        /// <summary>
        /// This section creates a virtual method for Derived class.
        /// </summary>
        protected virtual void Search()
        {
            //Contains the implementation to Search.
        }

        /// <summary>
        /// This section creates a virtual method for implementing Add functionality.
        /// </summary>
        protected virtual void AddClick()
        {
            //Contains the Implementation to Add.
        }

        /// <summary>
        /// This section creates a virtual method for implementing Edit functionality.
        /// </summary>
        protected virtual void EditClick()
        {
            //Contains the Implementation to Edit.
        }

        /// <summary>
        /// This section creates a virtual method for implementing Delete functionality.
        /// </summary>
        protected virtual void DeleteClick()
        {
            //Contains the Implementation to Delete.
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This event is triggered when the Search Button is click.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // The amount box is validated even when hidden; after a filter change it has been
            // cleared, so the check depends only on the amount box's own rules for empty text.
            ltgForAmt.NordabexTextBox.ValidateData();

            if (ltgForAmt.NordabexTextBox.IsValid)
            {
                // Search is a no-op here, and derived forms override it to run the query and
                // refill the grid.
                Search();
            }
            else
            {
                // On invalid input, the error is shown and the grid's current rows are removed, so
                // stale results are not left on screen.
                MessageBox.Show(this, ltgForAmt.NordabexTextBox.MessageKey, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                ((DataTable)grdTranDetails.DataSource).Rows.Clear();
            }
        }

        /// <summary>
        /// This event is triggered, when the Selection changes for the Filter ComboBox.
        /// </summary>
        private void lcgFilter_ComboBoxSelectedIndexChanged()
        {
            // Clearing the amount first keeps a value typed under one filter from being validated
            // or sent under another.
            ltgForAmt.TextBoxText = string.Empty;

            if (Transactions != null)
            {
                // Clearing the bound table also empties the grid, so old results never sit under a
                // new filter.
                Transactions.Clear();
            }

            // Switches on the CONST_VAL of the selection, as a string. A null selected value would
            // throw here.
            switch (lcgFilter.ComboBoxSelectedValue.ToString())
            {
                // "4" shows only the date picker, reset to today, and enables Search.
                case "4":
                    this.ltgFor.Visible = false;
                    this.ltgFor.TextBoxEnabled = false;
                    this.ltgFor.TabStop = false;
                    this.ltgForAmt.Visible = false;
                    this.ltgForAmt.TextBoxEnabled = false;
                    this.dtpFor.Visible = true;
                    this.dtpFor.DatePickerValue = DateTime.Today;
                    this.dtpFor.Enabled = true;
                    this.dtpFor.TabStop = true;
                    this.btnSearch.Enabled = true;
                    break;
                // "5" shows only the amount box and clears the hidden text box, so GetSearchXML
                // takes the amount branch.
                case "5":
                    this.ltgFor.Visible = false;
                    this.ltgFor.TextBoxEnabled = false;
                    this.ltgFor.TabStop = false;
                    this.dtpFor.Visible = false;
                    this.dtpFor.Enabled = false;
                    this.dtpFor.TabStop = false;
                    this.ltgForAmt.Visible = true;
                    this.ltgFor.TextBoxText = "";
                    this.ltgForAmt.TextBoxEnabled = true;
                    this.btnSearch.Enabled = true;
                    break;
                // The empty value, as for a blank selection, shows a disabled text box, disables
                // Search and clears both inputs and the results.
                case "":
                    this.ltgFor.Visible = true;
                    this.dtpFor.Visible = false;
                    this.dtpFor.Enabled = false;
                    this.dtpFor.TabStop = false;
                    this.ltgForAmt.Visible = false;
                    this.ltgForAmt.TextBoxEnabled = false;
                    this.ltgFor.TextBoxText = "";
                    this.ltgForAmt.TextBoxText = "";
                    this.ltgFor.TextBoxEnabled = false;
                    this.btnSearch.Enabled = false;

                    if (Transactions != null)
                    {
                        Transactions.Clear();
                    }
                    break;
                // "1" needs no input: the text box is shown disabled and cleared, and Search is
                // clicked at once, so results load as soon as it is picked.
                case "1":
                    this.ltgFor.Visible = true;
                    this.dtpFor.Visible = false;
                    this.dtpFor.Enabled = false;
                    this.btnSearch.Enabled = true;
                    this.ltgForAmt.Visible = false;
                    this.ltgForAmt.TextBoxEnabled = false;
                    this.ltgFor.TextBoxEnabled = false;
                    this.ltgFor.TextBoxText = "";
                    this.ltgForAmt.TextBoxText = "";
                    this.btnSearch.PerformClick();
                    break;
                // Any other value enables free-text entry and Search.
                default:
                    this.ltgFor.Visible = true;
                    this.ltgFor.TextBoxEnabled = true;
                    this.ltgFor.TabStop = true;
                    this.dtpFor.Visible = false;
                    this.dtpFor.Enabled = false;
                    this.dtpFor.TabStop = false;
                    this.ltgForAmt.Visible = false;
                    this.ltgForAmt.TextBoxEnabled = false;
                    this.btnSearch.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// This event is triggered when the Add Button is click.
        /// </summary>
        private void grdTranDetails_AddClick()
        {
            // Add, Edit and Delete in the grid's button bar forward to overridable methods that do
            // nothing in this class.
            AddClick();
        }

        /// <summary>
        /// This event is triggered when the Delete Button is click.
        /// </summary>
        private void grdTranDetails_DeleteClick()
        {
            DeleteClick();
        }

        /// <summary>
        /// This event is triggered when the Edit Button is click.
        /// </summary>
        private void grdTranDetails_EditClick()
        {
            EditClick();
        }

        protected override void OnRefreshControl(object sender)
        {
            // A refresh that comes from the grid reruns the current search through the button, so
            // validation still applies; refreshes from other senders are ignored.
            if (sender == grdTranDetails)
            {
                btnSearch.PerformClick();
            }
        }

        /// <summary>
        /// Some grids show a bool with string. This virtual method is for displaying those
        ///     strings instead of the booleans.
        /// </summary>
        public virtual void HandleBoolChanges(object sender, BoolValueChangedEventArgs e)
        {
        }
        /// <summary>
        /// This event is triggered when the Post Button is click.
        /// </summary>
        public virtual void btnPost_Click(object sender, System.EventArgs e)
        {
        }

        #endregion
        #region Properties

        /// <summary>
        /// This data table will contain the filter ComboBox items, returned from this property.
        /// </summary>
        public System.Data.DataTable Filters
        {
            // Assigning a new table does not rebind the combo; PopulateFilterCombo must be called
            // again.
            set { dtbFilter = value; }
            get { return dtbFilter; }
        }

        /// <summary>
        /// This data table will contain the Transactions DataGrid items, returned from this property.
        /// </summary>
        public System.Data.DataTable Transactions
        {
            // Assigning a new table does not update the grid; PopulateTransactions must be called
            // again.
            set { dtbTranRecord = value; }
            get { return dtbTranRecord; }
        }


        /// <summary>
        /// Gets or Sets the Company ID used for searching.
        /// </summary>
        public int CompanyID
        {
            set { this.intCompanyID = value; }
            get { return this.intCompanyID; }
        }

        /// <summary>
        /// Gets or Sets the Transaction Type used for searching.
        /// </summary>
        public string TransactionType
        {
            // Goes into the TranType element of GetSearchXML, so it must be set before searching.
            set { this.strTranType = value; }
            get { return this.strTranType; }
        }

        /// <summary>
        /// Gets or Sets the Header Key member for this control.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public String HeaderKey
        {
            // Passes straight through to the grid; ApplyGridStyle overwrites any value set
            // earlier.
            set { grdTranDetails.HeaderKey = value; }
            get { return grdTranDetails.HeaderKey; }
        }

        #endregion
    }

    #endregion
}
