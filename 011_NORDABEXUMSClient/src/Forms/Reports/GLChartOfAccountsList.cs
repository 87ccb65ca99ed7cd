/*
 * A report form where the user picks which accounts to include by active or inactive status, a
 * report type and a sort order, then gets a GL chart of accounts report. PreLoadData fills both
 * combo boxes from a remote report call and checks both status boxes. IsValidData requires at
 * least one status box to be checked. PrepareReport finds the report document for the chosen type
 * and builds a DataSet of four one-row parameter tables from the controls. It then hands that
 * DataSet, and its XML, to the base form's report calls.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;

#endregion

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class GLChartOfAccountsList : NordabexReportBaseForm
    {
        #region Members

        private IContainer components;

        #endregion

        #region Constructor

        public GLChartOfAccountsList()
        {
           
            InitializeComponent();

            //Hide the standard Group Boxes 
            grpLimitDetails.Visible = false; //Limit Options
            grpCodeFilters.Visible = false; //Code Filters
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false after showing the error when either remote call fails. A FacadeException's
        /// message is shown as it stands.
        /// </summary>
        public override bool PreLoadData()
        {
            var success = true;

            try
            {
                ClearCodeFilter();
                ClearLimitOption();

                // The limit options come from the base form and are loaded here but stay disabled,
                // as are their hidden group boxes.
                lcgLimitOptions.Enabled = false;

                var ds = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                PreloadBaseLimitData(ds);

                var dsRecords = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GLChartOfAccountsPrepopulate());

                // Each combo shows const_name and returns const_val. PrepareReport later converts
                // the report type's const_val to an int.
                cmbReportType.DataSource = dsRecords.Tables["ReportType"];
                cmbReportType.DisplayMember = "const_name";
                cmbReportType.ValueMember = "const_val";

                cmbSortOrder.DataSource = dsRecords.Tables["SortOrder"];
                cmbSortOrder.DisplayMember = "const_name";
                cmbSortOrder.ValueMember = "const_val";

                // Both boxes are checked by default, which leaves IsActive empty in
                // GetAccountStatus.
                chkActive.Checked = true;
                chkInactive.Checked = true;

            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions also mark the preload as failed.
                MessageBox.Show(this, CustomMessage .Get(ex,Utils.Enumerations.ErrorType.ALL), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }

            return success;
        }

        protected override bool PrepareReport()
        {
            // Needs a selected report type whose value parses as an integer. Otherwise
            // SelectedValue.ToString or Convert.ToInt32 throws before any data is built.
            PrepareReportDocumentName(r => r.GetReportDocumentName(Convert.ToInt32(ReportID), NORDABEXInit.CompanyID, Convert.ToInt32(cmbReportType.SelectedValue.ToString())));

            // The table names tblCompany, tblGLAccount, SortBy and ReportView become element names
            // in the XML from GetXml. Renaming a table or column changes what GetReportData
            // receives.
            var dstReportSource = new DataSet();
            dstReportSource.Tables.Add(GetCompanyDetails());
            dstReportSource.Tables.Add(GetAccountStatus());
            dstReportSource.Tables.Add(GetSortOrder());
            dstReportSource.Tables.Add(GetReportType());

            SetDataSource(dstReportSource);

            // The same DataSet is both set as the data source and serialized here, so both see the
            // same parameter values.
            PrepareReportData(r => r.GetReportData(Convert.ToInt32(ReportID), NORDABEXInit.CompanyID, dstReportSource.GetXml(), Utilities.ReportQueryID));

            return true;
        }

        public override bool IsValidData()
        {
            // Keeps the base result, so a base failure still fails validation. The old status
            // error is cleared first so a corrected form does not keep a stale message.
            var isValid = base.IsValidData();

            ClearError(grpGLAccountStatus);

            if (!chkActive.Checked && !chkInactive.Checked)
            {
                SetError(grpGLAccountStatus, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.SelectGLAccountStatus));
                isValid = false;
            }

            return isValid;
        }

        #endregion

        #region Private Methods

        private DataTable GetCompanyDetails()
        {
            var dtlTBL = new DataTable("tblCompany") {Columns = {{"CompanyID", typeof (int)}}};

            var dr = dtlTBL.NewRow();

            dr["CompanyID"] = NORDABEXInit.CompanyID;

            dtlTBL.Rows.Add(dr);
           

            return dtlTBL;
        }

        /// <summary>
        /// Active only gives IsActive 1 and Inactive only gives 0. With both checked the column
        /// stays DBNull, but the row is still added. Neither box checked is stopped earlier by
        /// IsValidData.
        /// </summary>
        private DataTable GetAccountStatus()
        {
            var dtlTBL = new DataTable("tblGLAccount") {Columns = {{"IsActive", typeof (int)}}};

            var dr = dtlTBL.NewRow();

            if (chkActive.Checked && !chkInactive.Checked) 
            {
                dr["IsActive"] = 1; 
            }
            else if (!chkActive.Checked && chkInactive.Checked) 
            {
                dr["IsActive"] = 0; 
            }

            dtlTBL.Rows.Add(dr);

            return dtlTBL;
        }

        /// <summary>
        /// Stores both the sort value and its displayed text, so the report gets the key and a
        /// readable label.
        /// </summary>
        private DataTable GetSortOrder()
        {
            var dtlTBL = new DataTable("SortBy") { Columns = { { "OrderBy", typeof(string) }, { "OrderByDisplay", typeof(string) } } };

            var dr = dtlTBL.NewRow();

            dr["OrderBy"] = cmbSortOrder.SelectedValue;
            dr["OrderByDisplay"] = cmbSortOrder.Text;

            dtlTBL.Rows.Add(dr);

            return dtlTBL;
        }

        private DataTable GetReportType()
        {
            var dtlTBL = new DataTable("ReportView") { Columns = { { "ReportViewID", typeof(string) }, { "ReportView", typeof(string) } } };

            var dr = dtlTBL.NewRow();

            dr["ReportViewID"] = cmbReportType.SelectedValue;
            dr["ReportView"] = cmbReportType.Text;

            dtlTBL.Rows.Add(dr);

            return dtlTBL;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Only the designer container created in InitializeComponent is disposed here. The
            // base class then disposes its own resources.
            if (disposing
                && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Designer Generated Code

        /// <summary>
        /// The three new group boxes are stacked at y 10, 68 and 129 above the report bar at y 190.
        /// Each is moved to child index 0 so it sits in front of the base controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpGLAccountStatus = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkInactive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpGLAccountStatus.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(10, 190);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Blue;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            // 
            // grpGLAccountStatus
            // 
            this.grpGLAccountStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpGLAccountStatus.Controls.Add(this.chkInactive);
            this.grpGLAccountStatus.Controls.Add(this.chkActive);
            this.grpGLAccountStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGLAccountStatus.Location = new System.Drawing.Point(10, 10);
            this.grpGLAccountStatus.Name = "grpGLAccountStatus";
            this.grpGLAccountStatus.Size = new System.Drawing.Size(315, 48);
            this.grpGLAccountStatus.TabIndex = 10000;
            this.grpGLAccountStatus.TabStop = false;
            this.grpGLAccountStatus.Tag = "grpGLAccountStatus";
            this.grpGLAccountStatus.Text = "GL account status";
            this.grpGLAccountStatus.ViewEnabled = false;
            // 
            // chkInactive
            // 
            this.chkInactive.AutoSize = true;
            this.chkInactive.Checked = true;
            this.chkInactive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInactive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkInactive.Location = new System.Drawing.Point(107, 20);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(70, 18);
            this.chkInactive.TabIndex = 1;
            this.chkInactive.Tag = "chkInactive";
            this.chkInactive.Text = "Inactive";
            this.chkInactive.UseVisualStyleBackColor = true;
            // 
            // chkActive
            // 
            this.chkActive.AutoSize = true;
            this.chkActive.Checked = true;
            this.chkActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkActive.Location = new System.Drawing.Point(10, 20);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(62, 18);
            this.chkActive.TabIndex = 0;
            this.chkActive.Tag = "chkActive";
            this.chkActive.Text = "Active";
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cmbReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(10, 68);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(315, 51);
            this.grpReportType.TabIndex = 10001;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "Report type";
            this.grpReportType.ViewEnabled = false;
            // 
            // cmbReportType
            // 
            this.cmbReportType.AddBlankRow = false;
            this.cmbReportType.DescriptionMember = "";
            this.cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportType.FormattingEnabled = true;
            this.cmbReportType.IsMandatory = false;
            this.cmbReportType.IsValid = true;
            this.cmbReportType.Location = new System.Drawing.Point(10, 20);
            this.cmbReportType.MessageKey = null;
            this.cmbReportType.Name = "cmbReportType";
            this.cmbReportType.ShowDescription = false;
            this.cmbReportType.Size = new System.Drawing.Size(295, 21);
            this.cmbReportType.TabIndex = 0;
            this.cmbReportType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cmbSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(10, 129);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(315, 51);
            this.grpSortOrder.TabIndex = 10002;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            this.grpSortOrder.ViewEnabled = false;
            // 
            // cmbSortOrder
            // 
            this.cmbSortOrder.AddBlankRow = false;
            this.cmbSortOrder.DescriptionMember = "";
            this.cmbSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSortOrder.FormattingEnabled = true;
            this.cmbSortOrder.IsMandatory = false;
            this.cmbSortOrder.IsValid = true;
            this.cmbSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cmbSortOrder.MessageKey = null;
            this.cmbSortOrder.Name = "cmbSortOrder";
            this.cmbSortOrder.ShowDescription = false;
            this.cmbSortOrder.Size = new System.Drawing.Size(295, 21);
            this.cmbSortOrder.TabIndex = 0;
            this.cmbSortOrder.ViewEnabled = false;
            // 
            // GLChartOfAccountsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 220);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpGLAccountStatus);
            this.Name = "GLChartOfAccountsList";
            this.Text = "GL Chart of Accounts List";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpGLAccountStatus, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpGLAccountStatus.ResumeLayout(false);
            this.grpGLAccountStatus.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Controls

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGLAccountStatus;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkInactive;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkActive;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cmbReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cmbSortOrder;

        #endregion
    }
}
