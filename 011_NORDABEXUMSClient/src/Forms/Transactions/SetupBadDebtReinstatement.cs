/*
 * Lists reinstate-debt transactions for the current company in the inherited setup grid and opens
 * dialogs to add or edit them. PreLoadData fetches the filter table from the remote
 * ITransactionUtils service and sets company and transaction type on the base form, then builds
 * the filter combo and grid style. Search sends the base form's search XML to the remote
 * ITransaction service and hands the returned table to the base form for display. Add, edit and
 * delete each finish by calling Search, so the grid is reloaded from the server. Errors go to a
 * message box: FacadeException text is shown as it is, and other exceptions pass through
 * CustomMessage.Get.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    /// <summary>
    /// Form: Setup Bad Debt Reinstate
    /// </summary>
    public class SetupBadDebtReinstatement : FWK.UI.NordabexForms.NordabexBaseTranSetupForm
    {
        #region Declarations

        private System.ComponentModel.IContainer components;

        // Class level variables
        private int intCompanyID;
        /// <summary>
        /// Read once, when the form instance is constructed, so a later change to
        /// NORDABEXInit.UserIDNo is not seen by this form.
        /// </summary>
        private int intUserID = Client.Common.NORDABEXInit.UserIDNo;
        /// <summary>
        /// Starts as an empty table so it is non-null before the first Search; each Search replaces
        /// it with the server result.
        /// </summary>
        private System.Data.DataTable dtbsearch = new DataTable();

        #endregion
         
        #region Constructor Methods

        public SetupBadDebtReinstatement()
        {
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
            // Runs whether or not disposing is true, so the base form always releases its own
            // resources.
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Forms Designer generated code
		
        /// <summary>
        /// Configures only controls inherited from the base setup form (grpGrid, grdTranDetails,
        /// btnClose) and creates none; it makes the Add, Delete and Edit buttons visible but does
        /// not set whether they are enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Tag = "grpBadDebtReinstatements";

            grdTranDetails.AddBtnVisible = true;
            grdTranDetails.DeleteBtnVisible = true;
            grdTranDetails.EditBtnVisible = true;
            this.grdTranDetails.Name = "grdTranDetails";
            grdTranDetails.DeleteTitleID = 67;
            this.btnClose.Name = "btnClose";
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 669, 375 );
            this.Name = "SetupBadDebtReinstatement";
            this.Text = "Setup Bad Debt Reinstatement";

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
                // Cached in a field and then copied to base.CompanyID below.
                this.intCompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;

                DataTable dtbFilters = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransactionUtils, System.Data.DataTable>(objTranUtils => objTranUtils.ListSetupFilter());
                // Filters, CompanyID and TransactionType are all assigned before
                // PopulateFilterCombo and ApplyGridStyle run.
                base.Filters = dtbFilters;
                base.CompanyID = intCompanyID;
                // The enum's integer value is stored as decimal text; SetupRefund puts a
                // comma-joined list of values in the same property.
                base.TransactionType = ((int)Utils.Enumerations.TransactionType.ReinstateDebt).ToString();
                base.PopulateFilterCombo();
                base.ApplyGridStyle();
                
                return true;
            }
            catch (FacadeException exc)
            {
                // Both catch branches show the error and return false, so the caller learns that
                // loading failed.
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

        /// <summary>
        /// Close the form when Close button was clicked
        /// </summary>
        /// <param name="sender">Set of values to get the source of the event.</param>
        /// <param name="e">Set of values which describe the event.</param>
        private void nordabexButton2_Click( object sender, System.EventArgs e )
        {
            Close();
        }

        /// <summary>
        /// Lists the transactions that match the search criteria.
        /// </summary>
        protected override void Search()
        {
            // Search has no try/catch of its own: a failure while building the XML or in the
            // remote call propagates to the caller, and AddClick, EditClick and DeleteClick each
            // catch it.
            string strSearchXML = GetSearchXML();

            dtbsearch = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, System.Data.DataTable>(objTransactions => objTransactions.ListTransactions(strSearchXML));

            // Transactions must be set before PopulateTransactions so the grid shows the new
            // table.
            base.Transactions = dtbsearch;
            base.PopulateTransactions();    
        }

        /// <summary>
        /// Load the BadDebt Reinstatement Form to add new badddebt entry
        /// </summary>
        protected override void AddClick()
        {
            try
            {
                // The using block disposes the modal dialog once it closes; FormID is copied so
                // the dialog carries the same form id as this setup form.
                using (EditBadDebtReinstatement frmBadDebt = new EditBadDebtReinstatement())
                {
                    frmBadDebt.FormID = base.FormID;
                    frmBadDebt.ShowDialog(this);
                    // Runs after the dialog closes whatever its result, so a cancelled add still
                    // reloads the grid.
                    this.Search();
                }
            }
            catch ( FacadeException exc )
            {
                MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(exc),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Load the BadDebt Reinstatment Form with details of the selected badddebt.
        /// </summary>
        protected override void EditClick()
        {
            try
            {
                using (EditBadDebtReinstatementDetails frmBadDebt = new EditBadDebtReinstatementDetails())
                {
                    // Each field reads row 0 of a fresh EditRow() call; an empty result throws
                    // IndexOutOfRangeException, and a DBNull tranMasterID makes Convert.ToInt32
                    // throw InvalidCastException, and the general catch reports both.
                    frmBadDebt.CustomerNumber = grdTranDetails.EditRow().Rows[0]["AccountNo"].ToString();
                    frmBadDebt.LocationNumber = grdTranDetails.EditRow().Rows[0]["LocationNo"].ToString();

                    frmBadDebt.TransactionID = Convert.ToInt32(grdTranDetails.EditRow().Rows[0]["tranMasterID"]);
                    // The grid itself is passed to OpenEditDialog, where SetupMiscellaneousFee
                    // builds its edit dialog on its own.
                    base.OpenEditDialog(frmBadDebt, grdTranDetails);
                    this.Search();
               }
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(exc),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the badddebt that were Selected with confirmation.
	    /// </summary>
        protected override void DeleteClick()
        {
            try
            {
                // The XML is built from the grid's current selection before the remote call.
                string strReinstates =  grdTranDetails.GetDeleteXML() ; 

                NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction>(objTransactions => objTransactions.DeleteBadDebtReinstates(strReinstates));

                Search();
            }
            catch (FacadeException exc)
            {
                // After a FacadeException the grid is still reloaded, and a failure in that reload
                // gets its own message box instead of escaping the handler.
                MessageBox.Show(this, exc.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    Search();
                }
                catch (Exception excSearch)
                {
                    MessageBox.Show(this, Client.Common.CustomMessage.Get(excSearch),
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exc)
            {
                // Other exceptions are only reported; the grid is not reloaded on this path.
                MessageBox.Show(this, Client.Common.CustomMessage.Get(exc),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

    }
}
