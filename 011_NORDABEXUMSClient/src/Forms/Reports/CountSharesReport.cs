/*
 * Loads share counts and voting totals for the current company and shows them on a report form. It
 * then passes the same figures to a Crystal report. PreLoadData clears and disables the inherited
 * filters and builds empty tables. It then fetches the report data, fills the two read-only voting
 * boxes from the first row of the SharesVoted and ProxiesVoted tables, and binds the ActiveShares
 * table to the grid. PrepareReport puts a one-row company table into a dataset and requests the
 * report data. SetParams reads the two voting boxes, so they hold empty strings unless PreLoadData
 * has filled them.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Inherits the limit and filter group boxes, the report bar, the OK/Cancel group and the
    /// report plumbing from NordabexReportBaseForm.
    /// </summary>
    public class CountSharesReport : NordabexReportBaseForm
    {
        private NordabexGroupBox grpActiveShares;
		private NordabexDataGridBaseEx grdActiveShares;
        private NordabexGroupBox grpVotingStock;
        private NordabexBtnGrp.NordabexLblDecTxtGrp ltgSharesVoted;
        private NordabexBtnGrp.NordabexLblIntTxtGrp ltgProxiesVoted;
        private System.ComponentModel.IContainer components;

        #region Data
        /// <summary>
        /// Given its columns by CreateTables and one row by GetCompany, then added to dtsBaseSource
        /// by PrepareReport.
        /// </summary>
        DataTable dtbCompany;
        DataTable dtbSortOrder;
        DataTable dtbReportView;
        DataTable dtbSessionID;
        DataTable dtbTranMaster;

        // to print and preview
        DataTable dtbActiveShares;
        DataTable dtbSharesVoted;
        DataTable dtbProxiesVoted;

        /// <summary>
        /// Lives as long as the form and is reused by every PrepareReport call, so tables already
        /// in it must be removed before they are added again.
        /// </summary>
        DataSet dtsBaseSource = new DataSet();
        #endregion

        public CountSharesReport()
        {
            InitializeComponent();

            // Raises the two new group boxes above the inherited controls in the same client area.
            this.grpActiveShares.BringToFront();
            this.grpVotingStock.BringToFront();

            //  hide these group boxes
            grpLimitDetails.Visible = false;
            // The limit options are also disabled in PreLoadData.
            grpCodeFilters.Visible = false;

            this.grpActiveShares.Tag = "grpActiveShares";
            this.grpVotingStock.Tag = "grpVotingStock";
        }

        private void ApplyGridStyles()
        {
            // The style is mapped to the bound table's name, which is "ActiveShares" once
            // PreLoadData has bound the server table. A second call therefore finds the style and
            // adds no duplicate.
            if (!grdActiveShares.TableStyles.Contains("ActiveShares"))
            {
                DataGridTableStyle tstActiveShares = new DataGridTableStyle();
                // Must run after dtbActiveShares is bound; otherwise the mapping name does not
                // match the grid's table and the style is not applied.
                tstActiveShares.MappingName = dtbActiveShares.TableName;
                tstActiveShares.ReadOnly = true;
                tstActiveShares.RowHeadersVisible = false;
                tstActiveShares.ColumnHeadersVisible = true;

                DataGridTextBoxColumn col1 = new DataGridTextBoxColumn();
                col1.MappingName = "StockClassCode";
                // Headers are empty strings even though the header row stays visible.
                col1.HeaderText = "";
                col1.Alignment = HorizontalAlignment.Left;
                col1.Width = 100;
                tstActiveShares.GridColumnStyles.Add(col1);

                DataGridTextBoxColumn col2 = new DataGridTextBoxColumn();
                col2.MappingName = "StockClassDesc";
                col2.HeaderText = "";
                col2.Alignment = HorizontalAlignment.Left;
                // The four widths add up to 426 pixels, which fits inside the 431-pixel-wide grid.
                col2.Width = 126;
                tstActiveShares.GridColumnStyles.Add(col2);

                DataGridTextBoxColumn col3 = new DataGridTextBoxColumn();
                col3.MappingName = "CertificateCount";
                col3.HeaderText = "";
                col3.Alignment = HorizontalAlignment.Center;
                col3.Width = 100;
                tstActiveShares.GridColumnStyles.Add(col3);

                DataGridTextBoxColumn col4 = new DataGridTextBoxColumn();
                col4.MappingName = "TotalShares";
                col4.HeaderText = "";
                col4.Alignment = HorizontalAlignment.Center;
                col4.Width = 100;
                tstActiveShares.GridColumnStyles.Add(col4);

                grdActiveShares.TableStyles.Add(tstActiveShares);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Suspends layout on the inherited group boxes as well as the new ones, so every property
        /// change takes effect in one layout pass at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpActiveShares = new NordabexGroupBox(this.components);
            this.grdActiveShares = new NordabexDataGridBaseEx();
            this.grpVotingStock = new NordabexGroupBox(this.components);
            this.ltgSharesVoted = new NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgProxiesVoted = new NordabexBtnGrp.NordabexLblIntTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.grdActiveShares)).BeginInit();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpActiveShares.SuspendLayout();
            this.grpVotingStock.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(147, 305);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpActiveShares
            // 
            this.grpActiveShares.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpActiveShares.Controls.Add(this.grdActiveShares);
            this.grpActiveShares.Location = new System.Drawing.Point(10, 10);
            this.grpActiveShares.Name = "grpActiveShares";
            this.grpActiveShares.Size = new System.Drawing.Size(450, 205);
            this.grpActiveShares.TabIndex = 1;
            this.grpActiveShares.TabStop = false;
            this.grpActiveShares.Tag = "grpActiveShares";
            this.grpActiveShares.Text = "Active shares";
            // 
            // grdActiveShares
            // 
            this.grdActiveShares.DataMember = "";
            this.grdActiveShares.EnableMultipleSelection = false;
            this.grdActiveShares.Location = new System.Drawing.Point(10, 20);
            this.grdActiveShares.Name = "grdActiveShares";
            this.grdActiveShares.Size = new System.Drawing.Size(431, 174);
            this.grdActiveShares.TabIndex = 2;
            this.grdActiveShares.Tag = "grdActiveShares";
            this.grdActiveShares.WillNotifyStateChange = false;
            this.grdActiveShares.CaptionVisible = false;
            this.grdActiveShares.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdActiveShares.HeaderKey = null;
            this.grdActiveShares.IsColumnResized = false;
            this.grdActiveShares.Position = -1;
            this.grdActiveShares.PrimaryKey = null;
            this.grdActiveShares.ReadOnly = true;
            this.grdActiveShares.RowHeadersVisible = false;
            // 
            // grpVotingStock
            // 
            this.grpVotingStock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpVotingStock.Controls.Add(this.ltgSharesVoted);
            this.grpVotingStock.Controls.Add(this.ltgProxiesVoted);
            this.grpVotingStock.Location = new System.Drawing.Point(10, 225);
            this.grpVotingStock.Name = "grpVotingStock";
            this.grpVotingStock.Size = new System.Drawing.Size(450, 70);
            this.grpVotingStock.TabIndex = 90;
            this.grpVotingStock.TabStop = false;
            this.grpVotingStock.Tag = "grpVotingStock";
            this.grpVotingStock.Text = "Voting stock";
            // 
            // ltgSharesVoted
            // 
            this.ltgSharesVoted.AllowNegative = false;
            this.ltgSharesVoted.compareValidation = false;
            this.ltgSharesVoted.ControlToCompare = null;
            this.ltgSharesVoted.IsMandatory = false;
            this.ltgSharesVoted.IsRequired = false;
            this.ltgSharesVoted.LabelTabIndex = 0;
            this.ltgSharesVoted.LabelText = "Shares voted:";
            this.ltgSharesVoted.LabelWidth = 57;
            this.ltgSharesVoted.Location = new System.Drawing.Point(10, 20);
            this.ltgSharesVoted.MaximumValue = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.ltgSharesVoted.MinimumValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.ltgSharesVoted.Name = "ltgSharesVoted";
            this.ltgSharesVoted.Size = new System.Drawing.Size(100, 36);
            this.ltgSharesVoted.TabIndex = 20;
            this.ltgSharesVoted.Tag = "ltgSharesVoted";
            this.ltgSharesVoted.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgSharesVoted.TextBoxCausesValidation = true;
            this.ltgSharesVoted.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgSharesVoted.TextBoxEnabled = true;
            this.ltgSharesVoted.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgSharesVoted.TextBoxHeight = 20;
            this.ltgSharesVoted.TextBoxMaxLength = 32767;
            this.ltgSharesVoted.TextBoxMultiline = false;
            this.ltgSharesVoted.TextBoxPasswordChar = '\0';
            this.ltgSharesVoted.TextBoxReadOnly = false;
            this.ltgSharesVoted.TextBoxTabIndex = 2;
            this.ltgSharesVoted.TextBoxText = "";
            this.ltgSharesVoted.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgSharesVoted.TextBoxWidth = 100;
            this.ltgSharesVoted.ValueToCompare = null;
            this.ltgSharesVoted.TextBoxReadOnly = true;
            // 
            // ltgProxiesVoted
            // 
            this.ltgProxiesVoted.AllowLeadingZero = false;
            this.ltgProxiesVoted.AllowNegative = false;
            this.ltgProxiesVoted.compareValidation = false;
            this.ltgProxiesVoted.ControlToCompare = null;
            this.ltgProxiesVoted.IsMandatory = false;
            this.ltgProxiesVoted.IsRequired = false;
            this.ltgProxiesVoted.LabelAlign = NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Top;
            this.ltgProxiesVoted.LabelTabIndex = 0;
            this.ltgProxiesVoted.LabelText = "Proxies voted:";
            this.ltgProxiesVoted.LabelWidth = 57;
            this.ltgProxiesVoted.Location = new System.Drawing.Point(150, 20);
            this.ltgProxiesVoted.MaximumValue = 2147483647L;
            this.ltgProxiesVoted.MinimumValue = 0L;
            this.ltgProxiesVoted.Name = "ltgProxiesVoted";
            this.ltgProxiesVoted.Size = new System.Drawing.Size(100, 36);
            this.ltgProxiesVoted.TabIndex = 20;
            this.ltgProxiesVoted.Tag = "ltgProxiesVoted";
            this.ltgProxiesVoted.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgProxiesVoted.TextBoxCausesValidation = true;
            this.ltgProxiesVoted.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgProxiesVoted.TextBoxEnabled = true;
            this.ltgProxiesVoted.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgProxiesVoted.TextBoxHeight = 20;
            this.ltgProxiesVoted.TextBoxMaxLength = 32767;
            this.ltgProxiesVoted.TextBoxMultiline = false;
            this.ltgProxiesVoted.TextBoxPasswordChar = '\0';
            this.ltgProxiesVoted.TextBoxReadOnly = false;
            this.ltgProxiesVoted.TextBoxTabIndex = 2;
            this.ltgProxiesVoted.TextBoxText = "";
            this.ltgProxiesVoted.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgProxiesVoted.TextBoxWidth = 100;
            this.ltgProxiesVoted.ValueToCompare = null;
            this.ltgProxiesVoted.ViewEnabled = false;
            this.ltgProxiesVoted.TextBoxReadOnly = true;
            // 
            // CountSharesReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(470, 338);
            this.Controls.Add(this.grpActiveShares);
            this.Controls.Add(this.grpVotingStock);
            this.Name = "CountSharesReport";
            this.Tag = "CountSharesReport";
            this.Text = "Count Stock Shares";
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpActiveShares, 0);
            this.Controls.SetChildIndex(this.grpVotingStock, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpActiveShares.ResumeLayout(false);
            this.grpVotingStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdActiveShares)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region "Base Form Members"
        #region FormLoad()

        /// <summary>
        /// Left empty; all loading happens in PreLoadData.
        /// </summary>
        public override void FormLoad()
        {
        }

        #endregion

        #region PreLoadData()

        /// <summary>
        /// Pre-load data before form shows up
        /// </summary>
        /// <returns>able to preload data</returns>
        public override bool PreLoadData()
        {
            // A false result means the data could not be loaded.
            bool boolHasType = true;

            // Any failure shows an error box and makes the method return false. A FacadeException
            // shows its own message; other exceptions are passed through CustomMessage.
            try
            {
                this.ClearCodeFilter();
                this.ClearLimitOption();
                this.lcgLimitOptions.EnableControl(false);

                // Fetches limit options for the current company from the remote ICommonUtils
                // service and hands them to the base form.
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                // Must run before PrepareReport, because GetCompany writes into dtbCompany.
                CreateTables();

                DataSet dssLimit = base.GetLimitOptions(true);
                base.SetDataSource(dssLimit);

                PrepareReportData(r => r.GetReportDataForCountSharesReport(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(ReportID)));

                // Uses the report ID as both the first and third arguments. PrepareReport passes
                // Utilities.ReportQueryID as the third.
                DataSet dtsCountSharesReport = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.GetReportDataForCountSharesReport(int.Parse(this.ReportID), NORDABEXInit.CompanyID, int.Parse(this.ReportID)));

                // An empty SharesVoted or ProxiesVoted table throws here and ends in the general
                // handler, so the method returns false. A DBNull value becomes an empty string.
                ltgSharesVoted.TextBoxText = dtsCountSharesReport.Tables["SharesVoted"].Rows[0]["SharesVoted"].ToString();
                ltgProxiesVoted.TextBoxText = dtsCountSharesReport.Tables["ProxiesVoted"].Rows[0]["ProxiesVoted"].ToString();

                // Replaces the empty table built by CreateTables, so the grid and its style use
                // the server table and its name.
                this.dtbActiveShares = dtsCountSharesReport.Tables["ActiveShares"];

                this.grdActiveShares.DataSource = this.dtbActiveShares;
                this.grdActiveShares.ReadOnly = true;
                // Called after DataSource is set so the style's mapping name comes from the bound
                // table.
                ApplyGridStyles();
            }
            catch (FacadeException fa)
            {
                MessageBox.Show(this, fa.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                boolHasType = false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.Others), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                boolHasType = false;
            }

            return boolHasType;
        }

        #endregion

        #endregion

        /// <summary>
        /// Builds empty schemas only; no rows are added here.
        /// </summary>
        private void CreateTables()
        {
            // Company Data
            this.dtbCompany = new DataTable("tblCompany");
            this.dtbCompany.Columns.Add("CompanyID", typeof(System.Int32));
            dtbCompany.Columns.Add("Company", typeof(System.String));

            #region Sort Order

            // Sort By Data
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            #endregion

            #region Report Views

            // Report View Data
            this.dtbReportView = new DataTable("ReportView");
            this.dtbReportView.Columns.Add("ReportViewID", typeof(string));
            this.dtbReportView.Columns.Add("ReportView", typeof(string));

            #endregion

            #region Session ID

            // Session ID
            this.dtbSessionID = new DataTable("tblTranMaster");
            this.dtbSessionID.Columns.Add("SessionID", typeof(string));

            // Tran Master Table
            this.dtbTranMaster = new DataTable("tblTranMaster").Clone();

            // Create Transaction Date From and Through Columns for forward compatibility
            this.dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            // Clone of a fresh table yields an empty table with no columns, so these two DateTime
            // columns are its whole schema.
            this.dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            #endregion

            //Active shares;
            this.dtbActiveShares = new DataTable("tblActiveShares");
            // Every column is typed as string, so the grid shows counts as text.
            this.dtbActiveShares.Columns.Add("StockClassCode", typeof(string));
            this.dtbActiveShares.Columns.Add("StockClassDesc", typeof(string));
            this.dtbActiveShares.Columns.Add("CertificateCount", typeof(string));
            this.dtbActiveShares.Columns.Add("TotalShares", typeof(string));

            //Shares voted
            this.dtbSharesVoted = new DataTable("tblSharesVoted");
            this.dtbSharesVoted.Columns.Add("SharesVoted", typeof(string));

            //Proxies voted
            this.dtbProxiesVoted = new DataTable("tblProxiesVoted");
            this.dtbProxiesVoted.Columns.Add("ProxiesVoted", typeof(string));

        }

        /// <summary>
        /// Throws if CreateTables has not run yet, because dtbCompany would be null. The Company
        /// column is left null.
        /// </summary>
        private void GetCompany()
        {
            // Clearing first keeps exactly one row when the report is prepared more than once.
            this.dtbCompany.Clear();
            DataRow objDR = this.dtbCompany.NewRow();
            objDR["CompanyID"] = NORDABEXInit.CompanyID;
            this.dtbCompany.Rows.Add(objDR);
        }

        #region Overridden Methods

        /// <summary>
        /// Prepares the report before it has been loaded
        /// </summary>
        /// <returns></returns>
        protected override bool PrepareReport()
        {
            DataTable dtbBatch = new DataTable("tblBatch");
            DataTable dtbTran = new DataTable("tblTran");

            #region Create Data

            GetCompany();

            #endregion

            #region Add tables to dataset

            // Adding a table that already belongs to the set throws, so the earlier copy is
            // removed first.
            if (dtsBaseSource.Tables.Contains("tblCompany"))
            {
                dtsBaseSource.Tables.Remove("tblCompany");
            }
            this.dtsBaseSource.Tables.Add(this.dtbCompany);

            #endregion

            // Get Document Name
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));

            SetDataSource(dtsBaseSource);
            PrepareReportData(r => r.GetReportDataForCountSharesReport(int.Parse(ReportID), NORDABEXInit.CompanyID, Utilities.ReportQueryID));

            // Returns true whenever no exception escapes; failures propagate to the caller.
            return true;
        }

        /// <summary>
        /// Sets the report parameters before generating the report
        /// </summary>
        protected override void SetParams()
        {
            // Find returns null when the loaded report has no parameter of that name, and that
            // parameter is then skipped.
            ParameterField pfd = this.Report.ParameterFields.Find("prmProxiesVoted", null);
            ParameterDiscreteValue pdv = null;

            if (pfd != null)
            {
                // Clearing first leaves exactly one current value, the text box string, for the
                // report.
                pfd.CurrentValues.Clear();
                pdv = null;
                pdv = new ParameterDiscreteValue();
                pdv.Value = this.ltgProxiesVoted.TextBoxText;

                pfd.CurrentValues.Add(pdv);
            }

            pfd = null;
            // Same steps as for proxies, using the shares-voted text.
            pfd = this.Report.ParameterFields.Find("prmSharesVoted", null);

            if (pfd != null)
            {
                pfd.CurrentValues.Clear();
                pdv = null;
                pdv = new ParameterDiscreteValue();
                pdv.Value = this.ltgSharesVoted.TextBoxText;

                pfd.CurrentValues.Add(pdv);
            }
        }

        #endregion
    }
}
