/*
 * Shows a company's document types in a grid, loaded from ICompany.ListDocumentType. PreLoadData
 * defaults CompanyID to AccessManager.CompanyID, applies the column styles, then fills the grid.
 * Add, Edit and double-click open an EditDocumentType dialog for the same company and reload the
 * grid afterwards. Delete sends the grid's delete XML to DeleteDocumentType and then reloads.
 * Every handler catches FacadeException and shows its message as is; other exceptions are shown
 * through CustomMessage.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
#endregion

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Summary description for SetupDocumentType.
    /// </summary>
    public class SetupDocumentType : NordabexBaseSetupForm
    {
        /// <summary>
        /// Replaced by a new table on each PopulateGrid call, so this initial empty table only
        /// holds until the first load.
        /// </summary>
        private DataTable dtbDocumentType = new DataTable("DocumentType");

        /// <summary>
        /// Zero means the caller set no company, in which case PreLoadData uses the logged-in
        /// company.
        /// </summary>
        public int CompanyID { get; set; }

        public SetupDocumentType()
        {
            InitializeComponent();
        }

        #region "Events"

        private void grdSetupDocumentType_AddClick()
        {
            try
            {
                // The using block disposes the dialog once it is done. PopulateGrid runs after
                // OpenAddDialog returns, whatever the dialog's outcome, so the list picks up any
                // saved change.
                using (EditDocumentType addDocumentType = new EditDocumentType())
                {
                    addDocumentType.CompanyID = this.CompanyID;
                    addDocumentType.StartPosition = FormStartPosition.CenterParent;                   
                    OpenAddDialog(addDocumentType, grdSetupDocumentType);
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                // ErrorType.General selects the message for unexpected failures; the delete
                // handler uses ErrorType.Delete instead.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupDocumentType_EditClick()
        {
            try
            {
                using (EditDocumentType editDocumentType = new EditDocumentType())
                {
                    editDocumentType.CompanyID = this.CompanyID;
                    editDocumentType.StartPosition = FormStartPosition.CenterParent;                    
                    OpenEditDialog(editDocumentType, grdSetupDocumentType);                   
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupDocumentType_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking follows the same path as the Edit button.
            grdSetupDocumentType_EditClick();
        }

        private void grdSetupDocumentType_DeleteClick()
        {
            try
            {
                // The grid builds the XML naming what to delete, and that XML is passed to the
                // service unchanged.
                string ServiceXML = grdSetupDocumentType.GetDeleteXML();

                RemoteObjects.Invoke<ICompany>(r =>
                {
                    r.DeleteDocumentType(ServiceXML);
                });

                // Reloads from the service, so the grid shows the server's state after the delete.
                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion "Events"

        #region "Form Prep"

        public override bool PreLoadData()
        {
            try
            {
                // Lets the form run without a caller-set company by falling back to the logged-in
                // one.
                if (CompanyID == 0)
                {
                    CompanyID = AccessManager.CompanyID;
                }

                // Styles go on before data, so the table style is already present when the
                // DataSource is first assigned.
                ApplyGridStyles();
                PopulateGrid();

                return true;
            }
            catch (FacadeException ex)
            {
                // Errors are shown against the owner window, and the method returns false rather
                // than true.
                MessageBox.Show(base.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(base.Owner, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void PopulateGrid()
        {
            try
            {
                // The whole table is fetched again on each call rather than merged into the
                // previous one.
                dtbDocumentType = RemoteObjects.Invoke<ICompany, DataTable>(r =>
                {
                    return r.ListDocumentType(CompanyID);
                });

                // Renamed after each fetch, whatever name the service returned.
                dtbDocumentType.TableName = "Document Type";
                grdSetupDocumentType.DataSource = dtbDocumentType.DefaultView;
                grdSetupDocumentType.Refresh();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds one table style with three columns of widths 90, 175 and 65 (330 in all), within
        /// the grid's 334-wide GridSize; header texts are left empty here.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle dtsStyle = new DataGridTableStyle();
            dtsStyle.MappingName = "Document type";
            dtsStyle.RowHeadersVisible = false;

            DataGridColumnStyle dcsDocumentCode = new DataGridStringColumn();
            DataGridColumnStyle dcsDocumentType = new DataGridStringColumn();
            DataGridColumnStyle dcsIsSecured = new DataGridCheckBoxColumn();

            dcsDocumentCode.MappingName = "DocumentCode";
            dcsDocumentCode.HeaderText = "";
            dcsDocumentCode.Width = 90;

            dcsDocumentType.MappingName = "DocumentType";
            dcsDocumentType.HeaderText = "";
            dcsDocumentType.Width = 175;

            dcsIsSecured.MappingName = "IsSecured";
            dcsIsSecured.HeaderText = "";
            dcsIsSecured.Width = 65;

            dtsStyle.GridColumnStyles.Add(dcsDocumentCode);
            dtsStyle.GridColumnStyles.Add(dcsDocumentType);
            dtsStyle.GridColumnStyles.Add(dcsIsSecured);

            grdSetupDocumentType.TableStyles.Add(dtsStyle);
        }

        #endregion "Form Prep"

        #region "Overrides"

        /// <summary>
        /// Base handling runs first, and a reload follows only when the sender is this form's grid.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            base.OnRefreshControl(sender);

            if (sender == grdSetupDocumentType)
            {
                PopulateGrid();
            }  
        }

        #endregion "Overrides"

        #region "Windows Form Designer generated code"

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Grid whose Add, Edit, Delete and double-click events are wired to this form's handlers
        /// in InitializeComponent; its key column is DocumentTypeID.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdSetupDocumentType;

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
            // Base disposal runs after the components container is released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the grid's buttons, delete prompt, key column and read-only row selection, and
        /// hooks up its click events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdSetupDocumentType = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(269, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 20;
            // 
            // grdSetupDocumentType
            // 
            this.grdSetupDocumentType.AddBtnTag = "NordabexAddBtn";
            this.grdSetupDocumentType.AddBtnText = "Add...";
            this.grdSetupDocumentType.DataMember = "";
            this.grdSetupDocumentType.DataSource = null;
            this.grdSetupDocumentType.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupDocumentType.DeleteBtnText = "Delete";
            this.grdSetupDocumentType.DeleteTitleID = 104;
            this.grdSetupDocumentType.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupDocumentType.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupDocumentType.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupDocumentType.EditBtnTag = "NordabexEditBtn";
            this.grdSetupDocumentType.EditBtnText = "Edit...";
            this.grdSetupDocumentType.EnableAddBtn = true;
            this.grdSetupDocumentType.EnableDeleteBtn = true;
            this.grdSetupDocumentType.EnableEditBtn = true;
            this.grdSetupDocumentType.FlatMode = false;
            this.grdSetupDocumentType.FormId = 0;
            this.grdSetupDocumentType.GridSize = new System.Drawing.Size(334, 240);
            this.grdSetupDocumentType.HeaderTextID = 0;
            this.grdSetupDocumentType.Location = new System.Drawing.Point(10, 10);
            this.grdSetupDocumentType.MessageID = 132;
            this.grdSetupDocumentType.Name = "grdSetupDocumentType";
            this.grdSetupDocumentType.Position = -1;
            this.grdSetupDocumentType.PrimaryKey = "DocumentTypeID";
            this.grdSetupDocumentType.ReadOnly = true;
            this.grdSetupDocumentType.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdSetupDocumentType.Size = new System.Drawing.Size(352, 278);
            this.grdSetupDocumentType.TabIndex = 10;
            this.grdSetupDocumentType.TableName = "DocumentType";
            this.grdSetupDocumentType.TriBtnLocation = new System.Drawing.Point(20, 250);
            this.grdSetupDocumentType.WillNotifyStateChange = false;
            this.grdSetupDocumentType.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupDocumentType_EditClick);
            this.grdSetupDocumentType.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupDocumentType_AddClick);
            this.grdSetupDocumentType.DoubleClick += new System.EventHandler(this.grdSetupDocumentType_DoubleClick);
            this.grdSetupDocumentType.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupDocumentType_DeleteClick);
            // 
            // SetupDocumentType
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 293);
            this.Controls.Add(this.grdSetupDocumentType);
            this.Name = "SetupDocumentType";
            this.Text = "Setup Document Types";
            this.Controls.SetChildIndex(this.grdSetupDocumentType, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
