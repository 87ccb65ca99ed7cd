namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Common = NORDABEX.UMS.Client.Common;
    public partial class HistoryControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tscHistory = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripContainer();
            this.tsCommands = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStrip();
            this.btnPreviewLedgerEntries = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnPrint = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnAdjustBill = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnTransferPayment = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnPrintRcpt = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnEmailRcpt = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnDeleteUnpostedPayment = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnChangeBatch = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnRefund = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnReinstateBadDebt = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnNsf = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnAdjust = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnStatement = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnStatementDuplicate = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnEmailStatement = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.btnPrintDelinquency = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripButton();
            this.lcgTransactionType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnHistoryLoad = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.grdTranHistory = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.cntxHistory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxPreviewLedgerEntries = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxPrint = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxStatementDuplicate = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxAdjustBill = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxTransferPayment = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxPrintRcpt = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxEmailRcpt = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxDeleteUnpostedPayment = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxChangeBatch = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxRefund = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxReinstateBadDebt = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxNsf = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxAdjust = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxStatement = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxEmailStatement = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxAdjustedStatement = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.cntxPrintDelinquency = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this._tscHistoryContentPanel = NORDABEX.UMS.Client.Common.Utils.ControlPanel.ACPResizeUtils.CreateTable("HistoryControlContentPanel");
            this.lblNote = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.tscHistory.BottomToolStripPanel.SuspendLayout();
            this.tscHistory.ContentPanel.SuspendLayout();
            this.tscHistory.SuspendLayout();
            this.tsCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTranHistory)).BeginInit();
            this.cntxHistory.SuspendLayout();
            this._tscHistoryContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsCommands
            // 
            this.tsCommands.BackColor = System.Drawing.Color.LightGray;
            this.tsCommands.Dock = System.Windows.Forms.DockStyle.None;
            this.tsCommands.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsCommands.IsLabelFromResource = false;
            this.tsCommands.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.btnAdjustBill,
            this.btnTransferPayment,
            this.btnPrintRcpt,
            this.btnEmailRcpt,
            this.btnDeleteUnpostedPayment,
            this.btnChangeBatch,
            this.btnRefund,
            this.btnReinstateBadDebt,
            this.btnNsf,
            this.btnAdjust,
            this.btnStatement,
            this.btnPreviewLedgerEntries,
            this.btnEmailStatement,
            this.btnStatementDuplicate,
            this.btnPrintDelinquency});
            this.tsCommands.Name = "tsCommands";
            this.tsCommands.Stretch = true;
            this.tsCommands.TabIndex = 0;
            this.tsCommands.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // btnPreviewLedgerEntries
            // 
            this.btnPreviewLedgerEntries.AvailableSameAsEnabled = true;
            this.btnPreviewLedgerEntries.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPreviewLedgerEntries.IsLabelFromResource = true;
            this.btnPreviewLedgerEntries.Name = "btnPreviewLedgerEntries";
            this.btnPreviewLedgerEntries.SelectNextWhenDisabled = false;
            this.btnPreviewLedgerEntries.Size = new System.Drawing.Size(36, 22);
            this.btnPreviewLedgerEntries.Text = "Preview Ledger Entries";
            this.btnPreviewLedgerEntries.Click += new System.EventHandler(this.btnPreviewLedgerEntries_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AvailableSameAsEnabled = true;
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrint.IsLabelFromResource = true;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.SelectNextWhenDisabled = false;
            this.btnPrint.Size = new System.Drawing.Size(36, 22);
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnAdjustBill
            // 
            this.btnAdjustBill.AvailableSameAsEnabled = true;
            this.btnAdjustBill.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAdjustBill.IsLabelFromResource = true;
            this.btnAdjustBill.Name = "btnAdjustBill";
            this.btnAdjustBill.SelectNextWhenDisabled = false;
            this.btnAdjustBill.Size = new System.Drawing.Size(64, 22);
            this.btnAdjustBill.Text = "Adjust Bill";
            this.btnAdjustBill.Click += new System.EventHandler(this.btnAdjustBill_Click);
            // 
            // btnTransferPayment
            // 
            this.btnTransferPayment.Tag = "btnTransferPayment";
            this.btnTransferPayment.AvailableSameAsEnabled = true;
            this.btnTransferPayment.Text = "Transfer Payment";
            this.btnTransferPayment.IsLabelFromResource = true;
            this.btnTransferPayment.Name = "btnTransferPayment";
            this.btnTransferPayment.SelectNextWhenDisabled = false;
            this.btnTransferPayment.Size = new System.Drawing.Size(104, 22);
            this.btnTransferPayment.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTransferPayment.Click += new System.EventHandler(this.btnTransferPayment_Click);
            // 
            // btnPrintRcpt
            // 
            this.btnPrintRcpt.Tag = "btnPrintReceipt";
            this.btnPrintRcpt.AvailableSameAsEnabled = true;
            this.btnPrintRcpt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrintRcpt.IsLabelFromResource = true;
            this.btnPrintRcpt.Name = "btnPrintRcpt";
            this.btnPrintRcpt.Enabled = false;
            this.btnPrintRcpt.SelectNextWhenDisabled = false;
            this.btnPrintRcpt.Size = new System.Drawing.Size(78, 22);
            this.btnPrintRcpt.Text = "Print Receipt";
            this.btnPrintRcpt.Click += new System.EventHandler(this.btnPrintRcpt_Click);
            // 
            // btnEmailRcpt
            // 
            this.btnEmailRcpt.Tag = "btnEmailReceipt";
            this.btnEmailRcpt.AvailableSameAsEnabled = true;
            this.btnEmailRcpt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEmailRcpt.IsLabelFromResource = true;
            this.btnEmailRcpt.Name = "btnEmailRcpt";
            this.btnEmailRcpt.Enabled = false;
            this.btnEmailRcpt.SelectNextWhenDisabled = false;
            this.btnEmailRcpt.Size = new System.Drawing.Size(78, 22);
            this.btnEmailRcpt.Text = "Email Receipt";
            this.btnEmailRcpt.Click += new System.EventHandler(this.btnEmailRcpt_Click);
            // 
            // btnDeleteUnpostedPayment
            // 
            this.btnDeleteUnpostedPayment.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.PaymentsActivity;
            this.btnDeleteUnpostedPayment.Tag = "btnDeleteUnpostedPayment";
            this.btnDeleteUnpostedPayment.AvailableSameAsEnabled = true;
            this.btnDeleteUnpostedPayment.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteUnpostedPayment.IsLabelFromResource = true;
            this.btnDeleteUnpostedPayment.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.CanCreate;
            this.btnDeleteUnpostedPayment.Name = "btnDeleteUnpostedPayment";
            this.btnDeleteUnpostedPayment.SelectNextWhenDisabled = false;
            this.btnDeleteUnpostedPayment.Size = new System.Drawing.Size(147, 22);
            this.btnDeleteUnpostedPayment.Text = "Delete unposted payment";
            this.btnDeleteUnpostedPayment.Click += new System.EventHandler(this.btnDeleteUnpostedPayment_Click);
            // 
            // btnChangeBatch
            // 
            this.btnChangeBatch.Tag = "btnChangeBatch";
            this.btnChangeBatch.AvailableSameAsEnabled = true;
            this.btnChangeBatch.IsLabelFromResource = true;
            this.btnChangeBatch.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.BatchesActivity;
            this.btnChangeBatch.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.EveryOne;
            this.btnChangeBatch.Name = "btnChangeBatch";
            this.btnChangeBatch.SelectNextWhenDisabled = false;
            this.btnChangeBatch.Size = new System.Drawing.Size(30, 22);
            this.btnChangeBatch.Text = "Change Batch";
            this.btnChangeBatch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnChangeBatch.Enabled = false;
            this.btnChangeBatch.Click += new System.EventHandler(this.btnChangeBatch_Click);
            // 
            // btnRefund
            // 
            this.btnRefund.AvailableSameAsEnabled = true;
            this.btnRefund.IsLabelFromResource = true;
            this.btnRefund.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.UMS_Refund_201914;
            this.btnRefund.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess;
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.SelectNextWhenDisabled = false;
            this.btnRefund.Size = new System.Drawing.Size(49, 22);
            this.btnRefund.Text = "Refund";
            this.btnRefund.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRefund.Click += new System.EventHandler(this.btnRefund_Click);
            // 
            // btnReinstateBadDebt
            // 
            this.btnReinstateBadDebt.Tag = "btnReinstateBadDebts";
            this.btnReinstateBadDebt.AvailableSameAsEnabled = true;
            this.btnReinstateBadDebt.IsLabelFromResource = true;
            this.btnReinstateBadDebt.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.ReinstateBadDebtsActivity;
            this.btnReinstateBadDebt.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess;
            this.btnReinstateBadDebt.Name = "btnReinstateBadDebt";
            this.btnReinstateBadDebt.SelectNextWhenDisabled = false;
            this.btnReinstateBadDebt.Size = new System.Drawing.Size(115, 22);
            this.btnReinstateBadDebt.Text = "Re-Instate Bad Debt";
            this.btnReinstateBadDebt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReinstateBadDebt.Click += new System.EventHandler(this.btnReinstateBadDebt_Click);
            // 
            // btnNsf
            // 
            this.btnNsf.Tag = "btnNSF";
            this.btnNsf.AvailableSameAsEnabled = true;
            this.btnNsf.IsLabelFromResource = true;
            this.btnNsf.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.UMS_NSF_201917;
            this.btnNsf.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess;
            this.btnNsf.Name = "btnNsf";
            this.btnNsf.SelectNextWhenDisabled = false;
            this.btnNsf.Size = new System.Drawing.Size(32, 22);
            this.btnNsf.Text = "NSF";
            this.btnNsf.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNsf.Click += new System.EventHandler(this.btnNsf_Click);
            // 
            // btnAdjust
            // 
            this.btnAdjust.AvailableSameAsEnabled = true;
            this.btnAdjust.IsLabelFromResource = true;
            this.btnAdjust.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAdjust.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.UMS_Adjust_201915;
            this.btnAdjust.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess;
            this.btnAdjust.Name = "btnAdjust";
            this.btnAdjust.SelectNextWhenDisabled = false;
            this.btnAdjust.Size = new System.Drawing.Size(45, 22);
            this.btnAdjust.Text = "Adjust";
            this.btnAdjust.Click += new System.EventHandler(this.btnAdjust_Click);
            this.btnAdjust.Enabled = false;
            // 
            // btnEmailStatement
            // 
            this.btnEmailStatement.Tag = "btnEmailStatement";
            this.btnEmailStatement.AvailableSameAsEnabled = true;
            this.btnEmailStatement.IsLabelFromResource = true;
            this.btnEmailStatement.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEmailStatement.Name = "btnEmailStatement";
            this.btnEmailStatement.SelectNextWhenDisabled = false;
            this.btnEmailStatement.Size = new System.Drawing.Size(45, 22);
            this.btnEmailStatement.Text = "Email";
            this.btnEmailStatement.Click += new System.EventHandler(this.btnEmailStatement_Click);
            // 
            // btnStatement
            // 
            this.btnStatement.AvailableSameAsEnabled = true;
            this.btnStatement.IsLabelFromResource = true;
            this.btnStatement.Name = "btnStatement";
            this.btnStatement.SelectNextWhenDisabled = false;
            this.btnStatement.Size = new System.Drawing.Size(65, 22);
            this.btnStatement.Text = "Statement";
            this.btnStatement.Click += new System.EventHandler(this.btnStatement_Click);
            this.btnStatement.DialogResult = System.Windows.Forms.DialogResult.None;
            // 
            // btnStatementDuplicate
            // 
            this.btnStatementDuplicate.AvailableSameAsEnabled = true;
            this.btnStatementDuplicate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStatementDuplicate.IsLabelFromResource = true;
            this.btnStatementDuplicate.Name = "btnStatementDuplicate";
            this.btnStatementDuplicate.SelectNextWhenDisabled = false;
            this.btnStatementDuplicate.Size = new System.Drawing.Size(65, 22);
            this.btnStatementDuplicate.Text = "Print Statement Duplicate For Contacts";
            this.btnStatementDuplicate.Click += new System.EventHandler(this.btnStatementDuplicate_Click);
            // 
            // btnPrintDelinquency
            // 
            this.btnPrintDelinquency.AvailableSameAsEnabled = true;
            this.btnPrintDelinquency.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrintDelinquency.IsLabelFromResource = true;
            this.btnPrintDelinquency.Name = "btnPrintDelinquency";
            this.btnPrintDelinquency.SelectNextWhenDisabled = false;
            this.btnPrintDelinquency.Size = new System.Drawing.Size(105, 19);
            this.btnPrintDelinquency.Text = "Print Delinquency";
            this.btnPrintDelinquency.Click += new System.EventHandler(this.btnPrintDelinquency_Click);
            // 
            // lcgTransactionType
            // 
            this.lcgTransactionType.AddBlankRow = false;
            this.lcgTransactionType.ComboBoxCausesValidation = true;
            this.lcgTransactionType.ComboBoxDataSource = null;
            this.lcgTransactionType.ComboBoxDescriptionMember = "";
            this.lcgTransactionType.ComboBoxDisplayMember = "";
            this.lcgTransactionType.ComboBoxEnabled = true;
            this.lcgTransactionType.ComboBoxMaxDropDownItems = 8;
            this.lcgTransactionType.ComboBoxMaxLength = 0;
            this.lcgTransactionType.ComboBoxSelectedIndex = -1;
            this.lcgTransactionType.ComboBoxSelectedItem = null;
            this.lcgTransactionType.ComboBoxSelectedText = "";
            this.lcgTransactionType.ComboBoxSelectedValue = null;
            this.lcgTransactionType.ComboBoxShowDescription = false;
            this.lcgTransactionType.ComboBoxSorted = false;
            this.lcgTransactionType.ComboBoxTabIndex = 2;
            this.lcgTransactionType.ComboBoxText = "";
            this.lcgTransactionType.ComboBoxValueMember = "";
            this.lcgTransactionType.IsRequired = false;
            this.lcgTransactionType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgTransactionType.LabelTabIndex = 0;
            this.lcgTransactionType.LabelText = "Transaction type:";
            this.lcgTransactionType.Name = "lcgTransactionType";
            this.lcgTransactionType.SelectedValue = null;
            this.lcgTransactionType.TabIndex = 10;
            this.lcgTransactionType.Tag = "lcgView";
            this.lcgTransactionType.ViewEnabled = true;

            Common.Utils.ControlPanel.ACPResizeUtils.CreateTableLayoutForLabeledInput(this.lcgTransactionType, "lcgTransactionType");
            // 
            // btnHistoryLoad
            // 
            this.btnHistoryLoad.FlatAppearance.BorderSize = 0;
            this.btnHistoryLoad.Image = global::NORDABEX.UMS.Client.Properties.Resources.reload_64;
            this.btnHistoryLoad.Name = "btnHistoryLoad";
            this.btnHistoryLoad.ParentElement = null;
            this.btnHistoryLoad.TabIndex = 20;
            this.btnHistoryLoad.Tag = "btnReLoad";
            this.btnHistoryLoad.UseVisualStyleBackColor = false;
            this.btnHistoryLoad.Click += new System.EventHandler(this.btnHistoryLoad_Click);

            this.btnHistoryLoad.AutoSize = false;
            this.btnHistoryLoad.Size = new System.Drawing.Size(26, 26);
            this.btnHistoryLoad.MaximumSize = this.btnHistoryLoad.Size;

            this.btnHistoryLoad.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.HistoryControlPanel;
            this.btnHistoryLoad.Dock = System.Windows.Forms.DockStyle.None;
            this.btnHistoryLoad.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // grdTranHistory
            // 
            this.grdTranHistory.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdTranHistory.ContextMenuStrip = this.cntxHistory;
            this.grdTranHistory.DataMember = "";
            this.grdTranHistory.EnableMultipleSelection = false;
            this.grdTranHistory.Name = "grdTranHistory";
            this.grdTranHistory.ParentElement = null;
            this.grdTranHistory.TabIndex = 30;
            this.grdTranHistory.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdTranHistory_SelectedRowChanged);
            this.grdTranHistory.DoubleClick += new System.EventHandler(this.grdTranHistory_DoubleClick);
            this.grdTranHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTranHistory.AutoSizeColumnWidth = true;
            // 
            // cntxHistory
            // 
            this.cntxHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxPrint,
            this.cntxAdjustBill,
            this.cntxTransferPayment,
            this.cntxPrintRcpt,
            this.cntxEmailRcpt,
            this.cntxDeleteUnpostedPayment,
            this.cntxChangeBatch,
            this.cntxRefund,
            this.cntxReinstateBadDebt,
            this.cntxNsf,
            this.cntxAdjust,
            this.cntxStatement,
            this.cntxStatementDuplicate,
            this.cntxPreviewLedgerEntries,
            this.cntxEmailStatement,
            this.cntxAdjustedStatement,
            this.cntxPrintDelinquency});
            this.cntxHistory.Name = "cntxHistory";
            this.cntxHistory.Size = new System.Drawing.Size(211, 180);
            // 
            // cntxPreviewLedgerEntries
            // 
            this.cntxPreviewLedgerEntries.Tag = "btnPreviewLedgerEntries";
            this.cntxPreviewLedgerEntries.AvailableSameAsEnabled = true;
            this.cntxPreviewLedgerEntries.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxPreviewLedgerEntries.IsLabelFromResource = true;
            this.cntxPreviewLedgerEntries.Name = "cntxPreviewLedgerEntries";
            this.cntxPreviewLedgerEntries.SelectNextWhenDisabled = false;
            this.cntxPreviewLedgerEntries.Size = new System.Drawing.Size(210, 22);
            this.cntxPreviewLedgerEntries.Text = "Preview Ledger Entries";
            this.cntxPreviewLedgerEntries.Click += new System.EventHandler(this.btnPreviewLedgerEntries_Click);
            // 
            // cntxPrint
            // 
            this.cntxPrint.Tag = "btnPrint";
            this.cntxPrint.AvailableSameAsEnabled = true;
            this.cntxPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxPrint.IsLabelFromResource = true;
            this.cntxPrint.Name = "cntxPrint";
            this.cntxPrint.SelectNextWhenDisabled = false;
            this.cntxPrint.Size = new System.Drawing.Size(210, 22);
            this.cntxPrint.Text = "Print";
            this.cntxPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cntxStatementDuplicate
            // 
            this.cntxStatementDuplicate.Tag = "chkPrintStatementDuplicateForContacts";
            this.cntxStatementDuplicate.AvailableSameAsEnabled = true;
            this.cntxStatementDuplicate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxStatementDuplicate.IsLabelFromResource = true;
            this.cntxStatementDuplicate.Name = "cntxPrintDuplicate";
            this.cntxStatementDuplicate.SelectNextWhenDisabled = false;
            this.cntxStatementDuplicate.Size = new System.Drawing.Size(210, 22);
            this.cntxStatementDuplicate.Text = "Print Duplicate";
            this.cntxStatementDuplicate.Click += new System.EventHandler(this.btnStatementDuplicate_Click);
            // 
            // cntxAdjustBill
            // 
            this.cntxAdjustBill.Tag = "btnAdjustBill";
            this.cntxAdjustBill.AvailableSameAsEnabled = true;
            this.cntxAdjustBill.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxAdjustBill.IsLabelFromResource = true;
            this.cntxAdjustBill.Name = "cntxAdjustBill";
            this.cntxAdjustBill.SelectNextWhenDisabled = false;
            this.cntxAdjustBill.Size = new System.Drawing.Size(210, 22);
            this.cntxAdjustBill.Text = "Adjust Bill";
            this.cntxAdjustBill.Click += new System.EventHandler(this.btnAdjustBill_Click);
            // 
            // cntxTransferPayment
            // 
            this.cntxTransferPayment.Tag = "btnTransferPayment";
            this.cntxTransferPayment.AvailableSameAsEnabled = true;
            this.cntxTransferPayment.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxTransferPayment.IsLabelFromResource = true;
            this.cntxTransferPayment.Name = "cntxTransferPayment";
            this.cntxTransferPayment.SelectNextWhenDisabled = false;
            this.cntxTransferPayment.Size = new System.Drawing.Size(210, 22);
            this.cntxTransferPayment.Text = "Transfer Payment";
            this.cntxTransferPayment.Click += new System.EventHandler(this.btnTransferPayment_Click);
            // 
            // cntxPrintRcpt
            // 
            this.cntxPrintRcpt.Tag = "btnPrintReceipt";
            this.cntxPrintRcpt.AvailableSameAsEnabled = true;
            this.cntxPrintRcpt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxPrintRcpt.IsLabelFromResource = true;
            this.cntxPrintRcpt.Name = "cntxPrintRcpt";
            this.cntxPrintRcpt.Enabled = false;
            this.cntxPrintRcpt.SelectNextWhenDisabled = false;
            this.cntxPrintRcpt.Size = new System.Drawing.Size(78, 22);
            this.cntxPrintRcpt.Text = "Print Receipt";
            this.cntxPrintRcpt.Click += new System.EventHandler(this.btnPrintRcpt_Click);
            // 
            // cntxEmailRcpt
            // 
            this.cntxEmailRcpt.Tag = "btnEmailReceipt";
            this.cntxEmailRcpt.AvailableSameAsEnabled = true;
            this.cntxEmailRcpt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxEmailRcpt.IsLabelFromResource = true;
            this.cntxEmailRcpt.Name = "cntxEmailRcpt";
            this.cntxEmailRcpt.Enabled = false;
            this.cntxEmailRcpt.SelectNextWhenDisabled = false;
            this.cntxEmailRcpt.Size = new System.Drawing.Size(78, 22);
            this.cntxEmailRcpt.Text = "Email Receipt";
            this.cntxEmailRcpt.Click += new System.EventHandler(this.btnEmailRcpt_Click);
            // 
            // cntxEmailStatement
            // 
            this.cntxEmailStatement.Tag = "btnEmailStatement";
            this.cntxEmailStatement.AvailableSameAsEnabled = true;
            this.cntxEmailStatement.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxEmailStatement.IsLabelFromResource = true;
            this.cntxEmailStatement.Name = "cntxEmailStatement";
            this.cntxEmailStatement.SelectNextWhenDisabled = false;
            this.cntxEmailStatement.Size = new System.Drawing.Size(45, 22);
            this.cntxEmailStatement.Text = "Email";
            this.cntxEmailStatement.Click += new System.EventHandler(this.btnEmailStatement_Click);
            // 
            // cntxDeleteUnpostedPayment
            // 
            this.cntxDeleteUnpostedPayment.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.PaymentsActivity;
            this.cntxDeleteUnpostedPayment.Tag = "btnDeleteUnpostedPayment";
            this.cntxDeleteUnpostedPayment.AvailableSameAsEnabled = true;
            this.cntxDeleteUnpostedPayment.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxDeleteUnpostedPayment.IsLabelFromResource = true;
            this.cntxDeleteUnpostedPayment.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.CanCreate;
            this.cntxDeleteUnpostedPayment.Name = "cntxDeleteUnpostedPayment";
            this.cntxDeleteUnpostedPayment.SelectNextWhenDisabled = false;
            this.cntxDeleteUnpostedPayment.Size = new System.Drawing.Size(210, 22);
            this.cntxDeleteUnpostedPayment.Text = "Delete unposted payment";
            this.cntxDeleteUnpostedPayment.Click += new System.EventHandler(this.btnDeleteUnpostedPayment_Click);
            // 
            // cntxChangeBatch
            // 
            this.cntxChangeBatch.Tag = "btnChangeBatch";
            this.cntxChangeBatch.AvailableSameAsEnabled = true;
            this.cntxChangeBatch.IsLabelFromResource = true;
            this.cntxChangeBatch.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.BatchesActivity;
            this.cntxChangeBatch.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.EveryOne;
            this.cntxChangeBatch.Name = "cntxChangeBatch";
            this.cntxChangeBatch.SelectNextWhenDisabled = false;
            this.cntxChangeBatch.Size = new System.Drawing.Size(100, 22);
            this.cntxChangeBatch.Text = "Change Batch";
            this.cntxChangeBatch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxChangeBatch.Enabled = false;
            this.cntxChangeBatch.Click += new System.EventHandler(this.btnChangeBatch_Click);
            // 
            // cntxRefund
            // 
            this.cntxRefund.Tag = "btnRefund";
            this.cntxRefund.AvailableSameAsEnabled = true;
            this.cntxRefund.IsLabelFromResource = true;
            this.cntxRefund.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.UMS_Refund_201914;
            this.cntxRefund.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess;
            this.cntxRefund.Name = "cntxRefund";
            this.cntxRefund.SelectNextWhenDisabled = false;
            this.cntxRefund.Size = new System.Drawing.Size(210, 22);
            this.cntxRefund.Text = "Refund";
            this.cntxRefund.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxRefund.Click += new System.EventHandler(this.btnRefund_Click);
            // 
            // cntxReinstateBadDebt
            // 
            this.cntxReinstateBadDebt.Tag = "btnReinstateBadDebts";
            this.cntxReinstateBadDebt.AvailableSameAsEnabled = true;
            this.cntxReinstateBadDebt.IsLabelFromResource = true;
            this.cntxReinstateBadDebt.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.ReinstateBadDebtsActivity;
            this.cntxReinstateBadDebt.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess;
            this.cntxReinstateBadDebt.Name = "cntxReinstateBadDebt";
            this.cntxReinstateBadDebt.SelectNextWhenDisabled = false;
            this.cntxReinstateBadDebt.Size = new System.Drawing.Size(210, 22);
            this.cntxReinstateBadDebt.Text = "Re-Instate Bad Debt";
            this.cntxReinstateBadDebt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxReinstateBadDebt.Click += new System.EventHandler(this.btnReinstateBadDebt_Click);
            // 
            // cntxNsf
            // 
            this.cntxNsf.Tag = "btnNSF";
            this.cntxNsf.AvailableSameAsEnabled = true;
            this.cntxNsf.IsLabelFromResource = true;
            this.cntxNsf.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.UMS_NSF_201917;
            this.cntxNsf.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess;
            this.cntxNsf.Name = "cntxNsf";
            this.cntxNsf.SelectNextWhenDisabled = false;
            this.cntxNsf.Size = new System.Drawing.Size(210, 22);
            this.cntxNsf.Text = "NSF";
            this.cntxNsf.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxNsf.Click += new System.EventHandler(this.btnNsf_Click);
            // 
            // cntxAdjust
            // 
            this.cntxAdjust.Tag = "btnAdjust";
            this.cntxAdjust.AvailableSameAsEnabled = true;
            this.cntxAdjust.IsLabelFromResource = true;
            this.cntxAdjust.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxAdjust.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.UMS_Adjust_201915;
            this.cntxAdjust.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.NoAccess;
            this.cntxAdjust.Name = "cntxAdjust";
            this.cntxAdjust.SelectNextWhenDisabled = false;
            this.cntxAdjust.Size = new System.Drawing.Size(45, 22);
            this.cntxAdjust.Text = "Adjust";
            this.cntxAdjust.Click += new System.EventHandler(this.btnAdjust_Click);
            this.cntxAdjust.Enabled = false;
            // 
            // cntxStatement
            // 
            this.cntxStatement.Tag = "btnStatement";
            this.cntxStatement.AvailableSameAsEnabled = true;
            this.cntxStatement.IsLabelFromResource = true;
            this.cntxStatement.Name = "cntxStatement";
            this.cntxStatement.SelectNextWhenDisabled = false;
            this.cntxStatement.Size = new System.Drawing.Size(210, 22);
            this.cntxStatement.Text = "Statement";
            this.cntxStatement.Click += new System.EventHandler(this.btnStatement_Click);
            this.cntxStatement.DialogResult = System.Windows.Forms.DialogResult.None;
            // 
            // cntxAdjustedStatement
            // 
            this.cntxAdjustedStatement.AvailableSameAsEnabled = true;
            this.cntxAdjustedStatement.IsLabelFromResource = true;
            this.cntxAdjustedStatement.Name = "cntxAdjustedStatement";
            this.cntxAdjustedStatement.SelectNextWhenDisabled = false;
            this.cntxAdjustedStatement.Size = new System.Drawing.Size(45, 22);
            this.cntxAdjustedStatement.Text = "Adjusted Statement";
            this.cntxAdjustedStatement.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxAdjustedStatement.Click += new System.EventHandler(this.cntxAdjustedStatement_Click);
            // 
            // cntxPrintDelinquency
            // 
            this.cntxPrintDelinquency.AvailableSameAsEnabled = true;
            this.cntxPrintDelinquency.IsLabelFromResource = true;
            this.cntxPrintDelinquency.Name = "cntxPrintDelinquency";
            this.cntxPrintDelinquency.SelectNextWhenDisabled = false;
            this.cntxPrintDelinquency.Size = new System.Drawing.Size(210, 22);
            this.cntxPrintDelinquency.Text = "Print Delinquency";
            this.cntxPrintDelinquency.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cntxPrintDelinquency.Click += new System.EventHandler(this.btnPrintDelinquency_Click);
            // 
            // lblNote
            // 
            this.lblNote.Name = "lblNote";
            this.lblNote.Text = "Note:";
            this.lblNote.Visible = false;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tbNote
            // 

            this.tbNote.Multiline = true;
            this.tbNote.Visible = false;
            this.tbNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNote.Dock = System.Windows.Forms.DockStyle.Fill;

            this._mainPanel =
            Common.Utils.ControlPanel.ACPResizeUtils.CreateInputAndContentPanel(
                        Common.Utils.ControlPanel.ACPResizeUtils.
                                AddLabeledInputAndControl(this.lcgTransactionType, this.btnHistoryLoad, 10f)
                        , this.tscHistory, "HistoryControl");

            this._tscHistoryContentPanel.AddRowStyles(new[] { 70f, 05f, 25f });
            this._tscHistoryContentPanel.AddColumnStyles(1);

            this._tscHistoryContentPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.grdTranHistory, this.lblNote, this.tbNote });
            this._tscHistoryContentPanel.SetCellPositionsForControls();
            this._tscHistoryContentPanel.SetRowSpan(this.grdTranHistory, 3);

            this.tscHistory.BottomToolStripPanel.Controls.Add(this.tsCommands);
            this.tscHistory.ContentPanel.Controls.Add(this._tscHistoryContentPanel);
            this.tscHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscHistory.IsLabelFromResource = false;
            this.tscHistory.Name = "tscHistory";
            this.tscHistory.TabIndex = 0;
            this.tscHistory.Margin = System.Windows.Forms.Padding.Empty;
            // 
            // HistoryControl
            // 
            this.Controls.Add(this._mainPanel);
            this.Name = "HistoryControl";
            this.Size = new System.Drawing.Size(923, 399);
            this.tscHistory.BottomToolStripPanel.ResumeLayout(false);
            this.tscHistory.ContentPanel.ResumeLayout(false);
            this.tscHistory.ResumeLayout(false);
            this.tsCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTranHistory)).EndInit();
            this.cntxHistory.ResumeLayout(false);
            this._tscHistoryContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
