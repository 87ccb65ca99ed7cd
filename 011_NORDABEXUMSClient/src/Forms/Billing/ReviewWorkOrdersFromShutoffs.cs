/*
 * Lists the work orders that a shutoff run produced and lets the user delete the selected order or
 * every listed order. PreLoadData applies the grid style, then fetches the orders through the
 * remote IWorkOrder service using LimitOption. Both delete handlers ask for confirmation, send an
 * XML description of the rows to DeleteWorkOrderTask for the current company, and then reload the
 * list. The loaded table lives in dtbWorkOrder and is shared by loading and Delete All.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    /// <summary>
    /// Review Work Orders
    /// </summary>
    public class ReviewWorkOrdersFromShutoffs : NordabexBaseSetupForm
	{
        #region "Designer Generated"

        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeleteAll;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDelete;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdWorkOrders;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Holds the last table fetched by PopulateShutoffWorkOrders; Delete All serializes exactly
        /// these rows, so it reflects the last reload, not any later server state.
        /// </summary>
        System.Data.DataTable dtbWorkOrder = null;
        /// <summary>
        /// Passed unchanged to ListWorkOrderFromShutoff; stays empty unless LimitOption is set
        /// before PreLoadData runs.
        /// </summary>
        string strLimitOption = "";

        #region "Constructor/Deconstructor"

        /// <summary>
        /// Constructor
        /// </summary>
        public ReviewWorkOrdersFromShutoffs() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.btnDeleteAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDelete = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdWorkOrders = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(585, 264);
            this.btnClose.Name = "btnClose";
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteAll.Enabled = false;
            this.btnDeleteAll.Image = null;
            this.btnDeleteAll.Location = new System.Drawing.Point(505, 264);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAll.TabIndex = 20;
            this.btnDeleteAll.Text = "Delete All";
            this.btnDeleteAll.Click += new System.EventHandler(this.DeleteAll);
            // 
            // btnDelete
            // 
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = null;
            this.btnDelete.Location = new System.Drawing.Point(425, 264);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.Delete);
            // 
            // grdWorkOrders
            // 
            this.grdWorkOrders.CaptionVisible = false;
            this.grdWorkOrders.DataMember = "";
            this.grdWorkOrders.EnableMultipleSelection = false;
            this.grdWorkOrders.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdWorkOrders.IsColumnResized = false;
            this.grdWorkOrders.Location = new System.Drawing.Point(10, 10);
            this.grdWorkOrders.Name = "grdWorkOrders";
            this.grdWorkOrders.Position = -1;
            this.grdWorkOrders.PrimaryKey = null;
            this.grdWorkOrders.ReadOnly = true;
            this.grdWorkOrders.RowHeadersVisible = false;
            this.grdWorkOrders.Size = new System.Drawing.Size(650, 239);
            this.grdWorkOrders.TabIndex = 1;
            // 
            // ReviewWorkOrdersFromShutoffs
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(670, 294);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.grdWorkOrders);
            this.Cursor = Cursors.Default;
            this.Name = "ReviewWorkOrdersFromShutoffs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Review Work Orders From Shutoffs";
            this.Controls.SetChildIndex(this.grdWorkOrders, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.btnDeleteAll, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkOrders)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Limit Option
        /// </summary>
        public string LimitOption
        {
            set
            {
                strLimitOption = value;
            }
            get { return strLimitOption; }
        }

        #region "Presentation"

        /// <summary>
        /// Pre-load data
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Returns true only when both the styling and the loading finish; any exception is
            // shown to the user and turns into false.
            try
            {
                // The style must be in place before data arrives, because the grid matches it to
                // the table by the name "WorkOrders".
                ApplyGridStyles();
                PopulateShutoffWorkOrders();
                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Fatal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Populate Shutoff Work Orders
        /// </summary>
        private void PopulateShutoffWorkOrders()
        {
            // Each call replaces the whole table, so after a delete the grid shows the server's
            // current list.
            dtbWorkOrder = RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.ListWorkOrderFromShutoff(strLimitOption));
            // This name must equal the table style's MappingName, or the column widths and
            // currency formatting are not applied.
            dtbWorkOrder.TableName = "WorkOrders";
            // With no rows, both delete buttons stay disabled, so neither handler can run against
            // an empty list.
            btnDelete.Enabled = dtbWorkOrder != null && dtbWorkOrder.Rows.Count > 0 ? true : false;
            btnDeleteAll.Enabled = btnDelete.Enabled;
            grdWorkOrders.DataSource = dtbWorkOrder;
        }

        /// <summary>
        /// Apply Grid Styles
        /// </summary>
        private void ApplyGridStyles()
        {
            // Six columns are mapped by name to the fields the service returns. The widths total
            // 646, which fits the 650-pixel grid.
            System.Windows.Forms.DataGridTableStyle nordabexGridTableStyle = new DataGridTableStyle();

            nordabexGridTableStyle.MappingName = "WorkOrders";
            nordabexGridTableStyle.RowHeadersVisible = false;
            nordabexGridTableStyle.ReadOnly = true;

            DataGridStringColumn colAccountNo = new DataGridStringColumn();
            colAccountNo.MappingName = "AccountNo";
            colAccountNo.HeaderText = "";
            colAccountNo.Width = 104;
            nordabexGridTableStyle.GridColumnStyles.Add(colAccountNo);

            DataGridStringColumn colLocationNo = new DataGridStringColumn();
            colLocationNo.MappingName = "LocationNo";
            colLocationNo.HeaderText = "";
            colLocationNo.Width = 104;
            nordabexGridTableStyle.GridColumnStyles.Add(colLocationNo);


            DataGridStringColumn colName = new DataGridStringColumn();
            colName.MappingName = "Name";
            colName.HeaderText = "";
            colName.Width = 104;
            nordabexGridTableStyle.GridColumnStyles.Add(colName);


            DataGridStringColumn colAddress = new DataGridStringColumn();
            colAddress.MappingName = "Address";
            colAddress.HeaderText = "";
            colAddress.Width = 146;
            nordabexGridTableStyle.GridColumnStyles.Add(colAddress);

            DataGridStringColumn colWorkOrderCode = new DataGridStringColumn();
            colWorkOrderCode.MappingName = "WorkOrderCode";
            colWorkOrderCode.HeaderText = "";
            colWorkOrderCode.Width = 94;
            nordabexGridTableStyle.GridColumnStyles.Add(colWorkOrderCode);

            // The cost column uses a currency column style, while the other five fields are plain
            // strings.
            DataGridCurrencyColumn colCost = new DataGridCurrencyColumn();
            colCost.MappingName = "WorkOrderCost";
            colCost.HeaderText = "";
            colCost.Width = 94;
            nordabexGridTableStyle.GridColumnStyles.Add(colCost);

            grdWorkOrders.TableStyles.Add(nordabexGridTableStyle);
            // This gives the grid a placeholder data source shaped like the style.
            // PopulateShutoffWorkOrders replaces it right after with the fetched table.
            grdWorkOrders.DataSource = grdWorkOrders.BuildDataSourceFromGridStyle(nordabexGridTableStyle);
        }

        #endregion

        #region "Event Handlers"

        /// <summary>
        /// Delete work order.
        /// </summary>
        private void Delete(object sender, System.EventArgs e)
        {
            // Answering No leaves the data untouched. Only Yes goes on to the remote call.
            if (MessageBox.Show(Globalization.GetMessage(ClientExceptionName.Delete), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            try
            {
                // The grid builds the XML for the row to delete. The grid does not allow multiple
                // selection, so the user can pick only one row.
                string strDelete = grdWorkOrders.GetDeleteXML();
                RemoteObjects.Invoke((IWorkOrder objWorkOrder) => objWorkOrder.DeleteWorkOrderTask(strDelete, NORDABEXInit.CompanyID));
                // The list is reloaded only when the delete call returns without throwing. On a
                // failure the old rows stay on screen.
                PopulateShutoffWorkOrders();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Errors from the delete handlers are reported as Severe, while load errors in
                // PreLoadData are reported as Fatal.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Severe), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete all work orders
        /// </summary>
        private void DeleteAll(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(Globalization.GetMessage(ClientExceptionName.Delete), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            try
            {
                // The DataSet name becomes the root element of the XML, so the delete payload
                // wraps every row under "WorkOrder".
                System.Data.DataSet dset = new System.Data.DataSet("WorkOrder");
                // A copy is added because a DataTable can belong to only one DataSet. The loaded
                // table stays free and bound to the grid.
                dset.Tables.Add(dtbWorkOrder.Copy());
                // The XML covers every row in dtbWorkOrder, not just the ones visible or selected.
                // For example, three loaded orders produce three "WorkOrders" elements.
                string strDelete = dset.GetXml();

                RemoteObjects.Invoke((IWorkOrder wo) => wo.DeleteWorkOrderTask(strDelete, NORDABEXInit.CompanyID));
                PopulateShutoffWorkOrders();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Severe), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
