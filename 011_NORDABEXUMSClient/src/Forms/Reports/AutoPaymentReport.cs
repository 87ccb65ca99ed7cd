/*
 * Collects filter choices for an auto payment report (payment types, SEC codes, a sort option) on
 * top of the base form's limit options, then fetches and shapes the report data. PreLoadData binds
 * the list boxes and sort combo to tables from a remote prepopulate call. FormLoad builds the
 * staging tables, checks every payment type and syncs the SEC code group. PrepareReport copies the
 * current selections into those staging tables, adds them to the base limit DataSet and sends its
 * XML to fetch report data. OnRetrievedReportData decrypts bank account numbers, and SetParams
 * writes the selections as readable text into report parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models.Reports;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Nordabex.Ums.Security.Cryptography;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// The SEC code list is only usable while an ACH payment type is checked;
    /// CheckAutoPaymentSelection enforces this.
    /// </summary>
    public class AutoPaymentReport : NordabexReportBaseForm
    {
        #region Data Members
        private System.ComponentModel.IContainer components;
        private FWK.UI.GroupBox.NordabexGroupBox grpAutoPaymentType;
        private FWK.UI.GroupBox.NordabexGroupBox grpSECCodes;
        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private FWK.UI.CheckedListBox.NordabexCheckedListBox AutoPaymentListBox;
        private FWK.UI.CheckedListBox.NordabexCheckedListBox SECCodesListBox;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSortOrder;
        /// <summary>
        /// Holds the prepopulate result; its AutoPaymentType, SECCodes and SortOrder tables are
        /// bound directly as control data sources.
        /// </summary>
        private DataSet dtsTemp;
        /// <summary>
        /// GetAutoPaymentType may replace this with a new table, so its table and column name vary
        /// between tblIncludeCards_IsActive and tblNoCards_IsActive.
        /// </summary>
        private DataTable dtbIncludeCards;
        private DataTable dtbDraftAutoPayment;
        private DataTable dtbSortOrder;
        private DataTable dtbDraftSECCode;
        /// <summary>
        /// Scratch parameter value reused by every block of SetParams.
        /// </summary>
        ParameterDiscreteValue objDiscerete;
        #endregion
        #region
        public AutoPaymentReport()
        {
            InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpAutoPaymentType = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.AutoPaymentListBox = new FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.grpSECCodes = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.SECCodesListBox = new FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.grpSortOrder = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpAutoPaymentType.SuspendLayout();
            this.grpSECCodes.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            //
            // rbgReportBar
            //
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.CancelBtnVisible = true;
            //
            // grpAutoPaymentType
            //
            this.grpAutoPaymentType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAutoPaymentType.Controls.Add(this.AutoPaymentListBox);
            this.grpAutoPaymentType.Location = new System.Drawing.Point(368, 10);
            this.grpAutoPaymentType.Name = "grpAutoPaymentType";
            this.grpAutoPaymentType.Size = new System.Drawing.Size(298, 130);
            this.grpAutoPaymentType.TabIndex = 200;
            this.grpAutoPaymentType.TabStop = false;
            this.grpAutoPaymentType.Tag = "grpAutoPaymentType";
            this.grpAutoPaymentType.Text = "Auto Payment Type";
            //
            // AutoPaymentListBox
            //
            this.AutoPaymentListBox.CheckMember = null;
            this.AutoPaymentListBox.CheckOnClick = true;
            this.AutoPaymentListBox.Location = new System.Drawing.Point(10, 20);
            this.AutoPaymentListBox.Name = "AutoPaymentListBox";
            this.AutoPaymentListBox.ScrollAlwaysVisible = true;
            this.AutoPaymentListBox.Size = new System.Drawing.Size(278, 94);
            this.AutoPaymentListBox.TabIndex = 240;
            this.AutoPaymentListBox.ItemCheck += AutoPaymentListBox_ItemCheck;
            //
            // grpSECCodes
            //
            this.grpSECCodes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSECCodes.Controls.Add(this.SECCodesListBox);
            this.grpSECCodes.Location = new System.Drawing.Point(368, 150);
            this.grpSECCodes.Name = "grpSECCodes";
            this.grpSECCodes.Size = new System.Drawing.Size(298, 130);
            this.grpSECCodes.TabIndex = 201;
            this.grpSECCodes.TabStop = false;
            this.grpSECCodes.Tag = "grpSECCodes";
            this.grpSECCodes.Text = "SEC code filters";
            //
            // SECCodesListBox
            //
            this.SECCodesListBox.CheckMember = null;
            this.SECCodesListBox.CheckOnClick = true;
            this.SECCodesListBox.Location = new System.Drawing.Point(10, 20);
            this.SECCodesListBox.Name = "SECCodesListBox";
            this.SECCodesListBox.ScrollAlwaysVisible = true;
            this.SECCodesListBox.Size = new System.Drawing.Size(278, 94);
            this.SECCodesListBox.TabIndex = 241;
            //
            // grpSortOrder
            //
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 290);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 70);
            this.grpSortOrder.TabIndex = 202;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort Order";
            //
            // lcgSortOrder
            //
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.ComboBoxCausesValidation = true;
            this.lcgSortOrder.ComboBoxDataSource = null;
            this.lcgSortOrder.ComboBoxDescriptionMember = "";
            this.lcgSortOrder.ComboBoxDisplayMember = "";
            this.lcgSortOrder.ComboBoxEnabled = true;
            this.lcgSortOrder.ComboBoxItemHeight = 13;
            this.lcgSortOrder.ComboBoxMaxDropDownItems = 8;
            this.lcgSortOrder.ComboBoxMaxLength = 0;
            this.lcgSortOrder.ComboBoxSelectedIndex = -1;
            this.lcgSortOrder.ComboBoxSelectedItem = null;
            this.lcgSortOrder.ComboBoxSelectedText = "";
            this.lcgSortOrder.ComboBoxSelectedValue = null;
            this.lcgSortOrder.ComboBoxShowDescription = false;
            this.lcgSortOrder.ComboBoxSorted = false;
            this.lcgSortOrder.ComboBoxTabIndex = 1;
            this.lcgSortOrder.ComboBoxText = "";
            this.lcgSortOrder.ComboBoxValueMember = "";
            this.lcgSortOrder.ComboBoxWidth = 278;
            this.lcgSortOrder.IsRequired = false;
            this.lcgSortOrder.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgSortOrder.LabelTabIndex = 0;
            this.lcgSortOrder.LabelText = "Sort Option";
            this.lcgSortOrder.LabelWidth = 60;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.SelectedValue = null;
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 37);
            this.lcgSortOrder.TabIndex = 243;
            this.lcgSortOrder.ViewEnabled = false;
            //
            // AutoPaymentReport
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpSECCodes);
            this.Controls.Add(this.grpAutoPaymentType);
            this.Name = "AutoPaymentReport";
            this.Tag = "AutoPaymentReport";
            this.Text = "Auto Payment Report";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpAutoPaymentType, 0);
            this.Controls.SetChildIndex(this.grpSECCodes, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpAutoPaymentType.ResumeLayout(false);
            this.grpSECCodes.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Returns false after showing an error box if any step throws. A FacadeException shows its
        /// own message; any other exception is passed through CustomMessage.Get.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnSuccess = true;
            try
            {
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                dtsTemp = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.AutoPaymentPrePopulate());
                AutoPaymentListBox.DataSource = dtsTemp.Tables["AutoPaymentType"];
                AutoPaymentListBox.DisplayMember = "CONST_NAME";
                AutoPaymentListBox.ValueMember = "CONST_VAL";
                DataTable dtbSECCodes = dtsTemp.Tables["SECCodes"];
                foreach (DataRow row in dtbSECCodes.Rows)
                {
                    // Enum.Parse throws for a code that is not an AutoPaymentReportSECCode member,
                    // which lands in the general catch and makes PreLoadData return false.
                    var code = (AutoPaymentReportSECCode)Enum.Parse(typeof(AutoPaymentReportSECCode), row["DraftSECCode"].ToString());
                    var resourceValue = GetEnumDescription(code);
                    // Rewrites the row in place, so the code X becomes "X - D" when its enum
                    // member has a Description D, or "X - X" without one. GetSelectedSECCodes and
                    // SetParams read this combined text, not the bare code.
                    row["DraftSECCode"] = string.Format("{0} - {1}", row["DraftSECCode"], resourceValue);
                }
                SECCodesListBox.DataSource = dtbSECCodes;
                SECCodesListBox.DisplayMember = "DraftSECCode";
                SECCodesListBox.ValueMember = "DraftSECCodeID";
                lcgSortOrder.ComboBoxDataSource = dtsTemp.Tables["SortOrder"];
                lcgSortOrder.ComboBoxDisplayMember = "CONST_NAME";
                lcgSortOrder.ComboBoxValueMember = "CONST_VAL";
            }
            catch (FacadeException fx)
            {
                MessageBox.Show(this, fx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }
            return blnSuccess;
        }


        /// <summary>
        /// Must run before PrepareReport, because GetOrderBy, GetAutoPaymentType and
        /// GetSelectedSECCodes clear and fill these tables without creating them.
        /// </summary>
        private void CreateTables()
        {
            dtbIncludeCards = new DataTable("IncludeCards");
            dtbIncludeCards.Columns.Add("IncludeCards", typeof(bool));

            dtbDraftAutoPayment = new DataTable("tblDraftType");
            dtbDraftAutoPayment.Columns.Add("DraftTypeID", typeof(Int32));
            dtbDraftAutoPayment.Columns.Add("DraftType", typeof(String));

            dtbDraftSECCode = new DataTable("tblDraftSECCode");
            dtbDraftSECCode.Columns.Add("DraftSECCodeID", typeof(Int32));
            dtbDraftSECCode.Columns.Add("DraftSECCode", typeof(String));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(String));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(String));
        }


        /// <summary>
        /// Splits the checked payment types: ACH Checking and ACH Saving each add a row with their
        /// CONST_VAL to dtbDraftAutoPayment. Any other checked type makes dtbIncludeCards a one-row
        /// tblIncludeCards_IsActive table. If no such type is checked, it becomes
        /// tblNoCards_IsActive instead. With nothing checked, both tables are left empty.
        /// </summary>
        private void GetAutoPaymentType()
        {
            this.dtbDraftAutoPayment.Clear();
            this.dtbIncludeCards.Clear();
            if (this.AutoPaymentListBox.CheckedItems.Count > 0)
{
                for (int itemChecked = 0; itemChecked < this.AutoPaymentListBox.CheckedIndices.Count; itemChecked++)
                {
                    DataRowView selectedRow;
                    // Reset for each item, so the comma-prefix then Substring(1) yields just that
                    // item's value: CONST_VAL "3" gives ",3" and then "3".
                    string strValue = "";
                    selectedRow = (DataRowView)this.AutoPaymentListBox.CheckedItems[itemChecked];
                    if (selectedRow["CONST_NAME"].ToString() == "ACH Checking" || selectedRow["CONST_NAME"].ToString() == "ACH Saving")
                    {
                        strValue = strValue + "," + selectedRow["CONST_VAL"].ToString();
                        DataRow Row = dtbDraftAutoPayment.NewRow();
                        if (strValue.Trim().Length > 0)
        {
                            Row["DraftTypeID"] = strValue.Substring(1);
                        }
                        dtbDraftAutoPayment.Rows.Add(Row);
                        dtbDraftAutoPayment.AcceptChanges();
                    }
        else
        {
                        // Recreated for each non-ACH item, so it ends with one row however many
                        // such types are checked.
                        dtbIncludeCards = new DataTable("tblIncludeCards_IsActive");
                        dtbIncludeCards.Columns.Add("tblIncludeCards_IsActive", typeof(bool));
                        DataRow Row = dtbIncludeCards.NewRow();
                        Row["tblIncludeCards_IsActive"] = true;
                        dtbIncludeCards.Rows.Add(Row);
                        dtbIncludeCards.AcceptChanges();
                    }
                }
                // True only when no non-ACH type was checked, since the Clear above leaves the
                // table empty until the else branch refills it.
                if (dtbIncludeCards.Rows.Count == 0)
{
                    dtbIncludeCards = new DataTable("tblNoCards_IsActive");
                    dtbIncludeCards.Columns.Add("tblNoCards_IsActive", typeof(bool));
                    DataRow Row = dtbIncludeCards.NewRow();
                    Row["tblNoCards_IsActive"] = true;
                    dtbIncludeCards.Rows.Add(Row);
                    dtbIncludeCards.AcceptChanges();
                }
            }
        }


        /// <summary>
        /// Always leaves exactly one row holding the combo's selected value and its display text.
        /// </summary>
        private void GetOrderBy()
        {
            this.dtbSortOrder.Clear();
            DataRow Row = dtbSortOrder.NewRow();
            Row["OrderBy"] = this.lcgSortOrder.ComboBoxSelectedValue;
            Row["OrderByDisplay"] = this.lcgSortOrder.ComboBoxText;
            dtbSortOrder.Rows.Add(Row);
            }


        public override void FormLoad()
        {
            CreateTables();
            for (int itemIndex = 0; itemIndex < this.AutoPaymentListBox.Items.Count; itemIndex++)
            {
                this.AutoPaymentListBox.SetItemChecked(itemIndex, true);
            }
            // Called directly because checking items here does not reliably update the group. The
            // ItemCheck handler only queues its check through BeginInvoke.
            CheckAutoPaymentSelection();
        }


        protected override bool PrepareReport()
        {
            TripleDesCryptography objCrypto = new TripleDesCryptography();
            // Looks up the report document name for this ReportID and company; int.Parse throws if
            // ReportID is not numeric.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID,0));
            GetOrderBy();
            GetAutoPaymentType();
            GetSelectedSECCodes();

            DataSet dtsBaseSource = base.GetLimitOptions(true);
            // The staging tables join the limit DataSet, so their table and column names become
            // element names in the XML sent below.
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbDraftAutoPayment);
            dtsBaseSource.Tables.Add(dtbIncludeCards);
            dtsBaseSource.Tables.Add(dtbDraftSECCode);

            SetDataSource(dtsBaseSource);

            // GetXml serializes the limit options together with the four selection tables as the
            // query input.
            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));


            return true;
        }


        protected override bool OnRetrievedReportData(DataSet reportData)
        {
            // Fails when the base check fails, or when the result has no tables.
            if (base.OnRetrievedReportData(reportData) == false) return false;
            using (TripleDesCryptography objCrypto = new TripleDesCryptography())
            {
                if (reportData.Tables.Count > 0)
                {
                    for (int rowCount = 0; rowCount < reportData.Tables[0].Rows.Count; rowCount++)
                    {
                        // Rows with a null BankAccountNo keep whatever ACCOUNTNO they already had.
                        // Others get the decrypted byte array in ACCOUNTNO.
                        if (reportData.Tables[0].Rows[rowCount]["BankAccountNo"] != DBNull.Value)
                        {
                            reportData.Tables[0].Rows[rowCount]["ACCOUNTNO"] = objCrypto.Decrypt((byte[])reportData.Tables[0].Rows[rowCount]["BankAccountNo"]);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }


        protected override void SetParams()
        {
            ParameterField paramField = null;
            // Each parameter is set only if the loaded report defines it. prmSort gets the combo's
            // display text rather than its value.
            paramField = base.Report.ParameterFields.Find("prmSort", null);
            if (paramField != null)
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = lcgSortOrder.ComboBoxText;
                paramField.CurrentValues.Add(objDiscerete);
            }

            paramField = base.Report.ParameterFields.Find("prmAutoPaymentType", null);
            if (paramField != null)
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                string strPaymentType = "";
                // The checked names are joined into one discrete value, e.g. "ACH Checking, ACH
                // Saving". Only the last ParameterDiscreteValue created in the loop is added.
                if (this.AutoPaymentListBox.CheckedItems.Count > 0)
                {
                    for (int itemChecked = 0; itemChecked < this.AutoPaymentListBox.CheckedIndices.Count; itemChecked++)
                    {
                        objDiscerete = new ParameterDiscreteValue();
                        DataRowView selectedRow;
                        selectedRow = (DataRowView)this.AutoPaymentListBox.CheckedItems[itemChecked];
                        if (strPaymentType != "")
                        {
                            strPaymentType = strPaymentType + ", " + selectedRow["CONST_NAME"].ToString();
                        }
                        else
                        {
                            strPaymentType = selectedRow["CONST_NAME"].ToString();
                        }
                    }
                    objDiscerete.Value = strPaymentType;
                    paramField.CurrentValues.Add(objDiscerete);
                }
                else
                {
                    // An empty selection still supplies a single space, so the parameter always
                    // has one value.
                    string strString = " ";
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strString;
                    paramField.CurrentValues.Add(objDiscerete);
                }
            }

            paramField = base.Report.ParameterFields.Find("prmDraftSECCode", null);
            if (paramField != null)
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                // Uses the combined "code - description" text built in PreLoadData.
                string strDraftSECCode = "";
                if (this.SECCodesListBox.CheckedItems.Count > 0)
                {
                    for (int itemChecked = 0; itemChecked < this.SECCodesListBox.CheckedIndices.Count; itemChecked++)
                    {
                        objDiscerete = new ParameterDiscreteValue();
                        DataRowView selectedRow;
                        selectedRow = (DataRowView)this.SECCodesListBox.CheckedItems[itemChecked];
                        if (strDraftSECCode != "")
                        {
                            strDraftSECCode = strDraftSECCode + ", " + selectedRow["DraftSECCode"].ToString();
                        }
                        else
                        {
                            strDraftSECCode = selectedRow["DraftSECCode"].ToString();
                        }
                    }
                    objDiscerete.Value = strDraftSECCode;
                    paramField.CurrentValues.Add(objDiscerete);
                }
                else
                {
                    string strString = " ";
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strString;
                    paramField.CurrentValues.Add(objDiscerete);
                }
            }
        }

        /// <summary>
        /// Returns the DescriptionAttribute text of the enum member, falling back to the member
        /// name when it has none.
        /// </summary>
        private string GetEnumDescription(Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());

            var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }


        /// <summary>
        /// Copies the ID and combined display text of each checked SEC code; PrepareReport ignores
        /// the returned table and uses the field.
        /// </summary>
        private DataTable GetSelectedSECCodes()
        {
            dtbDraftSECCode.Clear();
            foreach (DataRowView item in SECCodesListBox.CheckedItems)
            {
                DataRow Row = dtbDraftSECCode.NewRow();
                Row["DraftSECCodeID"] = item["DraftSECCodeID"];
                Row["DraftSECCode"] = item["DraftSECCode"];
                dtbDraftSECCode.Rows.Add(Row);
            }
            return dtbDraftSECCode;
        }


        /// <summary>
        /// ItemCheck fires before the item's checked state changes. BeginInvoke defers the check
        /// until GetItemChecked reports the new state.
        /// </summary>
        private void AutoPaymentListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                CheckAutoPaymentSelection();
            }));
        }


        /// <summary>
        /// Enables the SEC code group if any ACH Checking or ACH Saving item is checked. Otherwise
        /// it disables the group and unchecks every SEC code, so GetSelectedSECCodes and
        /// prmDraftSECCode get no codes.
        /// </summary>
        private void CheckAutoPaymentSelection()
        {
            bool isACHCheckingOrSavingAccountsChecked = false;
            for (int i = 0; i < AutoPaymentListBox.Items.Count; i++)
            {
                if (AutoPaymentListBox.GetItemChecked(i))
                {
                    var autoPaymentTypeName = ((DataRowView)AutoPaymentListBox.Items[i])["CONST_NAME"].ToString();
                    if (autoPaymentTypeName == "ACH Checking" || autoPaymentTypeName == "ACH Saving")
                    {
                        isACHCheckingOrSavingAccountsChecked = true;
                        break;
                    }
                }
            }
            if (isACHCheckingOrSavingAccountsChecked)
            {
                grpSECCodes.Enabled = true;
            }
            else
            {
                grpSECCodes.Enabled = false;
                for (int i = 0; i < SECCodesListBox.Items.Count; i++)
                {
                    SECCodesListBox.SetItemChecked(i, false);
                }
            }
        }
        #endregion


    }
}
