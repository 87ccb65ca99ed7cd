/*
 * Shows the service orders of the current customer location in a grid, filtered by a status combo,
 * with Add, Edit and Complete buttons. OnPreLoad binds a fixed status list and registers the
 * grid's table style. LoadCustomerDataCore then calls LoadData, which fetches a table remotely and
 * passes it to ApplyFilter. ApplyFilter sets the row filter, binds the view and recomputes which
 * buttons are enabled. The fetched table in dtbServiceOrders is the state these methods share, and
 * every successful add, edit or complete reloads it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Controllers.ServiceOrders;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    /// <summary>
    /// Customer panel tab listing the service orders of the account at its location (or, with
    /// "view all", every service order of the location), filtered by status, with buttons to add,
    /// edit and complete a service order.
    /// </summary>
    public class ServiceOrderControl : ControlPanelUserControlBase
    {
        #region Controls

        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdServiceOrders;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgServiceOrderStatus;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkViewAll;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnAdd;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnEdit;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnComplete;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _mainPanel;
        private DataTable dtbServiceOrders;

        #endregion

        #region Constants

        // ServiceOrderStatusID values: 1 open, 2 closed; 0 in the filter means all.
        private const int StatusAll = 0;
        private const int StatusOpen = 1;

        #endregion

        #region Constructors

        public ServiceOrderControl() : base()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// These read-only views of the filter controls let other code in the assembly inspect the
        /// current filter.
        /// </summary>
        internal bool IsViewAllChecked
        {
            get { return chkViewAll.Checked; }
        }

        internal bool IsViewAllEnabled
        {
            get { return chkViewAll.Enabled; }
        }

        internal object ServiceOrderStatusSelectedValue
        {
            get { return lcgServiceOrderStatus.ComboBoxSelectedValue; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The combo and the view-all checkbox are switched together, so neither filter can change
        /// while the other is locked.
        /// </summary>
        internal void SetServiceOrderStatusEnabled(bool isEnabled)
        {
            lcgServiceOrderStatus.ComboBoxEnabled = isEnabled;
            chkViewAll.Enabled = isEnabled;
        }

        internal void SetServiceOrderGridEnabled(bool isEnabled)
        {
            grdServiceOrders.Enabled = isEnabled;
            // Add also needs a location, because a new order is created for CustomerID and
            // LocationID. For example, LocationID 0 keeps Add disabled even when the grid is
            // enabled.
            btnAdd.Enabled = isEnabled && LocationID > 0;
            CompleteCanExecuteChanged();
        }

        /// <summary>
        /// Edit and complete need a selected service order; complete needs an open one.
        /// </summary>
        internal void CompleteCanExecuteChanged()
        {
            // This is 0 when nothing valid is selected, and that disables both buttons.
            var ServiceOrderID = GetSelectedServiceOrderID();
            btnEdit.Enabled = grdServiceOrders.Enabled && ServiceOrderID > 0;
            btnComplete.Enabled = grdServiceOrders.Enabled && ServiceOrderID > 0 && GetSelectedStatusID() == StatusOpen;
        }

        internal override void OnPreLoad()
        {
            base.OnPreLoad();
            // The status list is built locally. ID 0 stands for All, which ApplyFilter treats as
            // no filter.
            var Statuses = new DataTable("ServiceOrderStatus");
            Statuses.Columns.Add("ServiceOrderStatusID", typeof(int));
            Statuses.Columns.Add("ServiceOrderStatus", typeof(string));
            Statuses.Rows.Add(StatusAll, "All");
            Statuses.Rows.Add(StatusOpen, "Open");
            Statuses.Rows.Add(2, "Closed");
            lcgServiceOrderStatus.Bind(Statuses, "ServiceOrderStatus", "ServiceOrderStatusID");
            // Open is preselected, so the first load shows only open orders. If this raises the
            // change event, ApplyFilter returns early because no table is loaded yet.
            lcgServiceOrderStatus.ComboBoxSelectedValue = StatusOpen;
            ApplyGridStyle();
        }

        protected override void LoadCustomerDataCore()
        {
            base.LoadCustomerDataCore();
            LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A change of grid cell refreshes the buttons, and a double-click acts as Edit. A change
        /// of status refilters the loaded table, while toggling view-all fetches it again.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdServiceOrders = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.lcgServiceOrderStatus = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkViewAll = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this.btnAdd = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnEdit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnComplete = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.grdServiceOrders)).BeginInit();
            // 
            // grdServiceOrders
            // 
            this.grdServiceOrders.DataMember = "";
            this.grdServiceOrders.EnableMultipleSelection = false;
            this.grdServiceOrders.Name = "grdServiceOrders";
            this.grdServiceOrders.ParentElement = null;
            this.grdServiceOrders.TabIndex = 30;
            this.grdServiceOrders.HeaderKey = "CustomerControlPanel.ServiceOrderControl";
            this.grdServiceOrders.Dock = DockStyle.Fill;
            this.grdServiceOrders.AutoSizeColumnWidth = true;
            this.grdServiceOrders.CurrentCellChanged += (s, e) => CompleteCanExecuteChanged();
            this.grdServiceOrders.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            // 
            // lcgServiceOrderStatus
            // 
            this.lcgServiceOrderStatus.AddBlankRow = false;
            this.lcgServiceOrderStatus.ComboBoxCausesValidation = false;
            this.lcgServiceOrderStatus.ComboBoxEnabled = true;
            this.lcgServiceOrderStatus.ComboBoxSelectedIndex = -1;
            this.lcgServiceOrderStatus.ComboBoxWidth = 120;
            this.lcgServiceOrderStatus.IsRequired = false;
            this.lcgServiceOrderStatus.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgServiceOrderStatus.LabelText = "Status:";
            this.lcgServiceOrderStatus.LabelWidth = 46;
            this.lcgServiceOrderStatus.Name = "lcgServiceOrderStatus";
            this.lcgServiceOrderStatus.TabIndex = 10;
            this.lcgServiceOrderStatus.Tag = "lcgServiceOrderStatus";
            this.lcgServiceOrderStatus.ViewEnabled = true;
            this.lcgServiceOrderStatus.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.ApplyFilter);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(this.lcgServiceOrderStatus, nameof(this.lcgServiceOrderStatus));
            // 
            // chkViewAll
            // 
            this.chkViewAll.Name = "chkViewAll";
            this.chkViewAll.TabIndex = 11;
            this.chkViewAll.Tag = "chkViewAll";
            this.chkViewAll.Text = "View all for location";
            this.chkViewAll.AutoSize = true;
            this.chkViewAll.CheckedChanged += (s, e) => LoadData();
            // 
            // btnAdd, btnEdit, btnComplete
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ParentElement = null;
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Tag = "btnAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.AutoSize = true;
            this.btnAdd.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ParentElement = null;
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Tag = "btnEdit";
            this.btnEdit.Text = "Edit";
            this.btnEdit.AutoSize = true;
            this.btnEdit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.ParentElement = null;
            this.btnComplete.TabIndex = 3;
            this.btnComplete.Tag = "btnComplete";
            this.btnComplete.Text = "Complete";
            this.btnComplete.AutoSize = true;
            this.btnComplete.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);

            var Buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, FlowDirection = FlowDirection.LeftToRight };
            Buttons.Controls.AddRange(new Control[] { chkViewAll, btnAdd, btnEdit, btnComplete });
            this._mainPanel = ACPResizeUtils.CreateInputAndContentPanel(ACPResizeUtils.AddLabeledInputAndControl(lcgServiceOrderStatus, Buttons, 30f), grdServiceOrders, nameof(ServiceOrderControl));
            this.Controls.Add(this._mainPanel);
            // 
            // ServiceOrderControl
            // 
            this.Name = "ServiceOrderControl";
            ((System.ComponentModel.ISupportInitialize)(this.grdServiceOrders)).EndInit();
            this.ResumeLayout(false);
        }

        private void ApplyGridStyle()
        {
            // The guard stops a second style with the same mapping name from being added when
            // OnPreLoad runs again.
            if (grdServiceOrders.TableStyles.Contains("ServiceOrders"))
                return;

            // MappingName must equal the TableName that LoadData gives the fetched table, so the
            // grid picks this style for the bound view.
            var tableStyle = new DataGridTableStyle { RowHeadersVisible = false, MappingName = "ServiceOrders" };

            // Width 0 hides the ID and status columns. Their values are still read from the
            // DataView row in GetSelectedValue.
            var cID = new DataGridIntegerColumn { MappingName = "ServiceOrderID", Width = 0 };
            tableStyle.GridColumnStyles.Add(cID);
            var cNo = new DataGridStringColumn { MappingName = "ServiceOrderNo", HeaderText = "Service Order", Width = 100, NullText = string.Empty };
            tableStyle.GridColumnStyles.Add(cNo);
            var cDescription = new DataGridStringColumn { MappingName = "Description", HeaderText = "Description", Width = 200, NullText = string.Empty };
            tableStyle.GridColumnStyles.Add(cDescription);
            var cIssued = new DataGridDateTimeColumn { MappingName = "DateIssued", HeaderText = "Issued", Width = 90 };
            tableStyle.GridColumnStyles.Add(cIssued);
            var cScheduled = new DataGridDateTimeColumn { MappingName = "DateScheduled", HeaderText = "Scheduled", Width = 90 };
            tableStyle.GridColumnStyles.Add(cScheduled);
            var cComplete = new DataGridDateTimeColumn { MappingName = "DateComplete", HeaderText = "Completed", Width = 90 };
            tableStyle.GridColumnStyles.Add(cComplete);
            var cStatusID = new DataGridIntegerColumn { MappingName = "ServiceOrderStatusID", Width = 0 };
            tableStyle.GridColumnStyles.Add(cStatusID);

            grdServiceOrders.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// "View all" lists every service order of the location; otherwise only this account's.
        /// </summary>
        private void LoadData()
        {
            // Without a location, the grid is cleared and Edit and Complete are disabled. A null
            // table also makes later ApplyFilter calls return at once.
            if (LocationID <= 0)
            {
                dtbServiceOrders = null;
                grdServiceOrders.DataSource = null;
                CompleteCanExecuteChanged();
                return;
            }

            try
            {
                // View-all fetches by company and location only. Otherwise CustomerID narrows the
                // result to this account.
                dtbServiceOrders = chkViewAll.Checked
                    ? RemoteObjects.Invoke((ICommonUtils i) => i.GetLocationWorkOrder(AccessManager.CompanyID, LocationID))
                    : RemoteObjects.Invoke((ICommonUtils i) => i.GetWorkOrder(CustomerID, AccessManager.CompanyID, LocationID));
                // Renaming the table lets it match the "ServiceOrders" table style.
                if (dtbServiceOrders != null)
                    dtbServiceOrders.TableName = "ServiceOrders";
                ApplyFilter();
            }
            catch (FacadeException ex)
            {
                // The exception is thrown before the assignment, so the previously loaded table
                // stays bound.
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ApplyFilter()
        {
            if (dtbServiceOrders == null)
                return;

            // A null selection counts as All. Closed gives Status 2 and the filter
            // "ServiceOrderStatusID = 2". All, or a table without the status column, gives an
            // empty filter.
            var Status = Convert.ToInt32(lcgServiceOrderStatus.ComboBoxSelectedValue ?? StatusAll);
            dtbServiceOrders.DefaultView.RowFilter = Status == StatusAll || !dtbServiceOrders.Columns.Contains("ServiceOrderStatusID")
                ? string.Empty
                : "ServiceOrderStatusID = " + Status;
            grdServiceOrders.DataSource = dtbServiceOrders.DefaultView;
            // The selection may have moved or disappeared under the new filter, so the buttons are
            // recomputed.
            CompleteCanExecuteChanged();
        }

        private int GetSelectedServiceOrderID()
        {
            return Convert.ToInt32(GetSelectedValue("ServiceOrderID"));
        }

        private int GetSelectedStatusID()
        {
            return Convert.ToInt32(GetSelectedValue("ServiceOrderStatusID"));
        }

        private object GetSelectedValue(string columnName)
        {
            // Rows are read from the bound view, not the table, so CurrentRowIndex follows the
            // filtered order. With Open selected, grid row 0 is the first open order, not the
            // table's first row.
            var View = grdServiceOrders.DataSource as DataView;
            var Row = grdServiceOrders.CurrentRowIndex;
            // A missing view, an out-of-range row, an absent column or DBNull each yields 0, which
            // callers treat as no selection.
            if (View == null || Row < 0 || Row >= View.Count || !View.Table.Columns.Contains(columnName) || View[Row][columnName] == DBNull.Value)
                return 0;
            return View[Row][columnName];
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The grid reloads only when the controller reports that an order was added.
            if (ServiceOrderController.AddNewServiceOrder(this.ParentForm, new Account { CustomerID = CustomerID, LocationID = LocationID }))
                LoadData();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            var ServiceOrderID = GetSelectedServiceOrderID();
            // A double-click also lands here without passing through btnEdit's enabled state, so
            // the ID is checked again.
            if (ServiceOrderID > 0 && ServiceOrderController.EditServiceOrder(this.ParentForm, ServiceOrderID))
                LoadData();
        }

        private void btnComplete_Click(object sender, EventArgs e)
        {
            var ServiceOrderID = GetSelectedServiceOrderID();
            // Only open orders reach here by the button, because CompleteCanExecuteChanged enables
            // btnComplete just for status Open.
            if (ServiceOrderID > 0 && ServiceOrderController.CompleteServiceOrder(this.ParentForm, ServiceOrderID))
                LoadData();
        }

        #endregion
    }
}
