/*
 * A Windows Forms edit dialog for the CASS field layout of one application type, in either IMPORT
 * or EXPORT mode. When the type box is left, the stored layout is fetched as a DataTable through
 * the remote IExternalInterfaceConfig service into dt. That table is bound to grdDetails under one
 * of four column styles, chosen by mode and by file format (Fixed or Delimited). The arrow buttons
 * reorder rows inside dt, and Add appends a "NEW" row in export mode. Save runs CheckData over the
 * grid cells, then SetData copies every row into dtGrdDetails as Y/N strings and sends it back
 * through SetXmlData. Every reader finds columns by mapping name rather than by a fixed position,
 * because each style orders the columns differently.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX
{
    public class CASSImportExport : NordabexBaseEditForm
    {
        /// <summary>
        /// Designer container for the components created with it; Dispose releases it when the form
        /// is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UMS.FWK.UI.GroupBox.NordabexGroupBox gbDetails;
        private UMS.FWK.UI.Button.NordabexButtonBase btnFirst;
        private UMS.FWK.UI.Button.NordabexButtonBase btnLast;
        private UMS.FWK.UI.Button.NordabexButtonBase btnNext;
        private UMS.FWK.UI.Button.NordabexButtonBase btnPrevious;
        /// <summary>
        /// Bound to dt.DefaultView by the ApplyGridStyle methods. Cell reads and writes elsewhere
        /// use grdDetails[row, column], with the column index looked up from the current table
        /// style.
        /// </summary>
        public UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdDetails;
        private UMS.FWK.UI.GroupBox.NordabexGroupBox gbCassImpExp;
        private UMS.FWK.UI.Button.NordabexButtonBase btnAppTypeLookup;
        public UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtApplicationType;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp txtDelimiter;
        /// <summary>
        /// Lines per record. The designer limits it to 1..32000. CheckData parses its text with
        /// Int32.Parse, and GetData fills it from the loaded layout.
        /// </summary>
        public UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp txtNoofLines;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp cmbFileformat;
        /// <summary>
        /// Outgoing table sent by SetData. Load builds its 18 string columns once through
        /// AddColumn, and GetGridData refills its rows before each save.
        /// </summary>
        private DataTable dtGrdDetails = new DataTable();
        private DataTable dtSelectedRow = new DataTable();
        /// <summary>
        /// Layout returned by GetData for the current type. It is also the table that ReArrange
        /// reorders. It stays null until the first load, and a type refused by GetData leaves the
        /// previous table in place.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Row being built in GetGridData. It is a field, so after that method it still refers to
        /// the last row added.
        /// </summary>
        DataRow dr;
        /// <summary>
        /// File-format code read from the loaded layout: "F" selects Fixed, and any other value
        /// selects Delimited.
        /// </summary>
        private string strFileformat;
        private string strNameApp;
        public static string StrAppName;
        private UMS.FWK.UI.CheckBox.NordabexCheckBox chkDefault;
        private UMS.FWK.UI.Button.NordabexButtonBase btnAdd;
        private const string XPATH_CONFIG_APPLN_TYPE = "/cass:CASS/cass:APPLN_TYPE";
        /// <summary>
        /// Bound row count and column count, refreshed by GetGridRowColCount. When the grid shows
        /// no rows they keep their previous values.
        /// </summary>
        private int intRowcnt;
        private int intColcnt;
        /// <summary>
        /// Counts selection changes of cmbType. Clear acts only from the second change on, so the
        /// initial selection made in Load does not reset the form.
        /// </summary>
        private int intFlag;
        /// <summary>
        /// Set by SetData when the remote save reports failure, and read by Save for its return
        /// value.
        /// </summary>
        private bool blnSaveFailed;
        /// <summary>
        /// TextCol0 to TextCol10 are reassigned by whichever ApplyGridStyle method ran last, so at
        /// any moment they describe the current style. btnAdd_Click unlocks TextCol0 through
        /// TextCol8.
        /// </summary>
        private DataGridColumnStyle TextCol0;
        private DataGridColumnStyle TextCol1;
        private DataGridColumnStyle TextCol2;
        private DataGridColumnStyle TextCol3;
        private DataGridColumnStyle TextCol4;
        private DataGridColumnStyle TextCol5;
        private DataGridColumnStyle TextCol6;
        private DataGridColumnStyle TextCol7;
        private DataGridColumnStyle TextCol8;
        private DataGridColumnStyle TextCol9;
        private DataGridColumnStyle TextCol10;
        /// <summary>
        /// Its items are "IMPORT" and "EXPORT". Its ComboBoxText is compared against those literals
        /// throughout, and it is sent to the remote service as the mode.
        /// </summary>
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp cmbType;
        private UMS.FWK.UI.ComboBox.NordabexCombo nordabexCombo1;
        private UMS.FWK.UI.Label.NordabexLabel nordabexLabel1;
        private UMS.FWK.UI.Label.NordabexLabel nordabexLabel2;



        /// <summary>
        /// Only builds the designer controls. Data arrives later, from the Load handler and from
        /// leaving the type box.
        /// </summary>
        public CASSImportExport()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here, and only on an explicit dispose; the
            // base form then disposes the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region InitializeComponenet

        /// <summary>
        /// Designer layout. This method wires the Load handler, the button Click handlers, the
        /// Leave handler of the type box and the two combo selection-change handlers. The grid
        /// starts read-only, and each ApplyGridStyle method makes it editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CASSImportExport));
            this.gbDetails = new UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnAdd = new UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnFirst = new UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnLast = new UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnNext = new UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPrevious = new UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdDetails = new UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.gbCassImpExp = new UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbType = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.nordabexCombo1 = new UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.nordabexLabel1 = new UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel2 = new UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.chkDefault = new UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnAppTypeLookup = new UMS.FWK.UI.Button.NordabexButtonBase();
            this.txtApplicationType = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtDelimiter = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtNoofLines = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.cmbFileformat = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.gbDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            this.gbCassImpExp.SuspendLayout();
            this.cmbType.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(541, 417);
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // gbDetails
            // 
            this.gbDetails.Controls.Add(this.btnAdd);
            this.gbDetails.Controls.Add(this.btnFirst);
            this.gbDetails.Controls.Add(this.btnLast);
            this.gbDetails.Controls.Add(this.btnNext);
            this.gbDetails.Controls.Add(this.btnPrevious);
            this.gbDetails.Controls.Add(this.grdDetails);
            this.gbDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbDetails.Location = new System.Drawing.Point(10, 136);
            this.gbDetails.Name = "gbDetails";
            this.gbDetails.Size = new System.Drawing.Size(670, 271);
            this.gbDetails.TabIndex = 60;
            this.gbDetails.TabStop = false;
            this.gbDetails.Tag = "grpDetails";
            this.gbDetails.Text = "Details";
            // 
            // btnAdd
            // 
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAdd.Image = null;
            this.btnAdd.Location = new System.Drawing.Point(536, 238);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 24);
            this.btnAdd.TabIndex = 101;
            this.btnAdd.Tag = "btnAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
            this.btnFirst.Location = new System.Drawing.Point(632, 48);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(29, 32);
            this.btnFirst.TabIndex = 70;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnLast
            // 
            this.btnLast.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
            this.btnLast.Location = new System.Drawing.Point(632, 174);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(29, 32);
            this.btnLast.TabIndex = 100;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Location = new System.Drawing.Point(632, 132);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(29, 32);
            this.btnNext.TabIndex = 90;
            this.btnNext.Text = "nordabexButton2";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.Location = new System.Drawing.Point(632, 90);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(29, 32);
            this.btnPrevious.TabIndex = 80;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // grdDetails
            // 
            this.grdDetails.CaptionVisible = false;
            this.grdDetails.DataMember = "";
            this.grdDetails.EnableMultipleSelection = false;
            this.grdDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdDetails.IsColumnResized = false;
            this.grdDetails.Location = new System.Drawing.Point(10, 20);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.Position = -1;
            this.grdDetails.PrimaryKey = null;
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowHeadersVisible = false;
            this.grdDetails.SelectionMode = UMS.FWK.UI.GridSelectionMode.Multiple;
            this.grdDetails.Size = new System.Drawing.Size(614, 208);
            this.grdDetails.TabIndex = 50;
            // 
            // gbCassImpExp
            // 
            this.gbCassImpExp.Controls.Add(this.cmbType);
            this.gbCassImpExp.Controls.Add(this.chkDefault);
            this.gbCassImpExp.Controls.Add(this.btnAppTypeLookup);
            this.gbCassImpExp.Controls.Add(this.txtApplicationType);
            this.gbCassImpExp.Controls.Add(this.txtDelimiter);
            this.gbCassImpExp.Controls.Add(this.txtNoofLines);
            this.gbCassImpExp.Controls.Add(this.cmbFileformat);
            this.gbCassImpExp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbCassImpExp.Location = new System.Drawing.Point(10, 10);
            this.gbCassImpExp.Name = "gbCassImpExp";
            this.gbCassImpExp.Size = new System.Drawing.Size(670, 113);
            this.gbCassImpExp.TabIndex = 1;
            this.gbCassImpExp.TabStop = false;
            this.gbCassImpExp.Tag = "gbCassImpExp";
            this.gbCassImpExp.Text = "CASS Import / Export";
            // 
            // cmbType
            // 
            this.cmbType.AddBlankRow = false;
            this.cmbType.ComboBoxCausesValidation = true;
            this.cmbType.ComboBoxDataSource = null;
            this.cmbType.ComboBoxDisplayMember = "";
            this.cmbType.ComboBoxEnabled = true;
            this.cmbType.ComboBoxItemHeight = 13;
            this.cmbType.ComboBoxItems.AddRange(new object[] { "IMPORT", "EXPORT" });
            this.cmbType.ComboBoxMaxDropDownItems = 8;
            this.cmbType.ComboBoxMaxLength = 0;
            this.cmbType.ComboBoxSelectedIndex = -1;
            this.cmbType.ComboBoxSelectedItem = null;
            this.cmbType.ComboBoxSelectedText = "";
            this.cmbType.ComboBoxSelectedValue = null;
            this.cmbType.ComboBoxSorted = false;
            this.cmbType.ComboBoxTabIndex = 2;
            this.cmbType.ComboBoxText = "";
            this.cmbType.ComboBoxValueMember = "";
            this.cmbType.ComboBoxWidth = 278;
            this.cmbType.Controls.Add(this.nordabexCombo1);
            this.cmbType.Controls.Add(this.nordabexLabel1);
            this.cmbType.Controls.Add(this.nordabexLabel2);
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.IsMandatory = false;
            this.cmbType.IsRequired = false;
            this.cmbType.LabelTabIndex = 0;
            this.cmbType.LabelText = "Select Type:";
            this.cmbType.LabelWidth = 64;
            this.cmbType.Location = new System.Drawing.Point(11, 20);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(278, 37);
            this.cmbType.TabIndex = 52;
            this.cmbType.Tag = "cmbType";
            this.cmbType.ViewEnabled = false;
            this.cmbType.ComboBoxSelectedIndexChanged += new UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.cmbType_ComboBoxSelectedIndexChanged);
            // 
            // nordabexCombo1
            // 
            this.nordabexCombo1.AddBlankRow = false;
            this.nordabexCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nordabexCombo1.IsMandatory = false;
            this.nordabexCombo1.IsValid = true;
            this.nordabexCombo1.ItemHeight = 13;
            this.nordabexCombo1.Items.AddRange(new object[] { "CASS IMPORT", "CASS EXPORT" });
            this.nordabexCombo1.Location = new System.Drawing.Point(0, 16);
            this.nordabexCombo1.MessageKey = null;
            this.nordabexCombo1.Name = "nordabexCombo1";
            this.nordabexCombo1.Size = new System.Drawing.Size(278, 21);
            this.nordabexCombo1.TabIndex = 2;
            this.nordabexCombo1.ViewEnabled = false;
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.AutoSize = true;
            this.nordabexLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(64, 16);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "Select Type:";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.AutoSize = true;
            this.nordabexLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel2.TabIndex = 1;
            // 
            // chkDefault
            // 
            this.chkDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDefault.Location = new System.Drawing.Point(603, 80);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Size = new System.Drawing.Size(56, 24);
            this.chkDefault.TabIndex = 51;
            this.chkDefault.Tag = "chkDefault";
            this.chkDefault.Text = "Default";
            // 
            // btnAppTypeLookup
            // 
            this.btnAppTypeLookup.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAppTypeLookup.Image = null;
            this.btnAppTypeLookup.Location = new System.Drawing.Point(616, 36);
            this.btnAppTypeLookup.Name = "btnAppTypeLookup";
            this.btnAppTypeLookup.Size = new System.Drawing.Size(20, 20);
            this.btnAppTypeLookup.TabIndex = 20;
            this.btnAppTypeLookup.Tag = "btnLookUp";
            this.btnAppTypeLookup.Text = "...";
            this.btnAppTypeLookup.Click += new System.EventHandler(this.btnAppTypeLookup_Click);
            // 
            // txtApplicationType
            // 
            this.txtApplicationType.Expression = "";
            this.txtApplicationType.IsMandatory = false;
            this.txtApplicationType.IsRequired = false;
            this.txtApplicationType.LabelTabIndex = 0;
            this.txtApplicationType.LabelText = "Application type:";
            this.txtApplicationType.LabelWidth = 85;
            this.txtApplicationType.Length = 0;
            this.txtApplicationType.Location = new System.Drawing.Point(328, 20);
            this.txtApplicationType.Name = "txtApplicationType";
            this.txtApplicationType.Size = new System.Drawing.Size(278, 36);
            this.txtApplicationType.TabIndex = 10;
            this.txtApplicationType.Tag = "txtApplicationType";
            this.txtApplicationType.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtApplicationType.TextBoxCausesValidation = true;
            this.txtApplicationType.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtApplicationType.TextBoxEnabled = true;
            this.txtApplicationType.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtApplicationType.TextBoxHeight = 20;
            this.txtApplicationType.TextBoxMaxLength = 32767;
            this.txtApplicationType.TextBoxMultiline = false;
            this.txtApplicationType.TextBoxPasswordChar = '\0';
            this.txtApplicationType.TextBoxReadOnly = false;
            this.txtApplicationType.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtApplicationType.TextBoxTabIndex = 2;
            this.txtApplicationType.TextBoxText = "";
            this.txtApplicationType.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtApplicationType.TextBoxWidth = 278;
            this.txtApplicationType.Type = UMS.FWK.UI.StringValidationExpression.AlphaNumericWithSpace;
            this.txtApplicationType.ViewEnabled = false;
            this.txtApplicationType.Leave += new System.EventHandler(this.txtApplicationType_Leave);
            // 
            // txtDelimiter
            // 
            this.txtDelimiter.Expression = "";
            this.txtDelimiter.IsMandatory = false;
            this.txtDelimiter.IsRequired = false;
            this.txtDelimiter.LabelTabIndex = 0;
            this.txtDelimiter.LabelText = "Delimiter:";
            this.txtDelimiter.LabelWidth = 51;
            this.txtDelimiter.Length = 0;
            this.txtDelimiter.Location = new System.Drawing.Point(328, 67);
            this.txtDelimiter.Name = "txtDelimiter";
            this.txtDelimiter.Size = new System.Drawing.Size(67, 36);
            this.txtDelimiter.TabIndex = 50;
            this.txtDelimiter.Tag = "txtDelimiter";
            this.txtDelimiter.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtDelimiter.TextBoxCausesValidation = true;
            this.txtDelimiter.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtDelimiter.TextBoxEnabled = true;
            this.txtDelimiter.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDelimiter.TextBoxHeight = 20;
            this.txtDelimiter.TextBoxMaxLength = 1;
            this.txtDelimiter.TextBoxMultiline = false;
            this.txtDelimiter.TextBoxPasswordChar = '\0';
            this.txtDelimiter.TextBoxReadOnly = false;
            this.txtDelimiter.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtDelimiter.TextBoxTabIndex = 2;
            this.txtDelimiter.TextBoxText = "";
            this.txtDelimiter.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtDelimiter.TextBoxWidth = 67;
            this.txtDelimiter.Type = UMS.FWK.UI.StringValidationExpression.Delimiter;
            this.txtDelimiter.ViewEnabled = false;
            // 
            // txtNoofLines
            // 
            this.txtNoofLines.AllowNegative = true;
            this.txtNoofLines.compareValidation = false;
            this.txtNoofLines.ControlToCompare = null;
            this.txtNoofLines.IsMandatory = false;
            this.txtNoofLines.IsRequired = false;
            this.txtNoofLines.LabelTabIndex = 0;
            this.txtNoofLines.LabelText = "No. of lines / record:";
            this.txtNoofLines.LabelWidth = 105;
            this.txtNoofLines.Location = new System.Drawing.Point(449, 67);
            this.txtNoofLines.MaximumValue = ((long)(32000));
            this.txtNoofLines.MinimumValue = ((long)(1));
            this.txtNoofLines.Name = "txtNoofLines";
            this.txtNoofLines.Size = new System.Drawing.Size(110, 36);
            this.txtNoofLines.TabIndex = 30;
            this.txtNoofLines.Tag = "txtNoofLines";
            this.txtNoofLines.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNoofLines.TextBoxCausesValidation = true;
            this.txtNoofLines.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNoofLines.TextBoxEnabled = true;
            this.txtNoofLines.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNoofLines.TextBoxHeight = 20;
            this.txtNoofLines.TextBoxMaxLength = 32767;
            this.txtNoofLines.TextBoxMultiline = false;
            this.txtNoofLines.TextBoxPasswordChar = '\0';
            this.txtNoofLines.TextBoxReadOnly = false;
            this.txtNoofLines.TextBoxTabIndex = 2;
            this.txtNoofLines.TextBoxText = "";
            this.txtNoofLines.TextBoxWidth = 110;
            this.txtNoofLines.ValueToCompare = null;
            // 
            // cmbFileformat
            // 
            this.cmbFileformat.AddBlankRow = false;
            this.cmbFileformat.ComboBoxCausesValidation = true;
            this.cmbFileformat.ComboBoxDataSource = null;
            this.cmbFileformat.ComboBoxDisplayMember = "";
            this.cmbFileformat.ComboBoxEnabled = true;
            this.cmbFileformat.ComboBoxItemHeight = 13;
            this.cmbFileformat.ComboBoxItems.AddRange(new object[] { "Delimited", "Fixed" });
            this.cmbFileformat.ComboBoxMaxDropDownItems = 8;
            this.cmbFileformat.ComboBoxMaxLength = 0;
            this.cmbFileformat.ComboBoxSelectedIndex = -1;
            this.cmbFileformat.ComboBoxSelectedItem = null;
            this.cmbFileformat.ComboBoxSelectedText = "";
            this.cmbFileformat.ComboBoxSelectedValue = null;
            this.cmbFileformat.ComboBoxSorted = false;
            this.cmbFileformat.ComboBoxTabIndex = 2;
            this.cmbFileformat.ComboBoxText = "";
            this.cmbFileformat.ComboBoxValueMember = "";
            this.cmbFileformat.ComboBoxWidth = 278;
            this.cmbFileformat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileformat.IsMandatory = false;
            this.cmbFileformat.IsRequired = false;
            this.cmbFileformat.LabelTabIndex = 0;
            this.cmbFileformat.LabelText = "File format:";
            this.cmbFileformat.LabelWidth = 60;
            this.cmbFileformat.Location = new System.Drawing.Point(10, 66);
            this.cmbFileformat.Name = "cmbFileformat";
            this.cmbFileformat.Size = new System.Drawing.Size(278, 37);
            this.cmbFileformat.TabIndex = 40;
            this.cmbFileformat.Tag = "cmbFileformat";
            this.cmbFileformat.ViewEnabled = false;
            this.cmbFileformat.ComboBoxSelectedIndexChanged += new UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.cmbFileformat_ComboBoxSelectedIndexChanged);
            // 
            // CASSImportExport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(706, 447);
            this.Controls.Add(this.gbCassImpExp);
            this.Controls.Add(this.gbDetails);
            this.Name = "CASSImportExport";
            this.Text = "CASS Import / Export";
            this.Load += new System.EventHandler(this.CASSImportExport_Load);
            this.Controls.SetChildIndex(this.gbDetails, 0);
            this.Controls.SetChildIndex(this.gbCassImpExp, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.gbDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            this.gbCassImpExp.ResumeLayout(false);
            this.cmbType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region Add Column Names
        /// <summary>
        /// Builds the schema of dtGrdDetails. Flags are kept as "Y"/"N" strings and numbers as
        /// text, so every column is a string. It must run only once, because adding a column whose
        /// name already exists throws.
        /// </summary>
        void AddColumn()
        {
            // Removes rows only; the columns are added by the lines that follow.
            dtGrdDetails.Clear();
            dtGrdDetails.Columns.Add("Include", typeof(string));
            dtGrdDetails.Columns.Add("FieldName", typeof(string));
            dtGrdDetails.Columns.Add("FieldDesc", typeof(string));
            dtGrdDetails.Columns.Add("Size", typeof(string));
            dtGrdDetails.Columns.Add("Exclude", typeof(string));
            dtGrdDetails.Columns.Add("LineBreak", typeof(string));
            dtGrdDetails.Columns.Add("Pattern", typeof(string));
            dtGrdDetails.Columns.Add("ReplaceValue", typeof(string));
            dtGrdDetails.Columns.Add("ApplicationType", typeof(string));
            dtGrdDetails.Columns.Add("LineNo", typeof(string));
            dtGrdDetails.Columns.Add("FileFormat", typeof(string));
            dtGrdDetails.Columns.Add("Delimiter", typeof(string));
            dtGrdDetails.Columns.Add("StartPos", typeof(string));
            dtGrdDetails.Columns.Add("EndPos", typeof(string));
            dtGrdDetails.Columns.Add("Override", typeof(string));
            dtGrdDetails.Columns.Add("Filler", typeof(string));
            dtGrdDetails.Columns.Add("Default", typeof(string));
            dtGrdDetails.Columns.Add("Export", typeof(string));
        }
        #endregion
        /// <summary>
        /// The schema comes first so that GetGridData can fill dtGrdDetails later. Selecting index
        /// 0 chooses IMPORT; if that raises the selection-change handler, intFlag becomes 1 and
        /// Clear leaves the form alone.
        /// </summary>
        private void CASSImportExport_Load(object sender, System.EventArgs e)
        {
            AddColumn();
            cmbType.ComboBoxSelectedIndex = 0;
        }
        #region Apply Grid Style
        /// <summary>
        /// Column style for Fixed import. Order: Include, FieldName (hidden), FieldDesc, Exclude,
        /// Pattern, ReplaceValue, StartPos, EndPos, LineBreak, Size (hidden). The grid is rebound
        /// to dt.DefaultView, and a fresh style replaces any earlier one.
        /// </summary>
        private void ApplyGridStyle(string strFileformat)
        {
            // With no application type, nothing happens and the previous binding and style stay as
            // they are.
            if (txtApplicationType.TextBoxText.Trim().Equals(string.Empty))
                return;
            grdDetails.TableStyles.Clear();
            // dt must already be loaded here; selectGridStyle, the caller, returns early while dt
            // is null.
            grdDetails.DataSource = dt.DefaultView;
            grdDetails.ColumnHeadersVisible = true;
            grdDetails.Refresh();
            DataGridTableStyle cstyle = new System.Windows.Forms.DataGridTableStyle();
            cstyle.RowHeadersVisible = false;
            // A DataGridTableStyle applies only when its MappingName equals the bound table's
            // name, which GetData sets to "mytbl".
            cstyle.MappingName = dt.TableName;
            TextCol0 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol0.MappingName = "Include";
            TextCol0.HeaderText = "Include";
            TextCol0.ReadOnly = false;
            TextCol0.Width = 55;
            cstyle.GridColumnStyles.Add(TextCol0);

            TextCol1 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol1.MappingName = "FieldName";
            TextCol1.HeaderText = "Field Name";
            TextCol1.NullText = "";
            TextCol1.ReadOnly = true;
            // A width of 0 hides FieldName, but it stays in GridColumnStyles so that index lookups
            // by mapping name still find it.
            TextCol1.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol1);

            TextCol2 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol2.MappingName = "FieldDesc";
            TextCol2.HeaderText = "Field Name";
            TextCol2.NullText = "";
            TextCol2.ReadOnly = true;
            TextCol2.Width = 181;
            cstyle.GridColumnStyles.Add(TextCol2);

            TextCol3 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol3.MappingName = "Exclude";
            TextCol3.HeaderText = "";
            TextCol3.ReadOnly = false;
            TextCol3.Width = 70;
            cstyle.GridColumnStyles.Add(TextCol3);

            TextCol4 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol4.MappingName = "Pattern";
            TextCol4.HeaderText = "";
            TextCol4.NullText = "";
            TextCol4.ReadOnly = false;
            TextCol4.Width = 55;
            TextCol4.NullText = "";
            cstyle.GridColumnStyles.Add(TextCol4);

            TextCol5 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol5.MappingName = "ReplaceValue";
            TextCol5.HeaderText = "";
            TextCol5.NullText = "";
            TextCol5.NullText = "";
            TextCol5.ReadOnly = false;
            TextCol5.Width = 60;
            cstyle.GridColumnStyles.Add(TextCol5);

            TextCol6 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol6.MappingName = "StartPos";
            TextCol6.HeaderText = "";
            TextCol6.NullText = "";
            TextCol6.ReadOnly = false;
            TextCol6.Width = 70;
            cstyle.GridColumnStyles.Add(TextCol6);

            TextCol7 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol7.MappingName = "EndPos";
            TextCol7.HeaderText = "";
            TextCol7.NullText = "";
            TextCol7.ReadOnly = false;
            TextCol7.Width = 70;
            cstyle.GridColumnStyles.Add(TextCol7);

            TextCol8 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol8.MappingName = "LineBreak";
            TextCol8.HeaderText = "";
            TextCol8.ReadOnly = false;
            TextCol8.Width = 100;
            cstyle.GridColumnStyles.Add(TextCol8);

            TextCol9 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol9.MappingName = "Size";
            TextCol9.HeaderText = "";
            TextCol9.NullText = "";
            TextCol9.ReadOnly = false;
            // Size is hidden in the Fixed layout, where StartPos and EndPos set the field width
            // instead. GetGridData still copies its cell.
            TextCol9.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol9);

            // The style is added after all its columns. Making the grid writable lets the bool and
            // text columns be edited, while FieldName and FieldDesc stay locked at column level.
            grdDetails.TableStyles.Add(cstyle);
            grdDetails.ReadOnly = false;
        }
        /// <summary>
        /// Column style for Delimited import. Size is visible and StartPos and EndPos are hidden,
        /// the reverse of the Fixed layout, and ReplaceValue is wider. Order: Include, FieldName,
        /// FieldDesc, Size, Exclude, ReplaceValue, Pattern, LineBreak, StartPos, EndPos.
        /// </summary>
        private void ApplyGridStyleDelimiter()
        {
            if (txtApplicationType.TextBoxText.Trim().Equals(string.Empty))
                return;
            grdDetails.ColumnHeadersVisible = true;
            grdDetails.TableStyles.Clear();
            grdDetails.DataSource = dt.DefaultView;
            grdDetails.Refresh();
            DataGridTableStyle cstyle = new System.Windows.Forms.DataGridTableStyle();
            cstyle.RowHeadersVisible = false;
            cstyle.MappingName = dt.TableName;

            TextCol0 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol0.MappingName = "Include";
            TextCol0.HeaderText = "";
            TextCol0.ReadOnly = false;
            TextCol0.Width = 55;
            cstyle.GridColumnStyles.Add(TextCol0);

            TextCol1 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol1.MappingName = "FieldName";
            TextCol1.HeaderText = "";
            TextCol1.NullText = "";
            TextCol1.ReadOnly = true;
            TextCol1.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol1);

            TextCol2 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol2.MappingName = "FieldDesc";
            TextCol2.HeaderText = "";
            TextCol2.NullText = "";
            TextCol2.ReadOnly = true;
            TextCol2.Width = 181;
            cstyle.GridColumnStyles.Add(TextCol2);

            TextCol3 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol3.MappingName = "Size";
            TextCol3.HeaderText = "";
            TextCol3.NullText = "";
            TextCol3.ReadOnly = false;
            TextCol3.Width = 50;
            cstyle.GridColumnStyles.Add(TextCol3);

            TextCol4 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol4.MappingName = "Exclude";
            TextCol4.HeaderText = "";
            TextCol4.ReadOnly = false;
            TextCol4.Width = 70;
            cstyle.GridColumnStyles.Add(TextCol4);

            TextCol5 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol5.MappingName = "ReplaceValue";
            TextCol5.HeaderText = "";
            TextCol5.NullText = "";
            TextCol5.ReadOnly = false;
            TextCol5.Width = 130;
            cstyle.GridColumnStyles.Add(TextCol5);

            TextCol6 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol6.MappingName = "Pattern";
            TextCol6.HeaderText = "";
            TextCol6.NullText = "";
            TextCol6.ReadOnly = false;
            TextCol6.Width = 55;
            cstyle.GridColumnStyles.Add(TextCol6);

            TextCol7 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol7.MappingName = "LineBreak";
            TextCol7.HeaderText = "";
            TextCol7.ReadOnly = false;
            TextCol7.Width = 90;
            cstyle.GridColumnStyles.Add(TextCol7);

            TextCol8 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol8.MappingName = "StartPos";
            TextCol8.HeaderText = "";
            TextCol8.NullText = "";
            TextCol8.ReadOnly = false;
            // Positions do not apply to delimited fields, but the columns stay in the style so
            // that GetGridData and CheckData can look them up.
            TextCol8.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol8);

            TextCol9 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol9.MappingName = "EndPos";
            TextCol9.HeaderText = "";
            TextCol9.NullText = "";
            TextCol9.ReadOnly = false;
            TextCol9.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol9);

            grdDetails.TableStyles.Add(cstyle);
            grdDetails.ReadOnly = false;
        }

        #endregion
        #region Export
        /// <summary>
        /// Column style for Fixed export. It adds a hidden Filler bool column and a visible
        /// Override bool column, and it drops Exclude, giving 11 columns and needing TextCol10.
        /// FieldName is at index 1, which GetGridData relies on when it reads column 1.
        /// </summary>
        private void ApplyGridStyle_Export(string strFileformat)
        {
            if (txtApplicationType.TextBoxText.Trim().Equals(string.Empty))
                return;
            grdDetails.TableStyles.Clear();
            grdDetails.DataSource = dt.DefaultView;
            grdDetails.ColumnHeadersVisible = true;
            grdDetails.Refresh();
            DataGridTableStyle cstyle = new System.Windows.Forms.DataGridTableStyle();
            cstyle.RowHeadersVisible = false;
            cstyle.MappingName = dt.TableName;
            TextCol0 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol0.MappingName = "Include";
            TextCol0.HeaderText = "";
            TextCol0.ReadOnly = false;
            TextCol0.Width = 55;
            cstyle.GridColumnStyles.Add(TextCol0);

            TextCol1 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol1.MappingName = "FieldName";
            TextCol1.HeaderText = "";
            TextCol1.NullText = "";
            TextCol1.ReadOnly = true;
            TextCol1.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol1);

            TextCol2 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol2.MappingName = "FieldDesc";
            TextCol2.HeaderText = "";
            TextCol2.NullText = "";
            TextCol2.ReadOnly = true;
            TextCol2.Width = 181;
            cstyle.GridColumnStyles.Add(TextCol2);

            TextCol3 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol3.MappingName = "Filler";
            TextCol3.HeaderText = "";
            TextCol3.ReadOnly = false;
            // Filler is hidden but still bound. btnAdd_Click writes true into it for new rows, and
            // GetGridData and CheckData read it.
            TextCol3.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol3);

            TextCol4 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol4.MappingName = "Override";
            TextCol4.HeaderText = "";
            TextCol4.ReadOnly = false;
            TextCol4.Width = 70;
            cstyle.GridColumnStyles.Add(TextCol4);

            TextCol5 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol5.MappingName = "Pattern";
            TextCol5.HeaderText = "";
            TextCol5.NullText = "";
            TextCol5.ReadOnly = false;
            TextCol5.Width = 55;
            TextCol5.NullText = "";
            cstyle.GridColumnStyles.Add(TextCol5);

            TextCol6 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol6.MappingName = "ReplaceValue";
            TextCol6.HeaderText = "";
            TextCol6.NullText = "";
            TextCol6.NullText = "";
            TextCol6.ReadOnly = false;
            TextCol6.Width = 60;
            cstyle.GridColumnStyles.Add(TextCol6);

            TextCol7 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol7.MappingName = "StartPos";
            TextCol7.HeaderText = "";
            TextCol7.NullText = "";
            TextCol7.ReadOnly = false;
            TextCol7.Width = 70;
            cstyle.GridColumnStyles.Add(TextCol7);

            TextCol8 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol8.MappingName = "EndPos";
            TextCol8.HeaderText = "";
            TextCol8.NullText = "";
            TextCol8.ReadOnly = false;
            TextCol8.Width = 70;
            cstyle.GridColumnStyles.Add(TextCol8);

            TextCol9 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol9.MappingName = "LineBreak";
            TextCol9.HeaderText = "";
            TextCol9.ReadOnly = false;
            TextCol9.Width = 90;
            cstyle.GridColumnStyles.Add(TextCol9);

            TextCol10 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol10.MappingName = "Size";
            TextCol10.HeaderText = "";
            TextCol10.NullText = "";
            TextCol10.ReadOnly = false;
            TextCol10.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol10);

            grdDetails.TableStyles.Add(cstyle);
            grdDetails.ReadOnly = false;
        }
        /// <summary>
        /// Column style for Delimited export. Order: Include, FieldName, FieldDesc, Filler
        /// (hidden), Size, Pattern, ReplaceValue, Override, LineBreak, StartPos (hidden), EndPos
        /// (hidden).
        /// </summary>
        private void ApplyGridStyleDelimiter_Export()
        {
            if (txtApplicationType.TextBoxText.Trim().Equals(string.Empty))
                return;
            grdDetails.TableStyles.Clear();
            grdDetails.DataSource = dt.DefaultView;
            grdDetails.ColumnHeadersVisible = true;
            grdDetails.Refresh();
            DataGridTableStyle cstyle = new System.Windows.Forms.DataGridTableStyle();
            cstyle.RowHeadersVisible = false;
            cstyle.MappingName = dt.TableName;
            TextCol0 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol0.MappingName = "Include";
            TextCol0.HeaderText = "";
            TextCol0.ReadOnly = false;
            TextCol0.Width = 55;
            cstyle.GridColumnStyles.Add(TextCol0);

            TextCol1 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol1.MappingName = "FieldName";
            TextCol1.HeaderText = "";
            TextCol1.NullText = "";
            TextCol1.ReadOnly = true;
            TextCol1.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol1);

            TextCol2 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol2.MappingName = "FieldDesc";
            TextCol2.HeaderText = "";
            TextCol2.NullText = "";
            TextCol2.ReadOnly = true;
            TextCol2.Width = 181;
            cstyle.GridColumnStyles.Add(TextCol2);

            TextCol3 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol3.MappingName = "Filler";
            TextCol3.HeaderText = "";
            TextCol3.ReadOnly = false;
            TextCol3.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol3);

            TextCol4 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol4.MappingName = "Size";
            TextCol4.HeaderText = "";
            TextCol4.NullText = "";
            TextCol4.ReadOnly = false;
            TextCol4.Width = 50;
            cstyle.GridColumnStyles.Add(TextCol4);

            TextCol5 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol5.MappingName = "Pattern";
            TextCol5.HeaderText = "";
            TextCol5.NullText = "";
            TextCol5.ReadOnly = false;
            TextCol5.Width = 55;
            cstyle.GridColumnStyles.Add(TextCol5);

            TextCol6 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol6.MappingName = "ReplaceValue";
            TextCol6.HeaderText = "";
            TextCol6.NullText = "";
            TextCol6.ReadOnly = false;
            TextCol6.Width = 130;
            cstyle.GridColumnStyles.Add(TextCol6);

            TextCol7 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol7.MappingName = "Override";
            TextCol7.HeaderText = "";
            TextCol7.ReadOnly = false;
            TextCol7.Width = 70;
            cstyle.GridColumnStyles.Add(TextCol7);

            TextCol8 = new System.Windows.Forms.DataGridBoolColumn();
            TextCol8.MappingName = "LineBreak";
            TextCol8.HeaderText = "";
            TextCol8.ReadOnly = false;
            TextCol8.Width = 90;
            cstyle.GridColumnStyles.Add(TextCol8);

            TextCol9 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol9.MappingName = "StartPos";
            TextCol9.HeaderText = "";
            TextCol9.NullText = "";
            TextCol9.ReadOnly = false;
            TextCol9.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol9);

            TextCol10 = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol10.MappingName = "EndPos";
            TextCol10.HeaderText = "";
            TextCol10.NullText = "";
            TextCol10.ReadOnly = false;
            TextCol10.Width = 0;
            cstyle.GridColumnStyles.Add(TextCol10);

            grdDetails.TableStyles.Add(cstyle);
            grdDetails.ReadOnly = false;
        }
        #endregion
        #region Get Grid Rows and Column Count
        /// <summary>
        /// Refreshes intRowcnt and intColcnt from the binding. The row count comes from the
        /// CurrencyManager, so it counts every row in the bound view, not only the rows on screen.
        /// The update is skipped when the grid shows no rows.
        /// </summary>
        private void GetGridRowColCount()
        {
            if ((grdDetails.VisibleRowCount != 0))
            {
                // Looking up the BindingContext with the grid's own DataSource and DataMember
                // returns the same manager the grid uses, so Count matches the rows the grid
                // indexes.
                CurrencyManager cm = (CurrencyManager)grdDetails.BindingContext[grdDetails.DataSource, grdDetails.DataMember];

                intRowcnt = cm.Count;
                // The visible column count is immediately replaced by the column count of the
                // table behind the current row.
                intColcnt = grdDetails.VisibleColumnCount;
                if (cm != null)
                    intColcnt = ((DataRowView)cm.Current).Row.Table.Columns.Count;
            }

        }
        #endregion
        #region Get Grid Data
        /// <summary>
        /// Rebuilds dtGrdDetails from the grid, one row per bound row, with the branch chosen by
        /// mode and format. Bool cells read "True" or "False" and are stored as "Y" or "N"; any
        /// other text leaves that column unset. Each row also gets the same form-level values: the
        /// uppercased application type, the lines-per-record text, "F" or "D", the delimiter (empty
        /// for Fixed) and the Default flag.
        /// </summary>
        private void GetGridData()
        {
            string strLinebreak = "";
            // Clearing first means that saving twice does not duplicate rows.
            dtGrdDetails.Clear();
            GetGridRowColCount();
            // Column positions are looked up by mapping name because each style places LineBreak,
            // Include and the other columns at different indexes.
            int colLinebreak = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["LineBreak"]);
            int colName = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["FieldName"]);
            int colDesc = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["FieldDesc"]);
            int colInclude = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Include"]);
            // Only the exact texts IMPORT and EXPORT are handled; any other mode leaves
            // dtGrdDetails empty.
            if ((cmbType.ComboBoxText.Equals("IMPORT")))
            {
                if ((cmbFileformat.ComboBoxSelectedItem.ToString().Equals("Fixed")))
                {
                    for (int i = 0; i <= intRowcnt - 1; i++)
                    {
                        dr = dtGrdDetails.NewRow();
                        // Here strExclude holds the Include cell, and below strInclude holds the
                        // Exclude cell; each is written to the column it was read from.
                        string strExclude = grdDetails[i, colInclude].ToString();
                        if ((strExclude.Equals("True")))
                        {
                            dr["Include"] = "Y";
                        }
                        else if ((strExclude.Equals("False")))
                        {
                            dr["Include"] = "N";
                        }
                        dr["FieldName"] = grdDetails[i, colName].ToString();
                        dr["FieldDesc"] = grdDetails[i, colDesc].ToString();
                        // This index is the same on every pass; it is recomputed per row.
                        int colExclude = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Exclude"]);
                        string strInclude = grdDetails[i, colExclude].ToString();
                        if ((strInclude.Equals("True")))
                        {
                            dr["Exclude"] = "Y";
                        }
                        else if ((strInclude.Equals("False")))
                        {
                            dr["Exclude"] = "N";
                        }
                        strLinebreak = grdDetails[i, colLinebreak].ToString();
                        if ((strLinebreak.Equals("True")))
                        {
                            dr["LineBreak"] = "Y";
                        }
                        else if ((strLinebreak.Equals("False")))
                        {
                            dr["LineBreak"] = "N";
                        }
                        int colPattern = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Pattern"]);
                        int colReplaceValue = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["ReplaceValue"]);
                        int colStartPos = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["StartPos"]);
                        int colEndPos = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["EndPos"]);
                        int colSize = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Size"]);
                        dr["Pattern"] = grdDetails[i, colPattern].ToString();
                        dr["ReplaceValue"] = grdDetails[i, colReplaceValue].ToString();
                        dr["StartPos"] = grdDetails[i, colStartPos].ToString();
                        dr["EndPos"] = grdDetails[i, colEndPos].ToString();
                        dr["Size"] = grdDetails[i, colSize].ToString();
                        // Uppercased only. The key passed to SetXmlData in SetData also has spaces
                        // replaced with underscores.
                        dr["ApplicationType"] = txtApplicationType.TextBoxText.ToUpper();
                        dr["FileFormat"] = "F";
                        dr["Delimiter"] = string.Empty;
                        // Stored as the raw text of the box. For example, "2" means two lines per
                        // record.
                        dr["LineNo"] = txtNoofLines.TextBoxText;
                        // The Default checkbox applies to the whole layout, so every row carries
                        // the same Y/N value.
                        if ((this.chkDefault.Checked))
                        {
                            dr["Default"] = "Y";
                        }
                        else if (!(this.chkDefault.Checked))
                        {
                            dr["Default"] = "N";
                        }
                        dtGrdDetails.Rows.Add(dr);
                    }
                }
                else if ((cmbFileformat.ComboBoxSelectedItem.ToString().Equals("Delimited")))
                {
                    // In Delimited import, Size comes from the visible Size column. StartPos and
                    // EndPos are still copied from their hidden cells.
                    int colExclude = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Exclude"]);
                    int colSize = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Size"]);
                    int colStartPos = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["StartPos"]);
                    int colEndPos = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["EndPos"]);
                    for (int i = 0; i <= intRowcnt - 1; i++)
                    {
                        dr = dtGrdDetails.NewRow();
                        string strInclude = grdDetails[i, colInclude].ToString();
                        if ((strInclude.Equals("True")))
                        {
                            dr["Include"] = "Y";
                        }
                        else if ((strInclude.Equals("False")))
                        {
                            dr["Include"] = "N";
                        }
                        dr["FieldName"] = grdDetails[i, colName].ToString();
                        dr["FieldDesc"] = grdDetails[i, colDesc].ToString();
                        dr["Size"] = grdDetails[i, colSize].ToString();
                        string strExclude = grdDetails[i, colExclude].ToString();
                        if ((strExclude.Equals("True")))
                        {
                            dr["Exclude"] = "Y";
                        }
                        else if ((strExclude.Equals("False")))
                        {
                            dr["Exclude"] = "N";
                        }
                        strLinebreak = grdDetails[i, colLinebreak].ToString();
                        if ((strLinebreak.Equals("True")))
                        {
                            dr["LineBreak"] = "Y";
                        }
                        else if ((strLinebreak.Equals("False")))
                        {
                            dr["LineBreak"] = "N";
                        }
                        int colPattern = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Pattern"]);
                        int colReplaceValue = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["ReplaceValue"]);
                        dr["Pattern"] = grdDetails[i, colPattern].ToString();
                        dr["ReplaceValue"] = grdDetails[i, colReplaceValue].ToString();
                        dr["StartPos"] = grdDetails[i, colStartPos].ToString();
                        dr["EndPos"] = grdDetails[i, colEndPos].ToString();
                        dr["ApplicationType"] = txtApplicationType.TextBoxText.ToUpper();
                        // "D" marks a delimited layout. GetData maps any code other than "F" back
                        // to Delimited when the layout is reloaded.
                        dr["FileFormat"] = "D";
                        dr["Delimiter"] = txtDelimiter.TextBoxText;
                        dr["LineNo"] = txtNoofLines.TextBoxText;
                        if ((this.chkDefault.Checked))
                        {
                            dr["Default"] = "Y";
                        }
                        else if (!(this.chkDefault.Checked))
                        {
                            dr["Default"] = "N";
                        }
                        dtGrdDetails.Rows.Add(dr);
                    }
                }

            }
            else if ((cmbType.ComboBoxText.Equals("EXPORT")))
            {
                // These indexes are computed once for both export branches, since both export
                // styles contain these columns.
                int colFiller = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Filler"]);
                int colOverRide = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Override"]);
                int colPattern = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Pattern"]);
                int colReplaceValue = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["ReplaceValue"]);
                int colStartPos = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["StartPos"]);
                int colEndPos = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["EndPos"]);
                int colSize = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Size"]);
                if ((cmbFileformat.ComboBoxSelectedItem.ToString().Equals("Fixed")))
                {
                    for (int i = 0; i <= intRowcnt - 1; i++)
                    {
                        dr = dtGrdDetails.NewRow();
                        string strInclude = grdDetails[i, colInclude].ToString();
                        if ((strInclude.Equals("True")))
                        {
                            dr["Include"] = "Y";
                        }
                        else if ((strInclude.Equals("False")))
                        {
                            dr["Include"] = "N";
                        }
                        // Column 1 is FieldName in both export styles. A row added by btnAdd_Click
                        // carries "NEW" there, so its name is derived from the description: " zip
                        // code " becomes "ZIP_CODE".
                        if ((grdDetails[i, 1].ToString().Equals("NEW")))
                        {
                            dr["FieldName"] = grdDetails[i, colDesc].ToString().Trim().ToUpper().Replace(" ", "_");
                        }
                        else
                        {
                            dr["FieldName"] = grdDetails[i, colName].ToString();
                        }
                        // Every description, loaded or new, is normalised the same way: trimmed,
                        // uppercased and with spaces turned into underscores.
                        dr["FieldDesc"] = grdDetails[i, colDesc].ToString().Trim().ToUpper().Replace(" ", "_");
                        strLinebreak = grdDetails[i, colLinebreak].ToString();
                        if ((strLinebreak.Equals("True")))
                        {
                            dr["LineBreak"] = "Y";
                        }
                        else if ((strLinebreak.Equals("False")))
                        {
                            dr["LineBreak"] = "N";
                        }
                        // In Fixed export, Export is "Y" only when Filler and Include are both
                        // True. Filler False gives "N", and any other Filler text leaves Export
                        // unset. For example, Filler True with Include False gives Export "N".
                        string strFiller = grdDetails[i, colFiller].ToString();
                        if ((strFiller.Equals("True")))
                        {
                            dr["Filler"] = "Y";
                            if ((strInclude.Equals("True")))
                            {
                                dr["Export"] = "Y";
                            }
                            else
                            {
                                dr["Export"] = "N";
                            }

                        }
                        else if ((strFiller.Equals("False")))
                        {
                            dr["Filler"] = "N";
                            dr["Export"] = "N";
                        }
                        else
                        {
                            dr["Filler"] = "N";
                        }

                        // Any Override text other than "True", including an empty cell, is stored
                        // as "N".
                        string strOverRide = grdDetails[i, colOverRide].ToString();
                        if ((strOverRide.Equals("True")))
                        {
                            dr["Override"] = "Y";
                        }
                        else if ((strOverRide.Equals("False")))
                        {
                            dr["Override"] = "N";
                        }
                        else
                        {
                            dr["Override"] = "N";
                        }
                        dr["Pattern"] = grdDetails[i, colPattern].ToString();
                        dr["ReplaceValue"] = grdDetails[i, colReplaceValue].ToString();
                        dr["StartPos"] = grdDetails[i, colStartPos].ToString();
                        dr["EndPos"] = grdDetails[i, colEndPos].ToString();
                        dr["Size"] = grdDetails[i, colSize].ToString();
                        dr["ApplicationType"] = txtApplicationType.TextBoxText.ToUpper();
                        dr["FileFormat"] = "F";
                        dr["Delimiter"] = string.Empty;
                        dr["LineNo"] = txtNoofLines.TextBoxText;
                        if ((this.chkDefault.Checked))
                        {
                            dr["Default"] = "Y";
                        }
                        else if (!(this.chkDefault.Checked))
                        {
                            dr["Default"] = "N";
                        }
                        dtGrdDetails.Rows.Add(dr);
                    }
                }
                else if ((cmbFileformat.ComboBoxSelectedItem.ToString().Equals("Delimited")))
                {
                    // In Delimited export, Export follows Include alone and does not depend on
                    // Filler.
                    for (int i = 0; i <= intRowcnt - 1; i++)
                    {
                        dr = dtGrdDetails.NewRow();
                        string strInclude = grdDetails[i, colInclude].ToString();
                        if ((strInclude.Equals("True")))
                        {
                            dr["Include"] = "Y";
                            dr["Export"] = "Y";
                        }
                        else if ((strInclude.Equals("False")))
                        {
                            dr["Include"] = "N";
                            dr["Export"] = "N";
                        }
                        // Rows marked "NEW" get their name from the description, in the same way
                        // as the Fixed export branch.
                        if ((grdDetails[i, colName].ToString().Equals("NEW")))
                        {
                            dr["FieldName"] = grdDetails[i, colDesc].ToString().Trim().ToUpper().Replace(" ", "_");
                        }
                        else
                        {
                            dr["FieldName"] = grdDetails[i, colName].ToString();
                        }
                        dr["FieldDesc"] = grdDetails[i, colDesc].ToString().Trim().ToUpper().Replace(" ", "_");
                        dr["Size"] = grdDetails[i, colSize].ToString();
                        // Filler is stored but does not affect Export in this branch.
                        string strFiller = grdDetails[i, colFiller].ToString();
                        if ((strFiller.Equals("True")))
                        {
                            dr["Filler"] = "Y";
                        }
                        else if ((strFiller.Equals("False")))
                        {
                            dr["Filler"] = "N";
                        }
                        else
                        {
                            dr["Filler"] = "N";
                        }
                        string strOverRide = grdDetails[i, colOverRide].ToString();
                        if ((strOverRide.Equals("True")))
                        {
                            dr["Override"] = "Y";
                        }
                        else if ((strOverRide.Equals("False")))
                        {
                            dr["Override"] = "N";
                        }
                        else
                        {
                            dr["Override"] = "N";
                        }
                        strLinebreak = grdDetails[i, colLinebreak].ToString();
                        if ((strLinebreak.Equals("True")))
                        {
                            dr["LineBreak"] = "Y";
                        }
                        else if ((strLinebreak.Equals("False")))
                        {
                            dr["LineBreak"] = "N";
                        }
                        dr["Pattern"] = grdDetails[i, colPattern].ToString();
                        dr["ReplaceValue"] = grdDetails[i, colReplaceValue].ToString();
                        dr["StartPos"] = grdDetails[i, colStartPos].ToString();
                        dr["EndPos"] = grdDetails[i, colEndPos].ToString();
                        dr["ApplicationType"] = txtApplicationType.TextBoxText.ToUpper();
                        dr["FileFormat"] = "D";
                        // Each row carries the delimiter as typed; the designer limits the box to
                        // one character.
                        dr["Delimiter"] = txtDelimiter.TextBoxText;
                        dr["LineNo"] = txtNoofLines.TextBoxText;
                        if ((this.chkDefault.Checked))
                        {
                            dr["Default"] = "Y";
                        }
                        else if (!(this.chkDefault.Checked))
                        {
                            dr["Default"] = "N";
                        }
                        dtGrdDetails.Rows.Add(dr);
                    }
                }
            }
        }
        #endregion
        #region Setting Data
        /// <summary>
        /// Sends the grid contents to the remote configuration store. The key is the type trimmed,
        /// uppercased and with spaces replaced by underscores ("my app" becomes "MY_APP"), along
        /// with the mode text.
        /// </summary>
        private void SetData()
        {
            GetGridData();
            // Reset on every call, so a failure from an earlier save does not carry over.
            blnSaveFailed = false;
            // A true result from SetXmlData is handled as failure here: the flag is set and a
            // message is shown.
            if (RemoteObjects.Invoke<IExternalInterfaceConfig, bool>(ObjReadXml => ObjReadXml.SetXmlData(dtGrdDetails, txtApplicationType.TextBoxText.Trim().ToUpper().Replace(" ", "_"), cmbType.ComboBoxText)))
            {
                blnSaveFailed = true;
                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.EXTINTRFACE_CONFIG_XML_FAILURE));
            }
        }
        #endregion
        #region Getting Data
        /// <summary>
        /// Loads the stored layout for the typed application type into dt and fills the form fields
        /// from it. It is called from the Leave handler, which guarantees non-empty trimmed text.
        /// </summary>
        private void GetData()
        {
            // Index 0 exists because the caller has already rejected empty text. A type starting
            // with a digit gets an error mark, and dt is left untouched.
            if (char.IsDigit(txtApplicationType.TextBoxText.Trim()[0]))
            {
                SetError(this.txtApplicationType, "Application Type cannot start with a number");
                return;
            }
            SetError(this.txtApplicationType, "");
            dt = RemoteObjects.Invoke<IExternalInterfaceConfig, DataTable>(ObjReadXml => ObjReadXml.GetXmlData(txtApplicationType.TextBoxText.Trim().ToUpper().Replace(" ", "_"), cmbType.ComboBoxText));
            // This name must match the MappingName of the table style that the ApplyGridStyle
            // methods build from dt.TableName.
            dt.TableName = "mytbl";
            // LineNo, FileFormat and Delimiter are taken from the row at index 1, so the returned
            // table needs at least two rows.
            txtNoofLines.TextBoxText = dt.Rows[1]["LineNo"].ToString();
            strFileformat = dt.Rows[1]["FileFormat"].ToString();
            // "F" selects index 1 ("Fixed") and clears and locks the delimiter; any other code
            // selects index 0 ("Delimited"). If changing the index raises the format handler, the
            // grid is styled at this point, and the Leave handler styles it again afterwards.
            if ((strFileformat.Equals("F")))
            {
                cmbFileformat.ComboBoxSelectedIndex = 1;
                txtDelimiter.TextBoxText = string.Empty;
                txtDelimiter.TextBoxReadOnly = true;
            }
            else
            {
                txtDelimiter.TextBoxReadOnly = false;
                cmbFileformat.ComboBoxSelectedIndex = 0;
                txtDelimiter.TextBoxText = dt.Rows[1]["Delimiter"].ToString();
            }
        }
        #endregion
        /// <summary>
        /// Opens the type picker for the current mode and copies the chosen name into the type box,
        /// whatever the dialog result. Focusing the box means that leaving it later triggers the
        /// Leave handler, which loads the layout.
        /// </summary>
        private void btnAppTypeLookup_Click(object sender, System.EventArgs e)
        {
            using (SelectApplicationType obj = new SelectApplicationType(cmbType.ComboBoxText))
            {
                obj.StartPosition = FormStartPosition.CenterParent;
                obj.ShowDialog(this);
                strNameApp = obj.strAppName;
                txtApplicationType.TextBoxText = obj.strAppName;
                if (this.txtApplicationType.CanFocus)
                    this.txtApplicationType.Focus();
                // When strRCnt is "1", Default is forced on. Otherwise the checkbox follows
                // strDefault, where only "Y" checks it.
                if (obj.strRCnt == "1")
                {
                    this.chkDefault.Checked = true;
                    this.chkDefault.AutoCheck = true;
                }
                else
                {
                    if (obj.strDefault == "Y")
                        this.chkDefault.Checked = true;
                    else
                        this.chkDefault.Checked = false;
                }
            }
        }
        #region  Applying Grid Styles
        /// <summary>
        /// A new file format needs a different column set, so the grid is re-styled.
        /// </summary>
        private void cmbFileformat_ComboBoxSelectedIndexChanged()
        {
            selectGridStyle();
        }
        /// <summary>
        /// Picks one of the four column styles from the mode and format, and sets the delimiter box
        /// and the Add button to match. Add is shown only for EXPORT, because only the export
        /// styles have the Filler and Override columns that btnAdd_Click writes. Formats other than
        /// Fixed and Delimited, such as none selected, change nothing here.
        /// </summary>
        private void selectGridStyle()
        {
            // With no application type, or no dt loaded for it, there is nothing to bind, so styling
            // is skipped.
            if (this.txtApplicationType.TextBoxText.Trim().Equals(string.Empty) || dt == null)
                return;
            if ((this.cmbType.ComboBoxText.Equals("IMPORT")))
            {
                // Import layouts cannot gain rows, so Add is hidden.
                this.btnAdd.Visible = false;
                if ((this.cmbFileformat.ComboBoxText.Equals("Fixed")))
                {
                    this.txtDelimiter.TextBoxReadOnly = true;
                    ApplyGridStyle("F");
                }
                else if ((this.cmbFileformat.ComboBoxText.Equals("Delimited")))
                {
                    this.txtDelimiter.TextBoxReadOnly = false;
                    ApplyGridStyleDelimiter();
                    // Switching to Delimited import reloads the delimiter from row 1 of dt, which
                    // replaces any text typed in the box.
                    this.txtDelimiter.TextBoxText = dt.Rows[1]["Delimiter"].ToString();
                }
            }
            else if ((this.cmbType.ComboBoxText.Equals("EXPORT")))
            {
                // Export layouts can gain fields through Add.
                this.btnAdd.Visible = true;
                if ((this.cmbFileformat.ComboBoxText.Equals("Fixed")))
                {
                    this.txtDelimiter.TextBoxReadOnly = true;
                    ApplyGridStyle_Export("F");

                }
                else if ((this.cmbFileformat.ComboBoxText.Equals("Delimited")))
                {
                    this.txtDelimiter.TextBoxReadOnly = false;
                    ApplyGridStyleDelimiter_Export();
                }
            }
        }
        #endregion
        /// <summary>
        /// Leaving the type box loads its stored layout and then styles the grid; while GetData has
        /// loaded no layout (a refused type), dt is null and selectGridStyle skips styling.
        /// </summary>
        private void txtApplicationType_Leave(object sender, System.EventArgs e)
        {
            // This guard ensures that GetData can read the first character of the trimmed text.
            if (this.txtApplicationType.TextBoxText.Trim() != "")
            {
                GetData();
                selectGridStyle();
            }
        }
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Adds a row to the bound view. Recounting afterwards makes intRowcnt - 1 the index of
            // the new row: with 12 loaded rows the count becomes 13, and the defaults go into row
            // 12.
            grdDetails.AddNew();
            GetGridRowColCount();
            int colName = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["FieldName"]);
            int colFiller = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Filler"]);
            int colInclude = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Include"]);
            int colLineBreak = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["LineBreak"]);
            int colOverride = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Override"]);
            // "NEW" in FieldName tells GetGridData to derive the field name from the description.
            // The new row starts as an included filler, with no line break and no override.
            grdDetails[intRowcnt - 1, colName] = "NEW";
            grdDetails[intRowcnt - 1, colFiller] = true;
            grdDetails[intRowcnt - 1, colInclude] = true;
            grdDetails[intRowcnt - 1, colLineBreak] = false;
            grdDetails[intRowcnt - 1, colOverride] = false;
            // Unlocks the first nine columns of the current style. In the export styles this
            // includes FieldName and FieldDesc, so the new field can be named.
            TextCol0.ReadOnly = false;
            TextCol1.ReadOnly = false;
            TextCol2.ReadOnly = false;
            TextCol3.ReadOnly = false;
            TextCol4.ReadOnly = false;
            TextCol5.ReadOnly = false;
            TextCol6.ReadOnly = false;
            TextCol7.ReadOnly = false;
            TextCol8.ReadOnly = false;
        }
        #region Checking Data
        /// <summary>
        /// Form-level checks used by IsValidData. The application type must be non-empty and must
        /// not start with a digit. The grid must show rows, the lines-per-record text must be
        /// neither empty nor "0", and a Delimited layout needs a delimiter. Each failure sets an
        /// error mark and returns false.
        /// </summary>
        private bool Check_LineBreak()
        {
            if (txtApplicationType.TextBoxText.Trim().Equals(string.Empty))
            {
                this.SetError(txtNoofLines, Globalization.GetMessage(ClientExceptionName.APP_TYPE_EMPTY));
                return false;
            }
            else
            {
                this.SetError(this.txtApplicationType, "");
                if (char.IsDigit(txtApplicationType.TextBoxText.Trim()[0]))
                {
                    this.SetError(this.txtNoofLines, Globalization.GetMessage(ClientExceptionName.APP_TYPE_START_WITH_NUMBER));
                    return false;
                }
                else
                    this.SetError(this.txtApplicationType, "");
            }
            // No visible rows means there is nothing to save; the method returns false without
            // setting an error mark.
            if ((grdDetails.VisibleRowCount.ToString().Equals("0")))
            {
                return false;
            }
            if ((this.txtNoofLines.TextBoxText.Equals(string.Empty) || this.txtNoofLines.TextBoxText.Equals("0")))
            {
                this.SetError(this.txtNoofLines, Globalization.GetMessage(ClientExceptionName.LINES_RECORD_EMPTY));
                return false;
            }
            else
            {
                this.SetError(this.txtNoofLines, "");
            }
            // The delimiter is required only for Delimited; Fixed records use positions instead.
            if (this.cmbFileformat.ComboBoxText == "Delimited" && this.txtDelimiter.TextBoxText.Equals(string.Empty))
            {
                this.SetError(this.txtDelimiter, Globalization.GetMessage(ClientExceptionName.FILE_DELIMITER_EMPTY));
                return false;
            }
            else
                this.SetError(this.txtDelimiter, "");
            return true;
        }
        #endregion
        /// <summary>
        /// Both modes lead to the same reset. The counter is raised first so that Clear can skip
        /// the change made during Load.
        /// </summary>
        private void cmbType_ComboBoxSelectedIndexChanged()
        {
            intFlag++;
            if (this.cmbType.ComboBoxText.Equals("IMPORT"))
            {
                Clear();

            }
            else if (this.cmbType.ComboBoxText.Equals("EXPORT"))
            {
                Clear();
            }
        }
        #region Cleaing  Fields
        /// <summary>
        /// From the second mode change on, this unbinds the grid and empties the form fields. dt
        /// itself is kept; it is the emptied type box that stops selectGridStyle from rebinding it.
        /// </summary>
        private void Clear()
        {
            if (intFlag > 1)
            {
                grdDetails.TableStyles.Clear();
                grdDetails.DataSource = null;
                grdDetails.ColumnHeadersVisible = false;
                grdDetails.Refresh();
                txtApplicationType.TextBoxText = "";
                // The type box is already empty at this point, so if this raises the format
                // handler, selectGridStyle returns early.
                cmbFileformat.ComboBoxSelectedIndex = -1;
                txtDelimiter.TextBoxText = "";
                chkDefault.Checked = false;
                txtNoofLines.TextBoxText = "";
                btnAdd.Visible = false;
            }
        }
        #endregion
        #region  Rearranging Rows
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            ReArrange("N");
        }
        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
            ReArrange("P");
        }

        private void btnLast_Click(object sender, System.EventArgs e)
        {
            ReArrange("L");
        }
        private void btnFirst_Click(object sender, System.EventArgs e)
        {
            ReArrange("F");
        }
        /// <summary>
        /// Moves the current grid row within dt: "N" moves it down one, "P" up one, "L" to the end
        /// and "F" to the top. The grid row index is used directly as the dt row index, which
        /// matches as long as the default view is neither sorted nor filtered. After the move, the
        /// grid is re-styled and rebound.
        /// </summary>
        private void ReArrange(string strArrange)
        {
            GetGridRowColCount();
            int value = intRowcnt - 1;
            // CurrentRowIndex is -1 when no row is current; that fails both thresholds below, so
            // nothing moves.
            int index = Convert.ToInt32(grdDetails.CurrentRowIndex);
            int checkVal = 0;
            // "P" and "F" need index > 0, because the top row cannot move up. "N" and "L" need
            // index > -1, so any row can move.
            if (strArrange.Equals("P") || strArrange.Equals("F"))
            {
                checkVal = 0;
            }
            else if (strArrange.Equals("N") || strArrange.Equals("L"))
            {
                checkVal = -1;
            }
            // The string comparison is the same as numeric equality. When the current row is
            // already last, "N" sets the index to -2, so nothing moves.
            if (value.ToString() == index.ToString() && strArrange.Equals("N"))
            {
                index = -2;
            }
            if ((index > checkVal))
            {
                //Swap rows of a datatable
                DataRow copyRow = dt.NewRow();
                for (int i = 0, j = dt.Columns.Count; i < j; i++)
                {
                    copyRow[i] = dt.Rows[index][i];
                }
                dt.Rows.RemoveAt(index);
                if (strArrange.Equals("N"))
                {
                    dt.Rows.InsertAt(copyRow, ((index) + 1));
                }
                else if (strArrange.Equals("P"))
                {
                    dt.Rows.InsertAt(copyRow, ((index) - 1));
                }
                else if (strArrange.Equals("L"))
                {
                    // For example, with 5 rows and row 2 current, removing row 2 leaves 4 rows.
                    // Inserting at 5 is past the end, and InsertAt then appends, so the row
                    // becomes last.
                    dt.Rows.InsertAt(copyRow, intRowcnt);
                }
                else if (strArrange.Equals("F"))
                {
                    dt.Rows.InsertAt(copyRow, 0);
                }
                // Commits the inserted row, so every row in dt is left Unchanged.
                dt.AcceptChanges();
                selectGridStyle();
                grdDetails.Refresh();

            }
        }
        #endregion
        /// <summary>
        /// Returns false when SetData reports a failure, which it records in blnSaveFailed.
        /// </summary>
        protected override bool Save()
        {
             // A failed check returns false before anything is sent to the remote store.
             if (CheckData())
            {

                SetData();
               
                    return !blnSaveFailed;
            }
            return false;
        }
        public override bool IsValidData()
        {
            // The form-level checks live in Check_LineBreak; the grid contents are checked
            // separately by CheckData during Save.
            return Check_LineBreak();
        }
        #region Validating Fields Data
        /// <summary>
        /// Checks the grid cells before saving, shows a message box and returns false at the first
        /// failure. At least one row must be included. Each included row needs a description that
        /// does not start with a digit, valid positions (Fixed) or a numeric size (Delimited), and,
        /// for export fillers, a replace value of matching length. Line breaks on included rows
        /// must number exactly lines-per-record minus one, and the last included row must not have
        /// one.
        /// </summary>
        private bool CheckData()
        {
            GetGridRowColCount();
            int checkLbrk = 0;
            int CntIncl = 0;
            int failFlag = 0;
            // Index of the last bound row, with both loops running from 0 up to and including it.
            int value = intRowcnt - 1;
            int startChck = 0;
            int endChck = 0;
            int chkLen = 0;
            string lbrkChk = "";
            int colLinebreak = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["LineBreak"]);
            int colStart = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["StartPos"]);
            int colEnd = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["EndPos"]);
            int colSize = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Size"]);
            int colInclude = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Include"]);
            int colDescription = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["FieldDesc"]);
            int colFillerCheck = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["Filler"]);
            int colReplaceVal = grdDetails.TableStyles[0].GridColumnStyles.IndexOf(grdDetails.TableStyles[0].GridColumnStyles["ReplaceValue"]);
            // The first pass counts the included rows. The second pass uses that count to
            // recognise the last included row.
            for (int i = 0; i <= value; i++)
            {
                if (grdDetails[i, colInclude].ToString() == "True")
                {
                    chkLen = chkLen + 1;
                }
            }
            if (chkLen.ToString().Equals("0"))
            {
                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.SELECT_AT_LEAST_ONE));
                return false;
            }
            for (int i = 0; i <= value; i++)
            {
                // The LineBreak value is read for every row, because an excluded row with a break
                // is also rejected.
                lbrkChk = grdDetails[i, colLinebreak].ToString();
                if ((grdDetails[i, colInclude].ToString() == "True"))
                {
                    // A running count of included rows. It equals chkLen exactly when the current
                    // row is the last included row.
                    CntIncl = CntIncl + 1;
                    string checkField = grdDetails[i, colDescription].ToString();
                    // The description is trimmed and checked for being empty first, so the digit
                    // test has a character to read.
                    if (checkField.Trim().Equals(string.Empty))
                    {
                        MessageBox.Show(Globalization.GetMessage(ClientExceptionName.FIELD_NAME_ERROR));
                        return false;
                    }
                    else if (char.IsDigit(checkField.Trim()[0]))
                    {
                        MessageBox.Show(Globalization.GetMessage(ClientExceptionName.FIELD_NAME_START_DIGIT));
                        return false;
                    }

                    if (this.cmbFileformat.ComboBoxText == "Fixed")
                    {
                        string strStart = grdDetails[i, colStart].ToString();
                        string strEnd = grdDetails[i, colEnd].ToString();
                        if (strStart.Equals(string.Empty))
                        {
                            MessageBox.Show(Globalization.GetMessage(ClientExceptionName.START_POST_EMPTY));
                            return false;
                        }
                        else if (strEnd.Equals(string.Empty))
                        {
                            MessageBox.Show(Globalization.GetMessage(ClientExceptionName.END_POST_EMPTY));
                            return false;
                        }
                        // int.Parse throws on text that is not an integer or that is out of range,
                        // such as "12a"; the catch turns that into a message. Zero and negative
                        // values are rejected separately.
                        try
                        {
                            startChck = int.Parse(strStart);
                            if(startChck <= 0)
                            {
                                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.START_POST_PLACE_GT_ZERO));
                                return false;
                            }
                        }
                        catch
                        {
                            MessageBox.Show(Globalization.GetMessage(ClientExceptionName.START_POS_INVALID));
                            return false;
                        }
                        try
                        {
                            endChck = int.Parse(strEnd);
                            if (endChck <= 0)
                            {
                                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.END_POST_GT_ZERO));
                                return false;
                            }
                        }
                        catch
                        {
                            MessageBox.Show(Globalization.GetMessage(ClientExceptionName.END_POST_INVALID));
                            return false;
                        }
                        // Equal start and end are allowed and describe a one-character field.
                        if (startChck > endChck)
                        {
                            MessageBox.Show(Globalization.GetMessage(ClientExceptionName.START_POST_GT_END_POST));
                            return false;
                        }
                        if (cmbType.ComboBoxText.Equals("EXPORT"))
                        {
                            // A filler's replace value must fill the field exactly. For positions
                            // 10..14 that is 5 characters. Values that are empty or one character
                            // long are exempt.
                            if (grdDetails[i, colFillerCheck].ToString().Equals("True")
                                && !grdDetails[i, colReplaceVal].ToString().Equals(string.Empty)
                                && grdDetails[i, colReplaceVal].ToString().Length > 1
                                && grdDetails[i, colReplaceVal].ToString().Length != endChck - startChck + 1)
                            {
                                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.REPLACE_LENGTH_NOT_MATCHINGNESS));
                                return false;
                            }
                        }
                    }
                    else if (this.cmbFileformat.ComboBoxText == "Delimited")
                    {
                        string strsize = grdDetails[i, colSize].ToString();
                        if (strsize.Equals(string.Empty))
                        {
                            MessageBox.Show(Globalization.GetMessage(ClientExceptionName.SIZE_EMPTY));
                            return false;
                        }
                        else
                        {
                            try
                            {
                                // The parsed size is kept for the length check below; its sign is
                                // not checked.
                                failFlag = int.Parse(strsize);
                            }
                            catch
                            {
                                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.FIELD_SIZE_NOT_A_NUMBER));
                                return false;
                            }
                        }
                        if (cmbType.ComboBoxText.Equals("EXPORT"))
                        {
                            // The same filler rule applies here, measured against Size. A size of
                            // 4 requires a replace value of exactly 4 characters, unless it is
                            // empty or one character long.
                            if (grdDetails[i, colFillerCheck].ToString().Equals("True")
                                && !grdDetails[i, colReplaceVal].ToString().Equals(string.Empty)
                                && grdDetails[i, colReplaceVal].ToString().Length > 1
                                && grdDetails[i, colReplaceVal].ToString().Length != failFlag)
                            {
                                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.REPLACE_LENGTH_NOT_MATCHINGNESS));
                                return false;
                            }
                        }
                    }

                    if ((lbrkChk.Equals("True")))
                    {
                        // A break on the last included row would end the record early, so it is
                        // rejected.
                        if ((CntIncl == chkLen) && (lbrkChk.Equals("True")))
                        {
                            MessageBox.Show(Globalization.GetMessage(ClientExceptionName.LAST_CHECKED_ROW_LINE_BREAK_ERROR));
                            return false;
                        }
                        else
                        {
                            if ((grdDetails[i, colInclude].ToString() == "True"))
                            {
                                checkLbrk = checkLbrk + 1;
                            }
                            // Every included break is counted. Reaching lines per record is too
                            // many: with 3 lines, a third break fails.
                            if (checkLbrk >= Int32.Parse(txtNoofLines.TextBoxText))
                            {
                                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.NO_OF_LINE_PER_RECORD_ERROR));
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // Only a cell reading "False" is tested, so an Include cell with other text
                    // passes this branch whatever its LineBreak value.
                    if ((grdDetails[i, colInclude].ToString() == "False"))
                    {
                        if ((lbrkChk.Equals("True")))
                        {
                            MessageBox.Show(Globalization.GetMessage(ClientExceptionName.FIELD_NOTINCLUDED_LINEBREAK_ERROR));
                            return false;
                        }
                    }
                }
            }
            // Too few breaks also fails. With 3 lines per record at least 2 are needed, and
            // together with the check above that means exactly 2.
            if (checkLbrk < (Int32.Parse(txtNoofLines.TextBoxText) - 1))
            {
                MessageBox.Show(Globalization.GetMessage(ClientExceptionName.NO_OF_LINE_PER_RECORD_ERROR));
                return false;
            }
            return true;
        }
        #endregion
    }
}
