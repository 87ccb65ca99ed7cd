/*
 * Lists the current company's bill routes in a grid, with add, edit and delete through an
 * EditRoute dialog and remote ICodeLibrary calls. In selection mode, set through IsSelectionMode
 * before the form loads, the grid gets a "Selected" checkbox column and hides routes already
 * present in SavedRoutes; btnAssociate then trims the table to the checked rows and closes the
 * form, and the caller reads those rows from SelectedRoutes. Loading runs PreLoadData, then
 * ApplyGridStyles, then PopulateGrid. Each add, edit or delete calls GetSelectedRoutes to snapshot
 * the checks before PopulateGrid reloads the table from the server, and PopulateGrid then
 * reapplies them by RouteId.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class SetupRoute : NordabexBaseSetupForm
    {
        private NordabexDataGridTbg grdRoute;
        private System.ComponentModel.IContainer components = null;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnAssociate;
        /// <summary>
        /// The table bound to the grid. PopulateGrid replaces it with a fresh server result on
        /// every reload, and SelectedRoutes exposes this same instance.
        /// </summary>
        private System.Data.DataTable dtbRouteDetail;
        private System.Data.DataTable dtbRouteDetailCopy;
        /// <summary>
        /// Localized cancel caption, set by PostFormLoad only in selection mode and applied to
        /// btnClose by NotifyStateChange.
        /// </summary>
        private string strCancelText;
        private bool _isSelectionMode;
        private bool _isRouteSelected;
        /// <summary>
        /// Snapshot of checked rows taken by GetSelectedRoutes, so that checks survive the reload
        /// that follows an add, edit or delete.
        /// </summary>
        private DataTable dtbcurrentSelectedRoutes;
        private DataTable _SavedRoutes;

        public SetupRoute()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdRoute = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnAssociate = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.SuspendLayout();
            // btnClose
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(292, 256);
            this.btnClose.TabIndex = 20;
            // 
            // grdRoute
            // 
            this.grdRoute.AddBtnTag = "NordabexAddBtn";
            this.grdRoute.AddBtnText = "";
            this.grdRoute.AllowNavigation = true;
            this.grdRoute.DataMember = "";
            this.grdRoute.DataSource = null;
            this.grdRoute.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdRoute.DeleteBtnText = "";
            this.grdRoute.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdRoute.DeleteTitleID = 33;
            this.grdRoute.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdRoute.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdRoute.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdRoute.EditBtnTag = "NordabexEditBtn";
            this.grdRoute.EditBtnText = "";
            this.grdRoute.EnableAddBtn = true;
            this.grdRoute.EnableDeleteBtn = true;
            this.grdRoute.EnableEditBtn = true;
            this.grdRoute.EnableMultipleSelection = true;
            this.grdRoute.FlatMode = false;
            this.grdRoute.FormId = 0;
            this.grdRoute.GridSize = new System.Drawing.Size(356, 239);
            this.grdRoute.HeaderKey = null;
            this.grdRoute.HeaderTextID = 0;
            this.grdRoute.IsColumnResized = false;
            this.grdRoute.Location = new System.Drawing.Point(10, 10);
            this.grdRoute.MessageID = 132;
            this.grdRoute.Name = "grdRoute";
            this.grdRoute.Position = -1;
            this.grdRoute.PrimaryKey = "RouteID";
            this.grdRoute.ReadOnly = true;
            this.grdRoute.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdRoute.Size = new System.Drawing.Size(356, 273);
            this.grdRoute.TabIndex = 10;
            this.grdRoute.TableName = "Route";
            this.grdRoute.Tag = "grdRoute";
            this.grdRoute.TriBtnLocation = new System.Drawing.Point(41, 245);
            this.grdRoute.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Right;
            this.grdRoute.WillNotifyStateChange = false;
            this.grdRoute.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdRoute_DeleteClick);
            this.grdRoute.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdRoute_EditClick);
            this.grdRoute.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdRoute_AddClick);
            // 
            // btnAssociate
            // 
            this.btnAssociate.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.View;
            this.btnAssociate.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnAssociate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAssociate.ForeColor = System.Drawing.Color.Yellow;
            this.btnAssociate.Image = null;
            this.btnAssociate.Location = new System.Drawing.Point(12, 257);
            this.btnAssociate.Name = "btnAssociate";
            this.btnAssociate.SelectNextWhenDisabled = true;
            this.btnAssociate.Size = new System.Drawing.Size(87, 23);
            this.btnAssociate.TabIndex = 21;
            this.btnAssociate.Tag = "btnAssociate";
            this.btnAssociate.Visible = false;
            this.btnAssociate.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // SetupRoute
            // 

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            
            this.ClientSize = new System.Drawing.Size(374, 292);
            this.Controls.Add(this.btnAssociate);
            this.Controls.Add(this.grdRoute);
            this.Name = "SetupRoute";
            this.Tag = "SetupRoute";
            this.Text = "Setup Route";
            this.Controls.SetChildIndex(this.grdRoute, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.btnAssociate, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties
        /// <summary>
        /// Read by PreLoadData, ApplyGridStyles and PostFormLoad, so it must be set before the form
        /// loads.
        /// </summary>
        public bool IsSelectionMode
        {
            get
            {
                return _isSelectionMode;
            }
            set
            {
                _isSelectionMode = value;
            }
        }
        /// <summary>
        /// Set to true only in btnSelect_Click, which lets the caller tell an associate apart from
        /// a plain close.
        /// </summary>
        public bool IsRouteSelected
        {
            get
            {
                return _isRouteSelected;
            }
            set
            {
                _isRouteSelected = value;
            }
        }
        /// <summary>
        /// Used to transfer to caller
        /// </summary>
        public DataTable SelectedRoutes
        {
            // Returns the live grid table; only after btnSelect_Click has run does it hold just
            // the checked rows.
            get
            {
                return dtbRouteDetail;
            }
            set
            {
                dtbRouteDetail = value;
            }
        }

        /// <summary>
        /// Used to receive from caller
        /// </summary>
        public DataTable SavedRoutes
        {
            // PopulateGrid drops from the list every route whose RouteId matches a non-deleted row
            // here.
            get
            {
                return _SavedRoutes;
            }
            set
            {
                _SavedRoutes = value;
            }
        }

        #endregion

        public override void NotifyStateChange()
        {
            // Called after each checkbox change, so the close button reads as cancel once the user
            // has touched a selection.
            btnClose.Text = strCancelText;
            base.NotifyStateChange();
        }

        /// <summary>
        /// Does nothing when the grid table is null or empty, so an earlier snapshot stays in
        /// force. Example: rows 1, 2 and 3 with Selected true, false and null leave only row 1 in
        /// the snapshot.
        /// </summary>
        private void GetSelectedRoutes()
        {          
            if (dtbRouteDetail != null && dtbRouteDetail.Rows.Count > 0)
            {
                dtbcurrentSelectedRoutes = dtbRouteDetail.Copy();
                // Copy() keeps the source table's schema, so "Selected" must exist there too; the
                // filter string fails on a table without that column. Rows whose Selected is null
                // are matched by "IS NULL", so they are removed as well.
                DataRow[] targetRows = dtbcurrentSelectedRoutes.Select("Selected <> 1 OR Selected IS NULL");
                if (targetRows != null && targetRows.Length > 0)
                {
                    for (int iCtrRow = 0; iCtrRow <= targetRows.Length - 1; iCtrRow++)
                    {
                        // Select returns a detached array, so removing rows here does not disturb
                        // the loop.
                        dtbcurrentSelectedRoutes.Rows.Remove(targetRows[iCtrRow]);
                    }
                }
                dtbcurrentSelectedRoutes.AcceptChanges();
            }
        }

        #region Load & Unload Methods

        public override bool PreLoadData()
        {
            try
            {
                // PopulateGrid tests btnAssociate.Visible rather than IsSelectionMode, so this
                // must run before it.
                btnAssociate.Visible = IsSelectionMode;     
                
                // Styles go on first; PopulateGrid only adds a style itself when the grid has none
                // yet.
                ApplyGridStyles();
                PopulateGrid();
                return true;
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // False reports a failed load to the base form.
                return false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(Owner, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        protected override void PostFormLoad()
        {
            if (IsSelectionMode)
            {
                // The button's Tag doubles as its resource key.
                btnAssociate.Text = ResourceHolder.GetString(btnAssociate.Tag.ToString());
                this.Text = ResourceHolder.GetString("AssociateRoute");
                strCancelText = ResourceHolder.GetString("NordabexCancelBtn");
               
            }
        }

        #endregion

        #region Editing Grid Controls
        /// <summary>
        /// Builds a single table style for the grid. MappingName must equal the TableName that
        /// PopulateGrid assigns, or the style is not applied. Each call adds another style, which
        /// is why PopulateGrid checks the count first.
        /// </summary>
        private void ApplyGridStyles()
        {            
            DataGridTableStyle tableStyleRoute = new DataGridTableStyle();

            tableStyleRoute.MappingName = "BillRoute";
            tableStyleRoute.RowHeadersVisible = false;
            tableStyleRoute.ReadOnly = true;
            grdRoute.ReadOnly = true;

            if (IsSelectionMode)
            {
                tableStyleRoute.ReadOnly = false;
                grdRoute.ReadOnly = false;
                // Row choice in selection mode goes through the checkbox column instead of
                // multi-row selection.
                grdRoute.EnableMultipleSelection = false;

                DataGridCheckBoxColumn checkBoxColumn = new DataGridCheckBoxColumn();
                // Binds to a "Selected" column that the table from ListBillRoute must provide.
                checkBoxColumn.MappingName = "Selected";
                checkBoxColumn.HeaderText = "";
                checkBoxColumn.AllowNull = false;
                checkBoxColumn.ReadOnly = false;
                checkBoxColumn.NullText = "0";
                checkBoxColumn.Width = 50;
                tableStyleRoute.GridColumnStyles.Add(checkBoxColumn);

                grdRoute.SelectionMode = GridSelectionMode.FullRowSelect;
            }

            DataGridColumnStyle routeIDColStyle = new DataGridIntegerColumn();
            routeIDColStyle.HeaderText = "";
            routeIDColStyle.MappingName = "RouteID";
            routeIDColStyle.NullText = "";
            // A width of zero hides the column while keeping it mapped; CycleID and DateAltered
            // use the same approach.
            routeIDColStyle.Width = 0;
            tableStyleRoute.GridColumnStyles.Add(routeIDColStyle);
            
            DataGridColumnStyle sColStyleRouteCode = new DataGridStringColumn();
            sColStyleRouteCode.HeaderText = "";
            sColStyleRouteCode.MappingName = "RouteNo";
            sColStyleRouteCode.NullText = "";
            sColStyleRouteCode.Width = 120;
            sColStyleRouteCode.ReadOnly = true;
            tableStyleRoute.GridColumnStyles.Add(sColStyleRouteCode);

            DataGridColumnStyle sColStyleRouteDesc = new DataGridStringColumn();
            sColStyleRouteDesc.HeaderText = "";
            sColStyleRouteDesc.MappingName = "RouteDesc";
            sColStyleRouteDesc.NullText = "";
            // Narrowed to leave room for the 50-pixel checkbox. Columns total 120 + 182 + 50 = 352
            // in selection mode and 120 + 230 = 350 otherwise, both inside the 356-pixel grid.
            if (IsSelectionMode)
                sColStyleRouteDesc.Width = 182;
            else
                sColStyleRouteDesc.Width = 230;
                sColStyleRouteDesc.ReadOnly = true;
            tableStyleRoute.GridColumnStyles.Add(sColStyleRouteDesc);

            DataGridColumnStyle sColStyleCycleID = new DataGridStringColumn();
            sColStyleCycleID.HeaderText = "";
            sColStyleCycleID.MappingName = "CycleID";
            sColStyleCycleID.NullText = "";
            sColStyleCycleID.Width = 0;
            tableStyleRoute.GridColumnStyles.Add(sColStyleCycleID);

           
            DataGridColumnStyle sColStyleDateAltered = new DataGridDateTimeColumn();
            sColStyleDateAltered.HeaderText = "";
            sColStyleDateAltered.MappingName = "DateAltered";
            sColStyleDateAltered.NullText = "";
            sColStyleDateAltered.Width = 0;
            tableStyleRoute.GridColumnStyles.Add(sColStyleDateAltered);
           
            // Attach the grid style.
            grdRoute.TableStyles.Add(tableStyleRoute);

            
        }

        /// <summary>
        /// Reloads all bill routes for the company and rebinds the grid. In selection mode it then
        /// removes already saved routes, reapplies the last check snapshot, wires the checkbox
        /// handler and sets the associate button's initial state. Failures show a message and leave
        /// the grid as it was.
        /// </summary>
        private void PopulateGrid()
        {
            try
            { 
                dtbRouteDetail = RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                                                      objCodeLibrary.ListBillRoute(NORDABEXInit.CompanyID));
                
                dtbRouteDetail.TableName = "BillRoute";
                // Defaults fill company and user on any row added to this table.
                dtbRouteDetail.Columns["CompanyID"].DefaultValue = NORDABEXInit.CompanyID;
                dtbRouteDetail.Columns["UserAltered"].DefaultValue = NORDABEXInit.UserIDNo;
                dtbRouteDetailCopy = dtbRouteDetail.Copy();
                if (grdRoute.TableStyles.Count <= 0 && dtbRouteDetail != null)
                {
                    ApplyGridStyles();
                }

                if (dtbRouteDetail != null)
                {
                    dtbRouteDetail.DefaultView.AllowNew = false;
                    grdRoute.DataSource = dtbRouteDetail.DefaultView;
                    grdRoute.Refresh();
                }

                // Selection-mode work only, and only when the reload returned rows.
                if (dtbRouteDetail != null && dtbRouteDetail.Rows.Count > 0 && btnAssociate.Visible)
                {
                    if (SavedRoutes != null && SavedRoutes.Rows.Count > 0)
                    {
                        // Walks backwards because matched rows are removed during the walk.
                        // Example: a list of 10, 20 and 30 with 20 saved leaves 10 and 30. Deleted
                        // rows in SavedRoutes are skipped, since reading their fields would throw.
                        for (int iCtrx = dtbRouteDetail.Rows.Count - 1; iCtrx >= 0; iCtrx-- )
                        {
                            var targetrow = dtbRouteDetail.Rows[iCtrx];
                            var savePosition = iCtrx;
                                              
                            foreach(DataRow row in SavedRoutes.Rows)
                            {
                                if (row.RowState != DataRowState.Deleted && Convert.ToInt32(row["RouteId"]) == Convert.ToInt32(dtbRouteDetail.Rows[savePosition]["RouteId"]))
                                {
                                    dtbRouteDetail.Rows[savePosition]["Selected"] = true;
                                    dtbRouteDetail.Rows.Remove(targetrow);
                                    break;
                                }
                            }
                        }
                    }
                    
                    // Matches the snapshot against the freshly loaded rows by RouteId and checks
                    // the matches; routes that no longer exist simply find no match.
                    if (dtbcurrentSelectedRoutes != null && dtbcurrentSelectedRoutes.Rows.Count > 0)
                    {
                        dtbcurrentSelectedRoutes.AcceptChanges();
                             
                        for (int iCtrx = dtbRouteDetail.Rows.Count - 1; iCtrx >= 0; iCtrx--)
                        {
                            var savePosition = iCtrx;

                            foreach (DataRow row in dtbcurrentSelectedRoutes.Rows)
                            {
                                if (Convert.ToInt32(row["RouteId"]) == Convert.ToInt32(dtbRouteDetail.Rows[savePosition]["RouteId"]))
                                {
                                    dtbRouteDetail.Rows[savePosition]["Selected"] = true;                                        
                                    break;
                                }
                            }
                        }
                    }
                    
                    dtbRouteDetail.DefaultView.AllowNew = false;
                    // The grid is rebound to the table itself after the DefaultView binding made
                    // earlier.
                    grdRoute.DataSource = dtbRouteDetail;
                    grdRoute.Refresh();

                    if (dtbRouteDetail != null && dtbRouteDetail.Rows.Count > 0 && btnAssociate.Visible)
                    {
                        // The handler goes on the table just loaded, and only when the checkbox
                        // column exists.
                        if (dtbRouteDetail.Columns.Contains("Selected"))
                            dtbRouteDetail.ColumnChanged += new DataColumnChangeEventHandler(dtbRouteDetail_ColumnChanged);

                        // The button starts enabled only if at least one row is already checked.
                        var checked_meter = dtbRouteDetail.Select("Selected = 1");
                        if (checked_meter.Length > 0)
                            btnAssociate.Enabled = true;
                        else
                            btnAssociate.Enabled = false;
                    }
                }                
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps btnAssociate enabled while at least one row is checked. Because &amp;&amp; binds
        /// tighter than ||, the middle test reads (rows exist and some are checked) or (the changed
        /// row is now checked). Example: with two rows checked, unchecking one leaves one checked
        /// on a different row, so the button stays enabled; unchecking the last leaves none, so it
        /// falls to the else branch and is disabled.
        /// </summary>
        private void dtbRouteDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (dtbRouteDetail != null)
            {
                var checked_meter = dtbRouteDetail.Select("Selected = 1");

                if (checked_meter.Length == 1 && (DataRow)checked_meter[0] == e.Row && !(bool)e.Row["Selected"])
                {
                    btnAssociate.Enabled = false;
                } 
                else if(dtbRouteDetail.Rows.Count > 0 && checked_meter.Length > 0 || Convert.ToBoolean(e.Row["Selected"]))
                {                    
                    btnAssociate.Enabled = true;
                }   
                else
                {
                    btnAssociate.Enabled = false;
                }

                // Relabels btnClose with the cancel caption after each change.
                NotifyStateChange();
            }
        }

        #endregion Editing grid Controls 

        #region Edit Events
        /// <summary>
        /// Reloads only when the add dialog returns OK. GetSelectedRoutes must run before
        /// PopulateGrid, which replaces the table that holds the checks.
        /// </summary>
        private void grdRoute_AddClick()
        {
            try
            {
                using (EditRoute objRouteEdit = new EditRoute())
                {
                    //center on the parent
                    objRouteEdit.StartPosition = FormStartPosition.CenterParent;
                    if (OpenAddDialog(objRouteEdit, grdRoute) == DialogResult.OK)
                    {
                        GetSelectedRoutes();
                        PopulateGrid();
                    }
                }
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike add, this reloads whatever result the edit dialog returns.
        /// </summary>
        private void grdRoute_EditClick()
        {
            try
            {
                using (EditRoute objRouteEdit = new EditRoute())
                {
                    //center on the parent
                    objRouteEdit.StartPosition = FormStartPosition.CenterParent;
                    OpenEditDialog(objRouteEdit, grdRoute);

                    GetSelectedRoutes();
                    PopulateGrid();  
                }
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion 

        #region Delete Events
        private void grdRoute_DeleteClick()
        {
            try
            {
                // The delete XML comes from the grid's current selection; the remote call removes
                // those routes before the snapshot and reload.
                var strXML = grdRoute.GetDeleteXML();
                RemoteObjects.Invoke((ICodeLibrary objRoute) =>
                {
                    objRoute.DeleteBillRoute(strXML);
                });
                
                GetSelectedRoutes();
                PopulateGrid();
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.DeleteFailure), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion 

        /// <summary>
        /// Reloads only for this grid. No fresh snapshot is taken here, so the checks restored are
        /// those from the last GetSelectedRoutes call, not those on screen.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdRoute)
            {
                PopulateGrid();
            }
        }

        #region Button Events

        /// <summary>
        /// Removes every unchecked or null row from the bound table, so SelectedRoutes holds just
        /// the checked routes. Example: 10 checked and 30 unchecked leaves only 10. AcceptChanges
        /// then marks the survivors Unchanged before the form closes.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow[] targetRows = dtbRouteDetail.Select("Selected <> 1 OR Selected IS NULL");
                if (targetRows != null && targetRows.Length > 0)
                {
                    for (int iCtrRow = 0; iCtrRow <= targetRows.Length - 1; iCtrRow++)
                    {
                        dtbRouteDetail.Rows.Remove(targetRows[iCtrRow]);
                    }
                }

                IsRouteSelected = true;
                dtbRouteDetail.AcceptChanges();
                Close();
            }
            catch (FacadeException exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(Owner, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion 

    }
}
