/*
 * Builds the CYLAVEL User List report form, adding a Sort order drop-down to the inherited limit
 * and filter controls. PreLoadData fetches limit options and a SortOrder table from remote
 * services, binds the SortOrder table to lcgSortOrder and reports any failure in a message box.
 * FormLoad creates the SortBy table. PrepareReport copies the chosen sort into that table's single
 * row, appends the table to the limit DataSet, binds the set and sends its XML for the report
 * data. Because GetOrderBy reads lcgSortOrder and dtbSortOrder, PrepareReport depends on FormLoad
 * and on a successful PreLoadData.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class CYLAVELUserList : NordabexReportBaseForm
    {
        #region Designer
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpIncludeServices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // rbtBoth
            // 
            this.rbtBoth.Size = new System.Drawing.Size(47, 17);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 10);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 290;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DescriptionMember = "";
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.ShowDescription = false;
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 300;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // CYLAVELUserList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(674, 455);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "CYLAVELUserList";
            this.Tag = "CYLAVELUserList";
            this.Text = "CYLAVEL User List";
            this.Controls.SetChildIndex(this.grpIncludeServices, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpIncludeServices.ResumeLayout(false);
            this.grpIncludeServices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region local Variable Loan
        /// <summary>
        /// One-row table holding the selected sort value and its display text. CreateTables creates
        /// it, and GetOrderBy refills it on each PrepareReport.
        /// </summary>
        DataTable dtbSortOrder;
        #endregion

        #region Constructors
        public CYLAVELUserList()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Custom Methods

        /// <summary>
        /// Pre load limit options and sort order list.
        /// </summary>
        /// <date>7/21/2011</date>
        public override bool PreLoadData()
        {
            // The flag starts true, and only the two catch blocks turn it false. The caller
            // therefore sees false whenever either remote call or the combo binding throws.
            bool blnResult = true;

            try
            {
                DataSet objLimitData = RemoteObjects.Invoke((ICommonUtils objCommonUtils) =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });

                // The limit DataSet is passed to the base form before the sort list is fetched. If
                // the second call fails, the limit data has already been loaded.
                PreloadBaseLimitData(objLimitData);

                var objCodeData = RemoteObjects.Invoke((IReport objReportUtils) =>
                {
                    return objReportUtils.CYLAVELUserListPrepopulate();
                });

                // The display and value members are set to the upper-cased names CONST_NAME and
                // CONST_VAL of the returned SortOrder table.
                lcgSortOrder.DataSource = objCodeData.Tables["SortOrder"];
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();
            }
            catch (FacadeException ex)
            {
                // A facade error is shown and returns false, as does any other error.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
                blnResult = false;
            }
            catch (Exception ex)
            {
                // Exceptions other than FacadeException get their text from CustomMessage.Get
                // instead of ex.Message.
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
                blnResult = false;
            }
            return blnResult;
        }

        /// <summary>
        /// Create Additional Tables.  
        /// </summary>
        /// <date>7/21/2011</date>
        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");

            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Get Additional OrderBy options.  
        /// </summary>
        /// <date>7/21/2011</date>
        private void GetOrderBy()
        {
            // Clearing before adding keeps exactly one row, so repeated previews send only the
            // current choice.
            dtbSortOrder.Clear();
            DataRow objRow = dtbSortOrder.NewRow();
            // OrderBy takes the bound CONST_VAL of the selected entry, and OrderByDisplay takes
            // the caption shown in the combo.
            objRow["OrderBy"] = lcgSortOrder.SelectedValue;
            objRow["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(objRow);
        }

        /// <summary>
        /// Create the additional tables on load.
        /// </summary>
        /// <date>7/21/2011</date>
        public override void FormLoad()
        {
            CreateTables();
        }

        /// <summary>
        /// Custom method for preparing the report document name and data.
        /// </summary>
        /// <date>July 21, 2011</date>
        protected override bool PrepareReport()
        {
            // int.Parse throws FormatException if ReportID is not numeric. The trailing 0 is
            // passed as given.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));
            GetOrderBy();
            var sqlDataSource = GetLimitOptions(true);
            // Adding the table makes the one DataSet carry both the limits and the SortBy row into
            // SetDataSource and GetXml.
            sqlDataSource.Tables.Add(dtbSortOrder);

            SetDataSource(sqlDataSource);

            // Utilities resolves through the alias declared above. The XML sent holds the limits
            // and the selected sort row.
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, sqlDataSource.GetXml(), Utilities.ReportQueryID));
            return true;
        }
        #endregion
    }
}
