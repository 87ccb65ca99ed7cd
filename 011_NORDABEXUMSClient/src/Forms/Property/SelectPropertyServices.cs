/*
 * Lets the user tick services in a grid bound to a DataView supplied through FiteredData, then
 * turns those rows into PropertyService rows. FormLoad renames the view's table to match the style
 * ApplyGridStyles builds, and binds the grid. ApplyGridStyles also rebuilds dtbService from that
 * style, and Save fills it. Select All and Deselect All set Selected on every row of the
 * underlying table. IsValidData needs at least one visible row ticked, and Save copies the view's
 * rows into dtbService, adds default columns and values, and exposes the ticked rows through
 * Service.
 */
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Property
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    /// The caller must assign FiteredData before the form loads, since FormLoad reads its table and
    /// count; the result is read back from Service after Save.
    /// </summary>
    public class SelectPropertyServices : NordabexBaseEditForm
    {
        #region "Private Variables"
        private System.ComponentModel.Container components = null;
        private NordabexDataGridBaseEx grdSelectService;
        /// <summary>
        /// View of the service dataset
        /// </summary>
        private System.Data.DataView dtvService = new DataView();
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAll;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeselectAll;
        private DataTable dtbFilteredData = new DataTable();
        /// <summary>
        /// Replaced in ApplyGridStyles by the table built from the grid style, so its columns are
        /// that style's plus ServiceID and the ones Save adds.
        /// </summary>
        private DataTable dtbService = new DataTable();
        /// <summary>
        /// Holds the ticked rows after Save; null until Save or a caller assigns it.
        /// </summary>
        private DataRow[] drow;
        private int intPropertyID;
        #endregion
        #region "Class constructors"
        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <remarks>
        /// </remarks>
        public SelectPropertyServices()
        {

            InitializeComponent();

        }
        #endregion

        #region "Class Properties"
        /// <summary>
        /// Gets or sets the selected rows
        /// </summary>
        /// <remarks>
        /// </remarks>
        public DataRow[] Service
        {
            get
            {
                return drow;
            }
            set
            {
                drow = value;
            }
        }

        /// <summary>
        /// Replaces dtvService, the view every method reads, so it has to be set before FormLoad.
        /// </summary>
        public DataView FiteredData
        {
            get
            {
                return dtvService;

            }
            set
            {
                dtvService = value;
            }
        }
        public int PropertyID
        {
            get
            {
                return intPropertyID;
            }
            set
            {
                intPropertyID = value;
            }
        }
        #endregion
        #region "Class Methods"
        public override void FormLoad()
        {
            // With no rows there is nothing to tick, so both bulk buttons are disabled.
            if (FiteredData.Count > 0)
            {
                btnDeselectAll.Enabled = true;
                btnSelectAll.Enabled = true;
            }
            else
            {
                btnDeselectAll.Enabled = false;
                btnSelectAll.Enabled = false;
            }
            // The DataGrid applies a table style only when its MappingName equals the bound
            // table's name, so the caller's table is renamed to tblService before binding; the new
            // name stays on the caller's table.
            FiteredData.Table.TableName = "tblService";
            ApplyGridStyles();
            // Stops the grid from offering an empty new row.
            dtvService.AllowNew = false;
            grdSelectService.DataSource = FiteredData;
        }

        private void ApplyGridStyles()
        {
            DataGridTableStyle dgts = new DataGridTableStyle();
            dgts.RowHeadersVisible = false;
            dgts.MappingName = "tblService";
            DataGridColumnStyle dgbs;

            // Editable checkbox bound to Selected; the Service column below is read-only, so
            // ticking is the only edit.
            dgbs = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            dgbs.MappingName = "Selected";
            dgbs.HeaderText = "Selected";
            dgbs.Width = 100;
            dgbs.ReadOnly = false;
            dgts.GridColumnStyles.Add(dgbs);

            DataGridColumnStyle dgs;
            dgs = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgs.MappingName = "Service";
            dgs.HeaderText = "Service";
            dgs.Width = 255;
            dgs.ReadOnly = true;
            dgts.GridColumnStyles.Add(dgs);




            // A style is added only once; if the grid already has one, this new style is used only
            // to build dtbService below.
            if (grdSelectService.TableStyles.Count <= 0)
            {
                grdSelectService.TableStyles.Add(dgts);
            }

            // ServiceID is added when missing because ImportRow in Save copies values by column
            // name and would otherwise drop each service's id.
            dtbService = grdSelectService.BuildDataSourceFromGridStyle(dgts);
            if (!dtbService.Columns.Contains("ServiceID"))
                dtbService.Columns.Add("ServiceID", typeof(int));

        }
        #region "Eventhandler"
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {

            if (dtvService.Table.Rows.Count > 0)
            {
                // Loops over the underlying table, not the view, so rows hidden by the view's
                // filter change too.
                for (int i = 0; i < dtvService.Table.Rows.Count; i++)
                {
                    dtvService.Table.Rows[i]["Selected"] = true;
                }
                grdSelectService.Refresh();
            }
            NotifyStateChange();

        }
        private void btnDeselectAll_Click(object sender, System.EventArgs e)
        {

            if (dtvService.Table.Rows.Count > 0)
            {
                for (int i = 0; i < dtvService.Table.Rows.Count; i++)
                {
                    dtvService.Table.Rows[i]["Selected"] = false;
                }
                grdSelectService.Refresh();
            }
            NotifyStateChange();

        }
        #endregion
        #region "Base Class Override methods"
        public override bool IsValidData()
        {

            bool isServiceSelected = false;
            // Only rows visible through the view are checked; Equals(true) is false for DBNull, so
            // an unset Selected counts as unticked.
            for (int rowIndex = 0; rowIndex < dtvService.Count; rowIndex++)
            {
                if (dtvService[rowIndex]["Selected"].Equals(true))
                {
                    isServiceSelected = true;
                    break;
                }

            }

            if (!isServiceSelected)
                SetError(grdSelectService, "Atleast one service should be selected.");
            return isServiceSelected;
        }

        protected override bool Save()
        {
            try
            {

                // Every visible row is imported, ticked or not; ImportRow keeps only columns
                // dtbService already has.
                for (int i = 0; i <= dtvService.Count - 1; i++)
                {
                    dtbService.ImportRow(dtvService[i].Row);
                }
                // AllocationTypeID, RateID, PropertyServiceID, PropertyID and Version_No are added
                // but stay null, since the loop below sets none of them.
                if (!dtbService.Columns.Contains("AllocationTypeID"))
                    dtbService.Columns.Add("AllocationTypeID", typeof(int));
                if (!dtbService.Columns.Contains("RateID"))
                    dtbService.Columns.Add("RateID", typeof(int));
                if (!dtbService.Columns.Contains("CommonArea"))
                    dtbService.Columns.Add("CommonArea", typeof(decimal));
                if (!dtbService.Columns.Contains("DailyRate"))
                    dtbService.Columns.Add("DailyRate", typeof(decimal));
                if (!dtbService.Columns.Contains("IncludeVacantUnits"))
                    dtbService.Columns.Add("IncludeVacantUnits", typeof(bool));
                if (!dtbService.Columns.Contains("UserAltered"))
                    dtbService.Columns.Add("UserAltered", typeof(int));
                if (!dtbService.Columns.Contains("PropertyServiceID"))
                    dtbService.Columns.Add("PropertyServiceID", typeof(int));
                if (!dtbService.Columns.Contains("PropertyID"))
                    dtbService.Columns.Add("PropertyID", typeof(int));
                if (!dtbService.Columns.Contains("Version_No"))
                    dtbService.Columns.Add("Version_No", typeof(byte[]));
                if (!dtbService.Columns.Contains("NewRow"))
                    dtbService.Columns.Add("NewRow", typeof(bool));
                // Each row gets no vacant units, zero common area and daily rate, the current user
                // id in UserAltered, and NewRow true.
                for (int i = 0; i <= dtbService.Rows.Count - 1; i++)
                {
                    dtbService.Rows[i]["IncludeVacantUnits"] = false;
                    dtbService.Rows[i]["CommonArea"] = 0;
                    dtbService.Rows[i]["DailyRate"] = 0;
                    dtbService.Rows[i]["UserAltered"] = Common.NORDABEXInit.UserIDNo;
                    dtbService.Rows[i]["NewRow"] = true;
                }
                dtbService.TableName = "PropertyService";
                // With three imported rows of which one has Selected true, Service holds that one
                // row.
                Service = dtbService.Select("Selected = 1");

                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                // Either handler shows the error and returns false, leaving Service unchanged
                // because it is assigned last.
                MessageBox.Show(this, Client.Common.CustomMessage.Get(exp, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (System.Exception ex)
            {

                MessageBox.Show(this, Client.Common.CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }
        #endregion
        #endregion
        #region " Windows Form Designer generated code "

        /// <summary>
        /// Performs application-defined tasks associated with
        /// freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <remarks>
        ///	NOTE: The following procedure is required by the Windows Form Designer
        /// It can be modified using the Windows Form Designer.  
        /// Do not modify it using the code editor.
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdSelectService = new NordabexDataGridBaseEx(this.components);
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDeselectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            ((ISupportInitialize)(this.eprValidate)).BeginInit();
            ((ISupportInitialize)(this.grdSelectService)).BeginInit();
            this.SuspendLayout();
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(214, 258);
            this.ocgOKCancel.TabIndex = 40;
            // grdSelectService
            // 
            this.grdSelectService.CaptionVisible = false;
            this.grdSelectService.DataMember = "";
            this.grdSelectService.EnableMultipleSelection = false;
            this.grdSelectService.HeaderKey = null;
            this.grdSelectService.IsColumnResized = false;
            this.grdSelectService.Location = new System.Drawing.Point(10, 45);
            this.grdSelectService.Name = "grdSelectService";
            this.grdSelectService.Position = -1;
            this.grdSelectService.PrimaryKey = null;
            this.grdSelectService.ReadOnly = false;
            this.grdSelectService.RowHeadersVisible = false;
            this.grdSelectService.Size = new System.Drawing.Size(359, 203);
            this.grdSelectService.TabIndex = 30;
            this.grdSelectService.WillNotifyStateChange = false;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Edit;
            this.btnSelectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelectAll.Image = null;
            this.btnSelectAll.Location = new System.Drawing.Point(10, 10);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.SelectNextWhenDisabled = true;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 10;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Edit;
            this.btnDeselectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeselectAll.Image = null;
            this.btnDeselectAll.Location = new System.Drawing.Point(95, 10);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.SelectNextWhenDisabled = true;
            this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectAll.TabIndex = 20;
            this.btnDeselectAll.Text = "Deselect All";
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // SelectPropertyServices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 294);
            this.Controls.Add(this.btnDeselectAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.grdSelectService);
            this.Name = "SelectPropertyServices";
            this.Text = "Select Property Services";
            this.Controls.SetChildIndex(this.grdSelectService, 0);
            this.Controls.SetChildIndex(this.btnSelectAll, 0);
            this.Controls.SetChildIndex(this.btnDeselectAll, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((ISupportInitialize)(this.eprValidate)).EndInit();
            ((ISupportInitialize)(this.grdSelectService)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
