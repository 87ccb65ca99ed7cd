using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces {
	/// <summary>
	/// Export GL Transaction Details for Voucher, Deposit, and Refund Journals.
	/// </summary>
	public partial class ExportGLTransactionDetail : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseProcessForm {
		#region Constructor and Instantiation of data fields

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFilterOptions;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpExportDetails;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPackageType;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFileFormat;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnFindReplace;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPreview;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPrint;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnExport;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgEntryNo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgClassRef;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor
		/// </summary>
		public ExportGLTransactionDetail() {
			// Builds the designer controls, including the grid table style. It must run before any
			// control or tsGridTableStyle is used.
			InitializeComponent();
		}

		/// <remarks>
		/// Overloads base Dispose method
		/// </remarks>
		protected override void Dispose(bool disposing) {
			// Managed cleanup runs only when disposing is true; a finalizer call skips it and goes
			// straight to the base class.
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			   // The selected-community and selected-service tables are static, so every instance
			   // of this form shares them. Clearing them here empties the selections for any other
			   // open instance too.
			   dtbSelectedCommunity.Clear();
			   dtbSelectedService.Clear();
			}
			base.Dispose(disposing);
		}

		// To filter the drop down options when selecting GL Account No
		private int intDataFilter;

		/// <summary>
		/// From Date as measured off DatePickerControl
		/// </summary>
		private DateTime dtFromDate;

		/// <summary>
		/// To Date as measured off DatePickerControl
		/// </summary>
		private DateTime dtToDate;
		/// <summary>
		/// Stores TSYSCAO.  Loaded on form load
		/// </summary>
		private System.Data.DataTable dtbGLAccounts;

		/// <summary>
		/// Stores TXACTJNL. Loaded on form load
		/// </summary>
		private System.Data.DataTable dtbGLTransactions;

		private System.Data.DataTable dtbCommunity;

		private System.Data.DataTable dtbService;

		/// <summary>
		/// This table is static, so it keeps its rows after this form closes unless Dispose clears
		/// it.
		/// </summary>
		private static System.Data.DataTable dtbSelectedCommunity;

		private static System.Data.DataTable dtbSelectedService;

		/// <summary>
		/// Created when the form is built, so this DataSet is never null.
		/// </summary>
		private DataSet dsGLTransactions = new DataSet();

        /// <summary>
        /// Company and user are copied from NORDABEXInit once, when the form is built. A later
        /// change to NORDABEXInit does not reach a form that is already open.
        /// </summary>
        int intCompanyID = NORDABEXInit.CompanyID;
        int intUserAltered = NORDABEXInit.UserIDNo;
		// The table style for data grid is defined in designer.
		private System.Windows.Forms.DataGridTableStyle tsGridTableStyle;

		private string strFileName;
		private NORDABEX.UMS.FWK.UI.NordabexReportBaseForm objReportBase;
		#endregion /// Constructor and Instantiation of data fields
		#region Data Members

		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFilterBy;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgSessionNo;
		private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtAll;
		private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtExported;
		private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtNotExported;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton ibnGo;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgGLAccountNo;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDefault;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectCommunities;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectServices;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveUp;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveDown;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveFirst;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdTransactions;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveLast;

        #region Events
        /// <summary>
        /// BeforeMove Event, fires before navigation begins.
        /// </summary>
        [Category("Action")]
        public event NORDABEX.UMS.FWK.UI.DataGrid.DataGridMoveHandler BeforeMove;

        /// <summary>
        /// AfterMove Event, fires after navigation has completed.
        /// </summary>
        [Category("Action")]
        public event NORDABEX.UMS.FWK.UI.DataGrid.DataGridMoveHandler AfterMove;
        #endregion
        int qboConfigIDSelected;
        #endregion /// Data Members
	}
}
