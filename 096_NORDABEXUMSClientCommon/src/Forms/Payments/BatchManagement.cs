/*
 * Runs a payment-batch screen: it lists batches from the remote payment service, lets the user
 * add, edit, delete and close them, and can return one chosen batch to the code that opened it.
 * PreLoadData fetches the filter options, builds the grid's columns and an empty table from them,
 * picks a filter and loads the first result. A filter change resets the inputs and empties the
 * grid. Search sends XML criteria to ListBatches and rebinds the grid. Row changes decide which
 * buttons are enabled. Select checks the batch date, copies the row into the public properties and
 * closes the form. dtbBatchManagement, _selectedFilterType and blnGridLoading are shared by all of
 * these steps.
 */
#region System Namespaces

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

#endregion

#region Nordabex Namespaces

using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Common.Windows.Payments;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using Batch = NORDABEX.UMS.Shared.Models.Batch;
using Button = NORDABEX.UMS.FWK.UI.Button;
using Company = NORDABEX.UMS.Shared.Models.Company;
using DataGrid = NORDABEX.UMS.FWK.UI.DataGrid;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;

#endregion

namespace NORDABEX.UMS.Client.Common.Forms.Payments
{
    using Company = NORDABEX.UMS.Shared.Models.Company;

    public class BatchManagement : NordabexBaseSetupForm
    {
        #region Property Declaration

        /// <summary>
        /// Replaced more than once: ApplyGridStyle swaps in a table shaped by the grid style, and
        /// each search that reaches the server swaps in its result. Clearing it on a filter change
        /// empties the bound grid.
        /// </summary>
        private DataTable dtbBatchManagement = new DataTable();
        /// <summary>
        /// Read once in PreLoadData and sent as CompanyID in every search XML.
        /// </summary>
        private int intCompanyID;
        /// <summary>
        /// Together with the fields below, these back the output properties. SetBatchNo fills
        /// BatchNo, BatchID, Total, PayCount and BatchDate just before the form closes, so a caller
        /// reads them after the form has closed.
        /// </summary>
        private string strBatchNo = "";
        private string strBatchReference = "";
        private decimal decTotal;
        private int intBatchID;
        private int intPayCount;
        private DateTime dateBatch;
        /// <summary>
        /// Backs DisplayOnlyUserBatch. When true and the user is not an admin,
        /// PopulateOpenBatchGrid drops every row not assigned to the current user.
        /// </summary>
        private bool blnBatchForUser;
        /// <summary>
        /// True while the grid is being rebound, so grdOpenBatches_SelectedRowChanged ignores
        /// row-change events raised by binding. It starts true so nothing reacts before the first
        /// load.
        /// </summary>
        private bool blnGridLoading = true;
        private NordabexLblComboGrp lcgFilter;
        private Button.NordabexButtonBase btnSearch;
        private Button.NordabexButtonBase btnPaymentDetails;
        private Button.NordabexButtonBase btnSelect;
        private DataGrid.NordabexDataGridTbg grdOpenBatches;
        private NordabexLblDatePickerControl ldpBatchDate;
        private NordabexGroupBox grpOpenBatches;
        private Button.NordabexButtonBase btnCloseBatch;

        /// <summary>
        /// Set only by lcgFilter_ComboBoxSelectedIndexChanged. It decides whether
        /// PopulateOpenBatchGrid asks the server at all, and whether GetSearchXML sends a date or
        /// the For text.
        /// </summary>
        private BatchFilterType _selectedFilterType;
        private System.ComponentModel.IContainer components;

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgFor;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearch;


        #endregion

        #region Constructor

        public BatchManagement()
        {
            // InitializeComponent sets CancelButton to null, so both dialog buttons are assigned
            // after it. Enter then runs a search and Escape closes the form.
            this.InitializeComponent();
            this.AcceptButton = this.btnSearch;
            this.CancelButton = this.btnClose;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Each component in the container is disposed one by one before the base form disposes
            // itself.
            if (disposing)
            {
                if (this.components != null)
                {
                    foreach (System.ComponentModel.IComponent item in this.components.Components)
                    {
                        if (item != null)
                        {
                            item.Dispose();
                        }
                    }
                }
            }
            base.Dispose(disposing);
        }
        
        #endregion
        
        #region Properties

        /// <summary>
        /// Passes straight through to btnSelect.Visible, so a caller that hides it leaves the user
        /// no way to pick a batch and close with its values.
        /// </summary>
        public bool ShowSelectButton {
            get {
                return btnSelect.Visible;
            }
            set {
                btnSelect.Visible = value;
            }
        }

