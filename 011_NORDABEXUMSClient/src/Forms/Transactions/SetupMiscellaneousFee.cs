/*
 * Lists miscellaneous-charge transactions and opens EditAMiscellaneousFee to add or edit them. It
 * works in two modes, chosen by base.FormParent. When the parent is an EditAMiscellaneousFee,
 * Search filters by the CustomerNo and LocationNo properties and turns off the search controls and
 * the Add button. Otherwise Search uses the base form's search XML. PreLoadData sets filters,
 * company and transaction type and then runs Search at once. After every search the Edit and
 * Delete buttons are reset from the row count, and Delete is turned off again when permission 179
 * returns 7 or less.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    /// <summary>
    /// Summary description for SetupMiscellaneousFee.
    /// </summary>
    public class SetupMiscellaneousFee : FWK.UI.NordabexForms.NordabexBaseTranSetupForm
    {
        #region Declarations

        private System.ComponentModel.IContainer components;

        // Class level variables
        private int intPermissionMisc;
        private int intCustomerID;
        private int intLocationID;
        private int intUserID = Client.Common.NORDABEXInit.UserIDNo;
        /// <summary>
        /// Besides feeding the grid, this table is wrapped in a DataSet and handed to the edit
        /// dialog in EditClick.
        /// </summary>
        private System.Data.DataTable dtbsearch = new DataTable();
        /// <summary>
        /// These two values are sent to the server only when FormParent is an
        /// EditAMiscellaneousFee, and they must be set through CustomerNo and LocationNo before
        /// Search runs to take effect.
        /// </summary>
        private string strCustomerNo = string.Empty;
        private string strLocationNo = string.Empty;

        #endregion

        #region Constructor Methods

        public SetupMiscellaneousFee()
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
                if(components != null)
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
            this.grpGrid.Tag = "grpMiscFee";
            this.grpGrid.Text = "Miscellaneous fee";

            //initiatilize the grid

            grdTranDetails.AddBtnVisible = true;
            grdTranDetails.DeleteBtnVisible = true;
            grdTranDetails.EditBtnVisible = true;
            this.grdTranDetails.Name = "grdTranDetails";
            grdTranDetails.DeleteTitleID = 66;
            this.btnClose.Name = "btnClose";
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 667, 373 );
            this.Name = "SetupMiscellaneousFee";
            this.Text = "Setup Miscellaneous Fee";

        }
        #endregion

        #region Properties

        /// <summary>
        /// Property that represents the CustomerID
        /// </summary>
        public int CustomerID
        {
            get
            {
                return intCustomerID;
            }
            set
            {
                intCustomerID = value;
            }
        }

        /// <summary>
        /// Property that represents the LocationID
        /// </summary>
        public int LocationID
        {
            get
            {
                return intLocationID;
            }
            set
            {
                intLocationID = value;
            }
        }

        /// <summary>
        /// Property that represents the CustomerNo
        /// </summary>
        public string CustomerNo
        {
            get
            {
                return strCustomerNo;
            }
            // Not validated; the value is first used at the next Search.
            set
            {
                strCustomerNo = value;
            }
        }

        /// <summary>
        /// Property that represents the LocationNo
        /// </summary>
        public string LocationNo
        {
            get
            {
                return strLocationNo;
            }
            set
            {
                strLocationNo = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the form values upon loading and lists the transactions.
        /// </summary>
        /// <returns>boolean indicating the operation of the transaction</returns>
        public override bool PreLoadData()
        {
            try
            {
                // Filters, CompanyID and TransactionType are set before the combo, the grid style
                // and the first Search use them.
                DataTable dtbFilters = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransactionUtils, System.Data.DataTable>(objTranUtils => objTranUtils.ListSetupFilter());
                base.Filters = dtbFilters;

                base.CompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
                base.TransactionType = ((int)Utils.Enumerations.TransactionType.MiscChrg).ToString();

                // Add is enabled before Search, which may turn it off again through EnableAddBtn
                // when this form runs under an EditAMiscellaneousFee.
                this.grdTranDetails.AddBtnEnable = true;
               
                base.PopulateFilterCombo();

                base.ApplyGridStyle();

                // Search catches its own exceptions, so a failed search shows a message but does
                // not make PreLoadData return false.
                Search();
                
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
        /// Load the Miscrenallous Fee Form to add new miscfee.
        /// </summary>
        protected override void AddClick()
        {
            try
            {
                using(EditAMiscellaneousFee frmMiscFee = new EditAMiscellaneousFee())
                {
                    // Add passes mode 1 and EditClick passes mode 2; FormParent gives the dialog a
                    // reference back to this setup form.
                    frmMiscFee.FormMode = 1;
                    frmMiscFee.FormParent = this;
                    frmMiscFee.ShowDialog(this);
                    // Reloads after the dialog closes, whether or not anything was saved.
                    this.Search();
                }
            }
            catch ( FacadeException exc )
            {
                MessageBox.Show(this, exc.Message, Text,	MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(exc),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Load the Miscellanous Fee Form with details of the selected miscfee.
        /// </summary>
        protected override void EditClick()
        {
            try
            {
                grdTranDetails.EditRow();
                using(EditAMiscellaneousFee frmMiscFee = new EditAMiscellaneousFee())
                {
                    frmMiscFee.FormMode = 2;
                    frmMiscFee.FormParent = this;
                    // Each value comes from row 0 of a fresh EditRow() call. Convert.ToInt32
                    // throws on DBNull, and an empty result throws when Rows[0] is read; the
                    // general catch reports either one.
                    frmMiscFee.EditTranMasterID = Convert.ToInt32(grdTranDetails.EditRow().Rows[0]["TranMasterID"]);
                    frmMiscFee.CustomerID = Convert.ToInt32(grdTranDetails.EditRow().Rows[0]["CustomerID"]);
                    frmMiscFee.LocationID = Convert.ToInt32(grdTranDetails.EditRow().Rows[0]["LocationID"]);
                    frmMiscFee.LocationNo = grdTranDetails.EditRow().Rows[0]["LocationNo"].ToString();
                    frmMiscFee.AccountNo = grdTranDetails.EditRow().Rows[0]["AccountNo"].ToString();
                    frmMiscFee.RowSelected = 0;

                    DataSet dts = new DataSet();
                    // A DataTable can belong to only one DataSet, so Tables.Add throws
                    // ArgumentException if dtbsearch is still held by a DataSet from an earlier
                    // edit; the Search after each dialog assigns dtbsearch again from the server
                    // result.
                    dts.Tables.Add(dtbsearch);
                    frmMiscFee.DataSource = dts;

                    frmMiscFee.ShowDialog(this);
                    this.Search();
                }
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, Text,	MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(exc),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		/// <summary>
		/// Deletes the miscfee that were Selected with confirmation.
		/// </summary>
		protected override void DeleteClick()
		{
            try
            {
                // GetDeleteXML is evaluated inside the lambda, when Invoke runs it.
                NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction>(objTransactions => objTransactions.DeleteMiscFeeTransaction(grdTranDetails.GetDeleteXML()));

                Search();
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Not wrapped in its own try, because Search catches and reports its own
                // exceptions.
                Search();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(exc),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

		}

		/// <summary>
		/// Lists the transactions that match the search criteria and sets the grid buttons.
		/// </summary>
		protected override void Search()
		{
			try
			{
				// Company is re-read from NORDABEXInit on every search rather than kept from
				// PreLoadData.
				base.CompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;

				if(base.FormParent is EditAMiscellaneousFee)
				{	
					// Filters by company, transaction type and the stored customer and location
					// numbers instead of the user's search criteria.
					dtbsearch = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, System.Data.DataTable>(objTransactions => objTransactions.ListTransactions(base.GetSearchXMLForCustLoc(Client.Common.NORDABEXInit.CompanyID, base.TransactionType, 
                        strCustomerNo, strLocationNo)));

					// The search group and button are disabled so the user cannot widen the fixed
					// customer and location filter.
					grpSearch.EnableControl(false);
					this.btnSearch.Enabled = false;
				}
				else
				{
					dtbsearch = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, System.Data.DataTable>(objTransactions => objTransactions.ListTransactions(base.GetSearchXML()));
				}

				base.Transactions = dtbsearch;
				base.PopulateTransactions();		

				// With at least one row, Delete and Edit are both enabled; with none, Delete is
				// disabled while Edit is still set to enabled.
				if(dtbsearch.Rows.Count>0)
				{
					grdTranDetails.DeleteBtnEnable = true;
					grdTranDetails.EditBtnEnable = true;
				}
				else
				{
					grdTranDetails.DeleteBtnEnable = false;
					grdTranDetails.EditBtnEnable = true;
				}

                intPermissionMisc = NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(179);
				// Checked after the row-count step, so the permission wins: a result of 7 turns
				// Delete off even when 10 rows are listed.
				if(intPermissionMisc <= 7)
				{
					grdTranDetails.DeleteBtnEnable = false;
				}

				// Add stays off in this mode, overriding the AddBtnEnable set in PreLoadData.
				if(base.FormParent is EditAMiscellaneousFee)
				{
					grdTranDetails.EnableAddBtn = false;
				}
			}
			catch( Exception exc )
			{
				// Every exception is shown with its raw Message, not through CustomMessage, and
				// none is rethrown, so callers carry on.
				MessageBox.Show( this, exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
        #endregion

        #endregion
    }
}
