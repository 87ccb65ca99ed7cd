/*
 * Windows Forms screen that gathers limits for billing and deposit transactions and, depending on
 * the chosen action, opens a review view, shows a pre-posting report, or sends the limits to the
 * server to post them. PreLoadData fetches the server lists (transaction types, batches, users,
 * posting date range, deposit types and actions) and binds them, and FormLoad then sets the
 * default date span to the current day. IsValidData checks the selections, and OnProcessStart
 * turns the checked lists into a PostTransactionLimitOption through GetLimitsForTransactions and
 * branches on the selected action. OnProcessCompleted reports server errors and offers posting
 * totals for the returned result. The filter controls stay disabled from process start until
 * either the start path decides not to proceed or the completion handler finishes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Controls.Transactions;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
    using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
    using Company = NORDABEX.UMS.Shared.Models.Company;
    /// <summary>
    /// Posting screen built on the shared limit-options form: the inherited location, customer and
    /// code filters are kept, and this class adds date, billing and deposit type, batch, user and
    /// action selections beside them.
    /// </summary>
    public class PostTransactions : BaseLimitOptions
    {
        /// <summary>
        /// SORT_ORDER of the posting transaction types the server lists in the TranType table;
        /// only these three add a TransactionFilter value.
        /// </summary>
        private enum TranType : byte
        {
            Payment = 1,
            LienCertificate = 2,
            BulkApplyTransfer = 3
        }

        /// <summary>
        /// The TransType limit: Billing is the base (the same 10000 offset the transaction list
        /// report adds), and each checked type adds its own bit.
        /// </summary>
        private enum TransactionFilter
        {
            Payment = 1,
            LienCertificate = 2,
            BulkTransfer = 4,
            Billing = 10000
        }

        /// <summary>
        /// Message ids this form shows; the sibling posting forms show the same ids
        /// (332 posting date range, 425 preview before posting, 426 continue posting).
        /// </summary>
        private enum ExceptionCode
        {
            DateRangeActionError = 332,
            PostBatchConfirmation = 425,
            PostBatchConfirmation2 = 426
        }

        private System.ComponentModel.IContainer components;
        private NordabexReportBaseForm objReportBase;
        private NordabexCheckedListBox lstTranType;
        private NordabexCheckedListBox lstDepositTranType;
        private NordabexLblComboGrp lcgAction;
        private NordabexButtonBase btnProcess;
        private NordabexLblDatePickerControl ldpThroughDate;
        private NordabexLblDatePickerControl ldpFromDate;
        private NordabexGroupBox grpFilterBy;
        /// <summary>
        /// Set to true by any ItemCheck on either transaction-type list; TranTypeMouseLeave needs
        /// it before it enables Process.
        /// </summary>
        private bool blnIsTranTypeChecked;
        private NordabexCheckedListBox lstBatch;
        private NordabexLabel lblBatch;
        private NordabexLabel lblUser;
        private NordabexCheckedListBox lstUser;
        private DataTable dtbDepositTranType;
        /// <summary>
        /// Running total written by the TransType getter; -1 means no posting type from the
        /// TranType enum is checked.
        /// </summary>
        private int intTransType;
        private int intSession;
        private ImageButton btnRefresh;
        private ImageButton btnSelectAll;
        private ImageButton btnClearSelection;
        private NordabexGroupBox grpUsers;
        private NordabexLabel lblBillingTransactions;
        private NordabexLabel lblDepositTransactions;
        private ImageButton btnDepDeSelectAll;
        private ImageButton btnDepSelectAll;

        // True if the current user isn't restricted by allowed user or batch settings. If so,
        // he doesn't have to select anything in either the user or batch list.
        private readonly bool _isUnrestrictedByUserOrBatch =
            !AccessHelper.CanDoNothing(UMSActivity.UnrestrictedByExclusive);

        private int intTotalRecordCount;

        /// <summary>
        /// Server table whose first row holds DateRangeInitial and DateRangeFinal; IsValidData
        /// reads row 0 whenever the post action is selected, so PrePopulateCombo must have filled
        /// it first.
        /// </summary>
        private DataTable dtbPostingDateRange = new DataTable();
        /// <summary>
        /// Replaced in PrePopulateCombo with copies of the server tables; the checked lists bind
        /// directly to these instances.
        /// </summary>
        private DataTable dtbTranType = new DataTable();
        private DataTable dtbBatchList = new DataTable();
        private DataTable dtbUserList = new DataTable();

        public PostTransactions()
        {
            InitializeComponent();
            // Starts at -1, the same value the TransType getter returns when no matching posting
            // type is checked.
            intTransType = -1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Combined transaction-type filter read from the billing list. For example, with Payment
        /// and BulkApplyTransfer checked the value goes -1, then 10000 as the Billing base, then +1
        /// and +4, giving 10005. If only types outside the three enum values are checked it stays
        /// -1.
        /// </summary>
        internal int TransType
        {
            get
            {
                // The getter accumulates into the field, so it is reset on each read; without this
                // a second read would add the same bits again.
                intTransType = -1;

                // SORT_ORDER must hold byte values for Field<byte> to read it. The query is lazy,
                // so Any and Do below each enumerate the current checked items.
                var selectedVals = lstTranType.CheckedItems.Cast<DataRowView>()
                    .Select(p => p.Row.Field<byte>("SORT_ORDER"))
                    .Where(x => x == (byte)TranType.Payment
                        || x == (byte)TranType.LienCertificate
                        || x == (byte)TranType.BulkApplyTransfer);

                if (selectedVals.Any())
                {
                    // The Billing base replaces -1 only when at least one posting type matched;
                    // each matching type then adds its own value once.
                    intTransType = (int)TransactionFilter.Billing;
                }

                selectedVals.Do(p =>
                                {
                                    if (p == (byte)TranType.BulkApplyTransfer)
                                    {
                                        intTransType += (int)TransactionFilter.BulkTransfer;
                                    }
                                    else if (p == (byte)TranType.Payment)
                                    {
                                        intTransType += (int)TransactionFilter.Payment;
                                    }
                                    else if (p == (byte)TranType.LienCertificate)
                                    {
                                        intTransType += (int)TransactionFilter.LienCertificate;
                                    }
                                });

                return intTransType;
            }
        }

        public string DisplayName
        {
            get
            {
                return "Review Transactions";
            }
        }

        #region Initialize

        /// <summary>
        /// Designer layout. Both transaction-type lists share the same ItemCheck and MouseLeave
        /// handlers, and each select-all and clear button pair shares one handler that tells the
        /// lists apart by sender. The from-date picker is linked to the through-date picker through
        /// CompareWith.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lstTranType = new NordabexCheckedListBox(components);
            lstDepositTranType = new NordabexCheckedListBox(components);
            ldpThroughDate = new NordabexLblDatePickerControl();
            ldpFromDate = new NordabexLblDatePickerControl();
            btnProcess = new NordabexButtonBase();
            lcgAction = new NordabexLblComboGrp();
            grpFilterBy = new NordabexGroupBox(components);
            btnClearSelection = new ImageButton();
            btnSelectAll = new ImageButton();
            btnRefresh = new ImageButton();
            lblBatch = new NordabexLabel(components);
            lstBatch = new NordabexCheckedListBox(components);
            lblUser = new NordabexLabel(components);
            lstUser = new NordabexCheckedListBox(components);
            grpUsers = new NordabexGroupBox(components);
            lblDepositTransactions = new NordabexLabel(components);
            lblBillingTransactions = new NordabexLabel(components);
            btnDepSelectAll = new ImageButton();
            btnDepDeSelectAll = new ImageButton();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpFilterBy.SuspendLayout();
            this.grpUsers.SuspendLayout();
            this.SuspendLayout();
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
            // grpCodeFilters
            //
            this.grpCodeFilters.Size = new System.Drawing.Size(348, 191);
            //
            // lstCodeFilters
            //
            this.lstCodeFilters.Size = new System.Drawing.Size(328, 134);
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
            // btnDeleteAll
            //
            this.btnDeleteAll.Location = new System.Drawing.Point(263, 158);
            //
            // btnDelete
            //
            this.btnDelete.Location = new System.Drawing.Point(183, 158);
            //
            // btnAdd
            //
            this.btnAdd.Location = new System.Drawing.Point(103, 158);
            //
            // btnSelectRoutes
            //
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            this.btnSelectRoutes.UseVisualStyleBackColor = false;
            //
            // btnClear
            //
            this.btnClear.BackColor = System.Drawing.Color.Blue;
            this.btnClear.UseVisualStyleBackColor = false;
            //
            // pbrProcess
            //
            this.pbrProcess.Location = new System.Drawing.Point(10, 571);
            this.pbrProcess.Size = new System.Drawing.Size(576, 23);
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.CancelBtnVisible = true;
            //
            // btnClose
            //
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(592, 571);
            this.btnClose.TabIndex = 320;
            this.btnClose.UseVisualStyleBackColor = false;
            //
            // lstTranType
            //
            this.lstTranType.CheckMember = null;
            this.lstTranType.CheckOnClick = true;
            this.lstTranType.Location = new System.Drawing.Point(10, 83);
            this.lstTranType.Name = "lstTranType";
            this.lstTranType.Size = new System.Drawing.Size(243, 154);
            this.lstTranType.TabIndex = 50;
            this.lstTranType.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.TranTypeItemCheck);
            this.lstTranType.MouseLeave += new System.EventHandler(this.TranTypeMouseLeave);
            //
            // lstDepositTranType
            //
            this.lstDepositTranType.CheckMember = null;
            this.lstDepositTranType.CheckOnClick = true;
            this.lstDepositTranType.Location = new System.Drawing.Point(10, 265);
            this.lstDepositTranType.Name = "lstDepositTranType";
            this.lstDepositTranType.Size = new System.Drawing.Size(243, 109);
            this.lstDepositTranType.TabIndex = 50;
            this.lstDepositTranType.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.TranTypeItemCheck);
            this.lstDepositTranType.MouseLeave += new System.EventHandler(this.TranTypeMouseLeave);
            //
            // ldpThroughDate
            //
            this.ldpThroughDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpThroughDate.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpThroughDate.LabelText = "Through date:";
            this.ldpThroughDate.Location = new System.Drawing.Point(154, 20);
            this.ldpThroughDate.Name = "ldpThroughDate";
            this.ldpThroughDate.Operator = ValidationCompareOperator.LessThanOrEqual;
            this.ldpThroughDate.Size = new System.Drawing.Size(134, 36);
            this.ldpThroughDate.TabIndex = 20;
            this.ldpThroughDate.Tag = "ldpThroughDate";
            //
            // ldpFromDate
            //
            this.ldpFromDate.CompareWith = this.ldpThroughDate;
            this.ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFromDate.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.LabelText = "From date:";
            this.ldpFromDate.Location = new System.Drawing.Point(10, 20);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpFromDate.Size = new System.Drawing.Size(134, 36);
            this.ldpFromDate.TabIndex = 10;
            this.ldpFromDate.Tag = "ldpFromDate";
            //
            // btnProcess
            //
            this.btnProcess.Location = new System.Drawing.Point(111, 518);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.ParentElement = null;
            this.btnProcess.SelectNextWhenDisabled = true;
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 120;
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
            this.lcgAction.ComboBoxTabIndex = 2;
            this.lcgAction.ComboBoxText = "";
            this.lcgAction.ComboBoxValueMember = "";
            this.lcgAction.ComboBoxWidth = 278;
            this.lcgAction.IsRequired = false;
            this.lcgAction.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgAction.LabelTabIndex = 0;
            this.lcgAction.LabelText = "Action:";
            this.lcgAction.LabelWidth = 40;
            this.lcgAction.Location = new System.Drawing.Point(10, 471);
            this.lcgAction.Name = "lcgAction";
            this.lcgAction.SelectedValue = null;
            this.lcgAction.Size = new System.Drawing.Size(278, 37);
            this.lcgAction.TabIndex = 110;
            this.lcgAction.Tag = "lcgAction";
            this.lcgAction.ViewEnabled = false;
            this.lcgAction.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgAction_ComboBoxSelectedIndexChanged);
            //
            // grpFilterBy
            //
            this.grpFilterBy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFilterBy.Controls.Add(this.btnDepDeSelectAll);
            this.grpFilterBy.Controls.Add(this.btnDepSelectAll);
            this.grpFilterBy.Controls.Add(this.lblBillingTransactions);
            this.grpFilterBy.Controls.Add(this.lblDepositTransactions);
            this.grpFilterBy.Controls.Add(this.btnProcess);
            this.grpFilterBy.Controls.Add(this.lcgAction);
            this.grpFilterBy.Controls.Add(this.btnClearSelection);
            this.grpFilterBy.Controls.Add(this.btnSelectAll);
            this.grpFilterBy.Controls.Add(this.ldpThroughDate);
            this.grpFilterBy.Controls.Add(this.ldpFromDate);
            this.grpFilterBy.Controls.Add(this.lstTranType);
            this.grpFilterBy.Controls.Add(this.lstDepositTranType);
            this.grpFilterBy.Controls.Add(this.btnRefresh);
            this.grpFilterBy.Controls.Add(this.lblBatch);
            this.grpFilterBy.Controls.Add(this.lstBatch);
            this.grpFilterBy.Location = new System.Drawing.Point(368, 10);
            this.grpFilterBy.Name = "grpFilterBy";
            this.grpFilterBy.Size = new System.Drawing.Size(298, 551);
            this.grpFilterBy.TabIndex = 260;
            this.grpFilterBy.TabStop = false;
            this.grpFilterBy.Tag = "grpFilterBy";
            this.grpFilterBy.Text = "s";
            //
            // btnClearSelection
            //
            this.btnClearSelection.BackColor = System.Drawing.Color.Transparent;
            this.btnClearSelection.FlatAppearance.BorderSize = 0;
            this.btnClearSelection.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClearSelection.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClearSelection.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnClearSelection.Location = new System.Drawing.Point(260, 165);
            this.btnClearSelection.Name = "btnClearSelection";
            this.btnClearSelection.ParentElement = null;
            this.btnClearSelection.Size = new System.Drawing.Size(25, 25);
            this.btnClearSelection.TabIndex = 70;
            this.btnClearSelection.Tag = "ocgDeselect";
            this.btnClearSelection.UseVisualStyleBackColor = false;
            this.btnClearSelection.Click += new System.EventHandler(this.ClearAllSelection);
            //
            // btnSelectAll
            //
            this.btnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.FlatAppearance.BorderSize = 0;
            this.btnSelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnSelectAll.Location = new System.Drawing.Point(260, 130);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ParentElement = null;
            this.btnSelectAll.Size = new System.Drawing.Size(25, 25);
            this.btnSelectAll.TabIndex = 60;
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.MakeAllSelection);
            //
            // btnRefresh
            //
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.Image = global::NORDABEX.UMS.Client.Properties.Resources.Reload24;
            this.btnRefresh.Location = new System.Drawing.Point(254, 413);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.ParentElement = null;
            this.btnRefresh.Size = new System.Drawing.Size(34, 32);
            this.btnRefresh.TabIndex = 90;
            this.btnRefresh.Tag = "btnRefreshBatch";
            this.ttpCellInfo.SetToolTip(this.btnRefresh, "Refresh batch");
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            //
            // lblBatch
            //
            this.lblBatch.IsLabelFromResource = true;
            this.lblBatch.Location = new System.Drawing.Point(10, 384);
            this.lblBatch.Name = "lblBatch";
            this.lblBatch.Size = new System.Drawing.Size(38, 13);
            this.lblBatch.TabIndex = 22;
            this.lblBatch.Tag = "lcgBatch";
            this.lblBatch.Text = "Batch:";
            //
            // lstBatch
            //
            this.lstBatch.CheckMember = null;
            this.lstBatch.CheckOnClick = true;
            this.lstBatch.Location = new System.Drawing.Point(10, 397);
            this.lstBatch.Name = "lstBatch";
            this.lstBatch.ScrollAlwaysVisible = true;
            this.lstBatch.Size = new System.Drawing.Size(243, 64);
            this.lstBatch.TabIndex = 80;
            this.lstBatch.Tag = "lstCycles";
            this.lstBatch.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstBatch_ItemCheck);
            this.lstBatch.MouseLeave += new System.EventHandler(this.lstBatch_MouseLeave);
            //
            // lblUser
            //
            this.lblUser.IsLabelFromResource = true;
            this.lblUser.Location = new System.Drawing.Point(10, 269);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(32, 13);
            this.lblUser.TabIndex = 24;
            this.lblUser.Tag = "lcgUser";
            this.lblUser.Text = "User:";
            //
            // lstUser
            //
            this.lstUser.CheckMember = null;
            this.lstUser.CheckOnClick = true;
            this.lstUser.Location = new System.Drawing.Point(10, 20);
            this.lstUser.Name = "lstUser";
            this.lstUser.ScrollAlwaysVisible = true;
            this.lstUser.Size = new System.Drawing.Size(328, 64);
            this.lstUser.TabIndex = 100;
            this.lstUser.Tag = "lstCycles";
            //
            // grpUsers
            //
            this.grpUsers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUsers.Controls.Add(this.lstUser);
            this.grpUsers.Location = new System.Drawing.Point(10, 456);
            this.grpUsers.Name = "grpUsers";
            this.grpUsers.Size = new System.Drawing.Size(348, 105);
            this.grpUsers.TabIndex = 180;
            this.grpUsers.TabStop = false;
            this.grpUsers.Tag = "grpUsers";
            this.grpUsers.Text = "s";
            //
            // lblDepositTransactions
            //
            this.lblDepositTransactions.IsLabelFromResource = true;
            this.lblDepositTransactions.Location = new System.Drawing.Point(10, 250);
            this.lblDepositTransactions.Name = "lblDepositTransactions";
            this.lblDepositTransactions.Size = new System.Drawing.Size(16, 13);
            this.lblDepositTransactions.TabIndex = 121;
            this.lblDepositTransactions.Tag = "lblDepositTransactions";
            this.lblDepositTransactions.Text = "d:";
            //
            // lblBillingTransactions
            //
            this.lblBillingTransactions.IsLabelFromResource = true;
            this.lblBillingTransactions.Location = new System.Drawing.Point(10, 66);
            this.lblBillingTransactions.Name = "lblBillingTransactions";
            this.lblBillingTransactions.Size = new System.Drawing.Size(16, 13);
            this.lblBillingTransactions.TabIndex = 122;
            this.lblBillingTransactions.Tag = "lblBillingTransactions";
            this.lblBillingTransactions.Text = "b:";
            //
            // btnDepSelectAll
            //
            this.btnDepSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnDepSelectAll.FlatAppearance.BorderSize = 0;
            this.btnDepSelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDepSelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDepSelectAll.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnDepSelectAll.Location = new System.Drawing.Point(259, 290);
            this.btnDepSelectAll.Name = "btnDepSelectAll";
            this.btnDepSelectAll.ParentElement = null;
            this.btnDepSelectAll.Size = new System.Drawing.Size(25, 25);
            this.btnDepSelectAll.TabIndex = 123;
            this.btnDepSelectAll.UseVisualStyleBackColor = false;
            this.btnDepSelectAll.Click += new System.EventHandler(this.MakeAllSelection);
            //
            // btnDepDeSelectAll
            //
            this.btnDepDeSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnDepDeSelectAll.FlatAppearance.BorderSize = 0;
            this.btnDepDeSelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDepDeSelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDepDeSelectAll.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDepDeSelectAll.Location = new System.Drawing.Point(259, 323);
            this.btnDepDeSelectAll.Name = "btnDepDeSelectAll";
            this.btnDepDeSelectAll.ParentElement = null;
            this.btnDepDeSelectAll.Size = new System.Drawing.Size(25, 25);
            this.btnDepDeSelectAll.TabIndex = 124;
            this.btnDepDeSelectAll.Tag = "ocgDeselect";
            this.btnDepDeSelectAll.UseVisualStyleBackColor = false;
            this.btnDepDeSelectAll.Click += new System.EventHandler(this.ClearAllSelection);
            //
            // PostTransactions
            //
            this.AcceptButton = this.btnProcess;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 608);
            this.Controls.Add(this.grpFilterBy);
            this.Controls.Add(this.grpUsers);
            this.Name = "PostTransactions";
            this.ProcessButton = this.btnProcess;
            this.Text = "Post Transactions";
            this.Controls.SetChildIndex(this.grpUsers, 0);
            this.Controls.SetChildIndex(this.grpFilterBy, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpFilterBy.ResumeLayout(false);
            this.grpFilterBy.PerformLayout();
            this.grpUsers.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Initialize

        #region Control/Form Events

        private void closebtn_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loads the base limit data for the current company, then this form's own lists, before
        /// the form is shown. Returns false after showing a message if any server call fails, so
        /// the caller can tell the preload did not finish.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                IsExcludeEnabled = false;

                // Base limit options come first; PrePopulateCombo then adds the posting-specific
                // lists and the action combo.
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, System.Data.DataSet>(
                    c => c.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                PrePopulateCombo();

                UpgradeToProcessEx<IProcess>();

                return true;
            }
            catch (FacadeException exp)
            {
                // Server-side FacadeException messages are shown unchanged; any other exception is
                // shown through CustomMessage as unhandled.
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        public override void FormLoad()
        {
            try
            {
                // Through date is the end of today (23:59:59) and from date is midnight, so the
                // default span covers the whole current day.
                ldpThroughDate.DatePickerValue = System.DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);
                ldpFromDate.DatePickerValue = System.DateTime.Today;
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Shows the pre-posting report modally and disposes it when the dialog closes. The report
        /// gets both the base limit DataSet and the typed limits built by GetLimitsForTransactions.
        /// </summary>
        private void PreviewReport(bool isModal, PostTransactionLimitOption o)
        {
            using (PrePostingReport objPrePostingReport = new PrePostingReport())
            {
                objPrePostingReport.FormID = FormID;
                objPrePostingReport.ReportID = ((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.PrePosting).ToString();
                objPrePostingReport.ShowModal = isModal;
                objPrePostingReport.DataSource = GetLimitOptions(true);
                objPrePostingReport.Limits = o;
                objPrePostingReport.FormParent = this;
                objPrePostingReport.ShowDialog(this);
            }
        }

        /// <summary>
        /// Collects every failing check as an error on its control instead of stopping at the first
        /// one, except when base validation fails, which returns at once. Any exception, such as an
        /// empty posting date range table, shows a message and counts as invalid.
        /// </summary>
        public override bool IsValidData()
        {
            try
            {
                bool retvalue = true;

                if (!base.IsValidData())
                {
                    retvalue = false;
                    return retvalue;
                }

                // Either a billing or a deposit type is enough; with neither checked, the same
                // message is set on both lists.
                if ((lstTranType.CheckedIndices.Count > 0) || (lstDepositTranType.CheckedIndices.Count > 0))
                {
                    retvalue = true;
                }
                else
                {
                    string strMessage = Globalization.GetMessage(((int)NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.TransactionNotSelected).ToString());
                    SetError(lstTranType, strMessage);
                    SetError(lstDepositTranType, strMessage);
                    retvalue = false;
                }

                // Action value "2" is PostTransaction. The from date must fall inside the server
                // posting range: with a range of day 1 to day 31, a from date of day 0 or day 32
                // sets error 332 on the from-date picker.
                if (lcgAction.ComboBoxSelectedValue.ToString() == "2" && (
                    ldpFromDate.DatePickerValue.Date < Convert.ToDateTime(dtbPostingDateRange.Rows[0]["DateRangeInitial"]) ||
                    ldpFromDate.DatePickerValue.Date > Convert.ToDateTime(dtbPostingDateRange.Rows[0]["DateRangeFinal"])))
                {
                    string strMessage = Globalization.GetMessage(((int)ExceptionCode.DateRangeActionError).ToString());
                    strMessage = CustomMessage.Get(strMessage, new string[] { ldpFromDate.LabelText.Replace(":", "") });
                    SetError(ldpFromDate, strMessage);
                    retvalue = false;
                }

                // The through date is checked only against the upper bound. Comparing .Date drops
                // the 23:59:59 time, so the last day of the range still passes.
                if (lcgAction.ComboBoxSelectedValue.ToString() == "2" &&
                    ldpThroughDate.DatePickerValue.Date > Convert.ToDateTime(dtbPostingDateRange.Rows[0]["DateRangeFinal"]))
                {
                    string strMessage = Globalization.GetMessage(((int)ExceptionCode.DateRangeActionError).ToString());
                    strMessage = CustomMessage.Get(strMessage, new string[] { ldpThroughDate.LabelText.Replace(":", "") });
                    SetError(ldpThroughDate, strMessage);
                    retvalue = false;
                }

                // Don't require the user to select an allowed user when there isn't any
                // restrictions on user or batch an update transaction can belong to.
                if (!_isUnrestrictedByUserOrBatch && lstUser.CheckedIndices.Count < 1)
                {
                    SetError(lstUser, NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.NoWorkgroupUser));
                    retvalue = false;
                }

                return retvalue;
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        private DataTable GetCompanyTable()
        {
            DataTable dtb = new DataTable("tblCompany")
            {
                Columns =
                {
                    {"CompanyID", typeof(int)}
                }
            };
            DataRow row = dtb.NewRow();

            row["CompanyID"] = NORDABEXInit.CompanyID;
            dtb.Rows.Add(row);
            return dtb;
        }
        #endregion Private Methods

        #region Pre-populate ComboBox/CheckBox

        /// <summary>
        /// Makes two server calls, one for the posting lists and one for the action list, then
        /// binds them. If the first call returns null nothing is bound, including the action combo.
        /// </summary>
        private void PrePopulateCombo()
        {
            DataSet dstPostTransaction = RemoteObjects.Invoke<ITransactionUtils, DataSet>(
                    objTranUtils => objTranUtils.PrePopulatePostTransaction(
                        NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo, _isUnrestrictedByUserOrBatch
                    )
                );
            DataTable dtbCommonLimitAction = RemoteObjects.Invoke<ITransactionUtils, DataTable>(
                    objTranUtils => objTranUtils.ListTransactionProcessAction()
                );

            if (dstPostTransaction != null)
            {
                // Copy gives each list a table detached from the server DataSet, so later edits
                // such as the No Batch row touch only the form's tables.
                dtbTranType = dstPostTransaction.Tables["TranType"].Copy();
                dtbBatchList = dstPostTransaction.Tables["BatchList"].Copy();
                // Adds the No Batch entry (BatchID 0) at the top of the batch list before it is
                // bound.
                AddNoBatch(dtbBatchList);
                dtbUserList = dstPostTransaction.Tables["UserList"].Copy();
                dtbPostingDateRange = dstPostTransaction.Tables["PostingDateRange"].Copy();
                dtbDepositTranType = dstPostTransaction.Tables["DepositTranMasterType"].Copy();

                lstTranType.DataSource = dtbTranType;
                lstTranType.ValueMember = "CONST_VAL";
                lstTranType.DisplayMember = "CONST_NAME";
                lstDepositTranType.ValueMember = "DepositTranMasterTypeID";
                lstDepositTranType.DisplayMember = "DepositTranMasterTypeDesc";
                lstDepositTranType.DataSource = dtbDepositTranType;
                lstBatch.DataSource = dtbBatchList;
                lstBatch.ValueMember = "BatchID";
                lstBatch.DisplayMember = "Batch";

                // This looks odd: if transactions can be posted and updated by any
                // user (eg ManageUsers isn't on) then a list of allowed users and batches
                // will be presented with nothing enabled, checking anything will show that
                // user/batch can update a transaction. However we can't just not display
                // the list of allowed users/batches since if Manage Users is on we need to
                // present the list with defaults per user setting automatically checked
                if (!_isUnrestrictedByUserOrBatch)
                {
                    lstUser.Enabled = false;
                    lstUser.CheckMember = "IsActive";
                }
                // The user list is bound in both cases; only its enabled state and CheckMember
                // differ.
                lstUser.DataSource = dtbUserList;
                lstUser.ValueMember = "UserIDNo";
                lstUser.DisplayMember = "UserID";

                // Action values from CONST_VAL are parsed later by GetCurrentAction into
                // PostTransactionAction, so 1, 2 and 3 select review, post and pre-posting report.
                lcgAction.Bind(dtbCommonLimitAction, "CONST_NAME", "CONST_VAL");
            }
        }

        private DataTable GetDateRange()
        {
            DataTable dtb = new DataTable("tblTranMaster")
            {
                Columns =
                {
                    {"TranDateFrom", typeof (DateTime)},
                    {"TranDateThrough", typeof (DateTime)}
                }
            };

            DataRow row = dtb.NewRow();
            row["TranDateFrom"] = ldpFromDate.DatePickerValue;
            row["TranDateThrough"] = ldpThroughDate.DatePickerValue;
            dtb.Rows.Add(row);
            return dtb;
        }

        private DataTable GetBatchId()
        {
            DataTable dtb = new DataTable("tblBatch");
            dtb.Columns.Add("BatchID");
            for (int intBatch = 0; intBatch < lstBatch.CheckedIndices.Count; intBatch++)
            {
                DataRow row = dtb.NewRow();
                DataRowView drv = (DataRowView)lstBatch.CheckedItems[intBatch];
                row["BatchID"] = drv["BatchID"];
                dtb.Rows.Add(row);
                dtb.AcceptChanges();
            }
            return dtb;
        }

        private DataTable GetUserCreated()
        {
            DataTable dtb = new DataTable("tblTran");
            dtb.Columns.Add("UserCreated");
            for (int intUser = 0; intUser < lstUser.CheckedIndices.Count; intUser++)
            {
                DataRow row = dtb.NewRow();
                DataRowView drv = (DataRowView)lstUser.CheckedItems[intUser];
                row["UserCreated"] = drv["UserIDNo"];
                dtb.Rows.Add(row);
                dtb.AcceptChanges();
            }
            return dtb;
        }

        private DataTable GetTranTypeId()
        {
            DataTable dtbTranType = new DataTable("TranType");
            dtbTranType.Columns.Add("TranTypeID");
            DataRowView drv;
            string strTranTypeIDs = "";
            DataRow row;

            for (int intTranType = 0; intTranType < lstTranType.CheckedIndices.Count; intTranType++)
            {
                drv = (DataRowView)lstTranType.CheckedItems[intTranType];
                strTranTypeIDs = strTranTypeIDs + "," + drv["CONST_VAL"].ToString();
            }

            row = dtbTranType.NewRow();
            if (strTranTypeIDs.Trim().Length > 0)
            {
                row["TranTypeID"] = strTranTypeIDs.Substring(1);
            }
            dtbTranType.Rows.Add(row);
            dtbTranType.AcceptChanges();
            return dtbTranType;
        }

        private DataTable GetTransIdentifier()
        {
            DataTable dtbTransIdentifier = new DataTable("SlipFilter");
            dtbTransIdentifier.Columns.Add("TransIdentifier");
            DataRowView drv;
            string strTransIdentifier = "";
            DataRow row;

            for (int i = 0; i < lstTranType.CheckedIndices.Count; i++)
            {
                drv = (DataRowView)lstTranType.CheckedItems[i];
                if (drv.Row[1].ToString().Equals("Penalty"))
                {
                    strTransIdentifier += ", 1";
                }
                else if (drv.Row[1].ToString().Equals("Interest"))
                {
                    strTransIdentifier += ", 2";
                }
                else if (drv.Row[1].ToString().Equals("Lien"))
                {
                    strTransIdentifier += ", 3";
                }           
                else if(drv.Row[1].ToString().Equals("Shutoff"))
                {
                    strTransIdentifier += ", 4";
                }
            }

            row = dtbTransIdentifier.NewRow();
            if (strTransIdentifier.Trim().Length > 0)
            {
                row["TransIdentifier"] = strTransIdentifier.Substring(1);
            }
            dtbTransIdentifier.Rows.Add(row);
            dtbTransIdentifier.AcceptChanges();
            return dtbTransIdentifier;
        }

        private DataTable GetAdditionalInfo()
        {
            DataTable dtbAdditionalInfo = new DataTable("AditionalInfo")
            {
                Columns = { "SessionID", "CreateGlEntry", "UserAltered" }
            };
            DataRow row = dtbAdditionalInfo.NewRow();
            row["SessionID"] = NORDABEXInit.SessionID;
            row["CreateGlEntry"] = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired ? 1 : 0;
            row["UserAltered"] = NORDABEXInit.UserIDNo;
            dtbAdditionalInfo.Rows.Add(row);
            dtbAdditionalInfo.AcceptChanges();
            return dtbAdditionalInfo;
        }

        private DataTable GetTransType()
        {
            DataTable dtb = new DataTable("TransType")
            {
                Columns = { { "TransType", typeof(int) } }
            };
            DataRow row = dtb.NewRow();
            row["TransType"] = TransType;
            dtb.Rows.Add(row);
            return dtb;
        }

        #endregion Pre-populate ComboBox/CheckBox

        #region Control Events

        /// <summary>
        /// Shared by both select-all buttons: btnSelectAll targets the billing list and any other
        /// sender targets the deposit list.
        /// </summary>
        private void MakeAllSelection(object s, EventArgs e)
        {
            try
            {
                NordabexCheckedListBox lst = null;

                if (s == btnSelectAll)
                {
                    lst = lstTranType;
                }
                else
                {
                    lst = lstDepositTranType;
                }

                for (int i = 0; i < lst.Items.Count; i++)
                {
                    // Each SetItemChecked raises ItemCheck, which sets blnIsTranTypeChecked
                    // through TranTypeItemCheck.
                    lst.SetItemChecked(i, true);
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(exp, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unhandled), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shared by both clear buttons: btnClearSelection targets the billing list and any other
        /// sender targets the deposit list.
        /// </summary>
        private void ClearAllSelection(object s, EventArgs e)
        {
            try
            {
                NordabexCheckedListBox lst = null;

                if (s == btnClearSelection)
                {
                    lst = lstTranType;
                }
                else
                {
                    lst = lstDepositTranType;
                }

                for (int i = 0; i < lst.Items.Count; i++)
                {
                    lst.SetItemChecked(i, false);
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(exp, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unhandled), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Any action choice enables Process. Only the post action ("2") sets WillProcess
        /// beforehand; OnProcessStart sets it again for every action.
        /// </summary>
        private void lcgAction_ComboBoxSelectedIndexChanged()
        {
            try
            {
                btnProcess.Enabled = true;
                if (lcgAction.ComboBoxSelectedValue.ToString() == "2")
                {
                    WillProcess = true;
                }
                else
                {
                    WillProcess = false;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Enables Process only when billing types are checked and an ItemCheck has already fired
        /// on either transaction-type list.
        /// </summary>
        private void TranTypeMouseLeave(object sender, EventArgs e)
        {
            try
            {
                if (lstTranType.CheckedIndices.Count > 0 && blnIsTranTypeChecked)
                {
                    btnProcess.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void TranTypeItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                blnIsTranTypeChecked = true;
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void lstBatch_MouseLeave(object sender, EventArgs e)
        {
            SelectPayment();
        }

        /// <summary>
        /// Whenever at least one batch is checked, checks and selects the billing item named
        /// exactly "Payment" and the deposit item named "Deposit Payment", and enables Process. A
        /// name that is not in the list returns -1 and is skipped.
        /// </summary>
        private void SelectPayment()
        {
            try
            {
                // TTP 56120 needed to be changed to select payment should
                // be checked for each item checked
                if (lstBatch.CheckedIndices.Count > 0)
                {
                    int intPayment = -1;
                    int intDeposit = -1;
                    intPayment = lstTranType.FindStringExact("Payment", 0);
                    intDeposit = lstDepositTranType.FindStringExact("Deposit Payment", 0);

                    if (intPayment != -1)
                    {
                        lstTranType.SetItemChecked(intPayment, true);
                        lstTranType.SetSelected(intPayment, true);
                        btnProcess.Enabled = true;
                    }
                    if (intDeposit != -1)
                    {
                        this.lstDepositTranType.SetItemChecked(intDeposit, true);
                        this.lstDepositTranType.SetSelected(intDeposit, true);
                        btnProcess.Enabled = true;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(exp, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unhandled), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// ItemCheck is raised before the check state changes, so on the first batch checked
        /// CheckedIndices is still empty and SelectPayment does nothing; lstBatch_MouseLeave runs
        /// it again after the state has settled.
        /// </summary>
        private void lstBatch_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                SelectPayment();
            }
        }

        /// <summary>
        /// Reloads the batch list from the server for the current user and company, adds No Batch
        /// again and rebinds; the server table replaces the form's copy.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                dtbBatchList = RemoteObjects.Invoke<ITransactionUtils, DataTable>(objTranUtils => objTranUtils.GetBatchList(
                    NORDABEXInit.UserIDNo, NORDABEXInit.CompanyID));
                AddNoBatch(dtbBatchList);
                lstBatch.DataSource = dtbBatchList;
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(exp, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unhandled), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void TranTypeSelectionChanged(object sender, EventArgs e)
        {
        }
        #endregion Control Events

        #region Retrieve Limit Objects From Control

        private System.Data.DataSet GetLimitsForTransactionsLegacy()
        {
            System.Data.DataSet dstLimits = base.GetLimitOptions(true);

            DataTable dtbAdditionalInfo = GetAdditionalInfo();
            dstLimits.Tables.Add(dtbAdditionalInfo);

            DataTable dtbDateRange = GetDateRange();
            dstLimits.Tables.Add(dtbDateRange);

            DataTable dtbBatchID = GetBatchId();
            dstLimits.Tables.Add(dtbBatchID);

            DataTable dtbUserCreated = GetUserCreated();
            dstLimits.Tables.Add(dtbUserCreated);

            DataTable dtbTranTypeID = GetTranTypeId();
            dstLimits.Tables.Add(dtbTranTypeID);

            DataTable dtbTransIdentifier = GetTransIdentifier();
            dstLimits.Tables.Add(dtbTransIdentifier);

            DataTable dtbTable = new DataTable("Action");
            dtbTable.Columns.Add("ActionID");
            DataRow row = dtbTable.NewRow();
            row["ActionID"] = Convert.ToInt32(lcgAction.ComboBoxSelectedValue);
            dtbTable.Rows.Add(row);
            dtbTable.AcceptChanges();
            dstLimits.Tables.Add(dtbTable);

            DataTable dtbTranType = GetTransType();
            dstLimits.Tables.Add(dtbTranType);

            if (!dstLimits.Tables.Contains("tblCompany"))
            {
                dstLimits.Tables.Add(GetCompanyTable());
            }

            return dstLimits;
        }

        /// <summary>
        /// Builds the typed limits sent for review, preview and posting from the base limit options
        /// plus this form's dates, checked lists, users and TransType.
        /// </summary>
        private PostTransactionLimitOption GetLimitsForTransactions()
        {
            bool blnIsCustomer = false;
            bool blnIsLocation = false;

            // Only one flag can be set: a blank customer marks the customer, otherwise a blank
            // location marks the location. With a single-location limit the marked side's number,
            // ID and text box are cleared; for example, a blank customer box clears AccountNo and
            // sets CustomerID to 0.
            if (ltgCustomer.TextBoxText.Trim() == "")
            {
                blnIsCustomer = true;
            }
            else if (ltgLocation.TextBoxText.Trim() == "")
            {
                blnIsLocation = true;
            }
            PostTransactionLimitOption objLimits = GetLimitOptions<PostTransactionLimitOption>();
            if (blnIsCustomer && objLimits.LimitOptionType == LimitType.SingleLocation)
            {
                objLimits.CustomerLocation.Customer.AccountNo = "";
                objLimits.CustomerLocation.Customer.CustomerID = 0;
                ltgCustomer.TextBoxText = "";
            }

            if (blnIsLocation && objLimits.LimitOptionType == LimitType.SingleLocation)
            {
                objLimits.CustomerLocation.Location.LocationNo = "";
                objLimits.CustomerLocation.LocationID = 0;
                ltgLocation.TextBoxText = "";
            }

            objLimits.TransactionOption = GetTransactionOption();

            // Only the date part is kept, so the through date's 23:59:59 time becomes midnight in
            // these limits.
            objLimits.FromDate = ldpFromDate.DatePickerValue.Date;
            objLimits.ToDate = ldpThroughDate.DatePickerValue.Date;
            objLimits.CurrentUser = new User { UserIDNo = AccessManager.UserIDNo };

            if (objLimits.Company == null)
                objLimits.Company = new Company { CompanyID = AccessManager.CompanyID };

            // Deposit types are sent only when at least one deposit type is checked, and each
            // checked row's DepositTranMasterTypeID becomes one entry.
            if (objLimits.TransactionOption.HasFlag(TransactionOptions.Deposits))
            {
                objLimits.DepositTypes = (from DataRowView dr in lstDepositTranType.CheckedItems
                                          select new DepositTranMasterType
                                          { DepositTranMasterTypeID = dr.Row.Field<int>("DepositTranMasterTypeID") }
                        ).ToModelCollection();
            }

            // CONST_VAL can hold several IDs separated by commas, so one checked row can add
            // several TranTypes; for example "5,6" adds TranTypeID 5 and 6. A part that is not
            // numeric makes Convert.ToInt32 throw, which OnProcessStart catches.
            if (objLimits.TransactionOption.HasFlag(TransactionOptions.Billing))
            {
                ModelCollection<NORDABEX.UMS.Shared.Models.TranType> transTypes = new ModelCollection<NORDABEX.UMS.Shared.Models.TranType>();
                (from DataRowView dr in lstTranType.CheckedItems
                 select dr.Row.Field<string>("CONST_VAL"))
                    .Do(x =>
                        {
                            foreach (var tranType in x.Split(','))
                            {
                                transTypes.Add(new NORDABEX.UMS.Shared.Models.TranType { TranTypeID = Convert.ToInt32(tranType) });
                            }
                        });
                objLimits.TranTypes = transTypes;
            }

            // Checked batches go in by BatchID, so a checked No Batch entry adds BatchID 0.
            objLimits.Batches = (from DataRowView dr in lstBatch.CheckedItems
                                 select new Batch { BatchID = dr.Row.Field<int>("BatchID") }
                    ).ToModelCollection();

            objLimits.Users = (from DataRowView dr in lstUser.CheckedItems
                               select new User { UserIDNo = dr.Row.Field<int>("UserIDNo") }
                    ).ToModelCollection();

            objLimits.TransType = TransType;
            return objLimits;
        }

        /// <summary>
        /// Maps the action combo value to PostTransactionAction; a value that does not parse as int
        /// gives None, which OnProcessStart treats as nothing to do.
        /// </summary>
        PostTransactionAction GetCurrentAction()
        {
            PostTransactionAction actionId = PostTransactionAction.None;
            int id = 0;
            if (int.TryParse(lcgAction.ComboBoxSelectedValue.ToString(), out id))
            {
                actionId = (PostTransactionAction)id;
            }
            return actionId;
        }

        /// <summary>
        /// Values match the CONST_VAL entries bound to the action combo.
        /// </summary>
        enum PostTransactionAction
        {
            None = 0,
            ReviewTransaction = 1,
            PostTransaction = 2,
            PrepostingReport = 3
        }
        
        #endregion

        #region IProcess Members

        /// <summary>
        /// Disables the filters, builds the limits once, then acts on the selected action. The
        /// returned Guid stays Empty unless the post action actually calls the server; WillProcess
        /// tells the base form whether a server process is now running.
        /// </summary>
        protected override Guid OnProcessStart()
        {
            Guid processId = System.Guid.Empty;

            try
            {
                EnableDisableControls(false);
                var limits = GetLimitsForTransactions();

                switch (GetCurrentAction())
                {
                    case PostTransactionAction.ReviewTransaction:
                        ReviewTransactionsProcessController.Show(limits);
                        WillProcess = false;
                        break;

                    // Yes to the first prompt (425) shows the pre-posting report, then the second
                    // prompt (426) decides whether to post. No to the first prompt skips the
                    // report and posts directly.
                    case PostTransactionAction.PostTransaction:
                        if (MessageBox.Show(this, ResourceHolder.GetMessage(((int)ExceptionCode.PostBatchConfirmation).ToString()), 
                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            PreviewReport(true, limits);
                            if (MessageBox.Show(this, ResourceHolder.GetMessage(((int)ExceptionCode.PostBatchConfirmation2).ToString()), 
                                this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                                MessageBoxDefaultButton.Button1) != DialogResult.No)
                            {
                                WillProcess = true;
                            }
                            else
                            {
                                WillProcess = false;
                            }
                        }
                        else
                        {
                            WillProcess = true;
                        }
                        
                        // The only server posting call; its Guid identifies the running process
                        // whose result later reaches OnProcessCompleted.
                        if (WillProcess)
                            processId = RemoteObjects.Invoke<IProcess, System.Guid>(objProcess => objProcess.PostTransactions(limits));
                        break;

                    case PostTransactionAction.PrepostingReport:
                        PreviewReport(true, limits);
                        WillProcess = false;
                        break;

                    default:
                        WillProcess = false;
                        break;
                }
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                WillProcess = false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                WillProcess = false;
            }
            finally
            {
                // When nothing was started the controls are re-enabled here; when posting started
                // they stay disabled until OnProcessCompleted finishes.
                if (!WillProcess)
                {
                    // If the process won't proceed, then re-enable controls
                    EnableDisableControls(true);
                }
            }

            return processId;
        }
        
        /// <summary>
        /// Handles the server's PostTransactionResult: a processing error is shown as a message,
        /// error records are shown in a modal error report, and the user may then open posting
        /// totals. The finally block re-enables the filters on every path, including the early
        /// returns.
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            try
            {
                PostTransactionResult result = status.Result as PostTransactionResult;
                // A result of another type or null ends here; the finally block still re-enables
                // the controls.
                if (result == null) return;

                if (!string.IsNullOrWhiteSpace(result.ProcessingError))
                {
                    // Thrown so the FacadeException handler below shows the processing error like
                    // any other server message.
                    throw new FacadeException(result.ProcessingError);
                }
                else if (result.HasError)
                {
                    // The error rows are copied into a new DataSet and shown as an error report
                    // preview, modally.
                    DataSet dstReport = new DataSet();
                    objReportBase = new NordabexReportBaseForm(true);
                    dstReport.Tables.Add(result.ErrorRecords.Copy());
                    objReportBase.ShowModal = true;
                    objReportBase.GenerateReport(ReportAction.Preview, dstReport, Utilities.GetReportDocument((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.ErrorReport, NORDABEXInit.CompanyID), dstReport);
                }

                // && binds tighter than ||. Totals are offered when nothing failed and some
                // records were processed, or when posting with error rows that are fewer than the
                // total; for example 10 records with 3 error rows still offers totals.
                if (!result.HasError && status.TotalRecordsCount > 0 ||
                    lcgAction.ComboBoxSelectedValue.ToString() == "2" && !(result.ErrorRecords == null) && result.ErrorRecords.Rows.Count != status.TotalRecordsCount)
                {
                    string strMessage = Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.ShowPostingTotals);

                    if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // If user needs to review transaction totals, Launch Posting Totals report.
                        using (PostingTotals objTotals = new PostingTotals())
                        {
                            var limits = new PostingTotalsLimitOption()
                            {
                                PostingTotalsOption = PostingTotalsOption.ShowTransactionTotals,
                                SessionID = result.SessionID,
                                TransactionOption = GetTransactionOption()
                            };

                            objTotals.ReportID = ((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.PostingTotals).ToString();
                            objTotals.Limits = limits;
                            objTotals.DataSource = GetLimitOptions(true);
                            objTotals.ShowDialog(this);
                            // Returning after the totals report skips the session check below; the
                            // finally block still runs.
                            return;
                        }
                    }
                }

                // A SessionID below 1 shows the closed-session warning.
                if (result.SessionID < 1)
                {
                    string strMsg = Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.SessionIDClosed);

                    MessageBox.Show(this, strMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Unhandled), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                EnableDisableControls(true);
            }

        }

        /// <summary>
        /// Builds the flags from the two lists: Deposits when any deposit type is checked and
        /// Billing when any billing type is checked; with neither checked no flag is set.
        /// </summary>
        private TransactionOptions GetTransactionOption()
        {
            TransactionOptions option = 0;
            if (lstDepositTranType.CheckedIndices.Count > 0)
            {
                option |= TransactionOptions.Deposits;
            }

            if (lstTranType.CheckedIndices.Count > 0)
            {
                option |= TransactionOptions.Billing;
            }

            return option;
        }

        NordabexBaseElementHostForm GetHost()
        {
            NordabexBaseElementHostForm form = new NordabexBaseElementHostForm(
                new ReviewTransactionsControl(),
                false)
            {
                FormBorderStyle = FormBorderStyle.Sizable
            };
            form.Text = DisplayName;
            form.Size = new System.Drawing.Size(800, 400);
            form.ShowIcon = false;
            return form;
        }

        /// <summary>
        /// Switches the four filter group boxes together; OnProcessStart and OnProcessCompleted
        /// call it in pairs around a server process.
        /// </summary>
        private void EnableDisableControls(bool value)
        {
            grpLimitDetails.Enabled = value;
            grpUsers.Enabled = value;
            grpCodeFilters.Enabled = value;
            grpFilterBy.Enabled = value;
        }

        /// <summary>
        /// The new row takes its schema from dtbBatchList but is inserted into dtb at index 0; both
        /// callers pass dtbBatchList itself, so the row matches the table it joins.
        /// </summary>
        private void AddNoBatch(DataTable dtb)
        {
            DataRow row = dtbBatchList.NewRow();
            row["BatchID"] = 0;
            row["Batch"] = "No Batch";
            dtb.Rows.InsertAt(row, 0);
        }
        #endregion
    }
}
