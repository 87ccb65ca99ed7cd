/*
 * Shows a customer's payment arrangements in an upper grid and the selected arrangement's
 * installments in a lower grid, and lets the user create, cancel and print them. Arrangements come
 * from the server as one table. Each time that table is bound to the upper grid, the
 * DataSourceChanged handler fetches every arrangement's details into a DataSet, naming each table
 * after its arrangement ID. Selecting a row rebinds the lower grid to the matching table and sets
 * the Delete button. The tab is highlighted as an error whenever an in-progress arrangement
 * exists, both from a background query after customer info loads and after each reload.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Forms.Wizards.CustomerArrangementWizard;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Reports;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using ArrangementStatusID = NORDABEX.UMS.Client.Utils.Enumerations.ArrangementStatus;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Control-panel tab for payment arrangements. OnFormLoad must run before the reload paths,
    /// because PopulatePaymentArrangement does nothing until dtbArrangement has been set there.
    /// </summary>
    public class CustomerArrangementsControl : ControlPanelUserControlBase
    {
        #region variables
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpArrangement;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpArrangementDetail;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdPaymentArrangements;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdPaymentArrangementDetails;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPrintAgreement;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPrintHistory;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Table bound to the upper grid. OnFormLoad takes it from CustomerData, and each reload
        /// replaces it with a fresh server table. Its TableName is kept as "CustomerArrangement" so
        /// the grid's table style matches it.
        /// </summary>
        private DataTable dtbArrangement;
        /// <summary>
        /// Scratch table that PopulateArrangementDetail overwrites on each call. Callers copy it
        /// before keeping it, so the next call cannot change what they stored.
        /// </summary>
        private DataTable dtbArrangementDetail = new DataTable();
        /// <summary>
        /// ID of the arrangement selected in the upper grid, as text it is also the name of its
        /// details table in dsArrangementDetails. It stays 0 until a row is selected.
        /// </summary>
        private int selectedArrangementID = 0;
        /// <summary>
        /// One installment table per arrangement, each named by its arrangement ID, e.g.
        /// arrangement 42 is held in table "42". It is reset before every reload so the tables can
        /// be added again without clashing names.
        /// </summary>
        private DataSet dsArrangementDetails = new DataSet();
        /// <summary>
        /// Cached result of the details query for arrangement 0. It is filled once and then handed
        /// out only as copies.
        /// </summary>
        private static DataTable BlankCustomerArrangementDetail; // shared across instances
        private NordabexTableLayoutPanel _mainPanel;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the child controls only. No data is loaded until OnFormLoad and the customer-data
        /// overrides run.
        /// </summary>
        public CustomerArrangementsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Lays out two group boxes in a one-column table panel, with 35 percent of the height for
        /// arrangements and 65 percent for details. The print buttons sit in the arrangement grid's
        /// own layout beside its add/delete buttons. The details grid is read-only, and its add,
        /// delete and edit buttons are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpArrangement = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnPrintHistory = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPrintAgreement = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdPaymentArrangements = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpArrangementDetail = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdPaymentArrangementDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            _mainPanel = ACPResizeUtils.CreateTable("CustomerArrangementsControlMainPanel");
            this.grpArrangement.SuspendLayout();
            this.grpArrangementDetail.SuspendLayout();
            _mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpArrangement
            // 
            this.grpArrangement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpArrangement.Controls.Add(this.grdPaymentArrangements);
            this.grpArrangement.Name = "grpArrangement";
            this.grpArrangement.TabIndex = 0;
            this.grpArrangement.TabStop = false;
            this.grpArrangement.Tag = "grpPaymentArrangements";
            this.grpArrangement.Text = "Arrangements";
            this.grpArrangement.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // btnPrintHistory
            // 
            this.btnPrintHistory.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Query;
            this.btnPrintHistory.Name = "btnPrintHistory";
            this.btnPrintHistory.ParentElement = null;
            this.btnPrintHistory.TabIndex = 2;
            this.btnPrintHistory.Tag = "btnPrintHistory";
            this.btnPrintHistory.Text = "Print History";
            this.btnPrintHistory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPrintHistory.Click += new System.EventHandler(this.btnPrintHistory_Click);
            // 
            // btnPrintAgreement
            // 
            this.btnPrintAgreement.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Query;
            this.btnPrintAgreement.Name = "btnPrintAgreement";
            this.btnPrintAgreement.ParentElement = null;
            this.btnPrintAgreement.TabIndex = 1;
            this.btnPrintAgreement.Tag = "btnPrintAgreement";
            this.btnPrintAgreement.Text = "Print Agreement";
            this.btnPrintAgreement.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPrintAgreement.Click += new System.EventHandler(this.btnPrintAgreement_Click);
            // 
            // grdPaymentArrangements
            // 
            this.grdPaymentArrangements.AddBtnTag = "NordabexAddBtn";
            this.grdPaymentArrangements.AddBtnText = "";
            this.grdPaymentArrangements.AllowNavigation = true;
            this.grdPaymentArrangements.DataMember = "";
            this.grdPaymentArrangements.DataSource = null;
            this.grdPaymentArrangements.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdPaymentArrangements.DeleteBtnText = "";
            this.grdPaymentArrangements.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdPaymentArrangements.DeleteTitleID = 0x78;
            this.grdPaymentArrangements.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdPaymentArrangements.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdPaymentArrangements.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdPaymentArrangements.EditBtnTag = "NordabexEditBtn";
            this.grdPaymentArrangements.EditBtnText = "";
            this.grdPaymentArrangements.EnableAddBtn = true;
            this.grdPaymentArrangements.EnableDeleteBtn = true;
            this.grdPaymentArrangements.EnableEditBtn = false;
            this.grdPaymentArrangements.EnableMultipleSelection = true;
            this.grdPaymentArrangements.FlatMode = false;
            this.grdPaymentArrangements.FormId = 0xff;
            this.grdPaymentArrangements.HeaderKey = "CustomerControlPanel.grdPaymentArrangements";
            this.grdPaymentArrangements.HeaderTextID = 0;
            this.grdPaymentArrangements.IsColumnResized = false;
            this.grdPaymentArrangements.MessageID = 0x84;
            this.grdPaymentArrangements.Name = "grdPaymentArrangements";
            this.grdPaymentArrangements.ParentElement = null;
            this.grdPaymentArrangements.Position = -1;
            this.grdPaymentArrangements.PrimaryKey = null;
            this.grdPaymentArrangements.ReadOnly = true;
            this.grdPaymentArrangements.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdPaymentArrangements.TabIndex = 0;
            this.grdPaymentArrangements.TableName = null;
            this.grdPaymentArrangements.TriBtnLocation = new System.Drawing.Point(640, 130);
            this.grdPaymentArrangements.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdPaymentArrangements.WillNotifyStateChange = false;
            this.grdPaymentArrangements.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdPaymentArrangements_AddClick);
            this.grdPaymentArrangements.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdPaymentArrangements_DeleteClick);
            this.grdPaymentArrangements.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdPaymentArrangements_SelectedRowChanged);
            this.grdPaymentArrangements.DataSourceChanged += new System.EventHandler(this.grdPaymentArrangements_DataSourceChanged);
            this.grdPaymentArrangements.EditBtnVisible = false;

            ACPResizeUtils.CreateTableLayoutForDataGrid(this.grdPaymentArrangements, new Control[2] { this.btnPrintAgreement, this.btnPrintHistory }, null, false);
            // 
            // grpArrangementDetail
            // 
            this.grpArrangementDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpArrangementDetail.Controls.Add(this.grdPaymentArrangementDetails);
            this.grpArrangementDetail.Name = "grpArrangementDetail";
            this.grpArrangementDetail.TabIndex = 1;
            this.grpArrangementDetail.TabStop = false;
            this.grpArrangementDetail.Tag = "grpPaymentArrangementDetails";
            this.grpArrangementDetail.Text = "Details:";
            this.grpArrangementDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // grdPaymentArrangementDetails
            // 
            this.grdPaymentArrangementDetails.AddBtnTag = "NordabexAddBtn";
            this.grdPaymentArrangementDetails.AddBtnText = "";
            this.grdPaymentArrangementDetails.AddBtnVisible = false;
            this.grdPaymentArrangementDetails.AllowNavigation = true;
            this.grdPaymentArrangementDetails.DataMember = "";
            this.grdPaymentArrangementDetails.DataSource = null;
            this.grdPaymentArrangementDetails.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdPaymentArrangementDetails.DeleteBtnText = "";
            this.grdPaymentArrangementDetails.DeleteBtnVisible = false;
            this.grdPaymentArrangementDetails.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdPaymentArrangementDetails.DeleteTitleID = 0x31;
            this.grdPaymentArrangementDetails.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdPaymentArrangementDetails.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdPaymentArrangementDetails.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdPaymentArrangementDetails.EditBtnTag = "NordabexEditBtn";
            this.grdPaymentArrangementDetails.EditBtnText = "";
            this.grdPaymentArrangementDetails.EditBtnVisible = false;
            this.grdPaymentArrangementDetails.EnableAddBtn = true;
            this.grdPaymentArrangementDetails.EnableDeleteBtn = true;
            this.grdPaymentArrangementDetails.EnableEditBtn = true;
            this.grdPaymentArrangementDetails.EnableMultipleSelection = true;
            this.grdPaymentArrangementDetails.FlatMode = false;
            this.grdPaymentArrangementDetails.FormId = 0x19;
            this.grdPaymentArrangementDetails.HeaderKey = "CustomerControlPanel.grdPaymentArrangementDetails";
            this.grdPaymentArrangementDetails.HeaderTextID = 0;
            this.grdPaymentArrangementDetails.IsColumnResized = false;
            this.grdPaymentArrangementDetails.MessageID = 0x84;
            this.grdPaymentArrangementDetails.Name = "grdPaymentArrangementDetails";
            this.grdPaymentArrangementDetails.ParentElement = null;
            this.grdPaymentArrangementDetails.Position = -1;
            this.grdPaymentArrangementDetails.PrimaryKey = null;
            this.grdPaymentArrangementDetails.ReadOnly = true;
            this.grdPaymentArrangementDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdPaymentArrangementDetails.TabIndex = 0;
            this.grdPaymentArrangementDetails.TableName = null;
            this.grdPaymentArrangementDetails.TriBtnLocation = new System.Drawing.Point(8, 280);
            this.grdPaymentArrangementDetails.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdPaymentArrangementDetails.WillNotifyStateChange = false;
            ACPResizeUtils.CreateTableLayoutForDataGrid(this.grdPaymentArrangementDetails, null, null, true);
            // 
            // CustomerArrangementsControl
            // 

            _mainPanel.AddRowStyles(new float[] { 35f, 65f });
            _mainPanel.AddColumnStyles(1);
            _mainPanel.Controls.AddRange(new Control[] { this.grpArrangement, this.grpArrangementDetail });
          
            this.Controls.Add(_mainPanel);
            this.Name = "CustomerArrangementsControl";
            this.grpArrangement.ResumeLayout(false);
            this.grpArrangementDetail.ResumeLayout(false);
            _mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region  Methods
        #region Private Methods
        /// <summary>
        /// Prints report type 166 for the current arrangements. Nothing happens when there are no
        /// rows. Any exception is shown as its bare message.
        /// </summary>
        private void btnPrintHistory_Click(object sender, EventArgs e)
        {
            try
            {
                if (dtbArrangement.Rows.Count > 0)
                {
                    // Type 166 leaves every arrangement row in the report's header table, as
                    // CustomerArrangementdt filters rows only for type 165.
                    PrepareReport(ReportView.None, 166);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Prints report type 165, which CustomerArrangementdt reduces to the selected
        /// arrangement's row. Nothing happens when the table is empty, and errors are shown as
        /// their message.
        /// </summary>
        private void btnPrintAgreement_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dtbArrangement.Rows.Count > 0)
                {
                    PrepareReport(ReportView.None, 165);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Called when data grid Add button is clicked
        /// </summary>
        private void grdPaymentArrangements_AddClick()
        {
            // Set when any loaded arrangement is already in progress, which blocks a second one.
            bool duplicatArrangement = false;
            bool unPostedTransactionInQueue = false;
            try
            {
                
                // The server is asked about unposted transactions before any other check, so this
                // call runs even when an earlier check will refuse the request.
                unPostedTransactionInQueue = RemoteObjects.Invoke<ITransactionUtils, bool>(objTransactionUtils => objTransactionUtils.HasUnPostedTransactions(this.CustomerID, this.LocationID));

                // Status IDs are compared as strings, so a cell holding the same number in any
                // numeric type still matches.
                for (int i = 0; i < dtbArrangement.Rows.Count; i++)
                {
                    if (dtbArrangement.Rows[i]["ArrangementStatusID"].ToString() == ((int)ArrangementStatusID.InPogress).ToString())
                    {
                        duplicatArrangement = true; ;
                        break;
                    }
                }

                // Checks run in a fixed order and only the first failing one is reported: utility
                // status 2, status 3, an in-progress arrangement, unposted transactions, a
                // non-positive balance, then unsaved changes. For example, a customer with status
                // 2 and a zero balance sees only the status-2 message.
                if (this.UtilityStatusID == 2)
                {
                    MessageBox.Show(this, Globalization.GetMessage(((int)ClientExceptionName.ClientNotAllowToCreatePaymentArrangementForLockedCustomer).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (this.UtilityStatusID == 3)
                {
                    MessageBox.Show(this, Globalization.GetMessage(((int)ClientExceptionName.ClientNotAllowToCreatePaymentArrangementForSuspendedCustomer).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (duplicatArrangement)
                {
                    MessageBox.Show(this, Globalization.GetMessage(((int)ClientExceptionName.ClientAnExistingPaymentArrangementAlreadyExists).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (unPostedTransactionInQueue)
                {
                    MessageBox.Show(this, Globalization.GetMessage(((int)ClientExceptionName.ClientUnPostedTransactions).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                //Create arrangement should not be allowed if balanceamount is <=0
                else if (AccountBalance <= 0)
                {
                    MessageBox.Show(this, Globalization.GetMessage(((int)ClientExceptionName.ClientCustomerDoesnotHaveBalanceTocreateArrangement).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (IsDirty == false)
                {
                    // The wizard gets the current customer, location and account numbers. Its
                    // PropertyID is read from the first CustomerLocation row, so that table must
                    // hold at least one row.
                    using (CAWPage caw = new CAWPage())
                    {
                        caw.FormParent = this.FindFormEx() as NordabexBaseForm;
                        caw.Owner = this.FindFormEx();
                        caw.CustomerID = this.CustomerID;
                        caw.LocationID = this.LocationID;
                        caw.AccountNo = this.AccountNumber;
                        caw.LocationNo = this.LocationNumber;
                        caw.PropertyID = CustomerData.Tables["CustomerLocation"].Rows[0].GetValue<int>("PropertyID");
                        caw.FormID = (int)AppForms.CreateArrangement;
                        // The Operation flag below is set whatever the dialog returns, while
                        // customer info is re-requested only when the wizard ends with OK.
                        DialogResult result = caw.ShowDialog();
                        //if Property Tab exists, reset flag to load property data when user selects Property Tab again, in case user updated account/meter/fire sprinkler; 
                        //there is no need to refresh CoT Point if Property Tab doesn't exist, because Control Panel will refresh everything when user selects Property Tab
                        this.CustomerControlPanel.Operation = ControlPanelOperation.CustomerLocation;
                        if (result == DialogResult.OK)
                        {
                            RaiseRequestPopulateCustomerInfo();
                        }
                        // The highlight is recomputed from the grid as it stands after the wizard
                        // closes.
                        ApplyTabHighlight();
                    }
                    
                }
                else
                {
                    // This message is shown when IsDirty is true, so the user must save before
                    // adding.
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ClientMustSaveBeforeDeletePaymentArrangementOrAddArrangement), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                
            }
            catch (FacadeException fex)
            {
                // Facade errors show their own text, and other exceptions go through
                // CustomMessage.Get, both as error boxes.
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Called when data grid Delete button is clicked
        /// </summary>
        private void grdPaymentArrangements_DeleteClick()
        {
            // Stays true unless the server reports that the arrangement cannot be deleted and the
            // user then answers No.
            bool deletePaymentArrangement = true;
            try
            {
                // Only the first selected row is cancelled, even though the grid allows multiple
                // selection.
                DataRow selectedCodeRow = grdPaymentArrangements.GetSelectedRows().Rows[0];
                // The server decides whether the arrangement can go without further steps. If it
                // cannot, the user is warned and can still carry on by answering Yes.
                bool canDeleteArrangement = RemoteObjects.Invoke<ICustomer, bool>(objCustomer => objCustomer.GetCanDeletePaymentArrangement(Convert.ToInt32(selectedCodeRow["CustomerArrangementID"].ToString())));
                if (canDeleteArrangement == false)
                {
                    string message = Globalization.GetMessage(((int)ClientExceptionName.ClientCancelAllTransactionsToDeleteArrangement).ToString());
                    if (MessageBox.Show(this, message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        deletePaymentArrangement = false;
                    }
                }

                if (deletePaymentArrangement)
                {
                    // Clone copies only the schema and ImportRow adds the one selected row, giving
                    // a one-row DataSet in the same shape as the grid's table to send as XML.
                    DataTable tempArrangementdata = dtbArrangement.Clone();
                    tempArrangementdata.ImportRow(selectedCodeRow);
                    DataSet arrangements = new DataSet();
                    arrangements.Tables.Add(tempArrangementdata);
                    // AcceptChanges marks the imported row as unchanged before GetXml serializes
                    // the set.
                    arrangements.AcceptChanges();
                    RemoteObjects.Invoke<ICustomer>(objCustomer => objCustomer.CancelCustomerArrangement(arrangements.GetXml()));
                    // Old detail tables are reset before the reload re-adds one table per
                    // arrangement under the same names.
                    ClearArrangementDetail();
                    PopulatePaymentArrangement();
                    // Called by hand so the selected ID, the Delete button state and the detail
                    // binding follow the reloaded grid.
                    grdPaymentArrangements_SelectedRowChanged();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The tab highlight is refreshed even when the cancel failed or was declined.
            ApplyTabHighlight();
        }

        /// <summary>
        /// Called when selected data grid row is changed
        /// </summary>
        private void grdPaymentArrangements_SelectedRowChanged()
        {
            // Updates the selected ID, the Delete button and the detail grid. It does nothing when
            // there are no arrangements or no selected row.
            try
            {
                if (dtbArrangement != null && dtbArrangement.Rows.Count > 0)
                {
                    if (grdPaymentArrangements.GetSelectedRows() != null && grdPaymentArrangements.GetSelectedRows().Rows.Count > 0)
                    {
                        // Read from the first selected row only.
                        this.selectedArrangementID = Convert.ToInt32(grdPaymentArrangements.GetSelectedRows().Rows[0]["CustomerArrangementID"]);
                        if (NORDABEXInit.IsPaymentArrangementEnabled)
                        {
                            // Delete is enabled only for arrangements whose status ID is 3, and
                            // only when payment arrangements are turned on.
                            if (Convert.ToInt32(grdPaymentArrangements.GetSelectedRows().Rows[0]["ArrangementStatusID"]) == 3)
                            {
                                grdPaymentArrangements.DeleteBtnEnable = true;
                            }
                            else
                            {
                                grdPaymentArrangements.DeleteBtnEnable = false;
                            }
                            // Query, QueryFromUpdate and Delete permissions switch Delete off
                            // again, even for a status-3 row.
                            if ((AccessManager.GetPermission((int)AppForms.ControlPanelData) == (int)AccessPermission.QueryFromUpdate) || (AccessManager.GetPermission((int)AppForms.ControlPanelData) == (int)AccessPermission.Query) || (AccessManager.GetPermission((int)AppForms.ControlPanelData) == (int)AccessPermission.Delete))
                                grdPaymentArrangements.DeleteBtnEnable = false;
                        }
                        // The detail grid is rebound only when a table for this ID exists. If not,
                        // the grid keeps whatever it showed before.
                        if (dsArrangementDetails != null && dsArrangementDetails.Tables.Count > 0 && dsArrangementDetails.Tables[this.selectedArrangementID.ToString()] != null)
                        {
                            //Set detail grid to corresponding detail data source
                            SetDetailsSourceAndStyle();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called when DataSource is changed for the arrangement grid
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void grdPaymentArrangements_DataSourceChanged(object sender, EventArgs e)
        {
            // Fetches the details of every arrangement, one server call per row, and files a copy
            // of each under its arrangement ID. With arrangements 7 and 9 the DataSet gains tables
            // "7" and "9".
            int arrangementId = 0;
            DataTable detailTemp = new DataTable();
           // Skipped when the table is missing, empty or lacks the ID column, so an empty customer
           // adds no detail tables.
           if (dtbArrangement != null && dtbArrangement.Rows.Count > 0 && dtbArrangement.Columns.Contains("CustomerArrangementID"))
            {
                foreach (DataRow dr in dtbArrangement.Rows)
                {
                    arrangementId = Convert.ToInt32(dr["CustomerArrangementID"]);
                    PopulateArrangementDetail(arrangementId);
                    // A copy is stored because the next PopulateArrangementDetail call replaces
                    // dtbArrangementDetail.
                    detailTemp = dtbArrangementDetail.Copy();
                    // The name makes the table reachable later through
                    // selectedArrangementID.ToString().
                    detailTemp.TableName = arrangementId.ToString();
                    dsArrangementDetails.Tables.Add(detailTemp);
                }
                // Binds the details of the currently selected ID. Before any selection that ID is
                // 0, so nothing is bound unless a table named "0" exists.
                SetDetailsSourceAndStyle();
            }
        }

       
        #endregion

        #region Internal Methods

        #region LazyLoadHelper Overrides
        /// <summary>
        /// After customer info loads, a thread-pool item decides the tab highlight without loading
        /// the full grid data. It is skipped once the customer data is lazily loaded, or when both
        /// IDs are 0 or less.
        /// </summary>
        internal override void OnAfterPopulateCustomerInfo()
        {
            base.OnAfterPopulateCustomerInfo();
            // The IDs are captured now so the background work can later tell whether the control
            // has moved to another customer.
            int customerId = this.CustomerID;
            int locationId = this.LocationID;
           
            if (!IsCustomerDataLazyLoaded && (customerId > 0 || locationId > 0))
            {
                //doesn't really need to be in a background thread since this is really quick and only queries
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        //By default, the tab should be inactive
                        var highlightType = Skins.HighlightType.Info;

                        // The result is applied only if the data is still not lazily loaded and
                        // the control still shows the same customer and location. This keeps a
                        // slow query from highlighting a tab that now belongs to a different
                        // customer.
                        if (IsCustomerDataLazyLoaded == false && this.CustomerID == customerId && this.LocationID == locationId)
                        {
                            // A cheap existence check comes first, and the full arrangement table
                            // is fetched only when it returns true.
                            bool bExist = RemoteObjects.Invoke<ICustomer, bool>(obj => obj.GetCustomerHasArrangement(customerId, locationId));

                            if (bExist)
                            {
                                DataTable customerArrangements = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.GetCustomerArrangement(locationId, customerId));
                                // Rows without an ArrangementStatusID column are ignored, so a
                                // table lacking that column leaves the highlight at Info.
                                bool isPendingPaymentArrangement = customerArrangements.AsEnumerable().Any(dr =>
                                      dr.HasColumn("ArrangementStatusID") && Convert.ToInt32(dr["ArrangementStatusID"]) == (Int32)ArrangementStatusID.InPogress
                                );

                                if (isPendingPaymentArrangement)
                                {
                                    highlightType = Skins.HighlightType.Error;
                                }
                            }

                            // The highlight is set through InvokeExpression because this code runs
                            // on a pool thread.
                            this.InvokeExpression(() => SetTabPageHighlight(highlightType));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are only published. The tab keeps its current highlight and no
                        // message box is shown.
                        Publisher.Publish(ex);
                    }
                });
            }
        }
        #endregion
        /// <summary>
        ///Called to load form
        /// </summary>
        internal override void OnFormLoad()
        {
            // Binds the arrangement table already held in CustomerData.
            // PopulateArrangementDetail(0) is called first so the cached detail schema is loaded.
            base.OnFormLoad();
            dtbArrangement = CustomerData.Tables["CustomerArrangement"];
            PopulateArrangementDetail(0);
            // The name must match the "CustomerArrangement" mapping used by ApplyArrangementStyle.
            dtbArrangement.TableName = "CustomerArrangement";
            // Assigning the source is what the DataSourceChanged handler reacts to by loading
            // every arrangement's details.
            grdPaymentArrangements.DataSource = dtbArrangement;
        }

        /// <summary>
        /// A full customer-data load also re-fetches the arrangements from the server.
        /// </summary>
        protected override void LoadCustomerDataCore()
        {
            base.LoadCustomerDataCore();
            PopulatePaymentArrangement();
        }

        /// <summary>
        /// Populates the data grid and detail grid
        /// </summary>
        private void PopulatePaymentArrangement()
        {
            // Uses the control's current customer and location.
            PopulatePaymentArrangement(this.CustomerID, this.LocationID);
        }

        /// <summary>
        /// Populates the data grid and detail grid by specific customer and location
        /// </summary>
        /// <param name="customerID">Specific customer id</param>
        /// <param name="locationID">Specific location id></param>
        private void PopulatePaymentArrangement(int customerID, int locationID)
        {
            // Does nothing until OnFormLoad has set dtbArrangement.
            if (dtbArrangement != null)
            {
                // The old table is emptied in place before being replaced, which also empties it
                // if it is still the table held in CustomerData.
                dtbArrangement.Clear();
                ClearArrangementDetail();
                // Note the server call takes the location ID before the customer ID.
                dtbArrangement = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.GetCustomerArrangement(locationID, customerID));
                dtbArrangement.TableName = "CustomerArrangement";
                // The style is applied before binding, and only the first call adds it.
                ApplyArrangementStyle();
                // Binding the new table makes the DataSourceChanged handler refill
                // dsArrangementDetails.
                grdPaymentArrangements.DataSource = dtbArrangement;
                ApplyTabHighlight();
            }
        }

        /// <summary>
        /// Populates an arrangement detail's data table(0 if creating new arrangements) 
        /// </summary>
        /// <param name="ArrangementID">Specific arrangement id</param>
        internal void PopulateArrangementDetail(int ArrangementID)
        {
            // ID 0 is served from the static cache: the first call in any instance fetches it, and
            // every later call gets a copy, so changes to one copy never reach the cache.
            if (ArrangementID == 0)
            {
                var tmp = BlankCustomerArrangementDetail;
                if (tmp == null)
                {
                    tmp = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.GetCustomerArrangementDetail(ArrangementID));
                    BlankCustomerArrangementDetail = tmp;
                }
                dtbArrangementDetail = tmp.Copy();
            }
            else
                dtbArrangementDetail = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.GetCustomerArrangementDetail(ArrangementID));
            // The fixed name is overwritten by callers that store the table under its arrangement
            // ID.
            dtbArrangementDetail.TableName = "CustomerArrangementDetail";
        }

        /// <summary>
        /// Clears the data source for all arrangement details
        /// </summary>
        internal void ClearArrangementDetail()
        {
            // Reset removes every table and relation, not just the rows, so the next fill can add
            // tables with the same names again.
            if (dsArrangementDetails != null)
            {
                dsArrangementDetails.Reset();
            }
        }

        /// <summary>
        /// Sets the detail grid's data source and table style 
        /// </summary>
        private void SetDetailsSourceAndStyle()
        {
            // The details table and its style mapping both use the selected ID as their name.
            string mappingName = this.selectedArrangementID.ToString();
            if (dsArrangementDetails != null && dsArrangementDetails.Tables.Count > 0 && dsArrangementDetails.Tables[mappingName] != null)
            {
                // The style is remapped before the source is assigned so the new table already has
                // matching column styles when it is bound.
                ApplyArrangementDetailStyle(mappingName);
                grdPaymentArrangementDetails.DataSource = dsArrangementDetails.Tables[mappingName];
            }
        }

        /// <summary>
        /// Set Security rights for payment Arrangements form
        /// </summary>
        internal void SetPaymentArrangementsSecurity()
        {
            // Each permission level is checked separately against the same permission.
            // QueryFromInsert disables both buttons, Query and QueryFromDelete allow Add only, and
            // QueryFromInsertFromDelete shows and enables Add and enables Delete. Any other level
            // leaves the buttons as they were.
            if (AccessManager.GetPermission((int)AppForms.ControlPanelData) == (int)AccessPermission.QueryFromInsert)
            {
                grdPaymentArrangements.AddBtnEnable = false;
                grdPaymentArrangements.DeleteBtnEnable = false;
            }
            if (AccessManager.GetPermission((int)AppForms.ControlPanelData) == (int)AccessPermission.Query)
            {
                grdPaymentArrangements.AddBtnEnable = true;
                grdPaymentArrangements.DeleteBtnEnable = false;
            }
            if (AccessManager.GetPermission((int)AppForms.ControlPanelData) == (int)AccessPermission.QueryFromInsertFromDelete)
            {
                grdPaymentArrangements.AddBtnVisible = grdPaymentArrangements.AddBtnEnable = true;
                grdPaymentArrangements.DeleteBtnEnable = true;
            }
            if (AccessManager.GetPermission((int)AppForms.ControlPanelData) == (int)AccessPermission.QueryFromDelete)
            {
                grdPaymentArrangements.AddBtnEnable = true;
                grdPaymentArrangements.DeleteBtnEnable = false;
            }
        }

        /// <summary>
        /// Defines the arrangement's tablestyle and column style
        /// </summary>
        internal void ApplyArrangementStyle()
        {
            // Builds the column layout for tables named "CustomerArrangement". The style is added
            // only when the grid has none, so repeated reloads do not stack duplicates.
            System.Windows.Forms.DataGridTableStyle retDataGridTableStyle;
            retDataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();

            retDataGridTableStyle.RowHeadersVisible = false;
            retDataGridTableStyle.MappingName = "CustomerArrangement";

            System.Windows.Forms.DataGridColumnStyle dgtsCustomerArrangementID = new DataGridStringColumn();
            dgtsCustomerArrangementID.MappingName = "ArrangementNo";
            dgtsCustomerArrangementID.HeaderText = "ArrangementNo";
            dgtsCustomerArrangementID.Width = 125;
            retDataGridTableStyle.GridColumnStyles.Add(dgtsCustomerArrangementID);

            System.Windows.Forms.DataGridColumnStyle dgtsDescription = new DataGridStringColumn();
            dgtsDescription.MappingName = "Description";
            dgtsDescription.HeaderText = "Description";
            dgtsDescription.Width = 180;
            retDataGridTableStyle.GridColumnStyles.Add(dgtsDescription);

            System.Windows.Forms.DataGridColumnStyle dgtsArrAmt = new DataGridCurrencyColumn();
            dgtsArrAmt.MappingName = "ArrangementAmount";
            dgtsArrAmt.HeaderText = "ArrangementAmount";
            dgtsArrAmt.Width = 100;
            dgtsArrAmt.NullText = "";
            retDataGridTableStyle.GridColumnStyles.Add(dgtsArrAmt);

            System.Windows.Forms.DataGridColumnStyle dgtsNoOfPayments = new DataGridIntegerColumn();
            dgtsNoOfPayments.MappingName = "NoOfPayments";
            dgtsNoOfPayments.HeaderText = "NoOfPayments";
            dgtsNoOfPayments.Width = 100;
            retDataGridTableStyle.GridColumnStyles.Add(dgtsNoOfPayments);

            System.Windows.Forms.DataGridColumnStyle dgtsArrangementFrequencyID = new DataGridIntegerColumn();
            dgtsArrangementFrequencyID.MappingName = "ArrangementFrequencyID";
            dgtsArrangementFrequencyID.HeaderText = "FrequencyID";
            // A width of 0 keeps the frequency ID bound but hidden, with only the Frequency text
            // column visible.
            dgtsArrangementFrequencyID.Width = 0;
            retDataGridTableStyle.GridColumnStyles.Add(dgtsArrangementFrequencyID);

            System.Windows.Forms.DataGridColumnStyle dgtsFrequency = new DataGridStringColumn();
            dgtsFrequency.MappingName = "Frequency";
            dgtsFrequency.HeaderText = "Frequency";
            dgtsFrequency.Width = 120;
            retDataGridTableStyle.GridColumnStyles.Add(dgtsFrequency);

            System.Windows.Forms.DataGridColumnStyle dgtsArrDate = new DataGridDateTimeColumn();
            dgtsArrDate.MappingName = "ArrangementDate";
            dgtsArrDate.HeaderText = "ArrangementDate";
            dgtsArrDate.Width = 100;
            retDataGridTableStyle.GridColumnStyles.Add(dgtsArrDate);

            System.Windows.Forms.DataGridColumnStyle dgtsArrangementStatusID = new DataGridIntegerColumn();
            dgtsArrangementStatusID.MappingName = "ArrangementStatusID";
            dgtsArrangementStatusID.HeaderText = "";
            // The status ID column is hidden the same way. Code reads it from the row data, not
            // from the screen.
            dgtsArrangementStatusID.Width = 0;
            dgtsArrangementStatusID.NullText = "";
            retDataGridTableStyle.GridColumnStyles.Add(dgtsArrangementStatusID);

            System.Windows.Forms.DataGridColumnStyle dgtsArrStatus = new DataGridStringColumn();
            dgtsArrStatus.MappingName = "ArrangementStatus";
            dgtsArrStatus.HeaderText = "ArrangementStatus";
            dgtsArrStatus.Width = 80;
            dgtsArrStatus.NullText = "";
            retDataGridTableStyle.GridColumnStyles.Add(dgtsArrStatus);

            System.Windows.Forms.DataGridColumnStyle dgtsStartDate = new DataGridDateTimeColumn();
            dgtsStartDate.MappingName = "StartDate";
            dgtsStartDate.HeaderText = "StartDate";
            dgtsStartDate.Width = 70;
            dgtsStartDate.NullText = "";
            retDataGridTableStyle.GridColumnStyles.Add(dgtsStartDate);

            if (grdPaymentArrangements.TableStyles.Count <= 0)
            {
                grdPaymentArrangements.TableStyles.Add(retDataGridTableStyle);
            }            
        }

        /// <summary>
        /// Defines the arrangement detail's tablestyle and column style
        /// </summary>
        public void ApplyArrangementDetailStyle(string mappingName = "CustomerArrangementDetail")
        {
            // Once a style exists it is only remapped to the new table name, e.g. from "7" to "9"
            // when the selection moves, and no new style is built.
            if (grdPaymentArrangementDetails.TableStyles.Count > 0)
            {
                grdPaymentArrangementDetails.grdBaseEx.UpdateMappingName(grdPaymentArrangementDetails.TableStyles[0], mappingName);
                return;
            }
            System.Windows.Forms.DataGridTableStyle retDataGridTableStyle;
            retDataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();

            retDataGridTableStyle.RowHeadersVisible = false;
            // The first call names the style after whichever table it is first used for, which by
            // default is "CustomerArrangementDetail".
            retDataGridTableStyle.MappingName = mappingName;

            System.Windows.Forms.DataGridColumnStyle dgtsInstallmentID = new DataGridIntegerColumn();
            dgtsInstallmentID.MappingName = "InstallmentNo";
            dgtsInstallmentID.HeaderText = "Installment No";
            dgtsInstallmentID.Width = 100;
            retDataGridTableStyle.GridColumnStyles.Add(dgtsInstallmentID);

            System.Windows.Forms.DataGridColumnStyle dgtsAmount = new DataGridCurrencyColumn();
            dgtsAmount.MappingName = "Amount";
            dgtsAmount.HeaderText = "Amount";
            dgtsAmount.NullText = "";
            dgtsAmount.Width = 120;
            retDataGridTableStyle.GridColumnStyles.Add(dgtsAmount);

            // DueDate is shown as a right-aligned string column rather than a date column.
            System.Windows.Forms.DataGridColumnStyle dgtsDueDate = new DataGridStringColumn()
            {
                MappingName = "DueDate",
                HeaderText = "DueDate",
                Width = 100,
                DataAlignment = HorizontalAlignment.Right,
            };
            retDataGridTableStyle.GridColumnStyles.Add(dgtsDueDate);

            System.Windows.Forms.DataGridColumnStyle dgtsStatus = new DataGridStringColumn();
            dgtsStatus.MappingName = "ArrangementStatus";
            dgtsStatus.HeaderText = "Status";
            dgtsStatus.Width = 100;
            dgtsStatus.NullText = "";
            retDataGridTableStyle.GridColumnStyles.Add(dgtsStatus);
            grdPaymentArrangementDetails.TableStyles.Add(retDataGridTableStyle);
        }

        /// <summary>
        /// Sets the tabpage's highlighting based on the payment arrangement status  
        /// </summary>
        internal void ApplyTabHighlight()
        {
            // Error highlight when any bound arrangement is in progress, Info otherwise.
            if (PaymentArrangementTabHighlight())
            {
                SetTabPageHighlight(Skins.HighlightType.Error);
            }
            else
            {
                SetTabPageHighlight(Skins.HighlightType.Info);
            }
        }

        private bool PaymentArrangementTabHighlight()
        {
            
            // Reads the grid's bound table rather than dtbArrangement, so it reflects what is on
            // screen. It returns false when nothing is bound or the table is empty.
            if (grdPaymentArrangements.DataSource != null && (grdPaymentArrangements.DataSource as DataTable).Rows.Count > 0)
            {
                DataTable paymentArr = grdPaymentArrangements.DataSource as DataTable;
                foreach (DataRow row in paymentArr.Rows)
                {
                    // Every row must have a convertible ArrangementStatusID, and the first
                    // in-progress row ends the scan.
                    if (Convert.ToInt32(row["ArrangementStatusID"]) == (Int32)ArrangementStatusID.InPogress)
                    {
                        return true;
                    }
                    
                }
            }
            return false;          
        }

        /// <summary>
        /// Prepares the granted list and print reports
        /// </summary>
        private void PrepareReport(ReportView reportView, int intReportType)
        {
            // Copies the selected arrangement's details table, so a details table for that ID must
            // exist. The header table is built by CustomerArrangementdt.
            DataTable arrangmentdt = dsArrangementDetails.Tables[this.selectedArrangementID.ToString()].Copy();
            DataSet grantedList = new DataSet();
            grantedList.Tables.Add(CustomerArrangementdt(intReportType));
            grantedList.Tables.Add(arrangmentdt);
            // Tables are renamed by position: the header table first, then the details.
            grantedList.Tables[0].TableName = "CustomerArrangement";
            grantedList.Tables[1].TableName = "CustomerArrangementDetail";
            grantedList.AcceptChanges();

            int intReportTypeID = -1;
            using (NordabexReportBaseForm frmReport = new NordabexReportBaseForm(true))
            {
                frmReport.OpenForm = this.FindFormEx();
                frmReport.Text = "Confirmation";
                // The report type given by the caller is used as the ID for the report list lookup
                // and for choosing the report document.
                intReportTypeID = intReportType;
                if (intReportTypeID != -1)
                {
                    DataTable reportTable = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportTypeID));
                    Int32 queryID = 0;
                    // An empty report list leaves queryID at 0.
                    if (reportTable.Rows.Count != 0)
                        queryID = (Int32)reportTable.Rows[0]["ReportQueryID"];
                    if (grantedList.Tables.Count > 0)
                        frmReport.GenerateReport(ControlEnumerations.ReportAction.None, grantedList, Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, 0), grantedList);
                }
            }
        }

        /// <summary>
        /// Builds the report's header table from a copy of the arrangement grid data, so filtering
        /// and extra columns never touch the bound table.
        /// </summary>
        private DataTable CustomerArrangementdt(int intReportType)
        {
            int intCustomerArrangementID = 0;
            DataTable dt = dtbArrangement.Copy();
            String strPersonFirstName;
           
            // For type 165 only the selected arrangement's row is kept. With no selection the ID
            // stays 0, and only rows with ID 0 would remain.
            if (intReportType == 165)
            {
                if (grdPaymentArrangements.GetSelectedRows() != null && grdPaymentArrangements.GetSelectedRows().Rows.Count > 0)
                {
                    intCustomerArrangementID = Convert.ToInt32(grdPaymentArrangements.GetSelectedRows().Rows[0]["CustomerArrangementID"]);
                }
                // The loop runs backwards so RemoveAt does not shift rows that are still to be
                // checked.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (Convert.ToInt32(dt.Rows[i]["CustomerArrangementID"].ToString()) != intCustomerArrangementID)
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
            }
            dt.AcceptChanges();
            // Customer, location and address columns are added only if absent, so a server table
            // that already has them keeps its column types.
            if (!dt.Columns.Contains("AccountNo"))
                dt.Columns.Add("AccountNo", typeof(String));
            if (!dt.Columns.Contains("PersonFName"))
                dt.Columns.Add("PersonFName", typeof(String));
            if (!dt.Columns.Contains("PersonLName"))
                dt.Columns.Add("PersonLName", typeof(String));
            if (!dt.Columns.Contains("StreetName"))
                dt.Columns.Add("StreetName", typeof(String));
            if (!dt.Columns.Contains("StreetNo"))
                dt.Columns.Add("StreetNo", typeof(String));
            if (!dt.Columns.Contains("StreetSuffix"))
                dt.Columns.Add("StreetSuffix", typeof(String));
            if (!dt.Columns.Contains("BuildingNo"))
                dt.Columns.Add("BuildingNo", typeof(String));
            if (!dt.Columns.Contains("UnitNo"))
                dt.Columns.Add("UnitNo", typeof(String));
            if (!dt.Columns.Contains("LocationNo"))
                dt.Columns.Add("LocationNo", typeof(String));
            if (!dt.Columns.Contains("CareOf"))
                dt.Columns.Add("CareOf", typeof(String));
            if (!dt.Columns.Contains("CustomerAdrs1"))
                dt.Columns.Add("CustomerAdrs1", typeof(String));
            if (!dt.Columns.Contains("CustomerAdrs2"))
                dt.Columns.Add("CustomerAdrs2", typeof(String));
            if (!dt.Columns.Contains("CustomerAdrs3"))
                dt.Columns.Add("CustomerAdrs3", typeof(String));
            if (!dt.Columns.Contains("CustomerCity"))
                dt.Columns.Add("CustomerCity", typeof(String));
            if (!dt.Columns.Contains("StateAbv"))
                dt.Columns.Add("StateAbv", typeof(String));
            if (!dt.Columns.Contains("ZipCode"))
                dt.Columns.Add("ZipCode", typeof(String));
            if (!dt.Columns.Contains("CountryName"))
                dt.Columns.Add("CountryName", typeof(String));
            if (!dt.Columns.Contains("Company"))
                dt.Columns.Add("Company", typeof(String));

            // Only the first row receives customer data. With several arrangements, as for type
            // 166, the other rows leave these columns empty, and the table must hold at least one
            // row.
            dt.Rows[0]["AccountNo"] = CustomerData.Tables["Customer"].Rows[0]["AccountNo"].ToString();
            strPersonFirstName = CustomerData.Tables["Customer"].Rows[0]["PersonFName"].ToString();
            // When the person's first name is empty the business name is used instead, e.g. an
            // account with no first name prints its BusinessName.
            dt.Rows[0]["PersonFName"] = strPersonFirstName != string.Empty ? strPersonFirstName : CustomerData.Tables["Customer"].Rows[0]["BusinessName"].ToString();
            dt.Rows[0]["PersonLName"] = CustomerData.Tables["Customer"].Rows[0]["PersonLName"].ToString();

            // Location and address fields come from the first row of their CustomerData tables.
            dt.Rows[0]["StreetName"] = CustomerData.Tables["CustomerLocation"].Rows[0]["StreetName"].ToString();
            dt.Rows[0]["StreetNo"] = CustomerData.Tables["CustomerLocation"].Rows[0]["StreetNo"].ToString();
            dt.Rows[0]["StreetSuffix"] = CustomerData.Tables["CustomerLocation"].Rows[0]["StreetSuffix"].ToString();
            dt.Rows[0]["BuildingNo"] = CustomerData.Tables["CustomerLocation"].Rows[0]["BuildingNo"].ToString();
            dt.Rows[0]["UnitNo"] = CustomerData.Tables["CustomerLocation"].Rows[0]["UnitNo"].ToString();
            dt.Rows[0]["LocationNo"] = CustomerData.Tables["CustomerLocation"].Rows[0]["LocationNo"].ToString();

            dt.Rows[0]["CareOf"] = CustomerData.Tables["CustomerAddress"].Rows[0]["CareOf"].ToString();
            dt.Rows[0]["CustomerAdrs1"] = CustomerData.Tables["CustomerAddress"].Rows[0]["CustomerAdrs1"].ToString();
            dt.Rows[0]["CustomerAdrs2"] = CustomerData.Tables["CustomerAddress"].Rows[0]["CustomerAdrs2"].ToString();
            dt.Rows[0]["CustomerAdrs3"] = CustomerData.Tables["CustomerAddress"].Rows[0]["CustomerAdrs3"].ToString();
            dt.Rows[0]["CustomerCity"] = CustomerData.Tables["CustomerAddress"].Rows[0]["CustomerCity"].ToString();
            dt.Rows[0]["StateAbv"] = CustomerData.Tables["CustomerAddress"].Rows[0]["StateAbv"].ToString();
            dt.Rows[0]["ZipCode"] = CustomerData.Tables["CustomerAddress"].Rows[0]["ZipCode"].ToString();
            dt.Rows[0]["CountryName"] = CustomerData.Tables["CustomerAddress"].Rows[0]["CountryName"].ToString();
            // The company value comes from NORDABEXInit rather than from the customer data.
            dt.Rows[0]["Company"] = NORDABEXInit.Company;
            return dt;
        }
     #endregion
        #region Protected methods
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and then detaches the selection handler from the
            // arrangement grid before the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                this.grdPaymentArrangements.SelectedRowChanged -= new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdPaymentArrangements_SelectedRowChanged);
            }

            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
