/*
 * Edits one usage factor: a header row in the "UsageFactor" table and its dated detail rows in
 * "UsageFactorDetail", both kept in the single DataSet dsUsageFactorDetails. PreLoadData sets up
 * the grid, fills the type combo and calls PopulateGrid, which fetches the DataSet from the remote
 * ICodeLibrary service and binds it. Grid add and delete clicks change that same DataSet in memory
 * only. Save then writes the header fields, serializes the whole DataSet to XML and sends it to
 * the create or edit service call, chosen by FormMode. The type lookup button can switch an Edit
 * form into Add mode and start again with an empty DataSet.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using FormModeCode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Add/edit dialog built on NordabexBaseEditForm; FormMode decides whether Save creates or
    /// edits and whether the type combo can be changed.
    /// </summary>
    public class EditUsageFactor : NordabexBaseEditForm
    {
        /// <summary>
        /// Key passed to ListUsageFactorDetails when the DataSet is fetched, and used to find the
        /// header row in Save; set to 0 when the form switches from Edit to Add.
        /// </summary>
        private int intUsageFactorID;
        /// <summary>
        /// Written into the header row on an Add save; kept in step with the type combo and the
        /// type lookup dialog.
        /// </summary>
        private int intUsageFactorTypeID;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpUsageFactor;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgUsageFactorTypeID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUsageFactor;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnUsageFactorType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpUsageFactorDetail;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdUsageFactorDetail;

        /// <summary>
        /// Shared by Save, PopulateGrid and the grid handlers, and handed to EditFactorDetail;
        /// PopulateGrid fetches from the server only while it has no tables, so replacing it with
        /// an empty DataSet forces a fresh fetch.
        /// </summary>
        private DataSet dsUsageFactorDetails = new DataSet();
        /// <summary>
        /// Source bound to the type combo; replaced on each LoadUsageFactorType call.
        /// </summary>
        DataTable dtbUsageFactorType = new DataTable();
        /// <summary>
        /// Points at the DataSet's "UsageFactorDetail" table once PopulateGrid has run.
        /// </summary>
        DataTable dtbUsageFactorDetail = new DataTable();
        /// <summary>
        /// Points at the DataSet's "UsageFactor" header table once PopulateGrid has run; used as
        /// the data source in Add mode.
        /// </summary>
        DataTable dtbUsageFactor = new DataTable();

        public int UsageFactorID
        {
            get { return intUsageFactorID; }
            set { intUsageFactorID = value; }
        }
        public int UsageFactorTypeID
        {
            get { return intUsageFactorTypeID; }
            set { intUsageFactorTypeID = value; }
        }

        public EditUsageFactor()
        {
            InitializeComponent();

            // Maps the Escape key to the OK/Cancel group's cancel button.
            CancelButton = (IButtonControl)ocgOKCancel.NordabexCancelBtn;

            // Details cannot be edited in place, only added or deleted.
            grdUsageFactorDetail.EditBtnVisible = false;

            // Moves the add button into the hidden edit button's slot so the row of buttons has no
            // gap; only the first tri-button found is changed.
            foreach (Control item in grdUsageFactorDetail.Controls)
            {
                if (item is NordabexTriBtn)
                {
                    NordabexTriBtn btn = (NordabexTriBtn)item;
                    btn.NordabexAddBtn.Location = btn.NordabexEditBtn.Location;
                    break;
                }
            }
        }
        /// <summary>
        /// Returns false after showing a message if the service call fails. The header fields are
        /// written before the XML is taken, so the service receives the current description and
        /// user.
        /// </summary>
        protected override bool Save()
        {
            if (FormMode == FormModeCode.Add)
            {
                // An Add form normally has an empty header table, so a new row is made; if a row
                // is already there, row 0 is overwritten instead.
                if (dsUsageFactorDetails.Tables["UsageFactor"].Rows.Count == 0)
                {
                    DataRow dr = dsUsageFactorDetails.Tables["UsageFactor"].NewRow();
                    dr["UsageFactorTypeID"] = UsageFactorTypeID;
                    dr["UsageFactor"] = ltgUsageFactor.TextBoxText;
                    dr["IsDelete"] = false;
                    dr["UserAltered"] = NORDABEXInit.UserIDNo;

                    dsUsageFactorDetails.Tables["UsageFactor"].Rows.Add(dr);
                }
                else
                {
                    dsUsageFactorDetails.Tables["UsageFactor"].Rows[0]["UsageFactorTypeID"] = UsageFactorTypeID;
                    dsUsageFactorDetails.Tables["UsageFactor"].Rows[0]["UsageFactor"] = ltgUsageFactor.TextBoxText;
                    dsUsageFactorDetails.Tables["UsageFactor"].Rows[0]["IsDelete"] = false;
                    dsUsageFactorDetails.Tables["UsageFactor"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                }

                // Commits the edits without removing any rows: deleted details are only flagged
                // with IsDelete, so they stay in the XML sent to the service.
                dsUsageFactorDetails.AcceptChanges();
            }
            else
            {
                // Expects a header row whose UsageFactorID matches the property; only its user and
                // description are updated, and the type is left as loaded.
                DataRow[] dr = dsUsageFactorDetails.Tables["UsageFactor"].Select("UsageFactorID = " + this.UsageFactorID.ToString());
                dr[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                dr[0]["UsageFactor"] = ltgUsageFactor.TextBoxText; 
                dsUsageFactorDetails.AcceptChanges();
            }

            // Covers both tables, so a single call carries the header and every detail row,
            // including rows flagged as deleted.
            string strFactorDetailsXML = dsUsageFactorDetails.GetXml();

            try
            {
                if (FormMode == FormModeCode.Add)
                    RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.CreateUsageFactorDetails(strFactorDetailsXML));
                else
                    RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.EditUsageFactorDetails(strFactorDetailsXML));

            }
            catch (FacadeException fexp)
            {
                // Service errors are resolved against eprValidate so they can point at a control;
                // any other exception is reported as a save error.
                MessageBox.Show(this, CustomMessage.Get(fexp, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, Enumerations.ErrorType.Save), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
            
        }
        /// <summary>
        /// Order matters: the table style is added before any data is bound, and the combo is
        /// filled before its value is set. Edit mode locks the type, because the details belong to
        /// the loaded factor. Returns false after showing the error if anything fails.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                ApplyGridStyle();
                LoadUsageFactorType();
                btnUsageFactorType.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.UsageFactorTypes;
                btnUsageFactorType.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.MasterFileOnly;

                if (!PopulateGrid())
                    return false;

                if (FormMode == FormModeCode.Edit)
                {
                    lcgUsageFactorTypeID.EnableControl(false);
                    btnUsageFactorType.EnableControl(false);
                    SetDataBindings();
                }
                else
                {
                    BuildDataSource(dtbUsageFactor);
                }

                return true;
            }
            catch (FacadeException fexp)
            {
                MessageBox.Show(Owner, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(Owner, CustomMessage.Get(exp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }
        /// <summary>
        /// The style's MappingName must match the detail table name, or the grid falls back to
        /// default columns. All four columns are read-only and show nulls as blank. Errors are
        /// shown here and not passed on, so loading carries on without the style.
        /// </summary>
        private void ApplyGridStyle()
        {
            try
            {
                DataGridTableStyle tablestyle = new DataGridTableStyle();
                tablestyle.RowHeadersVisible = false;
                tablestyle.ReadOnly = false;
                tablestyle.MappingName = "UsageFactorDetail";
                tablestyle.AllowSorting = false;
                DataGridDateTimeColumn EffectiveDateStyle = new DataGridDateTimeColumn();
                EffectiveDateStyle.MappingName = "EffectiveDate";
                EffectiveDateStyle.HeaderAlignment = HorizontalAlignment.Center;
                EffectiveDateStyle.NullText = "";
                EffectiveDateStyle.HeaderText = "";
                EffectiveDateStyle.ReadOnly = true;
                EffectiveDateStyle.Width = 100;
                tablestyle.GridColumnStyles.Add(EffectiveDateStyle);
                DataGridDecimalColumn UsageFactorValueStyle = new DataGridDecimalColumn();
                UsageFactorValueStyle.HeaderAlignment = HorizontalAlignment.Center;
                UsageFactorValueStyle.MappingName = "UsageFactorValue";
                UsageFactorValueStyle.NullText = "";
                UsageFactorValueStyle.DataAlignment = HorizontalAlignment.Center;
                UsageFactorValueStyle.ReadOnly = true;
                UsageFactorValueStyle.AllowNegative = false;
                UsageFactorValueStyle.MinimumValue = 0;
                // The factor value uses scale 8, while the round increment below uses scale 6;
                // neither column accepts negatives.
                UsageFactorValueStyle.Precision = 12;
                UsageFactorValueStyle.Scale = 8;
                UsageFactorValueStyle.Width = 100;
                tablestyle.GridColumnStyles.Add(UsageFactorValueStyle);
                DataGridStringColumn RoundDirection = new DataGridStringColumn();
                RoundDirection.HeaderAlignment = HorizontalAlignment.Center;
                RoundDirection.MappingName = "RoundDirection";
                RoundDirection.NullText = "";
                RoundDirection.DataAlignment = HorizontalAlignment.Center;
                RoundDirection.ReadOnly = true;
                RoundDirection.Width = 125;
                tablestyle.GridColumnStyles.Add(RoundDirection);
                DataGridDecimalColumn RoundIncrement = new DataGridDecimalColumn();
                RoundIncrement.HeaderAlignment = HorizontalAlignment.Center;
                RoundIncrement.MappingName = "RoundIncrement";
                RoundIncrement.NullText = "";
                RoundIncrement.DataAlignment = HorizontalAlignment.Center;
                RoundIncrement.ReadOnly = true;
                RoundIncrement.Width = 130;
                RoundIncrement.Precision = 12;
                RoundIncrement.Scale = 6;
                RoundIncrement.AllowNegative = false;
                tablestyle.GridColumnStyles.Add(RoundIncrement);
                grdUsageFactorDetail.TableStyles.Add(tablestyle);
                // Makes the whole grid read-only, on top of each column's read-only flag.
                grdUsageFactorDetail.ReadOnly = true;

            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns false after showing the error. When the DataSet already has tables it only
        /// resets column defaults and rebinds, so the type combo handler can call it again without
        /// another server round trip.
        /// </summary>
        private bool PopulateGrid()
        {
            try
            {

                if (dsUsageFactorDetails.Tables.Count <= 0)
                {
                    dsUsageFactorDetails = RemoteObjects.Invoke<ICodeLibrary, DataSet>(objCodeLibrary => objCodeLibrary.ListUsageFactorDetails(intUsageFactorID));
                }

                dtbUsageFactor = dsUsageFactorDetails.Tables["UsageFactor"];

                // The loaded UserAltered column is dropped and replaced by a fresh Int32 column
                // whose default is the current user, which new header rows pick up.
                if (dtbUsageFactor.Columns.Contains("UserAltered"))
                {
                    dtbUsageFactor.Columns.Remove("UserAltered");
                }
                DataColumn UserAlteredUsageFactor = new DataColumn("UserAltered", typeof(System.Int32));
                UserAlteredUsageFactor.DefaultValue = NORDABEXInit.UserIDNo;
                dtbUsageFactor.Columns.Add(UserAlteredUsageFactor);

                dtbUsageFactor.Columns["Mode"].DefaultValue = (int)FormModeCode.Add;

                dtbUsageFactorDetail = dsUsageFactorDetails.Tables["UsageFactorDetail"];
                // These defaults fill in rows added to the detail table later, for example a new
                // detail gets UsageFactorValue 1, IsDelete false and Mode Add.
                dtbUsageFactorDetail.Columns["UsageFactorID"].DefaultValue = this.UsageFactorID;
                dtbUsageFactorDetail.Columns["UsageFactorValue"].DefaultValue = 1m;
                dtbUsageFactorDetail.Columns["IsDelete"].DefaultValue = false;
                dtbUsageFactorDetail.Columns["UserAltered"].DefaultValue = NORDABEXInit.UserIDNo;
                dtbUsageFactorDetail.Columns["Mode"].DefaultValue = (int)FormModeCode.Add;
                dtbUsageFactorDetail.DefaultView.AllowNew = false;

                // Makes the loaded detail rows the unchanged baseline before the form binds to the
                // DataSet.
                dtbUsageFactorDetail.AcceptChanges();
                this.SetDataSource(dsUsageFactorDetails);

                // The grid gets its own view: rows with IsDelete set are hidden and the rest are
                // sorted by EffectiveDate. The add and delete handlers rebuild this same view
                // after each change.
                DataView dvUsageFactorDetail = new DataView(dtbUsageFactorDetail, "IsDelete = 0", "EffectiveDate", DataViewRowState.CurrentRows);
                grdUsageFactorDetail.DataSource = dvUsageFactorDetail;
                // Points the form's own bindings at the header table, not the detail table.
                DataMember = "UsageFactor";
            }
            catch (FacadeException fexp)
            {
                MessageBox.Show(this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Has no try block, so errors reach the catch in the caller. A null result leaves the
        /// combo unbound. A blank first row is added, and in Edit mode the stored type is selected.
        /// </summary>
        private void LoadUsageFactorType()
        {
            dtbUsageFactorType = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListUsageFactorTypes(NORDABEXInit.CompanyID));

            if (dtbUsageFactorType != null)
            {
                lcgUsageFactorTypeID.AddBlankRow = true;
                lcgUsageFactorTypeID.Bind(dtbUsageFactorType, "UsageFactorType", "UsageFactorTypeID");

                if (FormMode == FormModeCode.Edit)
                    lcgUsageFactorTypeID.ComboBoxSelectedValue = UsageFactorTypeID;
            }

        }
        /// <summary>
        /// Uses the UsageFactorDetailID of the first selected row. Rather than removing the row, it
        /// sets IsDelete, so the row is hidden by the view filter but still reaches the server on
        /// Save.
        /// </summary>
        private void grdUsageFactorDetail_DeleteClick()
        {
            try
            {
                DataTable dtb = grdUsageFactorDetail.GetSelectedRows();
                int UsageFactorDetailID = Convert.ToInt32(dtb.Rows[0]["UsageFactorDetailID"]);

                DataRow[] dr = dsUsageFactorDetails.Tables["UsageFactorDetail"].Select("UsageFactorDetailID = " + UsageFactorDetailID.ToString());

                dr[0]["IsDelete"] = true;

                dsUsageFactorDetails.AcceptChanges();

                DataView dvUsageFactorDetail = new DataView(dsUsageFactorDetails.Tables["UsageFactorDetail"], "IsDelete = 0", "EffectiveDate", DataViewRowState.CurrentRows);
                grdUsageFactorDetail.DataSource = dvUsageFactorDetail;

            }
            catch (FacadeException fexp)
            {
                MessageBox.Show(this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Gives the child dialog the shared DataSet and a new detail ID one above the current
        /// maximum. For example, existing IDs 3 and 7 give 8; an empty table makes Compute return
        /// DBNull, which gives 1. The grid view is rebuilt afterwards.
        /// </summary>
        private void grdUsageFactorDetail_AddClick()
        {
            try
            {

                using (EditFactorDetail EditFactorDetail = new EditFactorDetail())
                {
                    EditFactorDetail.StartPosition = FormStartPosition.CenterParent;
                    EditFactorDetail.UsageFactorDetail = dsUsageFactorDetails;
                    EditFactorDetail.UsageFactorTypeID = UsageFactorTypeID;
                    EditFactorDetail.UsageFactorID = UsageFactorID;
                    object maxId = dsUsageFactorDetails.Tables["UsageFactorDetail"].Compute("MAX(UsageFactorDetailID)", "");
                    if (maxId == DBNull.Value)
                    {
                        EditFactorDetail.UsageFactorDetailID = 1;
                    }
                    else
                    {
                        EditFactorDetail.UsageFactorDetailID = Convert.ToInt32(maxId) + 1;
                    }

                    OpenAddDialog(EditFactorDetail, dsUsageFactorDetails.Tables["UsageFactorDetail"]);

                    DataView dvUsageFactorDetail = new DataView(dsUsageFactorDetails.Tables["UsageFactorDetail"], "IsDelete = 0", "EffectiveDate", DataViewRowState.CurrentRows);
                    grdUsageFactorDetail.DataSource = dvUsageFactorDetail;

                }
            }
            catch (FacadeException fexp)
            {
                MessageBox.Show(this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Opens the type editor and reloads the combo if it returns OK. When the form was editing,
        /// it turns into a new Add: description cleared, ID zeroed, and PopulateGrid called on an
        /// empty DataSet so it fetches again with ID 0. The returned type is then selected and
        /// stored.
        /// </summary>
        private void btnUsageFactorType_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditUsageFactorType EditUsageFactorType = new EditUsageFactorType())
                {
                    EditUsageFactorType.FormID = 142;
                    EditUsageFactorType.FormParent = this;
                    if (EditUsageFactorType.ShowDialog(this) == DialogResult.OK)
                    {
                        LoadUsageFactorType();
                        if (FormMode == FormModeCode.Edit)
                        {
                            FormMode = FormModeCode.Add;

                            ltgUsageFactor.TextBoxText = "";

                            intUsageFactorID = 0;
                            this.UsageFactorID = 0;

                            dsUsageFactorDetails = new DataSet();

                            PopulateGrid();

                            lcgUsageFactorTypeID.ComboBoxSelectedIndexChanged += lcgUsageFactorTypeID_ComboBoxSelectedIndexChanged;
                        }
                        // Selecting a value raises the combo's index-changed handler, which in Add
                        // mode already copies the value; the next line sets it again from the
                        // dialog.
                        lcgUsageFactorTypeID.ComboBoxSelectedValue = EditUsageFactorType.UsageFactorTypeID;
                        this.UsageFactorTypeID = EditUsageFactorType.UsageFactorTypeID;

                        // Lets the base form know the data has changed.
                        NotifyStateChange();
                    }

                }
            }
            catch (FacadeException fexp)
            {
                MessageBox.Show(this, fexp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// In Add mode any selection is taken, including the blank row. In Edit mode a value of -1
        /// is ignored. In Edit mode the grid is rebound from the data already loaded, not fetched
        /// again.
        /// </summary>
        private void lcgUsageFactorTypeID_ComboBoxSelectedIndexChanged()
        {

            if ((FormMode == FormModeCode.Edit && Convert.ToInt32(lcgUsageFactorTypeID.ComboBoxSelectedValue) != -1) ||
                 FormMode == FormModeCode.Add)
            {
                UsageFactorTypeID = Convert.ToInt32(lcgUsageFactorTypeID.ComboBoxSelectedValue);
            }                

            if (FormMode == FormModeCode.Edit)
            {
                PopulateGrid();
            }                

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container along with the form.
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
        /// <summary>
        /// Lays out the header group (type combo, lookup button, description box) and the detail
        /// grid, and wires the button click, combo change and grid add/delete events to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpUsageFactor = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnUsageFactorType = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgUsageFactor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgUsageFactorTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpUsageFactorDetail = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdUsageFactorDetail = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpUsageFactor.SuspendLayout();
            this.grpUsageFactorDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(353, 370);
            this.ocgOKCancel.TabIndex = 30;
            // 
            // ttpCellInfo
            // 
            this.ttpCellInfo.Active = true;
            // 
            // grpUsageFactor
            // 
            this.grpUsageFactor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUsageFactor.Controls.Add(this.btnUsageFactorType);
            this.grpUsageFactor.Controls.Add(this.ltgUsageFactor);
            this.grpUsageFactor.Controls.Add(this.lcgUsageFactorTypeID);
            this.grpUsageFactor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUsageFactor.Location = new System.Drawing.Point(10, 10);
            this.grpUsageFactor.Name = "grpUsageFactor";
            this.grpUsageFactor.Size = new System.Drawing.Size(498, 114);
            this.grpUsageFactor.TabIndex = 10;
            this.grpUsageFactor.TabStop = false;
            this.grpUsageFactor.Tag = "grpUsageFactor";
            this.grpUsageFactor.Text = "Usage factor";
            this.grpUsageFactor.ViewEnabled = false;
            // 
            // btnUsageFactorType
            // 
            this.btnUsageFactorType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnUsageFactorType.ForeColor = System.Drawing.Color.Yellow;
            this.btnUsageFactorType.Location = new System.Drawing.Point(290, 36);
            this.btnUsageFactorType.Name = "btnUsageFactorType";
            this.btnUsageFactorType.Size = new System.Drawing.Size(20, 20);
            this.btnUsageFactorType.TabIndex = 20;
            this.btnUsageFactorType.Tag = "btnLookUp";
            this.btnUsageFactorType.Text = "...";
            this.btnUsageFactorType.Click += new System.EventHandler(this.btnUsageFactorType_Click);

            // 
            // ltgUsageFactor
            // 
            this.ltgUsageFactor.Expression = "";
            this.ltgUsageFactor.IsMandatory = true;
            this.ltgUsageFactor.IsRequired = false;
            this.ltgUsageFactor.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Before;
            this.ltgUsageFactor.LabelTabIndex = 0;
            this.ltgUsageFactor.LabelText = "Description:";
            this.ltgUsageFactor.LabelWidth = 63;
            this.ltgUsageFactor.Length = 0;
            this.ltgUsageFactor.Location = new System.Drawing.Point(10, 64);
            this.ltgUsageFactor.Name = "ltgUsageFactor";
            this.ltgUsageFactor.Size = new System.Drawing.Size(300, 36);
            this.ltgUsageFactor.TabIndex = 30;
            this.ltgUsageFactor.Tag = "ltgUsageFactorDescription";
            this.ltgUsageFactor.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUsageFactor.TextBoxCausesValidation = true;
            this.ltgUsageFactor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUsageFactor.TextBoxEnabled = true;
            this.ltgUsageFactor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUsageFactor.TextBoxHeight = 20;
            this.ltgUsageFactor.TextBoxMaxLength = 50;
            this.ltgUsageFactor.TextBoxMultiline = false;
            this.ltgUsageFactor.TextBoxPasswordChar = '\0';
            this.ltgUsageFactor.TextBoxReadOnly = false;
            this.ltgUsageFactor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUsageFactor.TextBoxTabIndex = 2;
            this.ltgUsageFactor.TextBoxText = "";
            this.ltgUsageFactor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUsageFactor.TextBoxWidth = 300;
            this.ltgUsageFactor.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Alphanumeric;
            this.ltgUsageFactor.ViewEnabled = false;
            // 
            // lcgUsageFactorTypeID
            // 
            this.lcgUsageFactorTypeID.AddBlankRow = false;
            this.lcgUsageFactorTypeID.ComboBoxCausesValidation = true;
            this.lcgUsageFactorTypeID.ComboBoxDataSource = null;
            this.lcgUsageFactorTypeID.ComboBoxDescriptionMember = "";
            this.lcgUsageFactorTypeID.ComboBoxDisplayMember = "";
            this.lcgUsageFactorTypeID.ComboBoxEnabled = true;
            this.lcgUsageFactorTypeID.ComboBoxItemHeight = 13;
            this.lcgUsageFactorTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgUsageFactorTypeID.ComboBoxMaxLength = 0;
            this.lcgUsageFactorTypeID.ComboBoxSelectedIndex = -1;
            this.lcgUsageFactorTypeID.ComboBoxSelectedItem = null;
            this.lcgUsageFactorTypeID.ComboBoxSelectedText = "";
            this.lcgUsageFactorTypeID.ComboBoxSelectedValue = null;
            this.lcgUsageFactorTypeID.ComboBoxShowDescription = false;
            this.lcgUsageFactorTypeID.ComboBoxSorted = false;
            this.lcgUsageFactorTypeID.ComboBoxTabIndex = 2;
            this.lcgUsageFactorTypeID.ComboBoxText = "";
            this.lcgUsageFactorTypeID.ComboBoxValueMember = "";
            this.lcgUsageFactorTypeID.ComboBoxWidth = 270;
            this.lcgUsageFactorTypeID.IsMandatory = true;
            this.lcgUsageFactorTypeID.IsRequired = false;
            this.lcgUsageFactorTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Before;
            this.lcgUsageFactorTypeID.LabelTabIndex = 0;
            this.lcgUsageFactorTypeID.LabelText = "Usage factor type:";
            this.lcgUsageFactorTypeID.LabelWidth = 94;
            this.lcgUsageFactorTypeID.Location = new System.Drawing.Point(10, 20);
            this.lcgUsageFactorTypeID.Name = "lcgUsageFactorTypeID";
            this.lcgUsageFactorTypeID.Size = new System.Drawing.Size(270, 37);
            this.lcgUsageFactorTypeID.TabIndex = 10;
            this.lcgUsageFactorTypeID.Tag = "lcgUsageFactorType";
            this.lcgUsageFactorTypeID.ViewEnabled = false;
            this.lcgUsageFactorTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgUsageFactorTypeID_ComboBoxSelectedIndexChanged);

            // 
            // grpUsageFactorDetail
            // 
            this.grpUsageFactorDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUsageFactorDetail.Controls.Add(this.grdUsageFactorDetail);
            this.grpUsageFactorDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUsageFactorDetail.Location = new System.Drawing.Point(10, 134);
            this.grpUsageFactorDetail.Name = "grpUsageFactorDetail";
            this.grpUsageFactorDetail.Size = new System.Drawing.Size(498, 226);
            this.grpUsageFactorDetail.TabIndex = 20;
            this.grpUsageFactorDetail.TabStop = false;
            this.grpUsageFactorDetail.Tag = "grpUsageFactorDetail";
            this.grpUsageFactorDetail.Text = "Usage factor detail";
            this.grpUsageFactorDetail.ViewEnabled = false;
            // 
            // grdUsageFactorDetail
            // 
            this.grdUsageFactorDetail.AddBtnTag = "NordabexAddBtn";
            this.grdUsageFactorDetail.AddBtnText = "";
            this.grdUsageFactorDetail.AllowNavigation = true;
            this.grdUsageFactorDetail.DataMember = "";
            this.grdUsageFactorDetail.DataSource = null;
            this.grdUsageFactorDetail.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdUsageFactorDetail.DeleteBtnText = "";
            this.grdUsageFactorDetail.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdUsageFactorDetail.DeleteTitleID = 105;
            this.grdUsageFactorDetail.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdUsageFactorDetail.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdUsageFactorDetail.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdUsageFactorDetail.EditBtnTag = "NordabexEditBtn";
            this.grdUsageFactorDetail.EditBtnText = "";
            this.grdUsageFactorDetail.EnableAddBtn = true;
            this.grdUsageFactorDetail.EnableDeleteBtn = true;
            this.grdUsageFactorDetail.EnableEditBtn = false;
            this.grdUsageFactorDetail.EnableMultipleSelection = true;
            this.grdUsageFactorDetail.FlatMode = false;
            this.grdUsageFactorDetail.FormId = 0;
            this.grdUsageFactorDetail.GridSize = new System.Drawing.Size(460, 163);
            this.grdUsageFactorDetail.HeaderKey = null;
            this.grdUsageFactorDetail.HeaderTextID = 0;
            this.grdUsageFactorDetail.IsColumnResized = false;
            this.grdUsageFactorDetail.Location = new System.Drawing.Point(10, 20);
            this.grdUsageFactorDetail.MessageID = 132;
            this.grdUsageFactorDetail.Name = "grdUsageFactorDetail";
            this.grdUsageFactorDetail.Position = -1;
            this.grdUsageFactorDetail.PrimaryKey = null;
            this.grdUsageFactorDetail.ReadOnly = true;
            this.grdUsageFactorDetail.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdUsageFactorDetail.Size = new System.Drawing.Size(482, 200);
            this.grdUsageFactorDetail.TabIndex = 0;
            this.grdUsageFactorDetail.TableName = "UsageFactorDetail";
            this.grdUsageFactorDetail.TriBtnLocation = new System.Drawing.Point(220, 170);
            this.grdUsageFactorDetail.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdUsageFactorDetail.WillNotifyStateChange = true;
            this.grdUsageFactorDetail.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdUsageFactorDetail_DeleteClick);
            this.grdUsageFactorDetail.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdUsageFactorDetail_AddClick);
            // 
            // EditUsageFactor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 400);
            this.Controls.Add(this.grpUsageFactorDetail);
            this.Controls.Add(this.grpUsageFactor);
            this.Name = "EditUsageFactor";
            this.Text = "EditUsageFactor";
            this.Controls.SetChildIndex(this.grpUsageFactor, 0);
            this.Controls.SetChildIndex(this.grpUsageFactorDetail, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpUsageFactor.ResumeLayout(false);
            this.grpUsageFactorDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