        /// <summary>
        /// When set, PrePopulateCombo drops the filter option whose value is "2", and the date is
        /// passed to the server with every batch search, next to the XML.
        /// </summary>
        public DateTime? BatchFilterDate { get; set; }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSearch = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpBatchDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpOpenBatches = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnCloseBatch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPaymentDetails = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnSelect = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdOpenBatches = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpSearch.SuspendLayout();
            this.grpOpenBatches.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(584, 345);
            this.btnClose.TabIndex = 100;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpSearch
            // 
            this.grpSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearch.Controls.Add(this.ldpBatchDate);
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.ltgFor);
            this.grpSearch.Controls.Add(this.lcgFilter);
            this.grpSearch.Location = new System.Drawing.Point(10, 10);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(649, 67);
            this.grpSearch.TabIndex = 1;
            this.grpSearch.TabStop = false;
            this.grpSearch.Tag = "grpSearchOption";
            this.grpSearch.Text = "Search";
            // 
            // ldpBatchDate
            // 
            this.ldpBatchDate.DatePickerValue = new DateTime(2004, 3, 16, 14, 35, 09, 491);
            this.ldpBatchDate.LabelText = "Batch date:";
            this.ldpBatchDate.Location = new System.Drawing.Point(298, 20);
            this.ldpBatchDate.Name = "ldpBatchDate";
            this.ldpBatchDate.Operator = (NORDABEX.UMS.FWK.UI.ValidationCompareOperator)216;
            this.ldpBatchDate.Size = new System.Drawing.Size(256, 36);
            this.ldpBatchDate.TabIndex = 25;
            this.ldpBatchDate.Tag = "ldpBatchDate";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(564, 34);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 30;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // ltgFor
            // 
            this.ltgFor.LabelText = "For:";
            this.ltgFor.Location = new System.Drawing.Point(298, 20);
            this.ltgFor.Name = "ltgFor";
            this.ltgFor.Size = new System.Drawing.Size(256, 36);
            this.ltgFor.TabIndex = 20;
            this.ltgFor.Tag = "ltgFor";
            this.ltgFor.TextBoxMaxLength = 25;
            this.ltgFor.TextBoxTabIndex = 1;
            this.ltgFor.Type = (StringValidationExpression)0;
            this.ltgFor.Visible = false;
            // 
            // lcgFilter
            // 
            this.lcgFilter.AddBlankRow = true;
            this.lcgFilter.ComboBoxCausesValidation = true;
            this.lcgFilter.ComboBoxDataSource = null;
            this.lcgFilter.ComboBoxDescriptionMember = "";
            this.lcgFilter.ComboBoxDisplayMember = "";
            this.lcgFilter.ComboBoxEnabled = true;
            this.lcgFilter.ComboBoxItemHeight = 13;
            this.lcgFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgFilter.ComboBoxMaxLength = 0;
            this.lcgFilter.ComboBoxSelectedIndex = -1;
            this.lcgFilter.ComboBoxSelectedItem = null;
            this.lcgFilter.ComboBoxSelectedText = "";
            this.lcgFilter.ComboBoxSelectedValue = null;
            this.lcgFilter.ComboBoxShowDescription = false;
            this.lcgFilter.ComboBoxSorted = false;
            this.lcgFilter.ComboBoxTabIndex = 1;
            this.lcgFilter.ComboBoxText = "";
            this.lcgFilter.ComboBoxValueMember = "";
            this.lcgFilter.ComboBoxWidth = 278;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelAlign = NordabexLblComboGrp.LabelAlignment.Vertical;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter:";
            this.lcgFilter.LabelWidth = 32;
            this.lcgFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.SelectedValue = null;
            this.lcgFilter.Size = new System.Drawing.Size(278, 37);
            this.lcgFilter.TabIndex = 0;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = false;
            this.lcgFilter.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgFilter_ComboBoxSelectedIndexChanged);
            // 
            // grpOpenBatches
            // 
            this.grpOpenBatches.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpOpenBatches.Controls.Add(this.btnCloseBatch);
            this.grpOpenBatches.Controls.Add(this.btnPaymentDetails);
            this.grpOpenBatches.Controls.Add(this.btnSelect);
            this.grpOpenBatches.Controls.Add(this.grdOpenBatches);
            this.grpOpenBatches.Location = new System.Drawing.Point(10, 87);
            this.grpOpenBatches.Name = "grpOpenBatches";
            this.grpOpenBatches.Size = new System.Drawing.Size(649, 243);
            this.grpOpenBatches.TabIndex = 40;
            this.grpOpenBatches.TabStop = false;
            this.grpOpenBatches.Tag = "grpOpenBatches";
            this.grpOpenBatches.Text = "Open batches";
            // 
            // btnCloseBatch
            // 
            this.btnCloseBatch.Enabled = false;
            this.btnCloseBatch.Location = new System.Drawing.Point(450, 210);
            this.btnCloseBatch.Name = "btnCloseBatch";
            this.btnCloseBatch.Size = new System.Drawing.Size(75, 23);
            this.btnCloseBatch.TabIndex = 71;
            this.btnCloseBatch.Tag = "btnCloseBatch";
            this.btnCloseBatch.Text = "Close Batch";
            this.btnCloseBatch.Click += new System.EventHandler(this.btnCloseBatch_Click);
            // 
            // btnPaymentDetails
            // 
            this.btnPaymentDetails.Enabled = false;
            this.btnPaymentDetails.Location = new System.Drawing.Point(10, 210);
            this.btnPaymentDetails.Name = "btnPaymentDetails";
            this.btnPaymentDetails.Size = new System.Drawing.Size(90, 23);
            this.btnPaymentDetails.TabIndex = 70;
            this.btnPaymentDetails.Tag = "btnPaymentDetails";
            this.btnPaymentDetails.Text = "Payment Details";
            this.btnPaymentDetails.Click += new System.EventHandler(this.btnPaymentDetails_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(369, 210);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 60;
            this.btnSelect.Tag = "btnSelect";
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // grdOpenBatches
            // 
            this.grdOpenBatches.AddBtnTag = (System.Object)"NordabexAddBtn";
            this.grdOpenBatches.AddBtnText = "";
            this.grdOpenBatches.AllowNavigation = true;
            this.grdOpenBatches.DataMember = "";
            this.grdOpenBatches.DataSource = null;
            this.grdOpenBatches.DeleteBtnTag = (System.Object)"NordabexDeleteBtn";
            this.grdOpenBatches.DeleteBtnText = "";
            this.grdOpenBatches.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdOpenBatches.DeleteTitleID = 72;
            this.grdOpenBatches.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdOpenBatches.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdOpenBatches.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdOpenBatches.EditBtnTag = (System.Object)"NordabexEditBtn";
            this.grdOpenBatches.EditBtnText = "";
            this.grdOpenBatches.EnableAddBtn = true;
            this.grdOpenBatches.EnableDeleteBtn = true;
            this.grdOpenBatches.EnableEditBtn = true;
            this.grdOpenBatches.EnableMultipleSelection = true;
            this.grdOpenBatches.FlatMode = false;
            this.grdOpenBatches.FormId = 0;
            this.grdOpenBatches.GridSize = new System.Drawing.Size(629, 180);
            this.grdOpenBatches.HeaderKey = null;
            this.grdOpenBatches.HeaderTextID = 0;
            this.grdOpenBatches.IsColumnResized = false;
            this.grdOpenBatches.Location = new System.Drawing.Point(10, 20);
            this.grdOpenBatches.MessageID = 132;
            this.grdOpenBatches.Name = "grdOpenBatches";
            this.grdOpenBatches.Position = -1;
            this.grdOpenBatches.PrimaryKey = "BatchID";
            this.grdOpenBatches.ReadOnly = true;
            this.grdOpenBatches.SelectionMode = (GridSelectionMode)0;
            this.grdOpenBatches.Size = new System.Drawing.Size(629, 213);
            this.grdOpenBatches.TabIndex = 50;
            this.grdOpenBatches.TableName = "Batch";
            this.grdOpenBatches.Tag = "grdOpenBatches";
            this.grdOpenBatches.TriBtnLocation = new System.Drawing.Point(390, 190);
            this.grdOpenBatches.TriButtonAlignment = (ButtonAlignment)0;
            this.grdOpenBatches.WillNotifyStateChange = false;
            this.grdOpenBatches.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdOpenBatches_DeleteClick);
            this.grdOpenBatches.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdOpenBatches_EditClick);
            this.grdOpenBatches.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdOpenBatches_AddClick);
            this.grdOpenBatches.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdOpenBatches_SelectedRowChanged);
            // 
            // BatchManagement
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(669, 375);
            this.Controls.Add(this.grpOpenBatches);
            this.Controls.Add(this.grpSearch);
            this.Cursor = Cursors.Default;
            this.Name = "BatchManagement";
            this.Tag = "BatchManagement";
            this.Text = "Batch Management";
            this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.OnPermissionChange);
            this.Controls.SetChildIndex(this.grpSearch, 0);
            this.Controls.SetChildIndex(this.grpOpenBatches, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.grpSearch.ResumeLayout(false);
            this.grpOpenBatches.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties

        public string BatchNo
        {
            get
            {
                return strBatchNo;
            }
            set
            {
                strBatchNo = value;
            }
        }

        public string BatchReference
        {
            get
            {
                return strBatchReference;
            }
            set
            {
                strBatchReference = value;
            }
        }

        public decimal Total
        {
            get
            {
                return decTotal;
            }
            set
            {
                decTotal = value;
            }
        }

        public int BatchID
        {
            get
            {
                return intBatchID;
            }
            set
            {
                intBatchID = value;
            }
        }

        public int PayCount
        {
            get
            {
                return intPayCount;
            }
            set
            {
                intPayCount = value;
            }
        }

        public DateTime BatchDate
        {
            get
            {
                return dateBatch;
            }
            set
            {
                dateBatch = value;
            }
        }

        /// <summary>
        /// Filters the grid only on the client. The flag itself is not part of the search XML.
        /// </summary>
        public bool DisplayOnlyUserBatch
        {
            get
            {
                return blnBatchForUser;
            }
            set
            {
                blnBatchForUser = value;
            }
        }

        #endregion
    
        /// <summary>
        /// Returns true once the filter list, the grid schema and the first load are in place. A
        /// FacadeException shows its own message, any other exception shows the CustomMessage text,
        /// and both make it return false.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                intCompanyID = NORDABEX.UMS.FWK.UI.AccessManager.CompanyID;

                // The filter options must exist before the grid is styled and a filter is picked.
                PrePopulateCombo();

                // Populate grid with initial structure
                dtbBatchManagement.TableName = "BatchManagement";
                // Must run before PopulateOpenBatchGrid so that a table style mapped to
                // "BatchManagement" is registered on the grid.
                ApplyGridStyle();

                // Index 1 is selected, not 0, since lcgFilter has AddBlankRow set.
                // PopulateOpenBatchGrid then uses whatever _selectedFilterType
                // lcgFilter_ComboBoxSelectedIndexChanged has stored.
                if (lcgFilter.ComboBoxItems.Count > 0)
                {
                    lcgFilter.ComboBoxSelectedIndex = 1;
                    PopulateOpenBatchGrid();
                }

                // Select is offered only when rows exist and the form has no MDI parent.
                if (dtbBatchManagement.Rows.Count > 0 && MdiParent == null)
                {
                    btnSelect.Enabled = true;
                }
                else
                {
                    btnSelect.Enabled = false;
                }

                return true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            return false;
        }

        /// <summary>
        /// Fetches the filter options from the remote IPaymentsUtils service and binds them to
        /// lcgFilter by CONST_NAME and CONST_VAL. Those values are what
        /// lcgFilter_ComboBoxSelectedIndexChanged later parses into a BatchFilterType.
        /// </summary>
        private void PrePopulateCombo()
        {
            var dtbFilter =
                RemoteObjects.Invoke(new
                    Func<NORDABEX.UMS.Interfaces.IPaymentsUtils, DataTable>(r =>
                        r.ListBatchFilter()));
            
            if (this.BatchFilterDate.HasValue)
            {
                // CONST_VAL is compared as a string, so only an exact "2" is removed. The
                // null-conditional operators leave dtbFilter null if the service returned none.
                dtbFilter = (DataTable)dtbFilter?.AsEnumerable().Where(row => !row.Field<string>("CONST_VAL").Equals(2.ToString()))?.CopyToDataTable();
            }

            this.lcgFilter.Bind(dtbFilter, "CONST_NAME", "CONST_VAL");
        }

        /// <summary>
        /// Defines the grid's visible and hidden columns, then derives the bound table from that
        /// definition, so the table's columns come from the mapping names given here.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle tblGridTable = new DataGridTableStyle();
            tblGridTable.RowHeadersVisible = false;
            // A DataGrid table style applies to the table whose TableName equals MappingName.
            // PreLoadData names the table "BatchManagement" just before this runs, and
            // PopulateOpenBatchGrid restores that name after each fetch.
            tblGridTable.MappingName = dtbBatchManagement.TableName;

            // Width 0 keeps CompanyID, IsOpen, UserAltered and BatchID in the table without
            // showing them. BatchID is still the grid's PrimaryKey and is read by every row
            // action.
            DataGridColumnStyle colColumn1 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colColumn1.MappingName = "CompanyID";
            colColumn1.Width = 0;
            tblGridTable.GridColumnStyles.Add(colColumn1);
            
            DataGridColumnStyle colColumn2 = new System.Windows.Forms.DataGridBoolColumn();
            colColumn2.MappingName = "IsOpen";
            colColumn2.Width = 0;
            tblGridTable.GridColumnStyles.Add(colColumn2);

            DataGridColumnStyle colColumn3 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colColumn3.MappingName = "UserAltered";
            colColumn3.Width = 0;
            tblGridTable.GridColumnStyles.Add(colColumn3);

            DataGridColumnStyle colColumn4 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colColumn4.MappingName = "BatchID";
            colColumn4.HeaderText = "BatchID";
            colColumn4.Width = 0;
            tblGridTable.GridColumnStyles.Add(colColumn4);

            DataGridColumnStyle colColumn5 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colColumn5.MappingName = "UserID";
            colColumn5.HeaderText = "Assigned User";
            colColumn5.Width = 125;
            tblGridTable.GridColumnStyles.Add(colColumn5);

            DataGridColumnStyle colColumn6 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colColumn6.MappingName = "Batch";
            colColumn6.HeaderText = "Batch No.";
            colColumn6.Width = 125;
            tblGridTable.GridColumnStyles.Add(colColumn6);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn colColumn7 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            colColumn7.MappingName = "BatchDate";
            colColumn7.HeaderText = "Date";
            colColumn7.Width = 75;
            tblGridTable.GridColumnStyles.Add(colColumn7);

            DataGridColumnStyle colColumn8 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colColumn8.MappingName = "Reference";
            colColumn8.HeaderText = "Reference";
            colColumn8.Width = 125;
            // Reference may be DBNull, and it is then shown blank instead of as the grid's default
            // null text.
            colColumn8.NullText = string.Empty;
            tblGridTable.GridColumnStyles.Add(colColumn8);
            
            DataGridColumnStyle colColumn9 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colColumn9.MappingName = "PayCount";
            colColumn9.HeaderText = "Payment";
            colColumn9.Width = 75;
            tblGridTable.GridColumnStyles.Add(colColumn9);

            DataGridColumnStyle colColumn10 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            colColumn10.MappingName = "Total";
            colColumn10.HeaderText = "Total";
            colColumn10.Width = 100;
            tblGridTable.GridColumnStyles.Add(colColumn10);

            grdOpenBatches.TableStyles.Add(tblGridTable); //imperative to ADD the defined gridstyle to the grid FIRST!

            // Replaces the field's table with the one built from the style.
            dtbBatchManagement = grdOpenBatches.BuildDataSourceFromGridStyle(tblGridTable);


            // ReceiptOptionsID is added with default 2 only if the built table lacks it. That
            // value matches the ReceiptOptionsID that grdOpenBatches_AddClick gives new batches.
            if (!dtbBatchManagement.Columns.Contains("ReceiptOptionsID"))
            {
                DataColumn dc = new DataColumn("ReceiptOptionsID", typeof(int));
                dc.DefaultValue = 2;
                dtbBatchManagement.Columns.Add(dc);
                dtbBatchManagement.AcceptChanges();
            }
        }

        /// <summary>
        /// Reloads the grid for the current filter and resets the button states. Under the All
        /// filter it skips the server and rebinds whatever the table already holds, which the
        /// filter change has cleared. A fetch error is shown, and the method carries on with
        /// whatever table the field then holds.
        /// </summary>
        private void PopulateOpenBatchGrid()
        {
            // Payment Details stays off until grdOpenBatches_SelectedRowChanged re-enables it
            // after loading.
            btnPaymentDetails.Enabled = false;

            blnGridLoading = true;

            if (this._selectedFilterType != BatchFilterType.All)
            {
                try
                {
                    //call the database to get new data
                    string strSearch = GetSearchXML();

                    // BatchFilterDate goes with the XML and may be null.
                    dtbBatchManagement =
                        RemoteObjects.Invoke(new
                            Func<NORDABEX.UMS.Interfaces.IPayment, DataTable>(r =>
                                r.ListBatches(strSearch, this.BatchFilterDate)));
                    
                    //Set the DataTable's primary key to our autonumber column
                    DataColumn column = dtbBatchManagement.Columns["BatchID"];

                    // BatchID becomes an auto-increment primary key, so rows can be looked up by
                    // it and any row added locally is numbered 1, 2, 3 and on.
                    column.DefaultValue   = DBNull.Value;
                    column.DataType       = typeof(int);
                    column.AutoIncrement  = true;
                    column.AutoIncrementSeed = 1;
                    column.AutoIncrementStep = 1;
                    dtbBatchManagement.PrimaryKey = new DataColumn[1] { column  };

                    // add the column style and this will effectively loads data into the table to be bound with the grid object
                    AddToDataSource(dtbBatchManagement);
                }

                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            // The table style from ApplyGridStyle maps by this name, so a table returned under
            // another name would show without the styled columns.
            dtbBatchManagement.TableName = "BatchManagement";

            // From the DataTable, remove the rows containing the Batch assigned to other Users
            if (DisplayOnlyUserBatch && !AccessManager.IsAdmin)
            {
                // Rows are copied to an array first, because removing from DataTable.Rows while
                // enumerating it directly throws.
                var rows = dtbBatchManagement.Rows.Cast<DataRow>().ToArray();
                
                foreach (var row in rows)
                {
                    // UserAssignedID holds a comma-separated list of user numbers, which
                    // IsAssignedBatch parses.
                    string assignedUsers = row.GetValue<string>("UserAssignedID");

                    if (!IsAssignedBatch(assignedUsers, AccessManager.UserIDNo))
                    {
                        dtbBatchManagement.Rows.Remove(row);
                        dtbBatchManagement.AcceptChanges();
                    }
                }
            }

            //set the grid data to the re-populated table's source
            grdOpenBatches.DataSource = dtbBatchManagement;
            // Binding is done, so row changes count again. The explicit call below sets the
            // buttons for the current row, since the events raised during binding were ignored.
            blnGridLoading = false;

            if (dtbBatchManagement.Rows.Count == 0)
            {
                btnCloseBatch.Enabled = false;
            }
            else
            {
                grdOpenBatches_SelectedRowChanged();
            }

            if (dtbBatchManagement.Rows.Count > 0 && MdiParent == null)
            {
                btnSelect.Enabled = true;
            }
            else
            {
                btnSelect.Enabled = false;
            }
        }

        /// <summary>
        /// Returns true only when the list contains UserIDNo as a whole number. For "3,12,,7" and
        /// user 12, the empty entry is dropped, "12" parses and matches. For user 1 nothing
        /// matches. Null, empty and non-numeric entries never match.
        /// </summary>
        private bool IsAssignedBatch(string AssignedUsers, int UserIDNo)
        {
            if (string.IsNullOrEmpty(AssignedUsers))
            {
                return false;
            }

            var arr = AssignedUsers.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var item in arr)
            {
                if (int.TryParse(item, out int userId) && userId == UserIDNo)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the criteria string for ListBatches: a SearchBatch root with FilterBy,
        /// FilterText, CompanyID and UserIDNo children, in that order. InnerText escapes XML
        /// characters by itself; the quote doubling is a separate step applied only to the For
        /// text.
        /// </summary>
        private string GetSearchXML()
        {
            //init the xml
            XmlDocument xmlSearch = new XmlDocument();
            xmlSearch.LoadXml("<SearchBatch></SearchBatch>");

            //pull root element
            XmlElement elemRoot = xmlSearch.DocumentElement;

            //add filter
            XmlElement elemFilter = (XmlElement)xmlSearch.CreateNode(XmlNodeType.Element, "FilterBy", null);
            // FilterBy carries the raw combo value, not the parsed enum.
            elemFilter.InnerText = lcgFilter.ComboBoxSelectedValue.ToString();
            elemRoot.AppendChild(elemFilter);

            //get the search value
            string strFilterText = "";
            // ToShortDateString follows the current culture, so the date text's format depends on
            // the client's regional settings.
            if (_selectedFilterType == BatchFilterType.BatchDate)
            {
                //search on the batch date
                strFilterText = ldpBatchDate.DatePickerValue.ToShortDateString();
            }
            else
            {
                // For example, O'Brien is sent as O''Brien.
                strFilterText = ltgFor.TextBoxText;
                //replace single quot wiith two quotes in case names like o'brien
                strFilterText = strFilterText.Replace("'", "''");
            }

            elemFilter = (XmlElement)xmlSearch.CreateNode(XmlNodeType.Element, "FilterText", null);
            elemFilter.InnerText = strFilterText;
            elemRoot.AppendChild(elemFilter);

            //add companyid
            elemFilter = (XmlElement)xmlSearch.CreateNode(XmlNodeType.Element, "CompanyID", null);
            elemFilter.InnerText = intCompanyID.ToString();
            elemRoot.AppendChild(elemFilter);

            //add the userIDNo
            elemFilter = (XmlElement)xmlSearch.CreateNode(XmlNodeType.Element, "UserIDNo", null);
            elemFilter.InnerText = AccessManager.UserIDNo.ToString();
            elemRoot.AppendChild(elemFilter);


            return xmlSearch.OuterXml;
        }

        /// <summary>
        /// Resets the search area on every filter change: it parses the new value, empties the
        /// grid, disables the row buttons, then shows either the date picker or the For box.
        /// Enum.TryParse accepts a member name or a number. A null value from the blank entry, or
        /// anything else that will not parse, becomes the enum's zero value.
        /// </summary>
        private void lcgFilter_ComboBoxSelectedIndexChanged()
        {
            BatchFilterType selectedFilterType;
            _selectedFilterType = Enum.TryParse(lcgFilter.ComboBoxSelectedValue?.ToString(), out selectedFilterType) ? selectedFilterType : 0;

            // Clearing the bound table empties the grid at once, so results from the previous
            // filter cannot be selected.
            dtbBatchManagement.Clear();
            btnSelect.Enabled = false;
            btnPaymentDetails.Enabled = false;
            btnCloseBatch.Enabled = false;

            if (_selectedFilterType == BatchFilterType.BatchDate)
            {
                ltgFor.TextBoxText = "";
                ltgFor.Visible = false;
                ldpBatchDate.Visible = true;
                btnSearch.Enabled = true;
                // The date is reset to today on every switch to the date filter.
                ldpBatchDate.DatePickerValue = DateTime.Today;
            }
            else
            {
                ltgFor.TextBoxText = "";
                ltgFor.Visible = true;
                ldpBatchDate.Visible = false;
                // All takes no search text. Search is disabled for it, and PopulateOpenBatchGrid
                // skips the server for it.
                if (_selectedFilterType == BatchFilterType.All)
                {
                    //clear and empty the text box and make it disabled as this is no need for the value to be entered
                    ltgFor.TextBoxEnabled = false;
                    btnSearch.Enabled = false;
                    //clear the grid
                    dtbBatchManagement.Clear();
                }
                else
                {
                    ltgFor.TextBoxEnabled = true;
                    btnSearch.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Creates a new open batch for the current company and user, dated today, with
        /// ReceiptOptionsID 2. It then lets the user edit it in EditBatchWindow and reloads the
        /// grid only when that window reports success; this method makes no save call itself.
        /// </summary>
        private void grdOpenBatches_AddClick()
        {
            try
            {
                var newModel = new Batch
                {
                    Company = new Company { CompanyID = AccessManager.CompanyID },
                    UserAltered = new User { UserIDNo = AccessManager.UserIDNo },
                    IsOpen = true,
                    BatchDate = DateTime.Today,
                    ReceiptOptions = new ReceiptOptions { ReceiptOptionsID = 2 }
                };
                var newViewModel = new BatchViewModel(newModel);

                if (this.EditBatchCore(newViewModel))
                {
                    this.PopulateOpenBatchGrid();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, CustomMessage.Get(fex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads a fresh Batch from the server by the selected row's BatchID instead of reading the
        /// grid row, so the editor works on current data. With no selection, or no model returned,
        /// it quietly does nothing.
        /// </summary>
        private void grdOpenBatches_EditClick()
        {
            try
            {
                var EditRow = grdOpenBatches.GetEditDataRow();
                if (EditRow == null)
                    return;
                
                var model = RemoteObjects.Invoke(new
                    Func<NORDABEX.UMS.Interfaces.IPayment, Batch>(r => r.FetchBatchModel((int)EditRow["BatchID"])));

                if (model == null)
                    return;
                 
                var viewModel = new BatchViewModel(model);
                
                if (this.EditBatchCore(viewModel))
                {
                    this.PopulateOpenBatchGrid();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, CustomMessage.Get(fex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows EditBatchWindow modally over this form and returns true only when ShowDialog
        /// returns true; false and null both count as cancelled. The editor view model and the
        /// window are disposed on exit, and OwnerForm is cleared in finally even if showing throws.
        /// </summary>
        private bool EditBatchCore(BatchViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            viewModel.IsDataAnnotationValidationEnabled = false;

            using (var detailsVM = new EditBatchViewModel())
            {
                detailsVM.ActiveBatch = viewModel;
                detailsVM.Initialize();

                using (var window = new EditBatchWindow())
                {
                    try
                    {
                        window.OwnerForm = this;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        window.ViewModel = detailsVM;

                        return window.ShowDialog() == true;
                    }
                    finally
                    {
                        window.OwnerForm = null;
                    }
                }
            }
        }

        /// <summary>
        /// Both visible inputs lead to the same reload. GetSearchXML picks the date or the text
        /// from _selectedFilterType, not from which control is visible.
        /// </summary>
        private void btnSearch_Click(System.Object sender, System.EventArgs e)
        {
            blnGridLoading = true;

            if (ltgFor.Visible)
            {
                PopulateOpenBatchGrid();
            }
            else
            {
                PopulateOpenBatchGrid();
            }
        }

        /// <summary>
        /// The form closes only when SetBatchNo accepted the row, so a rejected date leaves it
        /// open.
        /// </summary>
        private void btnSelect_Click(System.Object sender, System.EventArgs e)
        {
            if(SetBatchNo())
                Close();
        }

        /// <summary>
        /// Checks the selected row's BatchDate against the company's posting date range and, if it
        /// passes, copies the row's values into the public properties. Returns false when no row is
        /// selected or the date is out of range.
        /// </summary>
        private bool SetBatchNo()
        {
            DataRow EditRow = grdOpenBatches.GetEditDataRow();

            if (EditRow == null)
                return false;

            #region Company Date Range Validation

            DateTime selectedBatchDate = Convert.ToDateTime(EditRow["BatchDate"]);

            var dataTable = RemoteObjects.Invoke(new
                Func<NORDABEX.UMS.Interfaces.IProcessUtils, DataTable>(r => r.GetCompanyPostDateRange(CompanyOptions.Instance.CompanyID)));

            // The check is skipped when no range row comes back. The range is fetched for
            // CompanyOptions.Instance.CompanyID, not for intCompanyID. Both bounds are inclusive:
            // for a range from day 10 to day 20, a batch on day 20 passes, and one on day 21 is
            // rejected with both bounds shown in the message.
            if (dataTable.Rows.Count > 0)
            {
                DateTime DateRangeInitial   = Convert.ToDateTime(dataTable.Rows[0]["DateRangeInitial"]);
                DateTime DateRangeFinal     = Convert.ToDateTime(dataTable.Rows[0]["DateRangeFinal"]);

                if (selectedBatchDate < DateRangeInitial || selectedBatchDate > DateRangeFinal)
                {
                    string message = Globalization.GetMessage(ClientExceptionName.BatchDateInvalidEntryWithRange.ToString());
                    
                    MessageBox.Show(this, 
                        CustomMessage.Get(message, new string[] {DateRangeInitial.ToShortDateString(), DateRangeFinal.ToShortDateString()}), 
                        Text, 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                
                    return false;
                }
            }
            #endregion

            // Total, PayCount and the ids go through Convert, which throws on DBNull, so the
            // chosen row must hold values in those columns.
            BatchNo         = EditRow["Batch"].ToString();
            BatchID         = Convert.ToInt32(EditRow["BatchID"]);
            Total           = Convert.ToDecimal(EditRow["Total"]);
            PayCount        = Convert.ToInt32(EditRow["PayCount"]);

            
            BatchDate       = Convert.ToDateTime(EditRow["BatchDate"]);

            return true;
        }

        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the payments of the selected batch in a modal window, then reloads the grid so the
        /// list is re-read after the window closes. With no selected row it does nothing.
        /// </summary>
        private void btnPaymentDetails_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                var grdRows = this.grdOpenBatches.EditRow();
                if (grdRows == null || grdRows.Rows.Count == 0)
                    return;

                // display associated payment for a batch
                using (var vm = new BatchPaymentDetailsViewModel(null))
                {
                    // Only the first row of EditRow is used, even though the grid allows multiple
                    // selection.
                    vm.BatchID = (int)grdRows.Rows[0]["BatchID"];
                    vm.Refresh();

                    using (var window = new BatchPaymentDetailsWindow())
                    {
                        window.OwnerForm = this;

                        try
                        {
                            window.ViewModel = vm;
                            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                            window.ShowDialog();
                        }
                        finally
                        {
                            window.OwnerForm = null;
                        }
                    }
                }

                this.PopulateOpenBatchGrid();
            }

            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enables Payment Details and Close Batch from the selected row's IsPaymentsAssociated and
        /// IsBatchOpen values, which come from the server table and are not among the styled
        /// columns. The method does nothing while loading, with no bound rows, or with no current
        /// position.
        /// </summary>
        private void grdOpenBatches_SelectedRowChanged()
        {
            if (!blnGridLoading && grdOpenBatches.DataSource != null && 
                ((DataTable)grdOpenBatches.DataSource).Rows.Count > 0 && grdOpenBatches.Position > -1)
            {
                if ((int)grdOpenBatches.EditRow().Rows[0]["IsPaymentsAssociated"] == 1)
                {
                    btnPaymentDetails.Enabled = true;
                    //'1' is value if it is already open
                    if ((int)grdOpenBatches.EditRow().Rows[0]["IsBatchOpen"] == 1)
                    {
                        btnCloseBatch.Enabled = false;
                    }
                    else
                    {

                        // Close Batch needs the permission level for 164 to be above 1; otherwise
                        // the button keeps its current state.
                        if (NORDABEX.UMS.FWK.UI.AccessManager.GetPermission(164) > 1)
                        {
                            btnCloseBatch.Enabled = true;
                        }
                    }
                }
                else
                {
                    btnPaymentDetails.Enabled = false;
                    btnCloseBatch.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Sends the grid's delete XML to DeleteBatch2. Any rows returned are listed by their first
        /// column, separated by spaces, after the BatchNoMessage text. The grid is reloaded on
        /// success and after every failure, so it matches the server.
        /// </summary>
        private void grdOpenBatches_DeleteClick()
        {
            try
            {
                //get the xml
                string strDeleteXML = grdOpenBatches.GetDeleteXML();

                // No. of table on dataset that is subjected to referential integrity
                var dataSet = RemoteObjects.Invoke(new
                    Func<NORDABEX.UMS.Interfaces.IPayment, DataTable>(r => r.DeleteBatch2(strDeleteXML)));

                string strBatches = "";
                if (dataSet.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSet.Rows)
                    {
                        strBatches += Convert.ToString(dr[0]) + " ";
                    }

                    MessageBox.Show(this,
                        Globalization.GetMessage(ClientExceptionName.BatchNoMessage) + strBatches,
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                //refresh the grid
                this.PopulateOpenBatchGrid();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.PopulateOpenBatchGrid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.PopulateOpenBatchGrid();
            }
        }

        /// <summary>
        /// Asks for confirmation, then closes the selected batch by sending its BatchID, its
        /// Version_No bytes as RowVersion, and IsOpen false. The grid is reloaded afterwards, and
        /// also after an error.
        /// </summary>
        private void btnCloseBatch_Click(object sender, System.EventArgs e)
        {
            DataRow EditRow = grdOpenBatches.GetEditDataRow();

            if (EditRow == null)
                return;

            try
            {
                if (DialogResult.Yes == MessageBox.Show(this,
                    Globalization.GetMessage(ClientExceptionName.CLOSE_BATCH), Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    var oBatch = new Batch();
                    oBatch.BatchID = (int)EditRow["BatchID"];
                    // Version_No must hold a byte array; DBNull there makes the cast throw, which
                    // lands in the general catch.
                    oBatch.RowVersion = (byte[])EditRow["Version_No"];
                    oBatch.IsOpen = false;
                    RemoteObjects.Invoke(new Action<NORDABEX.UMS.Interfaces.IPayment>(r => r.CloseBatch(oBatch)));
                    PopulateOpenBatchGrid(); //refresh the grid
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                PopulateOpenBatchGrid(); //refresh the grid
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                PopulateOpenBatchGrid(); //refresh the grid
            }
        }

        /// <summary>
        /// Only the switch to View disables Close Batch. No mode here re-enables it; that is left
        /// to grdOpenBatches_SelectedRowChanged.
        /// </summary>
        private void OnPermissionChange(FormMode enmMode)
        {
            //disable function which form mode is view only
            if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.View)
            {
                btnCloseBatch.Enabled = false;
            }
        }

        /// <summary>
        /// PerformClick raises Click only when the button can be selected, so under the All filter,
        /// where Search is disabled, the direct call below still reloads. Otherwise the grid is
        /// loaded twice.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == this.grdOpenBatches)
            {
                btnSearch.PerformClick();
                PopulateOpenBatchGrid();
            }
        }
    }
}
