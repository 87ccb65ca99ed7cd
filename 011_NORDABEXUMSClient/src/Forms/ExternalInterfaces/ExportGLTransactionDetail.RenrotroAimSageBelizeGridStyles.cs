/*
 * Each method rebuilds the transaction grid's layout for one export format. It clears the old
 * table styles, creates a new style mapped to "GLTable" and adds typed columns in display order.
 * It then marks the style read-only, attaches it to grdTransactions and turns off new rows on the
 * data source the grid builds from that style. All four methods replace the shared field
 * tsGridTableStyle, so whichever one ran last decides the columns the grid shows.
 */
using System.ComponentModel;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    public partial class ExportGLTransactionDetail : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseProcessForm
    {
        /// <summary>
        /// Sets the gridstyle attributes for the RENROTRO layout.
        /// </summary>
        private void ApplyRENROTROGridStyle()
        {
            // Clearing comes first because all four layouts use the MappingName "GLTable", and a
            // DataGrid's TableStyles collection rejects a second style with a MappingName it
            // already holds, so switching layouts without this would throw.
            this.grdTransactions.TableStyles.Clear();

            // A fresh style goes into the shared field, so code that reads tsGridTableStyle after
            // this call sees the RENROTRO columns.
            this.tsGridTableStyle = new DataGridTableStyle();

            this.tsGridTableStyle.RowHeadersVisible = false;
            this.tsGridTableStyle.MappingName = "GLTable";

            // The account column is a combo built over dtbGLAccounts, and its column ReadOnly is
            // set to false. In every other column of all four layouts it is true.
            GLTransactionComboColumn csGLAccount =
                            new GLTransactionComboColumn(this.dtbGLAccounts);

            // The account type comes from the current selection of lcgGLAccountNo. Calling
            // ToString on a null selected value would throw, so a selection must exist before this
            // method runs.
            csGLAccount.GLAccountType = this.lcgGLAccountNo.ComboBoxSelectedValue.ToString();
            csGLAccount.MappingName = "GLAccountId";
            csGLAccount.HeaderText = "";

            // The combo lists the lookup table's DefaultView, so these view settings shape its
            // list. AllowNew off stops the view from adding a blank row. ApplyDefaultSort orders
            // rows by the table's primary key when no explicit sort is set.
            dtbGLAccounts.DefaultView.AllowNew = false;
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            csGLAccount.DataSource = dtbGLAccounts.DefaultView;
            // Users see account numbers, while the grid cell for "GLAccountId" holds the matching
            // GLAccountID value from the lookup row.
            csGLAccount.DisplayMember = "GLAccountNo";
            csGLAccount.ValueMember = "GLAccountID";
            csGLAccount.Width = 90;
            csGLAccount.ReadOnly = false;

            tsGridTableStyle.GridColumnStyles.Add(csGLAccount);

            // The effective date uses the date-time column type and, unlike the description and
            // service columns, sets no NullText.
            DataGridColumnStyle dgevtxEFFECTIVE_DATE = new DataGridDateTimeColumn();
            dgevtxEFFECTIVE_DATE.MappingName = "EffectiveDate";
            dgevtxEFFECTIVE_DATE.HeaderText = "";
            dgevtxEFFECTIVE_DATE.Width = 80;
            dgevtxEFFECTIVE_DATE.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxEFFECTIVE_DATE);

            DataGridColumnStyle dgevtxAMOUNT = new DataGridCurrencyColumn();
            // The amount shown is the "AMOUNT_DISP" column, rendered through the currency column
            // type at width 100.
            dgevtxAMOUNT.MappingName = "AMOUNT_DISP";
            dgevtxAMOUNT.HeaderText = "";
            dgevtxAMOUNT.Width = 100;
            dgevtxAMOUNT.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxAMOUNT);

            DataGridColumnStyle dgevtxDESCRIPTION = new DataGridStringColumn();
            dgevtxDESCRIPTION.MappingName = "DESCRIPTION";
            dgevtxDESCRIPTION.HeaderText = "";
            // An empty NullText makes DBNull cells appear blank instead of the DataGrid default
            // "(null)".
            dgevtxDESCRIPTION.NullText = "";
            dgevtxDESCRIPTION.Width = 150;
            dgevtxDESCRIPTION.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxDESCRIPTION);

            DataGridColumnStyle dgevtxSERVICE = new DataGridStringColumn();
            dgevtxSERVICE.MappingName = "UtilityCode";
            dgevtxSERVICE.HeaderText = "";
            dgevtxSERVICE.Width = 80;
            dgevtxSERVICE.NullText = "";
            dgevtxSERVICE.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxSERVICE);

            // The debit/credit column sets no NullText, so a null value shows the grid's default
            // null text.
            DataGridColumnStyle dgevtxCRDR = new DataGridStringColumn();
            dgevtxCRDR.MappingName = "DebitCredit";
            dgevtxCRDR.HeaderText = "";
            dgevtxCRDR.Width = 80;
            dgevtxCRDR.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxCRDR);

            // The table-level ReadOnly is set after all columns are added and before the style is
            // attached to the grid.
            this.tsGridTableStyle.ReadOnly = true;

            this.grdTransactions.TableStyles.Add(this.tsGridTableStyle);
            // Turning off AllowNew on the built source's default view keeps the grid from showing
            // an empty append row at the bottom.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Sets the gridstyle attributes
        /// </summary>
        public void ApplyAIMAdjustingJournalGridStyle()
        {
            // The adjusting journal layout has eight read-only columns: account, date, ledger
            // description, type, bank code, credit, debit and SESSIONID. Every column blanks its
            // nulls.
            this.grdTransactions.TableStyles.Clear();

            this.tsGridTableStyle = new DataGridTableStyle();

            this.tsGridTableStyle.RowHeadersVisible = false;
            this.tsGridTableStyle.MappingName = "GLTable";

            DataGridColumnStyle dgeGLAccountNo = new DataGridStringColumn();
            dgeGLAccountNo.MappingName = "GLAccountNo";
            dgeGLAccountNo.HeaderText = "";
            dgeGLAccountNo.Width = 120;
            dgeGLAccountNo.NullText = "";
            dgeGLAccountNo.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeGLAccountNo);

            // Here TranDate is a plain string column 125 wide, so the value is shown as text, not
            // through the date-time column used in the Sage Belize layout.
            DataGridColumnStyle dgeTranDate = new DataGridStringColumn();
            dgeTranDate.MappingName = "TranDate";
            dgeTranDate.HeaderText = "";
            dgeTranDate.Width = 125;
            dgeTranDate.NullText = "";
            dgeTranDate.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeTranDate);

            DataGridColumnStyle dgeLedgerDesc = new DataGridStringColumn();
            dgeLedgerDesc.MappingName = "LedgerDesc";
            dgeLedgerDesc.HeaderText = "";
            dgeLedgerDesc.Width = 280;
            dgeLedgerDesc.NullText = "";
            dgeLedgerDesc.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeLedgerDesc);

            DataGridColumnStyle dgeTranType = new DataGridStringColumn();
            dgeTranType.MappingName = "TranType";
            dgeTranType.HeaderText = "";
            dgeTranType.Width = 90;
            dgeTranType.NullText = "";
            dgeTranType.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeTranType);

            DataGridColumnStyle dgeBankCode = new DataGridStringColumn();
            dgeBankCode.MappingName = "BankCode";
            dgeBankCode.HeaderText = "";
            dgeBankCode.Width = 90;
            dgeBankCode.NullText = "";
            dgeBankCode.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeBankCode);

            // Credit comes before debit in display order, and each amount has its own 90-wide
            // currency column instead of the single signed amount used in the other layouts.
            DataGridColumnStyle dgvxCreditAmt = new DataGridCurrencyColumn();
            dgvxCreditAmt.MappingName = "CreditAmt";
            dgvxCreditAmt.HeaderText = "";
            dgvxCreditAmt.Width = 90;
            dgvxCreditAmt.NullText = "";
            dgvxCreditAmt.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgvxCreditAmt);

            DataGridColumnStyle dgvxDebitAmt = new DataGridCurrencyColumn();
            dgvxDebitAmt.MappingName = "DebitAmt";
            dgvxDebitAmt.HeaderText = "";
            dgvxDebitAmt.Width = 90;
            dgvxDebitAmt.NullText = "";
            dgvxDebitAmt.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgvxDebitAmt);

            // Despite the variable name, this column is bound to "SESSIONID"; the MappingName is
            // what decides the data shown.
            DataGridColumnStyle dgevtxAcctgSystem = new DataGridStringColumn();
            dgevtxAcctgSystem.MappingName = "SESSIONID";
            dgevtxAcctgSystem.HeaderText = "";
            dgevtxAcctgSystem.Width = 90;
            dgevtxAcctgSystem.NullText = "";
            dgevtxAcctgSystem.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxAcctgSystem);

            // As in the other layouts, the whole style is locked for editing once the columns are
            // in place.
            this.tsGridTableStyle.ReadOnly = true;

            this.grdTransactions.TableStyles.Add(this.tsGridTableStyle);
            // The data source comes from the style just attached, so its columns follow this
            // layout's MappingNames.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Sets the gridstyle attributes
        /// </summary>
        public void ApplyAIMCashReceiptGridStyle()
        {
            // The cash receipt layout reuses the first three adjusting-journal columns. It puts
            // BatchNo where TranType was and replaces credit and debit with one TransAmt column,
            // which comes last.
            this.grdTransactions.TableStyles.Clear();

            this.tsGridTableStyle = new DataGridTableStyle();

            this.tsGridTableStyle.RowHeadersVisible = false;
            this.tsGridTableStyle.MappingName = "GLTable";

            DataGridColumnStyle dgeGLAccountNo = new DataGridStringColumn();
            dgeGLAccountNo.MappingName = "GLAccountNo";
            dgeGLAccountNo.HeaderText = "";
            dgeGLAccountNo.Width = 120;
            dgeGLAccountNo.NullText = "";
            dgeGLAccountNo.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeGLAccountNo);

            DataGridColumnStyle dgeTranDate = new DataGridStringColumn();
            dgeTranDate.MappingName = "TranDate";
            dgeTranDate.HeaderText = "";
            dgeTranDate.Width = 125;
            dgeTranDate.NullText = "";
            dgeTranDate.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeTranDate);

            DataGridColumnStyle dgeLedgerDesc = new DataGridStringColumn();
            dgeLedgerDesc.MappingName = "LedgerDesc";
            dgeLedgerDesc.HeaderText = "";
            dgeLedgerDesc.Width = 280;
            dgeLedgerDesc.NullText = "";
            dgeLedgerDesc.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeLedgerDesc);

            // BatchNo takes the fourth position that TranType holds in the adjusting journal
            // layout, with the same width and null handling.
            DataGridColumnStyle dgeBatchNo = new DataGridStringColumn();
            dgeBatchNo.MappingName = "BatchNo";
            dgeBatchNo.HeaderText = "";
            dgeBatchNo.Width = 90;
            dgeBatchNo.NullText = "";
            dgeBatchNo.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeBatchNo);

            DataGridColumnStyle dgeBankCode = new DataGridStringColumn();
            dgeBankCode.MappingName = "BankCode";
            dgeBankCode.HeaderText = "";
            dgeBankCode.Width = 90;
            dgeBankCode.NullText = "";
            dgeBankCode.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeBankCode);

            DataGridColumnStyle dgevtxAcctgSystem = new DataGridStringColumn();
            dgevtxAcctgSystem.MappingName = "SESSIONID";
            dgevtxAcctgSystem.HeaderText = "";
            dgevtxAcctgSystem.Width = 90;
            dgevtxAcctgSystem.NullText = "";
            dgevtxAcctgSystem.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxAcctgSystem);

            // The amount is placed after SESSIONID, so it is the rightmost column in this layout.
            DataGridColumnStyle dgevtxTransAmt = new DataGridCurrencyColumn();
            dgevtxTransAmt.MappingName = "TransAmt";
            dgevtxTransAmt.HeaderText = "";
            dgevtxTransAmt.Width = 90;
            dgevtxTransAmt.NullText = "";
            dgevtxTransAmt.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxTransAmt);

            this.tsGridTableStyle.ReadOnly = true;

            this.grdTransactions.TableStyles.Add(this.tsGridTableStyle);
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Sets the gridstyle attributes
        /// </summary>
        public void ApplySageBelizeGridStyle()
        {
            // The Sage Belize layout is the shortest, with five columns: account, date, amount,
            // description and an exported flag.
            this.grdTransactions.TableStyles.Clear();

            this.tsGridTableStyle = new DataGridTableStyle();

            this.tsGridTableStyle.RowHeadersVisible = false;
            this.tsGridTableStyle.MappingName = "GLTable";

            DataGridColumnStyle dgeGLAccountNo = new DataGridStringColumn();
            dgeGLAccountNo.MappingName = "GLAccountNo";
            dgeGLAccountNo.HeaderText = "";
            dgeGLAccountNo.Width = 120;
            dgeGLAccountNo.NullText = "";
            dgeGLAccountNo.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeGLAccountNo);

            // Unlike the AIM layouts, TranDate here uses the date-time column type at width 100
            // and leaves NullText at its default.
            DataGridColumnStyle dgeTranDate = new DataGridDateTimeColumn();
            dgeTranDate.MappingName = "TranDate";
            dgeTranDate.HeaderText = "";
            dgeTranDate.Width = 100;
            dgeTranDate.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgeTranDate);

            // The amount precedes the description here, whereas both AIM layouts put the amount
            // after the text columns.
            DataGridColumnStyle dgevtxTransAmt = new DataGridCurrencyColumn();
            dgevtxTransAmt.MappingName = "TransAmt";
            dgevtxTransAmt.HeaderText = "";
            dgevtxTransAmt.Width = 100;
            dgevtxTransAmt.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxTransAmt);

            // The description comes from "DESCRIP", not the "DESCRIPTION" column used by the
            // RENROTRO layout.
            DataGridColumnStyle dgevtxDESCRIP = new DataGridStringColumn();
            dgevtxDESCRIP.MappingName = "DESCRIP";
            dgevtxDESCRIP.HeaderText = "";
            dgevtxDESCRIP.Width = 180;
            dgevtxDESCRIP.NullText = "";
            dgevtxDESCRIP.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxDESCRIP);

            // EXPORTED is shown as a check box column 62 wide, the only check box column in any of
            // these layouts.
            DataGridColumnStyle dgevtxEXPORTED = new DataGridCheckBoxColumn();
            dgevtxEXPORTED.MappingName = "EXPORTED";
            dgevtxEXPORTED.HeaderText = "";
            dgevtxEXPORTED.Width = 62;
            dgevtxEXPORTED.ReadOnly = true;
            this.tsGridTableStyle.GridColumnStyles.Add(dgevtxEXPORTED);

            this.tsGridTableStyle.ReadOnly = true;

            this.grdTransactions.TableStyles.Add(this.tsGridTableStyle);
            // New rows are disabled on the built source, as in the other layouts, so the grid only
            // lists existing transactions.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }
    }
}
