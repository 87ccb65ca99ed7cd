/*
 * Loads the transaction lines of one payment for reversal from the remote ITransaction service,
 * shows them in a read-only grid, checks the reversal date, and sends a PaymentReversal back to
 * the service on save. PayMasterID, CustomerID and LocationID must be set before PreLoadData runs,
 * because both modes query by PayMasterID and add mode copies all three into a new
 * PaymentReversal. PreLoadData fills the shared fields dtbReversalDetails and _reversal.
 * IsValidData and Save then read them along with the date picker and the reference text box. In
 * either mode, any line flagged as not reversible closes the form with a message instead of
 * showing the grid.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using System.Data;
using System.Reflection;
using System.Globalization;
using System.Resources;

using NORDABEX.UMS.Shared.Models.Transactions;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using System.Linq;
using NordabexForms = NORDABEX.UMS.FWK.UI.NordabexForms;
using NordabexBaseForm = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using DataGridColumnStyles = NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    public partial class EditReversal : NordabexForms.NordabexBaseEditForm
    {
        #region Vars

        /// <summary>
        /// Backing field for CustomerID. It is copied into the reversal in add mode and into the
        /// CustomerID cell built by CreateMasterTable.
        /// </summary>
        int intCustomerId;
        /// <summary>
        /// Replaced more than once: first by the empty table ApplyGridstyle builds from the grid
        /// style, then by the service result in either mode. PreLoadData, CreateMasterTable and
        /// AddColoumnsToReversalTable all read this field, so it holds whichever table was assigned
        /// last.
        /// </summary>
        DataTable dtbReversalDetails = new DataTable();
        DataSet dsReversal = new DataSet();
        long longPayMasterId;
        /// <summary>
        /// Lower bound for the reversal date in IsValidData. Only edit mode sets it, from the
        /// grid's PaymentDate. In add mode it keeps default(DateTime), which is below the picker's
        /// minimum of 1900, so that check can never fail.
        /// </summary>
        DateTime TranDate;
        /// <summary>
        /// The object the service persists in Save. PreLoadData creates it in add mode and fetches
        /// it in edit mode, and Save writes the date and comment into it.
        /// </summary>
        PaymentReversal _reversal;
        int intCompanyId;
        int intUserId;
        /// <summary>
        /// Static, so every new EditReversal reassigns the one shared instance. It supplies the
        /// label strings used in the blocking-row message.
        /// </summary>
        private static ResourceManager _labelResource;
        #endregion

        #region Constructor

        public EditReversal()
        {
            InitializeComponent();
            // Assembly.Load throws if the named assembly cannot be found, so a failure surfaces
            // from the constructor.
            _labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }
        #endregion

        #region Methods

        #region PreLoadData

        /// <summary>
        /// Returns false when a service call throws, or when edit mode finds no lines or no
        /// reversal. Otherwise it returns true, including the path where a blocking row closes the
        /// form, since ret is not changed there.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                intCompanyId = NORDABEXInit.CompanyID;
                intUserId = NORDABEXInit.UserIDNo;
                NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
                bool ret = true;

                // Add a table style to grdRevTranDetails
                ApplyGridstyle();

                ((NORDABEX.UMS.FWK.UI.NordabexUserControl)(this.ltgConsumption)).EnableControl(false);
                ((NORDABEX.UMS.FWK.UI.NordabexUserControl)(this.ltgAmount)).EnableControl(false);

                // Add mode builds a fresh reversal from the caller-set properties, defaults the
                // date to today and then loads the lines for PayMasterID.
                if (FormMode == NordabexBaseForm.FormModes.AddMode)
                {
                    _reversal = new PaymentReversal();

                    _reversal.PayMasterID = this.PayMasterID;
                    _reversal.ReversalCustomer.CustomerID = this.CustomerID;
                    _reversal.ReversalLocation.LocationID = LocationID;

                    this.ldpTranDate.DatePickerValue = DateTime.Today;
                    PopulatePaymentTranDetails();

                    // The DataTable filter matches rows whose CanReverse value is the text False.
                    // One such row is enough to block the reversal.
                    if (dtbReversalDetails.Select("CanReverse='False'").Length != 0)
                    {
                        // The values in the message are always read from the first row of the
                        // table, whichever row matched the filter.
                        object tranType = dtbReversalDetails.Rows[0]["TranType"];
                        string date = Convert.ToDateTime(dtbReversalDetails.Rows[0]["Service"]).ToShortDateString();
                        object amount = dtbReversalDetails.Rows[0]["Amount"];
                        object tranMasterId = dtbReversalDetails.Rows[0]["TranMasterID"];
                        // The message is the localized text, a blank line, then label/value lines
                        // for type, date, amount and master id, with the label text taken from
                        // _labelResource.
                        MessageBox.Show(Globalization.GetMessage(ClientExceptionName.NoOpenedBillingsEx.ToString())
                            + Environment.NewLine + Environment.NewLine + _labelResource.GetString("lblTranType") + " " + tranType + Environment.NewLine
                            + _labelResource.GetString("ldpDate") + " " + date + Environment.NewLine
                            + _labelResource.GetString("ltgAmount") + " " + amount + Environment.NewLine
                            + _labelResource.GetString("SetupDeposit") + _labelResource.GetString("ltgTranMasterID") + " " + tranMasterId ,
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        this.Close();
                    }
                    else
                    {
                        // Binding happens only on the non-blocking path, so a blocked form is
                        // closed before the grid shows the lines.
                        this.grdRevTranDetails.DataSource = this.dtbReversalDetails;
                        ret = true;
                        NotifyStateChange();
                    }
                }
                // Edit mode fetches both the detail table and the stored reversal in one remote
                // invocation. The lambda assigns them straight to the fields.
                if (FormMode == NordabexBaseForm.FormModes.EditMode)
                {
                    //Added TransactionRemote to load the DataTable
                    NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction>(objTransactions =>
                    {  dtbReversalDetails = objTransactions.ListTranDetailsForReversal(PayMasterID);
                        _reversal = objTransactions.GetReversal(PayMasterID);
                    });

                    if (dtbReversalDetails.Select("CanReverse='False'").Length != 0)
                    {
                        object tranType = dtbReversalDetails.Rows[0]["TranType"];
                        string date = Convert.ToDateTime(dtbReversalDetails.Rows[0]["Service"]).ToShortDateString();
                        object amount = dtbReversalDetails.Rows[0]["Amount"];
                        object tranMasterId = dtbReversalDetails.Rows[0]["TranMasterID"];
                        MessageBox.Show(Globalization.GetMessage(ClientExceptionName.NoOpenedBillingsEx.ToString())
                            + Environment.NewLine + Environment.NewLine + _labelResource.GetString("lblTranType") + " " + tranType + Environment.NewLine
                           + _labelResource.GetString("ldpDate") + " " + date + Environment.NewLine
                           + _labelResource.GetString("ltgAmount") + " " + amount + Environment.NewLine
                           + _labelResource.GetString("SetupDeposit") + _labelResource.GetString("ltgTranMasterID") + " " + tranMasterId,
                           this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        this.Close();
                    }
                    else
                    {
                        // Both the lines and the reversal are needed to show the form. If either
                        // is missing, the informational message is shown and PreLoadData reports
                        // failure.
                        if (dtbReversalDetails.Rows.Count > 0 && _reversal != null)
                        {
                            this.grdRevTranDetails.DataSource = this.dtbReversalDetails;
                            ret = true;
                        }
                        else
                        {
                            MessageBox.Show(Globalization.GetMessage("388"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ret = false;
                        }

                        // In edit mode the cancel button is retagged and relabeled as Close, but
                        // only when no row blocked the reversal.
                        this.ocgOKCancel.CancelBtnTag = "btnClose";
                        this.ocgOKCancel.CancelBtnText = "&Close";

                    }
                }
                return ret;
            }
            catch (FacadeException Ex)
            {
                // A FacadeException message is shown as is. Any other exception goes through
                // CustomMessage with ErrorType.General.
                MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        /// <summary>
        /// In the WinForms DataGrid a table style applies only when its MappingName matches the
        /// bound table's name, here ReversalDetail. Columns with Width 0 keep TranMasterID,
        /// TranDate, TranID, ServiceLocationID and TranTypeID in the style without showing them.
        /// </summary>
        private void ApplyGridstyle()
        {
            DataGridTableStyle dgts = new DataGridTableStyle();
            dgts.RowHeadersVisible = false;
            dgts.MappingName = "ReversalDetail";

            DataGridColumnStyles.DataGridIntegerColumn col1 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            col1.MappingName = "TranMasterID";
            col1.HeaderText = "";
            col1.Width = 0;
            dgts.GridColumnStyles.Add(col1);

            DataGridTextBoxColumn coly23 = new DataGridTextBoxColumn();
            coly23.MappingName = "TranDate";
            coly23.HeaderText = "";
            coly23.Width = 0;
            dgts.GridColumnStyles.Add(coly23);

            DataGridColumnStyles.DataGridIntegerColumn col2 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            col2.MappingName = "TranID";
            col2.HeaderText = "";
            col2.Width = 0;
            dgts.GridColumnStyles.Add(col2);

            DataGridColumnStyles.DataGridIntegerColumn col3 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            col3.MappingName = "ServiceLocationID";
            col3.HeaderText = "";
            col3.Width = 0;
            dgts.GridColumnStyles.Add(col3);

            DataGridColumnStyles.DataGridStringColumn col4 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            col4.MappingName = "Service";
            col4.HeaderText = "";
            col4.Width = 60;
            dgts.GridColumnStyles.Add(col4);

            DataGridColumnStyles.DataGridStringColumn col5 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            col5.MappingName = "TranType";
            col5.HeaderText = "";
            col5.Width = 70;
            dgts.GridColumnStyles.Add(col5);

            // Consumption and Amount are marked read-only. The designer also sets the whole grid
            // to ReadOnly, so the adjustment columns below cannot be edited either.
            DataGridColumnStyles.DataGridDecimalColumn col6 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            col6.MappingName = "Consumption";
            col6.HeaderText = "";
            col6.ReadOnly = true;
            col6.Width = 80;
            dgts.GridColumnStyles.Add(col6);

            DataGridColumnStyles.DataGridCurrencyColumn col7 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            col7.MappingName = "Amount";
            col7.HeaderText = "";
            col7.ReadOnly = true;
            col7.Width = 80;
            dgts.GridColumnStyles.Add(col7);

            // ConsumptionAdj and Adjustment are the per-line adjustment values, shown as a decimal
            // and a currency column.
            DataGridColumnStyles.DataGridDecimalColumn col8 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            col8.MappingName = "ConsumptionAdj";
            col8.HeaderText = "";
            col8.Width = 120;
            dgts.GridColumnStyles.Add(col8);

            DataGridColumnStyles.DataGridCurrencyColumn col10 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            col10.MappingName = "Adjustment";
            col10.HeaderText = "";
            col10.Width = 80;
            dgts.GridColumnStyles.Add(col10);

            DataGridColumnStyles.DataGridIntegerColumn col11;
            col11 = new DataGridColumnStyles.DataGridIntegerColumn();
            col11.MappingName = "TranTypeID";
            col11.HeaderText = "";
            col11.ReadOnly = true;
            col11.Width = 0;
            dgts.GridColumnStyles.Add(col11);

            this.grdRevTranDetails.TableStyles.Add(dgts);
            // The table built from the style gives the grid a bound source with the styled columns
            // before any data arrives. PreLoadData later replaces it with the service result.
            dtbReversalDetails = grdRevTranDetails.BuildDataSourceFromGridStyle(dgts);

            this.grdRevTranDetails.DataSource = this.dtbReversalDetails;
        }

        #endregion

        #region PopulatePaymentTranDetails

        /// <summary>
        /// Fetches the lines for PayMasterID and rebinds the grid only when rows came back. With
        /// zero rows the grid keeps the empty styled table, while the field holds the empty result.
        /// </summary>
        void PopulatePaymentTranDetails()
        {
            dtbReversalDetails = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, DataTable>(objTransactions =>
            {
                return objTransactions.ListTranDetailsForReversal(PayMasterID);
            });

            if (dtbReversalDetails.Rows.Count > 0)
                grdRevTranDetails.DataSource = dtbReversalDetails;

        }
        #endregion

        #region CreateMasterTable

        /// <summary>
        /// Builds a single-row table from the form fields: Mode, CustomerID, Comment, TranDate and
        /// UserAltered. In add mode DateAltered is now, and TranMasterID and Version_No stay
        /// DBNull. In edit mode those three come from the first detail row, so the lines must be
        /// loaded before this runs.
        /// </summary>
        private DataTable CreateMasterTable()
        {
            DataTable dtbReversalDataSource = new DataTable();

            if (!dtbReversalDataSource.Columns.Contains("Mode"))
            {
                dtbReversalDataSource.Columns.Add("Mode");
            }
            if (!dtbReversalDataSource.Columns.Contains("TranMasterID"))
            {
                dtbReversalDataSource.Columns.Add("TranMasterID");
            }
            if (!dtbReversalDataSource.Columns.Contains("CustomerID"))
            {
                dtbReversalDataSource.Columns.Add("CustomerID");
            }
            if (!dtbReversalDataSource.Columns.Contains("Comment"))
            {
                dtbReversalDataSource.Columns.Add("Comment");
            }
            if (!dtbReversalDataSource.Columns.Contains("TranDate"))
            {
                dtbReversalDataSource.Columns.Add("TranDate", typeof(DateTime)); //Date only
            }
            if (!dtbReversalDataSource.Columns.Contains("SessionID"))
            {
                dtbReversalDataSource.Columns.Add("SessionID");
            }
            if (!dtbReversalDataSource.Columns.Contains("UserAltered"))
            {
                dtbReversalDataSource.Columns.Add("UserAltered");
            }
            if (!dtbReversalDataSource.Columns.Contains("DateAltered"))
            {
                dtbReversalDataSource.Columns.Add("DateAltered", typeof(DateTime)); // date and time
            }
            if (!dtbReversalDataSource.Columns.Contains("Version_No"))
            {
                dtbReversalDataSource.Columns.Add("Version_No", typeof(byte[]));
            }

            // The row is added before its cells are set. Rows[0] is therefore this new row,
            // because the table was just created empty.
            dtbReversalDataSource.Rows.Add(dtbReversalDataSource.NewRow());
            dtbReversalDataSource.Rows[0]["Mode"] = this.FormMode;
            dtbReversalDataSource.Rows[0]["CustomerID"] = this.intCustomerId;
            dtbReversalDataSource.Rows[0]["Comment"] = this.ltgComment.TextBoxText;
            dtbReversalDataSource.Rows[0]["TranDate"] = this.ldpTranDate.DatePickerValue;            
            dtbReversalDataSource.Rows[0]["UserAltered"] = this.intUserId;

            if (FormMode == NordabexBaseForm.FormModes.AddMode)
            {
                dtbReversalDataSource.Rows[0]["DateAltered"] = DateTime.Now;
            }
            else
            {
                dtbReversalDataSource.Rows[0]["DateAltered"] = dtbReversalDetails.Rows[0]["TranMasterDateAltered"];
                dtbReversalDataSource.Rows[0]["TranMasterID"] = dtbReversalDetails.Rows[0]["TranMasterID"];
                dtbReversalDataSource.Rows[0]["Version_No"] = dtbReversalDetails.Rows[0]["TranMasterVersion_No"];
            }

            return dtbReversalDataSource;
        }

        #endregion

        #region AddColoumnsToReversalTable

        /// <summary>
        /// Ensures TranTypeID and Version_No exist, then stamps every line with the mode, type id
        /// and user. The table must already have Mode and UserAltered columns, and in add mode also
        /// DateCreated, UserCreated and DateAltered; otherwise the DataRow indexer throws
        /// ArgumentException.
        /// </summary>
        private void AddColoumnsToReversalTable()
        {
            if (!dtbReversalDetails.Columns.Contains("TranTypeID"))
            {
                dtbReversalDetails.Columns.Add("TranTypeID");
            }

            if (!dtbReversalDetails.Columns.Contains("Version_No"))
            {
                dtbReversalDetails.Columns.Add("Version_No");
            }

            for (int i = 0; i < dtbReversalDetails.Rows.Count; i++)
            {
                dtbReversalDetails.Rows[i]["Mode"] = this.FormMode;
                dtbReversalDetails.Rows[i]["TranTypeID"] = 14;
                dtbReversalDetails.Rows[i]["UserAltered"] = this.intUserId;

                // Only add mode stamps the creation fields. In edit mode the loaded creation and
                // alteration values are left as they are.
                if (FormMode == NordabexBaseForm.FormModes.AddMode)
                {
                    dtbReversalDetails.Rows[i]["DateCreated"] = DateTime.Now; // date and time
                    dtbReversalDetails.Rows[i]["UserCreated"] = this.intUserId;
                    dtbReversalDetails.Rows[i]["DateAltered"] = DateTime.Now; // date and time                    
                }
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Copies the picker date and the reference text into _reversal, then calls CreateReversal
        /// or EditReversal according to FormMode. If FormMode is neither, no call is made and the
        /// method still returns true. It needs _reversal from PreLoadData; if that is null, the
        /// general handler reports the error and returns false.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                _reversal.ReversalDate = this.ldpTranDate.DatePickerValue;
                _reversal.Comment = this.ltgComment.TextBoxText;

                switch (this.FormMode)
                {
                    case FormModes.AddMode:
                        NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, long>(objTransactions =>
                        {
                            return objTransactions.CreateReversal(_reversal);
                        });
                        break;
                    case FormModes.EditMode:
                        NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ITransaction, long>(objTransactions =>
                        {
                            return objTransactions.EditReversal(_reversal);
                        });
                        break;
                }
                // The base class is called explicitly because this class overrides ResetFormStatus
                // with an empty body.
                base.ResetFormStatus();
                return true;
            }
            catch (FacadeException Ex)
            {
                // With only an OK button the dialog normally returns OK. In that case the form is
                // reset and closed, and Save reports success even though the service raised a
                // FacadeException.
                if (MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop) == DialogResult.OK)
                {
                    base.ResetFormStatus();
                    this.Close();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // For any other exception the form stays open and Save returns false.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Key for both remote loads and for a new reversal. It must be set before PreLoadData.
        /// </summary>
        public long PayMasterID
        {
            get { return this.longPayMasterId; }
            set { this.longPayMasterId = value; }
        }

        /// <summary>
        /// Copied into ReversalLocation only in add mode.
        /// </summary>
        public int LocationID { get; set; }

        public int CustomerID
        {
            get { return this.intCustomerId; }
            set { this.intCustomerId = value; }
        }
        #endregion

        #region IsValidData

        /// <summary>
        /// Runs two date checks that can each set an error on the picker. The result is false if
        /// either fails. In edit mode the lower bound comes from PaymentDate in the first row of
        /// the grid's EditRow table, so a picker date one day before that payment date is rejected.
        /// </summary>
        public override Boolean IsValidData()
        {
            bool isValid = true;
            if (FormMode == NordabexBaseForm.FormModes.EditMode)
            {
                TranDate = Convert.ToDateTime(this.grdRevTranDetails.EditRow().Rows[0]["PaymentDate"]);
            }

            if (this.ldpTranDate.DatePickerValue < TranDate)
            {
                string sMessage = Globalization.GetMessage("373");
                // The label text, with its colon removed, fills the placeholder in the localized
                // message.
                sMessage = CustomMessage.Get(sMessage, new string[] { this.ldpTranDate.LabelText.Replace(":", "") });
                this.SetError(this.ldpTranDate, sMessage);
                isValid = false;
            }

            DataTable dtbCompanyTaxPostDate = new DataTable();
            //Added remoting to load a Datatable
            dtbCompanyTaxPostDate = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IProcessUtils, DataTable>(objProcessUtils =>
            {
                return objProcessUtils.GetCompanyPostDateRange(NORDABEXInit.CompanyID);
            });

            // When the company has no post date range row, only the first check decides the
            // result.
            if (dtbCompanyTaxPostDate.Rows.Count == 0)
            {
                return isValid;
            }

            // Both comparisons are strict, so dates equal to DateRangeInitial or DateRangeFinal
            // pass. Only dates outside that inclusive range set the error.
            if ((ldpTranDate.DatePickerValue < Convert.ToDateTime(dtbCompanyTaxPostDate.Rows[0]["DateRangeInitial"]))
                || (ldpTranDate.DatePickerValue > Convert.ToDateTime(dtbCompanyTaxPostDate.Rows[0]["DateRangeFinal"])))
            {
                string message = Globalization.GetMessage("332");
                message = CustomMessage.Get(message, new string[] { ldpTranDate.LabelText.Replace(":", "") });
                this.SetError(ldpTranDate, message);
                isValid = false;
            }

            return isValid;

        }
        #endregion        

        #region ResetFormStatus
        /// <summary>
        /// The empty override means any call to ResetFormStatus through this form does nothing.
        /// Save reaches the base behavior only through base.ResetFormStatus.
        /// </summary>
        protected override void ResetFormStatus()
        {
            //Overridden to prevent Base class logic
        }
        #endregion
    }
}
