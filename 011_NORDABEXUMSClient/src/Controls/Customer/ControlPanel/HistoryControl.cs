/*
 * Declares a customer control-panel view of transaction history that derives from
 * ControlPanelUserControlBase and holds fields for toolbar buttons, context-menu items, a
 * transaction grid, data tables and layout panels. Its two permission properties are computed
 * again on every read: delete-payment access comes from AccessHelper.CanDelete and change-batch
 * access from AccessHelper.CanModify. Because nothing is cached, a change in the user's access
 * shows up the next time either property is read. The constructor only calls InitializeComponent.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    /// <summary>
    /// UserControl to display the HistoryControl for a customer services.
    /// </summary>
    public partial class HistoryControl : ControlPanelUserControlBase
    {
        #region Public and Protected Properties

        /// <summary>
        /// Expose a public property to get the access level for delete payment operations.
        /// </summary>
        public bool HasDeletePaymentPermission => AccessHelper.CanDelete(UMSActivity.DeletePayment);

        /// <summary>
        /// Expose a public property to get the access level for change batch operations.
        /// </summary>
        public bool HasChangeBatchPermission => AccessHelper.CanModify(UMSActivity.ChangeBatch);

        #endregion

        #region Private Members

        /// <summary>
        /// Starts false, the default for bool, since it has no initializer.
        /// </summary>
        private bool HasPopulatedHistoryView;
        private AccountingType accountingType;
        /// <summary>
        /// The explicit false initializer gives the same value as the bool default.
        /// </summary>
        private bool _isEmailHistoryView = false;
        /// <summary>
        /// Most toolbar buttons share a name suffix with a context-menu item below, such as
        /// btnAdjust and cntxAdjust. A change to one command may therefore need the matching item
        /// updated as well.
        /// </summary>
        private NordabexToolStripButton btnAdjust;
        private NordabexToolStripButton btnAdjustBill;
        private NordabexToolStripButton btnDeleteUnpostedPayment;
        private NordabexToolStripButton btnEmailRcpt;
        /// <summary>
        /// Unlike the other btn fields, this is an ImageButton, not a NordabexToolStripButton, and
        /// it has no cntx counterpart.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnHistoryLoad;
        private NordabexToolStripButton btnNsf;
        private NordabexToolStripButton btnPreviewLedgerEntries;
        private NordabexToolStripButton btnPrint;
        private NordabexToolStripButton btnPrintRcpt;
        private NordabexToolStripButton btnRefund;
        private NordabexToolStripButton btnReinstateBadDebt;
        private NordabexToolStripButton btnStatement;
        private NordabexToolStripButton btnTransferPayment;
        private NordabexToolStripButton btnEmailStatement;
        private NordabexToolStripButton btnPrintDelinquency;
        private NordabexToolStripMenuItem cntxAdjust;
        private NordabexToolStripMenuItem cntxAdjustBill;
        private NordabexToolStripMenuItem cntxDeleteUnpostedPayment;
        private NordabexToolStripMenuItem cntxEmailRcpt;
        private ContextMenuStrip cntxHistory;
        private NordabexToolStripMenuItem cntxPreviewLedgerEntries;
        private NordabexToolStripMenuItem cntxNsf;
        private NordabexToolStripMenuItem cntxPrint;
        private NordabexToolStripMenuItem cntxStatementDuplicate;
        private NordabexToolStripButton btnStatementDuplicate;
        private NordabexToolStripMenuItem cntxPrintRcpt;
        private NordabexToolStripMenuItem cntxRefund;
        private NordabexToolStripMenuItem cntxReinstateBadDebt;
        private NordabexToolStripMenuItem cntxStatement;
        private NordabexToolStripMenuItem cntxTransferPayment;
        private NordabexToolStripMenuItem cntxChangeBatch;
        private NordabexToolStripMenuItem cntxEmailStatement;
        /// <summary>
        /// This menu item has no toolbar button with the same suffix.
        /// </summary>
        private NordabexToolStripMenuItem cntxAdjustedStatement;
        private NordabexToolStripButton btnChangeBatch;
        private IContainer components;
        private DataRowView drvHistory;
        private DataSet dsReportFilter;
        /// <summary>
        /// This keeps DateTime.MinValue, and intStatementID keeps 0, until some code assigns them,
        /// because neither has an initializer.
        /// </summary>
        private DateTime dtStatementDate;
        private DataTable dtbAccountHist;
        private DataTable dtbAccountLevelBudget;
        private DataTable dtbEmailHistory;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdTranHistory;
        private int intStatementID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgTransactionType;
        private NordabexToolStripMenuItem cntxPrintDelinquency;
        private NordabexToolStrip tsCommands;
        private NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripContainer tscHistory;
        private TextBox tbNote;
        private Label lblNote;
        private NordabexLblStrTxtGrp ltgPersonFName;
        private NordabexLblStrTxtGrp ltgPersonLName;
        private NordabexTableLayoutPanel _mainPanel;
        private NordabexTableLayoutPanel _tscHistoryContentPanel;
        /// <summary>
        /// Starts at -1 rather than the int default of 0, so a fresh instance never holds 0 here
        /// before any assignment.
        /// </summary>
        private int LastLoadedHistoryValue = -1;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryControl"/> class.
        /// </summary>
        public HistoryControl()
        {
            // The constructor runs no other setup, so every field keeps its declared initial value
            // until later code sets it.
            InitializeComponent();
        }

        #endregion
    }
}
