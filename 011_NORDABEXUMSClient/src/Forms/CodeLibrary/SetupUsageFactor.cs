/*
 * Lists the usage factors for a company and rate, fetched from the remote code library, in a grid
 * that works in one of two modes chosen by whether DataSource holds a rate table before
 * PreLoadData runs. With DataSource null the grid is a read-only browser whose Add, Edit and
 * Delete buttons open EditUsageFactor or call the remote delete and then re-fetch. With a rate
 * table supplied, a checkbox column and the Select button appear, factors already active on the
 * rate are removed from the list, and the checked ones are merged into the rate table, renumbered
 * and handed back through DataSource before the form closes. RateID and DataSource must therefore
 * be set before the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using UIEditorType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Summary description for SetupUsageFactor.
    /// </summary>
    public class SetupUsageFactor : NordabexBaseSetupForm
    {
        private NordabexDataGridTbg grdUsageFactor;
        /// <summary>
        /// Shown only in selection mode; enabled while at least one row is checked.
        /// </summary>
        private NordabexButtonBase btnSelect;

        /// <summary>
        /// Rate passed to FetchUsageFactors and written into RateID of each new rate row in
        /// btnSelect_Click.
        /// </summary>
        private int intRateID;

        /// <summary>
        /// Caller's rate-to-factor table, read and written through DataSource; whether it is null
        /// decides the mode for the whole form.
        /// </summary>
        private DataTable dtbRateUsageFactor;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Usage factors fetched by PopulateGrid; the grid binds to its DefaultView and the
        /// Selected column carries the checkbox state.
        /// </summary>
        private DataTable dtbUsageFactorDetail;

        public SetupUsageFactor()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        ///  Clean up any resources being used.
        ///  </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when called from Dispose(); the base class then
            // releases its own resources.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        ///  </summary>
        private void InitializeComponent() 
        {
            this.grdUsageFactor = new NordabexDataGridTbg();
            this.btnSelect = new NordabexButtonBase();
            this.SuspendLayout();
            this.btnClose.Location = new System.Drawing.Point(331, 265);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;

            this.grdUsageFactor.Controls.Add(this.btnSelect);
            this.grdUsageFactor.AddBtnTag = "NordabexAddBtn";
            this.grdUsageFactor.AddBtnText = "Add...";
            this.grdUsageFactor.EnableAddBtn = true;
            this.grdUsageFactor.DataMember = "";
            this.grdUsageFactor.DataSource = null;
            this.grdUsageFactor.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdUsageFactor.DeleteBtnText = "Delete";
            this.grdUsageFactor.DeleteTitleID = 106;
            this.grdUsageFactor.EditBtnTag = "NordabexEditBtn";
            this.grdUsageFactor.EditBtnText = "Edit...";
            this.grdUsageFactor.EnableEditBtn = true;
            this.grdUsageFactor.EnableMultipleSelection = false;
            this.grdUsageFactor.FlatMode = false;
            this.grdUsageFactor.FormId = 0;
            this.grdUsageFactor.GridSize = new System.Drawing.Size(396, 239);
            this.grdUsageFactor.HeaderTextID = 0;
            this.grdUsageFactor.Location = new System.Drawing.Point(10, 20);
            this.grdUsageFactor.MessageID = 132;
            this.grdUsageFactor.TableName = "UsageFactor";
            this.grdUsageFactor.Name = "grdUsageFactor";
            this.grdUsageFactor.Position = -1;
            this.grdUsageFactor.PrimaryKey = "UsageFactorID";
            this.grdUsageFactor.ReadOnly = false;
            this.grdUsageFactor.SelectionMode = FWK.UI.GridSelectionMode.Row;
            this.grdUsageFactor.Size = new System.Drawing.Size(396, 273);
            this.grdUsageFactor.TabIndex = 10;
            this.grdUsageFactor.TriBtnLocation = new System.Drawing.Point(81, 245);
            this.grdUsageFactor.Tag = "grdUsageFactor";
            this.grdUsageFactor.WillNotifyStateChange = false;
            this.grdUsageFactor.SelectionMode = FWK.UI.GridSelectionMode.Row;
            this.grdUsageFactor.EditClick +=new NordabexBtnGrp.EditClickedHandler(this.grdUsageFactor_EditClick);
            this.grdUsageFactor.AddClick +=new NordabexBtnGrp.AddClickedHandler(this.grdUsageFactor_AddClick);
            this.grdUsageFactor.DeleteClick +=new NordabexBtnGrp.DeleteClickedHandler(this.grdUsageFactor_DeleteClick);
            this.grdUsageFactor.SuspendLayout();
            
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect.Image = null;
            this.btnSelect.Location = new System.Drawing.Point(0, 245);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Visible = false;
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Tag = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.FormID = 232;
            this.ClientSize = new System.Drawing.Size(416, 298);
            this.Controls.Add(this.grdUsageFactor);
            this.Name = "SetupUsageFactor";
            this.Tag = "SetupUsageFactor";
            this.Text = "Setup Usage Factor";
            this.Controls.SetChildIndex(this.grdUsageFactor, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);
        }

        #region nordabex event overrides

        /// <summary>
        /// Readies the form before it shows, returning false if any step throws so that the load
        /// does not go on.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // The button caption is a resource looked up by the button's Tag, "btnSelect".
                this.btnSelect.Text = FWK.UI.ResourceHolder.GetString(this.btnSelect.Tag.ToString());
                // In selection mode the button starts disabled until a checkbox is ticked.
                if (this.DataSource != null)
                {
                    this.btnSelect.Visible = true;
                    this.btnSelect.Enabled = false;
                }
                // Styles are added here, so PopulateGrid's own check finds a style already present
                // and does not add a second one.
                this.ApplyGridStyles();
                PopulateGrid();
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                // Generic errors are shown with the owner form as parent, unlike the facade error
                // above.
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds the one table style for the grid, mapped to "tblRateUsageFactor", the name
        /// PopulateGrid gives the fetched table; without that match the columns would not apply.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle tblUsageFactorStyle = new DataGridTableStyle();
            tblUsageFactorStyle.MappingName = "tblRateUsageFactor";
            tblUsageFactorStyle.RowHeadersVisible = false;

            // Browse mode locks the grid; selection mode leaves the table editable so only the
            // checkbox column can change.
            if (this.DataSource == null)
            {
                tblUsageFactorStyle.ReadOnly = true;
                this.grdUsageFactor.ReadOnly = true;
            }
            else
            {
                tblUsageFactorStyle.ReadOnly = false;

                DataGridCheckBoxColumn colSelect = new DataGridCheckBoxColumn();
                colSelect.MappingName = "Selected";
                colSelect.HeaderText = "Selected";
                colSelect.AllowNull = false;
                colSelect.ReadOnly = false;
                // The other columns are read-only, so this 50-pixel checkbox column is the only
                // editable one.
                colSelect.Width = 50;
                colSelect.BoolValueChanged += new BoolValueChangedEventHandler(this.colSelected_BoolValueChanged);
                tblUsageFactorStyle.GridColumnStyles.Add(colSelect);
            }

            DataGridStringColumn colCode = new DataGridStringColumn();
            colCode.MappingName = "UsageFactorType";
            colCode.HeaderText = "UsageFactorType";
            colCode.NullText = "";
            colCode.ReadOnly = true;
            colCode.Width = 120;
            tblUsageFactorStyle.GridColumnStyles.Add(colCode);

            DataGridStringColumn colDesc = new DataGridStringColumn();
            colDesc.MappingName = "UsageFactor";
            colDesc.HeaderText = "UsageFactor";
            colDesc.NullText = "";
            colDesc.ReadOnly = true;
            colDesc.Width = 122;
            // Without the checkbox column the description takes its width: 122 + 50 = 172.
            if (this.DataSource == null)
            {
                colDesc.Width = 172;
            }
            tblUsageFactorStyle.GridColumnStyles.Add(colDesc);

            DataGridDecimalColumn colValueType = new DataGridDecimalColumn();
            colValueType.MappingName = "UsageFactorValue";
            colValueType.HeaderText = "Effective Value";
            colValueType.NullText = "";
            colValueType.ReadOnly = true;
            colValueType.Width = 100;
            tblUsageFactorStyle.GridColumnStyles.Add(colValueType);

            this.grdUsageFactor.TableStyles.Add(tblUsageFactorStyle);
        }

        /// <summary>
        /// Switches the Select button as a checkbox changes, using the rows whose current Selected
        /// value is 1 among modified rows only.
        /// </summary>
        private void colSelected_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            if (this.dtbUsageFactorDetail == null)
                return;
 
            DataRow[] drow = this.dtbUsageFactorDetail.Select("Selected = 1", "", DataViewRowState.ModifiedCurrent);
            // Exactly one checked row and the new value false disables the button; for example,
            // with one row ticked and being cleared, drow.Length is 1 and BoolValue is false.
            if (drow.Length == 1 && e.BoolValue == false)
            {
                this.btnSelect.Enabled = false;
            }
            else if ((this.dtbUsageFactorDetail.Rows.Count > 0 && drow.Length > 0) || e.BoolValue == true)
            {
                this.btnSelect.Enabled = true;
            }
            else
            {
                this.btnSelect.Enabled = false;
            }
        }

        /// <summary>
        /// Re-fetches the full usage-factor list and rebinds the grid; called on load, after add,
        /// edit and delete, and on refresh.
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                this.dtbUsageFactorDetail = 
                    RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.FetchUsageFactors(NORDABEXInit.CompanyID, this.RateID));
                // The name must equal the table style's MappingName for the styles to apply.
                this.dtbUsageFactorDetail.TableName = "tblRateUsageFactor";
                // New rows added to this table get the current company and user without the caller
                // setting them.
                this.dtbUsageFactorDetail.Columns["CompanyID"].DefaultValue = NORDABEXInit.CompanyID;
                this.dtbUsageFactorDetail.Columns["UserAltered"].DefaultValue = NORDABEXInit.UserIDNo;
                if (this.grdUsageFactor.TableStyles.Count <= 0 && this.dtbUsageFactorDetail != null)
                {
                    this.ApplyGridStyles();
                }
                if (this.dtbUsageFactorDetail != null)
                {
                    // Stops the grid from showing an empty append row; new factors come only
                    // through the Add dialog.
                    this.dtbUsageFactorDetail.DefaultView.AllowNew = false;


                    if (this.DataSource != null)
                    {
                        // Factors already active on the rate (IsDelete = 0) are removed from the
                        // list so they cannot be picked twice.
                        DataRow[] drArray = this.dtbRateUsageFactor.Select("IsDelete = 0");
                        if (drArray.Length != 0)
                        {
                            for (int i = 0; i < drArray.Length; i++)
                            {
                                // Matches on both keys; for IDs 5 and 2 the filter reads
                                // "UsageFactorID = 5 AND UsageFactorTypeID = 2".
                                DataRow[] rArray = this.dtbUsageFactorDetail.Select("UsageFactorID = " + drArray[i]["UsageFactorID"]?.ToString() + " AND UsageFactorTypeID = " + drArray[i]["UsageFactorTypeID"]?.ToString());
                                for (int j = 0; j < rArray.Length; j++)
                                {
                                    // The rows are removed from the fetched table itself, not just
                                    // hidden from the view.
                                    this.dtbUsageFactorDetail.Rows.Remove(rArray[j]);
                                }
                                
                            }
                        }

                        // Commits the caller's table so its rows carry no pending row-state
                        // changes.
                        this.dtbRateUsageFactor.AcceptChanges();
                    }

                    this.grdUsageFactor.DataSource = this.dtbUsageFactorDetail.DefaultView;
                    
                    // for selection
                    this.btnSelect.Enabled = false;
                    // Redraws the grid so the new binding shows straight away.
                    this.grdUsageFactor.Refresh();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the editor with ID 0 for a new factor, passing it the fetched table, and
        /// re-fetches only if the dialog returns OK.
        /// </summary>
        private void grdUsageFactor_AddClick()
        {
            try
            {
                using (EditUsageFactor frmUsageFactorDetail = new EditUsageFactor())
                {
                    frmUsageFactorDetail.UsageFactorID = 0;
                    frmUsageFactorDetail.StartPosition = FormStartPosition.CenterParent;
                    frmUsageFactorDetail.DataSource = this.dtbUsageFactorDetail;
                    if (base.OpenAddDialog(frmUsageFactorDetail, this.grdUsageFactor) == DialogResult.OK)
                    {
                        this.PopulateGrid();
                    }
                }
            }

            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads both keys from the first row EditRow returns and opens the editor on them; nothing
        /// happens if no row comes back.
        /// </summary>
        private void grdUsageFactor_EditClick()
        {
            try
            {
                int intUsageFactorID = 0;
                int intUsageFactorTypeID = 0;
                DataTable dataTableUsageFactorDetail = this.grdUsageFactor.EditRow();
                if (dataTableUsageFactorDetail != null && dataTableUsageFactorDetail.Rows.Count > 0)
                {
                    intUsageFactorID = Convert.ToInt32(dataTableUsageFactorDetail.Rows[0]["UsageFactorID"]);
                    intUsageFactorTypeID = Convert.ToInt32(dataTableUsageFactorDetail.Rows[0]["UsageFactorTypeID"]);
                    using (EditUsageFactor frmUsageFactorDetail = new EditUsageFactor())
                    {
                        frmUsageFactorDetail.UsageFactorID = intUsageFactorID;
                        frmUsageFactorDetail.UsageFactorTypeID = intUsageFactorTypeID;
                        frmUsageFactorDetail.StartPosition = FormStartPosition.CenterParent;
                        if (this.OpenEditDialog(frmUsageFactorDetail, this.grdUsageFactor) == DialogResult.OK)
                        {
                            this.PopulateGrid();
                        }
                    }
                }
            }

            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the grid's delete XML to the remote library, then re-fetches the list.
        /// </summary>
        private void grdUsageFactor_DeleteClick()
        {
            try
            {
                // The XML describing the rows to delete comes from the grid itself.
                string strDeleteXML = this.grdUsageFactor.GetDeleteXML();
                RemoteObjects.Invoke<ICodeLibrary>(objFactorDelete => objFactorDelete.DeleteUsageFactor(strDeleteXML));
                PopulateGrid();
            }

            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Generic), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //After delete, set Select button status
            this.SetSelectButtonStatus();
        }

        /// <summary>
        /// Enables Select when any row in the fetched table has Selected = 1, whatever its row
        /// state; it does nothing if no table was fetched.
        /// </summary>
        private void SetSelectButtonStatus()
        {
            if (this.dtbUsageFactorDetail != null)
            {
                DataRow[] drow = this.dtbUsageFactorDetail.Select("Selected = 1");
                if (this.dtbUsageFactorDetail.Rows.Count > 0 && drow.Length > 0)
                {
                    this.btnSelect.Enabled = true;
                }
                else
                {
                    this.btnSelect.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Reloads only when the refresh comes from this grid.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == this.grdUsageFactor)
            {
                PopulateGrid();
            }
        }

        /// <summary>
        /// Merges every checked factor into the caller's rate table, renumbers it and closes the
        /// form with that table left in DataSource.
        /// </summary>
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            DataRow[] drowselected = this.dtbUsageFactorDetail.Select("Selected = 1");
            for (int i = 0; i < drowselected.Length; i++)
            {
                DataRow[] drow = this.dtbRateUsageFactor.Select("UsageFactorID = " + drowselected[i]["UsageFactorID"].ToString() + " AND UsageFactorTypeID = " + drowselected[i]["UsageFactorTypeID"].ToString());
                // A factor not yet on the rate is added with FormMode Add and a placeholder order
                // of 0 that ReorderFactors replaces.
                if (drow.Length == 0)
                {
                    DataRow dr = this.dtbRateUsageFactor.NewRow();
                    dr["UsageFactorID"] = drowselected[i]["UsageFactorID"];
                    dr["UsageFactorTypeID"] = drowselected[i]["UsageFactorTypeID"];
                    dr["UsageFactor"] = drowselected[i]["UsageFactor"];
                    dr["UsageFactorType"] = drowselected[i]["UsageFactorType"];
                    dr["RateID"] = this.RateID;
                    dr["FactorOrder"] = 0;
                    dr["IsDelete"] = 0;
                    dr["FormMode"] = (int)UIEditorType.Add;    // Add
                    this.dtbRateUsageFactor.Rows.Add(dr);
                }
                else
                {
                    // A factor already on the rate was filtered out of the list if active, so a
                    // match here is normally one flagged deleted; it is revived and marked Edit.
                    drow[0]["FactorOrder"] = 0;
                    drow[0]["IsDelete"] = 0;
                    drow[0]["FormMode"] = (int)UIEditorType.Edit;
                }
            }
            // Committing clears row states, so the FormMode column is what records each row as
            // added or edited.
            this.dtbRateUsageFactor.AcceptChanges();
            this.ReorderFactors();
            this.DataSource = this.dtbRateUsageFactor;
            base.Close();
        }

        /// <summary>
        /// Numbers the rate's non-deleted rows from 1 in table row order, skipping deleted ones;
        /// rows with IsDelete 0, 1, 0 get orders 1, unchanged and 2.
        /// </summary>
        private void ReorderFactors()
        {
            int intFactorOrder = 1;
            for (int i = 0; i < this.dtbRateUsageFactor.Rows.Count; i++)
            {
                if (!(Convert.ToBoolean(this.dtbRateUsageFactor.Rows[i]["IsDelete"])))
                {
                    this.dtbRateUsageFactor.Rows[i]["FactorOrder"] = intFactorOrder;
                    intFactorOrder++;
                }
            }
            // Commits the new orders so they do not show as pending edits.
            this.dtbRateUsageFactor.AcceptChanges();
        }
        #endregion

        #region public properties
        /// <summary>RateID</summary>
        /// <summary>Read OR Write</summary>
        public int RateID
        {
            // Must be set before load, since PopulateGrid fetches by it.
            get { return this.intRateID; }
            set { this.intRateID = value; }
        }

        /// <summary>UsageFactorDetail.</summary>
        /// <summary>Read OR Write</summary>
        public DataTable DataSource
        {
            // A null value selects browse mode; after Select it returns the same table with the
            // merged, renumbered factors.
            get { return this.dtbRateUsageFactor; }
            set { this.dtbRateUsageFactor = value; }
        }
        #endregion
    }
}
