namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using NORDABEX.UMS.Client.Properties;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Button;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.FWK.UI.GroupBox;
    using NORDABEX.UMS.FWK.UI.RadioButton;

    public partial class ExportGLTransactionDetail : NordabexBaseProcessForm
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            var componentResourceManager1 = new ComponentResourceManager(typeof(ExportGLTransactionDetail));
            this.grpFilterOptions = new NordabexGroupBox(this.components);
            this.btnDefault = new NordabexButtonBase();
            this.btnSelectCommunities = new NordabexButtonBase();
            this.btnSelectServices = new NordabexButtonBase();
            this.ibnGo = new ImageButton();
            this.rbtAll = new NordabexRadioButton(this.components);
            this.rbtExported = new NordabexRadioButton(this.components);
            this.rbtNotExported = new NordabexRadioButton(this.components);
            this.ldpTo = new NordabexLblDatePickerControl();
            this.ldpFrom = new NordabexLblDatePickerControl();
            this.lcgFilterBy = new NordabexLblComboGrp();
            this.lcgPackageType = new NordabexLblComboGrp();
            this.ltgSessionNo = new NordabexLblIntTxtGrp();
            this.lcgFileFormat = new NordabexLblComboGrp();
            this.ltgEntryNo = new NordabexLblStrTxtGrp();
            this.ltgClassRef = new NordabexLblStrTxtGrp();
            this.grpExportDetails = new NordabexGroupBox(this.components);
            this.lcgGLAccountNo = new NordabexLblComboGrp();
            this.btnMoveUp = new ImageButton();
            this.btnMoveDown = new ImageButton();
            this.btnMoveFirst = new ImageButton();
            this.btnMoveLast = new ImageButton();
            this.btnFindReplace = new NordabexButtonBase();
            this.btnPreview = new NordabexButtonBase();
            this.btnPrint = new NordabexButtonBase();
            this.btnExport = new NordabexButtonBase();
            this.grdTransactions = new NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpFilterOptions.SuspendLayout();
            this.grpExportDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTransactions)).BeginInit();
            this.SuspendLayout();

            // pbrProcess
            this.pbrProcess.Location = new System.Drawing.Point(10, 519);
            this.pbrProcess.Size = new System.Drawing.Size(160, 23);

            // ocgOKCancel
            this.ocgOKCancel.CancelBtnVisible = true;

            // btnClose
            this.btnClose.Location = new System.Drawing.Point(521, 519);
            this.btnClose.TabIndex = 60;

            // grpFilterOptions
            this.grpFilterOptions.BackgroundImageLayout = ImageLayout.None;
            this.grpFilterOptions.Controls.Add(this.btnDefault);
            this.grpFilterOptions.Controls.Add(this.btnSelectCommunities);
            this.grpFilterOptions.Controls.Add(this.btnSelectServices);
            this.grpFilterOptions.Controls.Add(this.ibnGo);
            this.grpFilterOptions.Controls.Add(this.rbtAll);
            this.grpFilterOptions.Controls.Add(this.rbtExported);
            this.grpFilterOptions.Controls.Add(this.rbtNotExported);
            this.grpFilterOptions.Controls.Add(this.ldpTo);
            this.grpFilterOptions.Controls.Add(this.ldpFrom);
            this.grpFilterOptions.Controls.Add(this.lcgFilterBy);
            this.grpFilterOptions.Controls.Add(this.lcgPackageType);
            this.grpFilterOptions.Controls.Add(this.ltgSessionNo);
            this.grpFilterOptions.Location = new System.Drawing.Point(10, 12);
            this.grpFilterOptions.Name = "grpFilterOptions";
            this.grpFilterOptions.Size = new System.Drawing.Size(586, 165);
            this.grpFilterOptions.TabIndex = 10;
            this.grpFilterOptions.TabStop = false;
            this.grpFilterOptions.Tag = "grpFilterOptions";
            this.grpFilterOptions.Text = "Options";

            // btnDefault
            this.btnDefault.Location = new System.Drawing.Point(340, 109);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.ParentElement = null;
            this.btnDefault.Size = new System.Drawing.Size(92, 24);
            this.btnDefault.TabIndex = 81;
            this.btnDefault.Tag = "btnDefault";
            this.btnDefault.Text = "Set As Default";
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);

            // btnSelectCommunities
            this.btnSelectCommunities.Location = new System.Drawing.Point(442, 109);
            this.btnSelectCommunities.Name = "btnSelectCommunities";
            this.btnSelectCommunities.ParentElement = null;
            this.btnSelectCommunities.Size = new System.Drawing.Size(134, 24);
            this.btnSelectCommunities.TabIndex = 81;
            this.btnSelectCommunities.Tag = "btnSelectCommunities";
            this.btnSelectCommunities.Text = "Select Commmunities...";
            this.btnSelectCommunities.Click += new System.EventHandler(this.btnSelectCommunities_Click);

            // btnSelectServices
            this.btnSelectServices.Location = new System.Drawing.Point(442, 135);
            this.btnSelectServices.Name = "btnSelectServices";
            this.btnSelectServices.ParentElement = null;
            this.btnSelectServices.Size = new System.Drawing.Size(134, 24);
            this.btnSelectServices.TabIndex = 81;
            this.btnSelectServices.Tag = "btnSelectServices";
            this.btnSelectServices.Text = "Select Services...";
            this.btnSelectServices.Click += new System.EventHandler(this.btnSelectServices_Click);

            // ibnGo
            this.ibnGo.BackColor = System.Drawing.Color.Transparent;
            this.ibnGo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ibnGo.FlatAppearance.BorderSize = 0;
            this.ibnGo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ibnGo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ibnGo.Image = Resources.binoculars_24;
            this.ibnGo.Location = new System.Drawing.Point(301, 108);
            this.ibnGo.Margin = new Padding(0);
            this.ibnGo.Name = "ibnGo";
            this.ibnGo.ParentElement = null;
            this.ibnGo.Size = new System.Drawing.Size(25, 24);
            this.ibnGo.TabIndex = 80;
            this.ibnGo.Tag = "btnSearch";
            this.ibnGo.UseVisualStyleBackColor = true;
            this.ibnGo.Click += new System.EventHandler(this.ibnGo_Click);

            // rbtAll
            this.rbtAll.AutoSize = true;
            this.rbtAll.Location = new System.Drawing.Point(540, 67);
            this.rbtAll.Name = "rbtAll";
            this.rbtAll.Size = new System.Drawing.Size(36, 17);
            this.rbtAll.TabIndex = 60;
            this.rbtAll.Tag = "chkAll1";
            this.rbtAll.Text = "All";
            this.rbtAll.UseVisualStyleBackColor = true;
            this.rbtAll.ViewEnabled = true;

            // rbtExported
            this.rbtExported.AutoSize = true;
            this.rbtExported.Location = new System.Drawing.Point(259, 67);
            this.rbtExported.Name = "rbtExported";
            this.rbtExported.Size = new System.Drawing.Size(255, 17);
            this.rbtExported.TabIndex = 55;
            this.rbtExported.Tag = "chkTransactionsExported";
            this.rbtExported.Text = "Transactions that have been previously exported";
            this.rbtExported.UseVisualStyleBackColor = true;
            this.rbtExported.ViewEnabled = true;

            // rbtNotExported
            this.rbtNotExported.AutoSize = true;
            this.rbtNotExported.Checked = true;
            this.rbtNotExported.Location = new System.Drawing.Point(10, 67);
            this.rbtNotExported.Name = "rbtNotExported";
            this.rbtNotExported.Size = new System.Drawing.Size(223, 17);
            this.rbtNotExported.TabIndex = 50;
            this.rbtNotExported.TabStop = true;
            this.rbtNotExported.Tag = "chkTransactionsNotExported";
            this.rbtNotExported.Text = "Transactions that have not been exported";
            this.rbtNotExported.UseVisualStyleBackColor = true;
            this.rbtNotExported.ViewEnabled = true;

            // ldpTo
            this.ldpTo.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpTo.Location = new System.Drawing.Point(442, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpTo.Size = new System.Drawing.Size(134, 36);
            this.ldpTo.TabIndex = 30;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ViewEnabled = true;

            // ldpFrom
            this.ldpFrom.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpFrom.Location = new System.Drawing.Point(298, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpFrom.Size = new System.Drawing.Size(134, 36);
            this.ldpFrom.TabIndex = 20;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ViewEnabled = true;

            // lcgFilterBy
            this.lcgFilterBy.AddBlankRow = false;
            this.lcgFilterBy.ComboBoxCausesValidation = true;
            this.lcgFilterBy.ComboBoxDataSource = null;
            this.lcgFilterBy.ComboBoxDescriptionMember = "";
            this.lcgFilterBy.ComboBoxDisplayMember = "";
            this.lcgFilterBy.ComboBoxEnabled = true;
            this.lcgFilterBy.ComboBoxItemHeight = 13;
            this.lcgFilterBy.ComboBoxMaxDropDownItems = 8;
            this.lcgFilterBy.ComboBoxMaxLength = 0;
            this.lcgFilterBy.ComboBoxSelectedIndex = -1;
            this.lcgFilterBy.ComboBoxSelectedItem = null;
            this.lcgFilterBy.ComboBoxSelectedText = "";
            this.lcgFilterBy.ComboBoxSelectedValue = null;
            this.lcgFilterBy.ComboBoxShowDescription = false;
            this.lcgFilterBy.ComboBoxSorted = false;
            this.lcgFilterBy.ComboBoxTabIndex = 2;
            this.lcgFilterBy.ComboBoxText = "";
            this.lcgFilterBy.ComboBoxValueMember = "";
            this.lcgFilterBy.ComboBoxWidth = 278;
            this.lcgFilterBy.IsRequired = false;
            this.lcgFilterBy.LabelAlign = NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgFilterBy.LabelTabIndex = 0;
            this.lcgFilterBy.LabelText = "NordabexLabel";
            this.lcgFilterBy.LabelWidth = 53;
            this.lcgFilterBy.Location = new System.Drawing.Point(10, 20);
            this.lcgFilterBy.Name = "lcgFilterBy";
            this.lcgFilterBy.SelectedValue = null;
            this.lcgFilterBy.Size = new System.Drawing.Size(278, 37);
            this.lcgFilterBy.TabIndex = 10;
            this.lcgFilterBy.ViewEnabled = true;

            // lcgPackageType
            this.lcgPackageType.AddBlankRow = false;
            this.lcgPackageType.ComboBoxCausesValidation = true;
            this.lcgPackageType.ComboBoxDataSource = null;
            this.lcgPackageType.ComboBoxDescriptionMember = "";
            this.lcgPackageType.ComboBoxDisplayMember = "";
            this.lcgPackageType.ComboBoxEnabled = true;
            this.lcgPackageType.ComboBoxItemHeight = 13;
            this.lcgPackageType.ComboBoxMaxDropDownItems = 8;
            this.lcgPackageType.ComboBoxMaxLength = 0;
            this.lcgPackageType.ComboBoxSelectedIndex = -1;
            this.lcgPackageType.ComboBoxSelectedItem = null;
            this.lcgPackageType.ComboBoxSelectedText = "";
            this.lcgPackageType.ComboBoxSelectedValue = null;
            this.lcgPackageType.ComboBoxShowDescription = false;
            this.lcgPackageType.ComboBoxSorted = false;
            this.lcgPackageType.ComboBoxTabIndex = 1;
            this.lcgPackageType.ComboBoxText = "";
            this.lcgPackageType.ComboBoxValueMember = "";
            this.lcgPackageType.ComboBoxWidth = 278;
            this.lcgPackageType.IsRequired = false;
            this.lcgPackageType.LabelAlign = NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgPackageType.LabelTabIndex = 0;
            this.lcgPackageType.LabelText = "GL layout:";
            this.lcgPackageType.LabelWidth = 55;
            this.lcgPackageType.Location = new System.Drawing.Point(10, 95);
            this.lcgPackageType.Name = "lcgPackageType";
            this.lcgPackageType.SelectedValue = null;
            this.lcgPackageType.Size = new System.Drawing.Size(278, 37);
            this.lcgPackageType.TabIndex = 70;
            this.lcgPackageType.Tag = "nordabexLcgPackageType";
            this.lcgPackageType.ViewEnabled = true;
            this.lcgPackageType.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgPackageType_ComboBoxSelectedIndexChanged);
            this.lcgPackageType.ComboBoxSelectionChangeCommitted += new ComboBoxSelectionChangeCommittedHandler(this.lcgPackageType_ComboBoxSelectionChangeCommitted);

            // ltgSessionNo
            this.ltgSessionNo.AllowLeadingZero = false;
            this.ltgSessionNo.AllowNegative = false;
            this.ltgSessionNo.compareValidation = false;
            this.ltgSessionNo.ControlToCompare = null;
            this.ltgSessionNo.IsMandatory = false;
            this.ltgSessionNo.IsRequired = false;
            this.ltgSessionNo.LabelAlign = NordabexLblIntTxtGrp.LabelAlignment.Vertical;
            this.ltgSessionNo.LabelTabIndex = 0;
            this.ltgSessionNo.LabelText = "NordabexLabel";
            this.ltgSessionNo.LabelWidth = 53;
            this.ltgSessionNo.Location = new System.Drawing.Point(298, 20);
            this.ltgSessionNo.MaximumValue = long.MaxValue;
            this.ltgSessionNo.MinimumValue = (long)0;
            this.ltgSessionNo.Name = "ltgSessionNo";
            this.ltgSessionNo.Size = new System.Drawing.Size(278, 36);
            this.ltgSessionNo.TabIndex = 40;
            this.ltgSessionNo.Tag = "lblSessionNo";
            this.ltgSessionNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgSessionNo.TextBoxCausesValidation = true;
            this.ltgSessionNo.TextBoxCharacterCasing = CharacterCasing.Normal;
            this.ltgSessionNo.TextBoxEnabled = true;
            this.ltgSessionNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgSessionNo.TextBoxHeight = 20;
            this.ltgSessionNo.TextBoxMaxLength = 19;
            this.ltgSessionNo.TextBoxMultiline = false;
            this.ltgSessionNo.TextBoxPasswordChar = '\0';
            this.ltgSessionNo.TextBoxReadOnly = false;
            this.ltgSessionNo.TextBoxTabIndex = 2;
            this.ltgSessionNo.TextBoxText = "";
            this.ltgSessionNo.TextBoxTextAlign = HorizontalAlignment.Right;
            this.ltgSessionNo.TextBoxWidth = 278;
            this.ltgSessionNo.ValueToCompare = null;
            this.ltgSessionNo.ViewEnabled = true;

            // lcgFileFormat
            this.lcgFileFormat.AddBlankRow = false;
            this.lcgFileFormat.ComboBoxCausesValidation = true;
            this.lcgFileFormat.ComboBoxDataSource = null;
            this.lcgFileFormat.ComboBoxDescriptionMember = "";
            this.lcgFileFormat.ComboBoxDisplayMember = "";
            this.lcgFileFormat.ComboBoxEnabled = true;
            this.lcgFileFormat.ComboBoxItemHeight = 13;
            this.lcgFileFormat.ComboBoxMaxDropDownItems = 8;
            this.lcgFileFormat.ComboBoxMaxLength = 0;
            this.lcgFileFormat.ComboBoxSelectedIndex = -1;
            this.lcgFileFormat.ComboBoxSelectedItem = null;
            this.lcgFileFormat.ComboBoxSelectedText = "";
            this.lcgFileFormat.ComboBoxSelectedValue = null;
            this.lcgFileFormat.ComboBoxShowDescription = false;
            this.lcgFileFormat.ComboBoxSorted = false;
            this.lcgFileFormat.ComboBoxTabIndex = 2;
            this.lcgFileFormat.ComboBoxText = "";
            this.lcgFileFormat.ComboBoxValueMember = "";
            this.lcgFileFormat.ComboBoxWidth = 278;
            this.lcgFileFormat.IsRequired = false;
            this.lcgFileFormat.LabelAlign = NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgFileFormat.LabelTabIndex = 0;
            this.lcgFileFormat.LabelText = "File format:";
            this.lcgFileFormat.LabelWidth = 58;
            this.lcgFileFormat.Location = new System.Drawing.Point(10, 20);
            this.lcgFileFormat.Name = "lcgFileFormat";
            this.lcgFileFormat.SelectedValue = null;
            this.lcgFileFormat.Size = new System.Drawing.Size(278, 37);
            this.lcgFileFormat.TabIndex = 10;
            this.lcgFileFormat.Tag = "nordabexFileFormat";
            this.lcgFileFormat.ViewEnabled = true;

            // ltgEntryNo
            this.ltgEntryNo.IsMandatory = true;
            this.ltgEntryNo.LabelText = "Entry no:";
            this.ltgEntryNo.Location = new System.Drawing.Point(10, 20);
            this.ltgEntryNo.Name = "ltgEntryNo";
            this.ltgEntryNo.Size = new System.Drawing.Size(119, 37);
            this.ltgEntryNo.TabIndex = 15;
            this.ltgEntryNo.Tag = "ltgEntryNo";
            this.ltgEntryNo.TextBoxCharacterCasing = CharacterCasing.Upper;
            this.ltgEntryNo.TextBoxMaxLength = 6;
            this.ltgEntryNo.TextBoxTabIndex = 1;
            this.ltgEntryNo.ViewEnabled = true;

            // ltgClassRef
            this.ltgClassRef.LabelText = "Class ref.:";
            this.ltgClassRef.Location = new System.Drawing.Point(134, 20);
            this.ltgClassRef.Name = "ltgClassRef";
            this.ltgClassRef.Size = new System.Drawing.Size(154, 37);
            this.ltgClassRef.TabIndex = 16;
            this.ltgClassRef.Tag = "ltgClassRef";
            this.ltgClassRef.ViewEnabled = true;

            // grpExportDetails
            this.grpExportDetails.BackgroundImageLayout = ImageLayout.None;
            this.grpExportDetails.Controls.Add(this.lcgGLAccountNo);
            this.grpExportDetails.Controls.Add(this.grdTransactions);
            this.grpExportDetails.Controls.Add(this.btnMoveUp);
            this.grpExportDetails.Controls.Add(this.btnMoveDown);
            this.grpExportDetails.Controls.Add(this.btnMoveFirst);
            this.grpExportDetails.Controls.Add(this.btnMoveLast);
            this.grpExportDetails.Controls.Add(this.lcgFileFormat);
            this.grpExportDetails.Controls.Add(this.ltgEntryNo);
            this.grpExportDetails.Controls.Add(this.ltgClassRef);
            this.grpExportDetails.Location = new System.Drawing.Point(10, 183);
            this.grpExportDetails.Name = "grpExportDetails";
            this.grpExportDetails.Size = new System.Drawing.Size(586, 321);
            this.grpExportDetails.TabIndex = 20;
            this.grpExportDetails.TabStop = false;
            this.grpExportDetails.Tag = "grpExportDetails";

            // lcgGLAccountNo
            this.lcgGLAccountNo.AddBlankRow = false;
            this.lcgGLAccountNo.ComboBoxCausesValidation = true;
            this.lcgGLAccountNo.ComboBoxDataSource = null;
            this.lcgGLAccountNo.ComboBoxDescriptionMember = "";
            this.lcgGLAccountNo.ComboBoxDisplayMember = "";
            this.lcgGLAccountNo.ComboBoxEnabled = true;
            this.lcgGLAccountNo.ComboBoxItemHeight = 13;
            this.lcgGLAccountNo.ComboBoxMaxDropDownItems = 8;
            this.lcgGLAccountNo.ComboBoxMaxLength = 0;
            this.lcgGLAccountNo.ComboBoxSelectedIndex = -1;
            this.lcgGLAccountNo.ComboBoxSelectedItem = null;
            this.lcgGLAccountNo.ComboBoxSelectedText = "";
            this.lcgGLAccountNo.ComboBoxSelectedValue = null;
            this.lcgGLAccountNo.ComboBoxShowDescription = false;
            this.lcgGLAccountNo.ComboBoxSorted = false;
            this.lcgGLAccountNo.ComboBoxTabIndex = 2;
            this.lcgGLAccountNo.ComboBoxText = "";
            this.lcgGLAccountNo.ComboBoxValueMember = "";
            this.lcgGLAccountNo.ComboBoxWidth = 278;
            this.lcgGLAccountNo.IsRequired = false;
            this.lcgGLAccountNo.LabelAlign = NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgGLAccountNo.LabelTabIndex = 0;
            this.lcgGLAccountNo.LabelText = "NordabexLabel";
            this.lcgGLAccountNo.LabelWidth = 53;
            this.lcgGLAccountNo.Location = new System.Drawing.Point(298, 20);
            this.lcgGLAccountNo.Name = "lcgGLAccountNo";
            this.lcgGLAccountNo.SelectedValue = null;
            this.lcgGLAccountNo.Size = new System.Drawing.Size(278, 37);
            this.lcgGLAccountNo.TabIndex = 20;
            this.lcgGLAccountNo.ViewEnabled = true;

            // btnMoveFirst
            this.btnMoveFirst.DialogResult = DialogResult.None;
            this.btnMoveFirst.Enabled = false;
            this.btnMoveFirst.Image = FWK.UI.Properties.Resources.doubleup_24;
            this.btnMoveFirst.Location = new System.Drawing.Point(545, 110);
            this.btnMoveFirst.Name = "btnMoveFirst";
            this.btnMoveFirst.Size = new System.Drawing.Size(29, 32);
            this.btnMoveFirst.TabIndex = 79;
            this.btnMoveFirst.Tag = "btnMoveFrist";
            this.btnMoveFirst.Click += new System.EventHandler(this.btnMoveFirst_Click);

            // btnMoveUp
            this.btnMoveUp.DialogResult = DialogResult.None;
            this.btnMoveUp.Enabled = false;
            this.btnMoveUp.Image = FWK.UI.Properties.Resources.up_24;
            this.btnMoveUp.Location = new System.Drawing.Point(545, 140);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(29, 32);
            this.btnMoveUp.TabIndex = 80;
            this.btnMoveUp.Tag = "btnMoveUp";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);

            // btnMoveDown
            this.btnMoveDown.DialogResult = DialogResult.None;
            this.btnMoveDown.Enabled = false;
            this.btnMoveDown.Image = FWK.UI.Properties.Resources.down_24;
            this.btnMoveDown.Location = new System.Drawing.Point(545, 185);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(29, 32);
            this.btnMoveDown.TabIndex = 90;
            this.btnMoveDown.Tag = "btnMoveDown";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);

            // btnMoveLast
            this.btnMoveLast.DialogResult = DialogResult.None;
            this.btnMoveLast.Enabled = false;
            this.btnMoveLast.Image = FWK.UI.Properties.Resources.doubledown_24;
            this.btnMoveLast.Location = new System.Drawing.Point(545, 215);
            this.btnMoveLast.Name = "btnMoveLast";
            this.btnMoveLast.Size = new System.Drawing.Size(29, 32);
            this.btnMoveLast.TabIndex = 90;
            this.btnMoveLast.Tag = "btnMoveLast";
            this.btnMoveLast.Click += new System.EventHandler(this.btnMoveLast_Click);

            // btnFindReplace
            this.btnFindReplace.Location = new System.Drawing.Point(176, 519);
            this.btnFindReplace.Name = "btnFindReplace";
            this.btnFindReplace.ParentElement = null;
            this.btnFindReplace.Size = new System.Drawing.Size(95, 23);
            this.btnFindReplace.TabIndex = 70;
            this.btnFindReplace.Tag = "nordabexBtnFindReplace";
            this.btnFindReplace.Text = "Find && Replace";
            this.btnFindReplace.Click += new System.EventHandler(this.btnFindReplace_Click);

            // btnPreview
            this.btnPreview.Location = new System.Drawing.Point(281, 519);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.ParentElement = null;
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 40;
            this.btnPreview.Tag = "btnPreview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);

            // btnPrint
            this.btnPrint.Location = new System.Drawing.Point(361, 519);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ParentElement = null;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 50;
            this.btnPrint.Tag = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);

            // btnExport
            this.btnExport.Location = new System.Drawing.Point(441, 519);
            this.btnExport.Name = "btnExport";
            this.btnExport.ParentElement = null;
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 30;
            this.btnExport.Tag = "btnExport";
            this.btnExport.Text = "Export";

            // grdTransactions
            this.grdTransactions.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdTransactions.DataMember = "";
            this.grdTransactions.EnableMultipleSelection = false;
            this.grdTransactions.Location = new System.Drawing.Point(10, 67);
            this.grdTransactions.Name = "grdTransactions";
            this.grdTransactions.ParentElement = null;
            this.grdTransactions.Size = new System.Drawing.Size(525, 244);
            this.grdTransactions.TabIndex = 30;
            this.grdTransactions.SelectedRowChange += new SelectedRowChangedHandler(this.grdTransactions_SelectedRowChanged);

            // ExportGLTransactionDetail
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(606, 548);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnFindReplace);
            this.Controls.Add(this.grpExportDetails);
            this.Controls.Add(this.grpFilterOptions);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "ExportGLTransactionDetail";
            this.ProcessButton = this.btnExport;
            this.Text = "Export GL Transactions";
            this.Controls.SetChildIndex(this.grpFilterOptions, 0);
            this.Controls.SetChildIndex(this.grpExportDetails, 0);
            this.Controls.SetChildIndex(this.btnFindReplace, 0);
            this.Controls.SetChildIndex(this.btnPreview, 0);
            this.Controls.SetChildIndex(this.btnPrint, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnExport, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpFilterOptions.ResumeLayout(false);
            this.grpFilterOptions.PerformLayout();
            this.grpExportDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTransactions)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
