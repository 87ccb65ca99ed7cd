/*
 * Lists refund transactions and opens EditRefund dialogs through the base form's OpenAddDialog and
 * OpenEditDialog. One list covers two transaction types, joined with a comma in TransactionType.
 * PreLoadData sets filters, company and type but does not run a search itself. Search fetches the
 * rows, then enables Edit and Delete by row count and turns Delete off when permission 181 returns
 * 7 or less. AddClick and EditClick have no try/catch of their own, so a failure in the dialog or
 * in the Search that follows propagates to their caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    /// <summary>
    /// Form: Setup Refund
    /// </summary>
    public class SetupRefund : FWK.UI.NordabexForms.NordabexBaseTranSetupForm
    {
        #region Declarations

        private System.ComponentModel.IContainer components;

        // Class level variables
        private int intPermissionRefund;
        /// <summary>
        /// Read once, when the form is constructed.
        /// </summary>
        private int intUserID = Client.Common.NORDABEXInit.UserIDNo;
        /// <summary>
        /// Starts as an empty table, so AddClick can pass it to OpenAddDialog before any Search has
        /// run.
        /// </summary>
        private System.Data.DataTable dtbsearch = new DataTable();

        #endregion

        #region Constructor Methods

        public SetupRefund()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        #region Dispose

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Forms Designer generated code

        private void InitializeComponent()
        {
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Tag = "grpRefunds";
            this.grpGrid.Text = "Refunds";

            grdTranDetails.AddBtnVisible = true;
            grdTranDetails.DeleteBtnVisible = true;
            grdTranDetails.EditBtnVisible = true;
            this.grdTranDetails.Name = "grdTranDetails";
            grdTranDetails.DeleteTitleID = 68;
            this.btnClose.Name = "btnClose";
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 669, 375 );
            this.Name = "SetupRefund";
            this.Text = "Setup Refund";

        }
        #endregion

        #region Methods

        /// <summary>
        /// This method initialize the form values upon loading
        /// </summary>
        /// <returns>boolean indicating the operation of the transaction</returns>
        public override bool PreLoadData()
        {
            try
            {
                DataTable dtbFilters = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransactionUtils, System.Data.DataTable>(objTranUtils => objTranUtils.ListSetupFilter());
                base.Filters = dtbFilters;

                base.CompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
                // Both enum values are written as decimal text joined by a comma; if REFUND were 5
                // and CSREFUND were 6, the string would be "5,6".
                base.TransactionType = ((int)Utils.Enumerations.TransactionType.REFUND).ToString() + "," + ((int)Utils.Enumerations.TransactionType.CSREFUND).ToString();
                this.grdTranDetails.AddBtnEnable = true;
               
                base.PopulateFilterCombo();

                base.ApplyGridStyle();

                return true;

            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch( Exception exc )
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(exc),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }

        #region Event Handler Methods
        
        /// <summary>
		/// Handles the AddClick event of the control
		/// </summary>
	    protected override void AddClick()
	    {
            using (EditRefund frmRefund = new EditRefund())
            {
                // Passes the last search result, which is the empty starting table if no Search
                // has run yet.
                base.OpenAddDialog(frmRefund, dtbsearch);
                this.Search();
            }
		}

		/// <summary>
		/// Handles the EditClick event of the control
		/// </summary>
	    protected override void EditClick()
	    {
            using (EditRefund frmRefund = new EditRefund())
            {
                // Hands the dialog the whole table returned by EditRow, rather than single
                // columns, and points it at row 0.
                frmRefund.SetupTranRecord = grdTranDetails.EditRow();
                frmRefund.RowSelected = 0;

                base.OpenEditDialog(frmRefund, dtbsearch);
                // Reloads after the dialog closes, so Edit and Delete are reset from the new row
                // count.
                this.Search();
            }
	    }

		/// <summary>
		/// Deletes the refund that were Selected with confirmation.
		/// </summary>
		protected override void DeleteClick()
		{
			try
			{
                NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction>(objTransactions => objTransactions.DeleteRefundTransaction(grdTranDetails.GetDeleteXML()));

                Search();
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After a FacadeException the grid is still reloaded, and a failure in that reload
                // is reported in its own message box.
                try
                {
                    Search();
                }
                catch (System.Exception errSearch)
                {
                    MessageBox.Show(this, errSearch.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
			catch( System.Exception err )
			{
				// Other exceptions show their raw Message, and the grid is not reloaded.
				MessageBox.Show(this , err.Message , Text ,  MessageBoxButtons.OK , MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// Lists the transactions that match the search criteria and sets the grid buttons.
		/// </summary>
		protected override void Search()
		{
            // Company is re-read from NORDABEXInit before each query.
            base.CompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;

			dtbsearch = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, System.Data.DataTable>(objTransactions => objTransactions.ListTransactions(base.GetSearchXML()));

			base.Transactions = dtbsearch;
			base.PopulateTransactions();

			// Unlike SetupMiscellaneousFee, Edit and Delete both follow the row count here, so
			// with zero rows both are off.
			if(dtbsearch.Rows.Count>0)
			{
				grdTranDetails.DeleteBtnEnable = true;
				grdTranDetails.EditBtnEnable = true;
			}
			else
			{
				grdTranDetails.DeleteBtnEnable = false;
				grdTranDetails.EditBtnEnable = false;
			}

            intPermissionRefund = NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(181);
			// Applied after the row-count step, so a result of 7 or less keeps Delete off even
			// when rows exist.
			if(intPermissionRefund <= 7)
			{
				grdTranDetails.DeleteBtnEnable = false;
			}

		}


        #endregion

        #endregion
    }
}
