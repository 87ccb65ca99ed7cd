/*
 * Builds the bank list report. PreLoadData loads the limit options and lookup tables from remote
 * services and binds the Limit by, Sort order and Report type combos. Picking a Limit by value
 * rebinds Limit to from the Bank or State table kept in dtsTemp. PrepareReport fills the
 * single-row tables that FormLoad creates from the current selections, adds them to the base limit
 * DataSet and sends it as XML to fetch report data. OnRetrievedReportData then decrypts account
 * numbers, and SetParams fills the report parameters.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;

using NordabexCommon = NORDABEX.UMS.Client.Common.Utilities;
using NORDABEX.UMS.Client.Utils;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public partial class BankList : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
#pragma warning disable 1591

        /// <summary>
        /// Initializes a new instance of the <see cref="BankList"/> class.
        /// </summary>
        public BankList()
        {
            // Besides building the three group boxes, this also names controls inherited from the
            // base report form and sets their z-order.
            InitializeComponent();
        }

        /// <summary>
        /// Shows any failure in a message box and returns false; returns true only when every load
        /// and bind step succeeds.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnPopulateData = true;

            try
            {
                // The base limit options are scoped to the current company.
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateBankListLimitOptions(NORDABEXInit.CompanyID)));

                // Kept in a field because lcgLimitBy_ComboBoxSelectedIndexChanged later reads its
                // Bank and State tables.
                dtsTemp = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.BankListPrePopulate());

                // The inserted row has const_val -1, so selecting it makes Convert.ToInt32 return
                // -1. That matches neither 1 nor 2, and the Limit to list is cleared.
                DataRow workingRow = dtsTemp.Tables["BankList"].NewRow();
                workingRow["const_val"] = -1; // default value (aka no selection)
                workingRow["const_name"] = string.Empty; // add blank row instead.
                dtsTemp.Tables["BankList"].Rows.InsertAt(workingRow, 0);

                // All three combos bind to the upper-cased names "CONST_NAME" and "CONST_VAL".
                this.lcgLimitBy.ComboBoxDisplayMember = "const_name".ToUpper();
                this.lcgLimitBy.ComboBoxValueMember = "const_val".ToUpper();
                this.lcgLimitBy.ComboBoxDataSource = dtsTemp.Tables["BankList"];

                this.lcgSortOrder.DataSource = dtsTemp.Tables["SortOrder"];
                this.lcgSortOrder.DisplayMember = "const_name".ToUpper();
                this.lcgSortOrder.ValueMember = "const_val".ToUpper();

                this.lcgReportType.DataSource = dtsTemp.Tables["ReportView"];
                this.lcgReportType.DisplayMember = "const_name".ToUpper();
                this.lcgReportType.ValueMember = "const_val".ToUpper();
            }
            catch (FacadeException FacadeException)
            {
                // Facade errors show their own message; other exceptions are turned into text by
                // CustomMessage.
                MessageBox.Show(this, FacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPopulateData = false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, Enumerations.ErrorType.Nordabex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unexpected errors also stop the load.
                blnPopulateData = false;
            }
            return blnPopulateData;
        }

        /// <summary>
        /// Each table's name becomes an element name in the XML that PrepareReport sends, because
        /// DataSet.GetXml writes table names as elements. Renaming a table therefore changes the
        /// request.
        /// </summary>
        private void CreateTables()
        {
            dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", typeof(string));
            dtbReportView.Columns.Add("ReportView", typeof(string));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbBankLimitTo = new DataTable("tblBank");
            dtbBankLimitTo.Columns.Add("Name", typeof(string));
            dtbBankLimitTo.Columns.Add("BankID", typeof(int));

            dtbStateLimitTo = new DataTable("tblState");
            dtbStateLimitTo.Columns.Add("Name", typeof(string));
            dtbStateLimitTo.Columns.Add("StateID", typeof(int));
        }

        /// <summary>
        /// Only the table that matches Limit by is refilled. Clearing it first keeps exactly one
        /// row across repeated runs. With no Limit to selection, Convert.ToInt32(null) gives 0, so
        /// a row with ID 0 is sent.
        /// </summary>
        private void GetLimitTo()
        {
            // get data for selected limit by

            if (Convert.ToInt32(this.lcgLimitBy.ComboBoxSelectedValue) == 1)
            {
                dtbBankLimitTo.Clear();
                DataRow workingRow = dtbBankLimitTo.NewRow();
                workingRow["BankID"] = Convert.ToInt32(this.lcgLimitTo.ComboBoxSelectedValue);
                workingRow["Name"] = this.lcgLimitTo.ComboBoxText;

                dtbBankLimitTo.Rows.Add(workingRow);
            }
            else if (Convert.ToInt32(this.lcgLimitBy.ComboBoxSelectedValue) == 2)
            {
                dtbStateLimitTo.Clear();
                DataRow workingRow = dtbStateLimitTo.NewRow();
                workingRow["StateID"] = Convert.ToInt32(this.lcgLimitTo.ComboBoxSelectedValue);
                workingRow["Name"] = this.lcgLimitTo.ComboBoxText;

                dtbStateLimitTo.Rows.Add(workingRow);
            }
        }

        /// <summary>
        /// Stores both the sort value and its display text as one row.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();

            DataRow workingRow = dtbSortOrder.NewRow();
            workingRow["OrderBy"] = this.lcgSortOrder.SelectedValue;
            workingRow["OrderByDisplay"] = this.lcgSortOrder.Text;

            dtbSortOrder.Rows.Add(workingRow);
        }

        /// <summary>
        /// Stores the report type value and its display text the same way.
        /// </summary>
        private void GetReportView()
        {
            dtbReportView.Clear();

            DataRow workingRow = dtbReportView.NewRow();
            workingRow["ReportViewID"] = this.lcgReportType.SelectedValue;
            workingRow["ReportView"] = this.lcgReportType.Text;

            dtbReportView.Rows.Add(workingRow);
        }

        /// <summary>
        /// The parameter tables exist only after this, and PrepareReport's Get* methods depend on
        /// them.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
        }

        /// <summary>
        /// Binds Limit to with display column Value and value column ID.
        /// </summary>
        private void lcgLimitBy_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (Convert.ToInt32(this.lcgLimitBy.ComboBoxSelectedValue) == 1)
                {
                    // Binding a copy lets the else branch clear rows without emptying the tables
                    // in dtsTemp, so the list can be rebuilt later.
                    this.lcgLimitTo.Bind(dtsTemp.Tables["Bank"].Copy(), "Value", "ID");
                }
                else if (Convert.ToInt32(this.lcgLimitBy.ComboBoxSelectedValue) == 2)
                {
                    this.lcgLimitTo.Bind(dtsTemp.Tables["State"].Copy(), "Value", "ID");
                }
                else if (this.lcgLimitTo.ComboBoxDataSource != null)
                {
                    ((DataTable)this.lcgLimitTo.ComboBoxDataSource).Rows.Clear();
                }
            }
            catch (FacadeException FacadeException)
            {
                MessageBox.Show(this, FacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, Enumerations.ErrorType.Nordabex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override bool PrepareReport()
        {
            // The report layout is chosen by report ID, company and the selected report type
            // value. Report type has no blank row, so a value is expected here.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(lcgReportType.SelectedValue.ToString())));

            //Limit By.
            GetLimitTo();
            // Each call refreshes one single-row table from the current combo state before the
            // tables are attached below.
            GetOrderBy();
            GetReportView();

            // The parameter tables below are appended to the limit DataSet returned by the base
            // form.
            DataSet dtsBaseSource = base.GetLimitOptions(true);

            if (Convert.ToInt32(this.lcgLimitBy.ComboBoxSelectedValue) == 1)
            {
                dtsBaseSource.Tables.Add(dtbBankLimitTo);
            }
            else if (Convert.ToInt32(this.lcgLimitBy.ComboBoxSelectedValue) == 2)
            {
                dtsBaseSource.Tables.Add(dtbStateLimitTo);
            }

            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbReportView);

            // remove tblCompany.
            if (Convert.ToInt32(this.lcgLimitOptions.ComboBoxSelectedValue) == 6)
            {
                // When the limit option value is 6, tblCompany is dropped from the request, but
                // only if it is present.
                if (dtsBaseSource.Tables.Contains("tblCompany"))
                {
                    dtsBaseSource.Tables.Remove("tblCompany");
                }
            }

            // The whole DataSet, including the appended tables, is serialized with GetXml and sent
            // with the report query ID.
            SetDataSource(dtsBaseSource);
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), NordabexCommon.ReportQueryID));

            // Do Not remove Rows coz encrypted Acc. No.

            return true;
        }

        /// <summary>
        /// Handling the View order routne to control when the DataSet data
        /// return will be null, and this class is invoking
        /// </summary>
        /// <returns>true if all data retrieved successfully, otherwise false</returns>
        protected override bool OnRetrievedReportData(DataSet reportData)
        {
            // The base check runs first; the report then also needs at least one table.
            if (!base.OnRetrievedReportData(reportData))
                return false;

            if (reportData.Tables.Count > 0)
            {
                using (TripleDesCryptography DesCryptography = new TripleDesCryptography())
                {
                    // One cryptography instance serves every row and is disposed afterwards. With
                    // 3 rows there are three Decrypt calls, each casting AccountNoEncr to byte[]
                    // and writing the result into AccountNo.
                    for (int i = 0; i < reportData.Tables[0].Rows.Count; i++)
                    {
                        reportData.Tables[0].Rows[i]["AccountNo"] = DesCryptography.Decrypt((byte[])(reportData.Tables[0].Rows[i]["AccountNoEncr"]));
                    }
                }
            }
            else
            {
                // A result with no tables stops the report.
                return false;
            }

            return true;
        }

        /// <summary>
        /// prmSortCriteria receives the sort combo's display text, not its value. prmAllCompany is
        /// set to "1" only when the limit option text is exactly "All Companies". A parameter the
        /// report lacks is skipped through the null check.
        /// </summary>
        protected override void SetParams()
        {
            CrystalDecisions.Shared.ParameterField objParameter = null;

            objParameter = base.Report.ParameterFields.Find("prmSortCriteria", null);

            if (objParameter != null)
            {
                objParameter.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = lcgSortOrder.Text;
                objParameter.CurrentValues.Add(objDiscerete);
            }

            if (this.lcgLimitOptions.ComboBoxText == "All Companies")
            {
                objParameter = base.Report.ParameterFields.Find("prmAllCompany", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }
        }

#pragma warning restore 1591
    }
}
