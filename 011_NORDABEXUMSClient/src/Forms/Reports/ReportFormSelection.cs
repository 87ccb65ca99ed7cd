/*
 * Shows the report formats for the report in ReportID as a grid, lets the user pick one, and
 * leaves the pick in ReportName, IsSystem, ReportQueryID and ReportListID for the caller to read
 * afterwards. FormLoad adds the one-column grid style first, then PopulateGrid fetches the list
 * remotely and drops private, non-system entries that have no permission row for the current user.
 * Save reads the row at the grid Position through the table's DefaultView. The Cancel handler,
 * which OnClosing also calls, reads the grid's CurrentRow instead, so the outputs are also written
 * when the form is closed. ReportID must be set before FormLoad runs, since PopulateGrid queries
 * with it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Utils;
using System.Linq;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public class ReportFormSelection : NordabexBaseEditForm
    {
        private NordabexDataGridBaseEx grdReportSelection;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Input: the report whose formats are listed, passed to both remote list calls.
        /// </summary>
        private int intReportID;
        private string strReportName;
        private bool blnIsSystem;
        private int intReportQueryID;
        /// <summary>
        /// Holds the unfiltered list from the server; PopulateGrid replaces it and binds a filtered
        /// copy instead.
        /// </summary>
        private DataTable dtbReportDefaults = new DataTable();
        private int intReportListID;

        public int ReportID
        {
            get { return intReportID; }
            set { intReportID = value; }

        }
        public string ReportName
        {
            get { return strReportName; }
            set { strReportName = value; }

        }
        public bool IsSystem
        {
            get { return blnIsSystem; }
            set { blnIsSystem = value; }

        }
        public int ReportQueryID
        {
            get { return intReportQueryID; }
            set { intReportQueryID = value; }

        }
        public int ReportListID
        {
            get { return intReportListID; }
            set { intReportListID = value; }

        }
        public ReportFormSelection()
        {
            //
            // Required for Windows Form Designer support
            //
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
        #region Windows Forms Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdReportSelection = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(components);
            ((System.ComponentModel.ISupportInitialize)(this.grdReportSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(267, 249);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            this.ocgOKCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.ocgOKCancel_CancelClicked);
            // 
            // grdReportSelection
            // 
            this.grdReportSelection.CaptionVisible = false;
            this.grdReportSelection.DataMember = "";
            this.grdReportSelection.EnableMultipleSelection = true;
            this.grdReportSelection.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdReportSelection.HeaderKey = null;
            this.grdReportSelection.IsColumnResized = false;
            this.grdReportSelection.Location = new System.Drawing.Point(10, 10);
            this.grdReportSelection.Name = "grdReportSelection";
            this.grdReportSelection.Position = -1;
            this.grdReportSelection.PrimaryKey = null;
            this.grdReportSelection.ReadOnly = true;
            this.grdReportSelection.RowHeadersVisible = false;
            this.grdReportSelection.Size = new System.Drawing.Size(410, 230);
            this.grdReportSelection.TabIndex = 0;
            this.grdReportSelection.WillNotifyStateChange = false;
            this.grdReportSelection.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdReportSelection_SelectedRowChange);
            this.grdReportSelection.DoubleClick += new System.EventHandler(this.grdReportSelection_DoubleClick);
            this.grdReportSelection.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdReportSelection_EnterKeyPress);
            // 
            // ReportFormSelection
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(432, 279);
            this.Controls.Add(this.grdReportSelection);
            this.Name = "ReportFormSelection";
            this.Text = "Select Report Format";
            this.Controls.SetChildIndex(this.grdReportSelection, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdReportSelection)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion
        #region ApplyGridStyles
        private void ApplyGridStyles()
        {
            DataGridTableStyle dgTableStyle = new DataGridTableStyle();
            // Must equal the TableName given to the bound table (the filtered copy or the empty
            // fallback), or the grid ignores this style.
            dgTableStyle.MappingName = "ReportFormSelection";
            dgTableStyle.RowHeadersVisible = false;

            //create the columns
            DataGridStringColumn colReportName = new DataGridStringColumn();
            // Only this column is styled, so the ReportList text is the single column shown even
            // though the bound table carries more fields.
            colReportName.MappingName = "ReportList";
            colReportName.HeaderText = "Default Report";
            colReportName.Width = 405;
            dgTableStyle.GridColumnStyles.Add(colReportName);

            // Adds the style only once, so a second call leaves one style in place.
            if (this.grdReportSelection.TableStyles.Count <= 0)
            {
                this.grdReportSelection.TableStyles.Add(dgTableStyle);
            }
        }
        #endregion
        #region PopulateGrid
        private void PopulateGrid()
        {

            try
            {
                // get report list we are allowed to look at
                this.dtbReportDefaults = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportlistforType(intReportID));

                // Clone copies columns but no rows, so rows from the server list can be imported
                // into it unchanged.
                DataTable dtbReportByUser = this.dtbReportDefaults.Clone();
                dtbReportByUser.TableName = "ReportFormSelection";

                // create new report list for current user
                foreach (DataRow dr in this.dtbReportDefaults.Rows)
                {
                    bool IsSystemReport = Convert.ToBoolean(dr["IsSystem"]);
                    bool IsPrivateReport = Convert.ToBoolean(dr["IsPrivate"]);


                    // Only non-system private rows need a permission check; system rows and public
                    // rows are always kept.
                    if (IsSystemReport == false && IsPrivateReport == true)
                    {
                        // One remote permission call per private row; the row is kept when any
                        // returned row has UserIDNo equal to NORDABEXInit.UserIDNo. For example,
                        // if the current user is 7 and the permission rows list users 3 and 7, the
                        // row stays; with only 3 it is dropped.
                        int ReportID = Convert.ToInt32(dr["ReportListID"]);

                        // we only want to add if this user is allowed to see this report
                        if (RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportUserPermission(ReportID)).Rows.Cast<DataRow>().
                            Where(r => Convert.ToInt32(r["UserIDNo"]) == NORDABEXInit.UserIDNo).FirstOrDefault() != null)
                        {
                            dtbReportByUser.ImportRow(dr);
                        }
                    }
                    else
                    {
                        dtbReportByUser.ImportRow(dr);
                    }
                }

                // The grid shows the filtered copy, not dtbReportDefaults.
                this.grdReportSelection.DataSource = dtbReportByUser;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
                // An empty table with the mapped name keeps DataSource a DataTable, so Save and
                // the Cancel handler see zero rows instead of failing on the cast.
                this.grdReportSelection.DataSource = new DataTable("ReportFormSelection");
            }
        }
        #endregion
        #region FormLoad
        public override void FormLoad()
        {
            ApplyGridStyles();
            PopulateGrid();

            // OK skips validation and is enabled up front, and the form is marked dirty, so the
            // user can confirm a row without editing anything.
            ocgOKCancel.OKBtnCausesValidation = false;
            base.IsDirty = true;
            ocgOKCancel.OKBtnEnabled = true;
        }
        #endregion
        #region Save
        /// <summary>
        /// Returns true whatever happens, including with no rows or no selected row; in those cases
        /// the outputs keep their earlier values.
        /// </summary>
        protected override bool Save()
        {
            // The grid's data source must already be a DataTable; if PopulateGrid failed it is
            // an empty table.
            if (((DataTable)this.grdReportSelection.DataSource).Rows.Count > 0)
            {
                //dynamically populate the report object variables
                if (this.grdReportSelection.Position != -1)
                {
                    // Indexes DefaultView by Position so the row matches the order the grid
                    // displays, which may differ from the table's own row order.
                    this.strReportName = ((DataTable)this.grdReportSelection.DataSource).DefaultView[this.grdReportSelection.Position]["ReportFileName"].ToString();
                    this.IsSystem = (bool)((DataTable)this.grdReportSelection.DataSource).DefaultView[this.grdReportSelection.Position]["IsSystem"];
                    Object objReportQueryID = ((DataTable)this.grdReportSelection.DataSource).DefaultView[this.grdReportSelection.Position]["ReportQueryID"];
                    Object objReportListID = ((DataTable)this.grdReportSelection.DataSource).DefaultView[this.grdReportSelection.Position]["ReportListID"];

                    // Both IDs are written together or not at all; if either is null,
                    // ReportQueryID and ReportListID keep their previous values while ReportName
                    // and IsSystem are still updated.
                    if (objReportQueryID != System.DBNull.Value && objReportListID != System.DBNull.Value)
                    {
                        this.intReportQueryID = (int)objReportQueryID;
                        this.intReportListID = (int)objReportListID;
                    }
                }
            }
            return true;
        }
        #endregion
        #region EventHandler(s)
        #region grdReportSelection_SelectedRowChange
        /// <summary>
        /// Lets the base form re-evaluate its state each time the selection moves.
        /// </summary>
        private void grdReportSelection_SelectedRowChange()
        {
            NotifyStateChange();
        }
        #endregion
        #region grdReportSelection_DoubleClick
        private void grdReportSelection_DoubleClick(object sender, System.EventArgs e)
        {
            // Position is -1 when no row is selected, so double-clicking an empty area does
            // nothing.
            if (this.grdReportSelection.Position > -1)
            {
                ocgOKCancel.NordabexOKBtn.PerformClick();
            }

        }
        #endregion
        #region grdReportSelection_EnterKeyPress
        private void grdReportSelection_EnterKeyPress()
        {
            // Enter confirms the selection the same way as a double-click, only when a row is
            // selected.
            if (this.grdReportSelection.Position > -1)
            {
                ocgOKCancel.NordabexOKBtn.PerformClick();
            }
        }
        #endregion
        #region OnClosing
        protected override void OnClosing(CancelEventArgs e)
        {
            // Clears the dirty flag before the outputs are written, so closing is not treated as
            // unsaved work.
            base.IsDirty = false;

            ocgOKCancel_CancelClicked();
        }
        #endregion
        /// <summary>
        /// User clicked Cancel button
        /// </summary>
        private void ocgOKCancel_CancelClicked()
        {
            //set the returns now
            if (((DataTable)this.grdReportSelection.DataSource).Rows.Count > 0)
            {
                //dynamically populate the report object variables
                if (this.grdReportSelection.Position != -1)
                {
                    // Same extraction as Save, but through the grid's CurrentRow cast to
                    // DataRowView rather than indexing DefaultView by Position.
                    this.strReportName = ((DataRowView)this.grdReportSelection.CurrentRow)["ReportFileName"].ToString();
                    this.IsSystem = (bool)((DataRowView)this.grdReportSelection.CurrentRow)["IsSystem"];
                    Object objReportQueryID = ((DataRowView)this.grdReportSelection.CurrentRow)["ReportQueryID"];
                    Object objReportListID = ((DataRowView)this.grdReportSelection.CurrentRow)["ReportListID"];

                    // As in Save, the two IDs change only when both are non-null.
                    if (objReportQueryID != System.DBNull.Value && objReportListID != System.DBNull.Value)
                    {
                        this.intReportQueryID = (int)objReportQueryID;
                        this.intReportListID = (int)objReportListID;
                    }
                }
            }
        }

    }
    #endregion   
}
