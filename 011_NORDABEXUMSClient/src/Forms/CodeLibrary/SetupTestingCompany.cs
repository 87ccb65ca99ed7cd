/*
 * Shows testing companies in a master grid with add, edit and delete buttons, and the certificates
 * of the selected company in a disabled detail grid beneath it. PreLoadData sets up the table
 * styles of both grids and then calls PopulateGrid. PopulateGrid fetches one DataSet that holds
 * both tables from the remote ICodeLibraryUtils service. The certificate table is kept in
 * dtbCertificate and narrowed by a DefaultView row filter on the current TestingCompanyID, which
 * is reapplied whenever the master selection changes. After each successful add, edit or delete,
 * and on a refresh of the master grid, the whole DataSet is fetched again rather than patched.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using FormModes = NORDABEX.UMS.FWK.UI.FormMode;


namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class SetupTestingCompany : NordabexBaseSetupForm
    {
        /// <summary>
        /// Detail grid. The designer disables it and makes it read-only, so it only displays the
        /// certificates that the row filter lets through.
        /// </summary>
        private NordabexDataGridBaseEx grdTestingCertificate;
        private System.ComponentModel.IContainer components;
        private int intTestingCompanyID = 0;
        private int intCertID;
        #region WinForms
        private NordabexDataGridTbg grdTestingCompanyDetails;
        /// <summary>
        /// Certificate table of the latest DataSet. It is null until PopulateGrid first runs, which
        /// is why the row-change handler checks it before filtering.
        /// </summary>
        private DataTable dtbCertificate = null;

        #endregion

        #region constructor

        public SetupTestingCompany()
        {
            // Builds both grids and wires the master grid's add, edit, delete and row-change
            // events; data is loaded later by PopulateGrid.
            InitializeComponent();
        }
        #endregion

        #region dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on managed disposal; base disposal runs in
            // either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdTestingCompanyDetails = new NordabexDataGridTbg();
            this.grdTestingCertificate = new NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdTestingCertificate)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(360, 385);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 30;
            // 
            // grdTestingCompanyDetails
            // 
            this.grdTestingCompanyDetails.AddBtnTag = "NordabexAddBtn";
            this.grdTestingCompanyDetails.AddBtnText = "Add...";
            this.grdTestingCompanyDetails.DataMember = "";
            this.grdTestingCompanyDetails.DataSource = null;
            this.grdTestingCompanyDetails.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdTestingCompanyDetails.DeleteBtnText = "Delete";
            this.grdTestingCompanyDetails.DeleteTitleID = 38;
            this.grdTestingCompanyDetails.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdTestingCompanyDetails.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdTestingCompanyDetails.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdTestingCompanyDetails.EditBtnTag = "NordabexEditBtn";
            this.grdTestingCompanyDetails.EditBtnText = "Edit...";
            this.grdTestingCompanyDetails.EnableAddBtn = true;
            this.grdTestingCompanyDetails.EnableDeleteBtn = true;
            this.grdTestingCompanyDetails.EnableEditBtn = true;
            this.grdTestingCompanyDetails.FlatMode = false;
            this.grdTestingCompanyDetails.FormId = 0;
            this.grdTestingCompanyDetails.GridSize = new System.Drawing.Size(430, 190);
            this.grdTestingCompanyDetails.HeaderTextID = 0;
            this.grdTestingCompanyDetails.Location = new System.Drawing.Point(10, 10);
            this.grdTestingCompanyDetails.MessageID = 132;
            this.grdTestingCompanyDetails.Name = "grdTestingCompanyDetails";
            this.grdTestingCompanyDetails.Position = -1;
            this.grdTestingCompanyDetails.PrimaryKey = "TestingCompanyID";
            this.grdTestingCompanyDetails.ReadOnly = true;
            this.grdTestingCompanyDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdTestingCompanyDetails.Size = new System.Drawing.Size(430, 406);
            this.grdTestingCompanyDetails.TabIndex = 10;
            this.grdTestingCompanyDetails.TableName = "TestingCompany";
            this.grdTestingCompanyDetails.TriBtnLocation = new System.Drawing.Point(110, 375);
            this.grdTestingCompanyDetails.WillNotifyStateChange = false;
            this.grdTestingCompanyDetails.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdTestingCompanyDetails_EditClick);
            this.grdTestingCompanyDetails.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdTestingCompanyDetails_AddClick);
            this.grdTestingCompanyDetails.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdTestingCompanyDetails_DeleteClick);
            this.grdTestingCompanyDetails.SelectedRowChanged += new SelectedRowChangedHandler(this.grdTestingCompanyDetails_SelectedRowChanged);
            // 
            // grdTestingCertificate
            // 
            this.grdTestingCertificate.CaptionVisible = false;
            this.grdTestingCertificate.DataMember = "";
            this.grdTestingCertificate.Enabled = false;
            this.grdTestingCertificate.EnableMultipleSelection = false;
            this.grdTestingCertificate.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdTestingCertificate.IsColumnResized = false;
            this.grdTestingCertificate.Location = new System.Drawing.Point(10, 208);
            this.grdTestingCertificate.Name = "grdTestingCertificate";
            this.grdTestingCertificate.Position = -1;
            this.grdTestingCertificate.PrimaryKey = null;
            this.grdTestingCertificate.ReadOnly = true;
            this.grdTestingCertificate.RowHeadersVisible = false;
            this.grdTestingCertificate.Size = new System.Drawing.Size(430, 168);
            this.grdTestingCertificate.TabIndex = 20;
            this.grdTestingCertificate.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.RowHeader;
            this.grdTestingCertificate.TabStop = false;
            this.grdTestingCertificate.WillNotifyStateChange = false;
            // 
            // SetupTestingCompany
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(448, 420);
            this.Controls.Add(this.grdTestingCertificate);
            this.Controls.Add(this.grdTestingCompanyDetails);
            this.Name = "SetupTestingCompany";
            this.Text = "Setup Testing Company";
            this.Controls.SetChildIndex(this.grdTestingCompanyDetails, 0);
            this.Controls.SetChildIndex(this.grdTestingCertificate, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdTestingCertificate)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties
        public int TestingCompanyID
        {
            get { return intTestingCompanyID; }
            set { intTestingCompanyID = value; }
        }
        public int CertID
        {
            get { return intCertID; }
            set { intCertID = value; }
        }
        #endregion

        #region Clicks
        /// <summary>
        /// To add the Testing Company Details
        /// </summary>
        private void grdTestingCompanyDetails_AddClick()
        {
            try
            {
                // The using block disposes the dialog once OpenAddDialog returns, and PopulateGrid
                // then reloads both tables whatever the dialog's outcome was.
                using (EditTestingCompany objEditTestingCompany = new EditTestingCompany())
                {
                    objEditTestingCompany.StartPosition = FormStartPosition.CenterParent;
                    OpenAddDialog(objEditTestingCompany, this.grdTestingCompanyDetails);
                    this.PopulateGrid();
                }
            }
            catch (FacadeException oEx)
            {
                // FacadeException is caught before Exception: facade messages are shown as they
                // are, and any other error goes through CustomMessage.
                MessageBox.Show(this.Owner, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// To edit the Testing Company Details
        /// </summary>
        private void grdTestingCompanyDetails_EditClick()
        {
            try
            {
                using (EditTestingCompany objEditTestingCompany = new EditTestingCompany())
                {
                    objEditTestingCompany.StartPosition = FormStartPosition.CenterParent;
                    // Unlike the add path, the dialog is set up here directly with edit mode, this
                    // form's FormID, this form as parent, and the key of the current company.
                    objEditTestingCompany.FormMode = (int)FormModes.Edit;
                    objEditTestingCompany.FormID = this.FormID;
                    objEditTestingCompany.FormParent = this;
                    // The key is read from the first row of EditRow()'s result and unboxed to int;
                    // a missing row or a non-int value throws and is reported by the generic
                    // catch.
                    objEditTestingCompany.TestingCompanyID = (int)this.grdTestingCompanyDetails.EditRow().Rows[0]["TestingCompanyID"];
                    // ShowDialog blocks until the dialog closes, so the reload on the next line
                    // sees any change that was saved.
                    objEditTestingCompany.ShowDialog(this);
                    this.PopulateGrid();
                }
            }
            catch (FacadeException oEx)
            {
                MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// To delete the Testing Company details.
        /// </summary>
        private void grdTestingCompanyDetails_DeleteClick()
        {
            try
            {
                // The XML is taken from the grid before the remote call, so it reflects the grid
                // as it stood when Delete was clicked.
                string strXmlTestingComapny = this.grdTestingCompanyDetails.GetDeleteXML();
                // RemoteObjects.Invoke supplies an ICodeLibrary instance to the lambda. A
                // FacadeException from the delete shows its own message; any other error shows the
                // delete-specific CustomMessage text.
                RemoteObjects.Invoke((ICodeLibrary objTestingCompany) => { objTestingCompany.DeleteTestingCompany(strXmlTestingComapny); });
                this.PopulateGrid();
            }
            catch (FacadeException oEx)
            {
                MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Event Overriddens
        public override bool PreLoadData()
        {
            try
            {
                // Clearing both grids first lets the two style methods add their styles afresh,
                // because each one adds only while the certificate grid has no style.
                grdTestingCertificate.TableStyles.Clear();
                grdTestingCompanyDetails.TableStyles.Clear();
                // Order matters here. ApplyGridStyles is guarded by the certificate grid's style
                // count, so it must run before ApplyCertificateGridStyles adds a style there, or
                // the master grid gets none.
                ApplyGridStyles();
                ApplyCertificateGridStyles();
                PopulateGrid();
                // After an error has been shown, false signals the failed load to the caller.
                return true;
            }
            catch (FacadeException oEx)
            {
                MessageBox.Show(this.Owner, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// To Add the grid styles
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle objTableStyle = new DataGridTableStyle();
            // Must match the DataSet table name that PopulateGrid binds, TestingCompanies, or the
            // grid falls back to its default columns.
            objTableStyle.MappingName = "TestingCompanies";
            objTableStyle.RowHeadersVisible = false;

            DataGridColumnStyle colStlTestingCompanyID = new DataGridIntegerColumn();
            colStlTestingCompanyID.HeaderText = "";
            colStlTestingCompanyID.MappingName = "TestingCompanyID";
            colStlTestingCompanyID.NullText = "";
            // Width 0 keeps the key column bound but invisible, because the key is still read by
            // EditRow lookups and by the certificate filter.
            colStlTestingCompanyID.Width = 0;
            objTableStyle.GridColumnStyles.Add(colStlTestingCompanyID);

            DataGridColumnStyle colStTestingCompany = new DataGridStringColumn();
            colStTestingCompany.HeaderText = "";
            colStTestingCompany.MappingName = "TestingCompany";
            colStTestingCompany.NullText = "";
            colStTestingCompany.Width = 157;
            objTableStyle.GridColumnStyles.Add(colStTestingCompany);

            DataGridColumnStyle colStTestingCity = new DataGridStringColumn();
            colStTestingCity.HeaderText = "";
            colStTestingCity.MappingName = "TestingCity";
            colStTestingCity.NullText = "";
            colStTestingCity.Width = 119;
            objTableStyle.GridColumnStyles.Add(colStTestingCity);

            DataGridColumnStyle colStStateAbv = new DataGridStringColumn();
            colStStateAbv.HeaderText = "";
            colStStateAbv.MappingName = "StateAbv";
            colStStateAbv.NullText = "";
            colStStateAbv.Width = 70;
            objTableStyle.GridColumnStyles.Add(colStStateAbv);

            DataGridColumnStyle colStIsActive = new DataGridCheckBoxColumn();
            colStIsActive.HeaderText = "";
            colStIsActive.MappingName = "IsActive";
            colStIsActive.NullText = "";
            colStIsActive.Width = 80;
            colStIsActive.Alignment = HorizontalAlignment.Center;
            objTableStyle.GridColumnStyles.Add(colStIsActive);

            // The guard reads the certificate grid's style count, so the style is added only while
            // that grid still has none, as it does right after PreLoadData clears both grids.
            if (grdTestingCertificate.TableStyles.Count <= 0)
            {
                this.grdTestingCompanyDetails.TableStyles.Add(objTableStyle);
            }
        }
        /// <summary>
        /// To Add the Certificate grid styles
        /// </summary>
        private void ApplyCertificateGridStyles()
        {
            DataGridTableStyle objTableStyle = new DataGridTableStyle();
            // Matches the TestingCompanyCertificate table that PopulateGrid binds to this grid.
            objTableStyle.MappingName = "TestingCompanyCertificate";
            objTableStyle.RowHeadersVisible = false;

            DataGridColumnStyle colStCertificateNo = new DataGridStringColumn();
            colStCertificateNo.HeaderText = "";
            colStCertificateNo.MappingName = "CertificateNo";
            colStCertificateNo.NullText = "";
            colStCertificateNo.Width = 329;
            objTableStyle.GridColumnStyles.Add(colStCertificateNo);

            DataGridColumnStyle colStIsActive = new DataGridCheckBoxColumn();
            colStIsActive.HeaderText = "";
            colStIsActive.MappingName = "IsActive";
            colStIsActive.NullText = "";
            colStIsActive.Width = 97;
            colStIsActive.Alignment = HorizontalAlignment.Center;
            objTableStyle.GridColumnStyles.Add(colStIsActive);

            // Skipped when the grid already has a style, so repeated calls add at most one.
            if (grdTestingCertificate.TableStyles.Count <= 0)
            {
                this.grdTestingCertificate.TableStyles.Add(objTableStyle);
            }
        }
        /// <summary>
        /// To Load the grid data
        /// </summary>
        private void PopulateGrid()
        {
            // One remote call returns both the companies table and the certificate table; any
            // error propagates to the caller's catch.
            DataSet dstTestingCompany = RemoteObjects.Invoke<ICodeLibraryUtils, DataSet>((ICodeLibraryUtils objTestingCompany) => { return objTestingCompany.PrePopulateTestingCompany(); });
            grdTestingCompanyDetails.DataSource = dstTestingCompany.Tables["TestingCompanies"];
            dtbCertificate = dstTestingCompany.Tables["TestingCompanyCertificate"];

            // A Position of -1 means there is no current master row, so no filter is set and every
            // certificate is shown. For example, current company 7 gives the filter "
            // TestingCompanyID = 7".
            if (grdTestingCompanyDetails.Position > -1)
                dtbCertificate.DefaultView.RowFilter = " TestingCompanyID = " + grdTestingCompanyDetails.EditRow().Rows[0]["TestingCompanyID"].ToString();

            // Binding the DataTable makes the grid show its DefaultView, so the row filter set
            // above takes effect.
            grdTestingCertificate.DataSource = dtbCertificate;
        }
        /// <summary>
        /// To Apply the filter to the Certificate table
        /// </summary>
        private void grdTestingCompanyDetails_SelectedRowChanged()
        {
            try
            {
                // Skips filtering before the first load and when no master row is current;
                // otherwise the filter is rebuilt from the new row's key.
                if (dtbCertificate != null && grdTestingCompanyDetails.Position > -1)
                    dtbCertificate.DefaultView.RowFilter = " TestingCompanyID = " + grdTestingCompanyDetails.EditRow().Rows[0]["TestingCompanyID"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Default), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        /// <summary>
        /// Reloads only when the refresh comes from the master grid; other senders are ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == this.grdTestingCompanyDetails)
            {
                this.PopulateGrid();
            }
        }
    }
}
