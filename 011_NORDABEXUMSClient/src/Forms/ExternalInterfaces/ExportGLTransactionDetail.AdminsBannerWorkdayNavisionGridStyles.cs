/*
 * Rebuilds the single table style of grdTransactions for one of four column layouts, each method
 * replacing whatever layout was there before. Every method follows the same sequence: clear
 * TableStyles, create a NordabexDataGridTableStyle mapped to "GLTable" with row headers hidden,
 * add column styles in left-to-right display order, attach the style, then pass it to
 * BuildDataSourceFromGridStyle and switch off AllowNew on the returned object's default view. Two
 * layouts put an editable account combo first, fed by the form's dtbGLAccounts table, and every
 * other column in all four layouts is read-only. Because all styles share the "GLTable" mapping
 * name, whichever method ran last decides what the grid shows.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.TableStyle;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    public partial class ExportGLTransactionDetail : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseProcessForm
    {
        #region Grids Setup
        /// <summary>
        /// This will apply all Admins specific
        /// grids styles to the grid.
        /// </summary>
        private void ApplyAdminsGridStyle()
        {
            // Clear current styles
            this.grdTransactions.TableStyles.Clear();

            // Setup The Grid
            NordabexDataGridTableStyle dgtsGLTransactions = new NordabexDataGridTableStyle();
            // With row headers hidden, the grid draws no selector strip on the left, so the first
            // column style added below starts at the grid's left edge.
            dgtsGLTransactions.RowHeadersVisible = false;
            // A DataGrid applies a table style only to a table whose name equals MappingName, so
            // the rows shown in grdTransactions must come from a table named "GLTable"; a
            // different name here would leave this layout unused.
            dgtsGLTransactions.MappingName = "GLTable";

            // Setup the GLAccount Column Styles
            GLTransactionComboColumn cbboGLAccount = new GLTransactionComboColumn(this.dtbGLAccounts);

            // Binds the combo to the GLAccountId field of each GLTable row, so what the row holds
            // is an account id, not the account number the user sees.
            cbboGLAccount.MappingName = "GLAccountId";
            // This changes the shared DefaultView of dtbGLAccounts, not a private copy, so any
            // other control bound to that view also loses the ability to append rows.
            this.dtbGLAccounts.DefaultView.AllowNew = false;
            // With ApplyDefaultSort on and no Sort expression, a DataView orders rows by the
            // table's primary key, so the drop-down lists accounts in key order; without a primary
            // key the rows keep their loaded order.
            this.dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            cbboGLAccount.DataSource = this.dtbGLAccounts.DefaultView;
            // The cell shows GLAccountNo while the row stores the matching GLAccountId from
            // ValueMember; for example, an account row with id 7 and number 4000 appears as "4000"
            // and writes 7 into GLAccountId.
            cbboGLAccount.DisplayMember = "GLAccountNo";
            cbboGLAccount.ValueMember = "GLAccountId";
            // At 200 this is the widest column; the four Debit and Credit columns below use 190.
            cbboGLAccount.Width = 200;
            // The only editable column in this layout, since every column after it sets ReadOnly
            // to true, so reassigning an account is the single change a user can make here.
            cbboGLAccount.ReadOnly = false;
            dgtsGLTransactions.GridColumnStyles.Add(cbboGLAccount);

            // ReceivableType Column
            DataGridStringColumn dgsReceivableType = new DataGridStringColumn();
            // Each read-only text column from here on sets MappingName, ReadOnly and Width the
            // same way and is added right after the previous one, which fixes its display
            // position.
            dgsReceivableType.MappingName = "ReceivableType";
            dgsReceivableType.ReadOnly = true;
            dgsReceivableType.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(dgsReceivableType);

            // BillYear Column
            DataGridStringColumn dgsBillYear = new DataGridStringColumn();
            // BillYear at 65 and ScenarioID at 75 are the narrowest text columns; the widths of
            // this layout add up to 1440 pixels (200 + 100 + 65 + 75 + 140 + 50 + 4 × 190 + 50).
            dgsBillYear.MappingName = "BillYear";
            dgsBillYear.ReadOnly = true;
            dgsBillYear.Width = 65;
            dgtsGLTransactions.GridColumnStyles.Add(dgsBillYear);

            // ScenarioId Column
            DataGridStringColumn dgsScenarioId = new DataGridStringColumn();
            // The grid finds the bound field by this name, so it has to stay in step with the
            // field name as the GLTable data spells it.
            dgsScenarioId.MappingName = "ScenarioID";
            dgsScenarioId.ReadOnly = true;
            dgsScenarioId.Width = 75;
            dgtsGLTransactions.GridColumnStyles.Add(dgsScenarioId);

            // EffectiveDate Column
            DataGridStringColumn dgsEffectiveDate = new DataGridStringColumn();
            // EffectiveDate uses the same string column type as the text fields, not the date-time
            // column type the Navision layout uses for its dates.
            dgsEffectiveDate.MappingName = "EffectiveDate";
            dgsEffectiveDate.ReadOnly = true;
            dgsEffectiveDate.Width = 140;
            dgtsGLTransactions.GridColumnStyles.Add(dgsEffectiveDate);

            // AMOUNT Column
            DataGridDecimalColumn dgsAmount = new DataGridDecimalColumn();
            // AMOUNT uses the decimal column type, unlike the string columns around it, and at 50
            // it is as narrow as the EXPORTED check box.
            dgsAmount.MappingName = "AMOUNT";
            dgsAmount.ReadOnly = true;
            dgsAmount.Width = 50;
            dgtsGLTransactions.GridColumnStyles.Add(dgsAmount);

            // Debit1 Column
            DataGridStringColumn dgsDebit1 = new DataGridStringColumn();
            // Debit1, Credit1, Debit2 and Credit2 are four separate columns of equal width 190,
            // added in debit, credit, debit, credit order so each debit sits to the left of its
            // credit.
            dgsDebit1.MappingName = "Debit1";
            dgsDebit1.ReadOnly = true;
            dgsDebit1.Width = 190;
            dgtsGLTransactions.GridColumnStyles.Add(dgsDebit1);

            // Credit1 Column
            DataGridStringColumn dgsCredit1 = new DataGridStringColumn();
            dgsCredit1.MappingName = "Credit1";
            dgsCredit1.ReadOnly = true;
            dgsCredit1.Width = 190;
            dgtsGLTransactions.GridColumnStyles.Add(dgsCredit1);

            // Debit2 Column
            DataGridStringColumn dgsDebit2 = new DataGridStringColumn();
            dgsDebit2.MappingName = "Debit2";
            dgsDebit2.ReadOnly = true;
            dgsDebit2.Width = 190;
            dgtsGLTransactions.GridColumnStyles.Add(dgsDebit2);

            // Credit2 Column
            DataGridStringColumn dgsCredit2 = new DataGridStringColumn();
            dgsCredit2.MappingName = "Credit2";
            dgsCredit2.ReadOnly = true;
            dgsCredit2.Width = 190;
            dgtsGLTransactions.GridColumnStyles.Add(dgsCredit2);

            // EXPORTED Column
            System.Windows.Forms.DataGridBoolColumn dgbEXPORTED = new System.Windows.Forms.DataGridBoolColumn();
            // DataGridBoolColumn is the standard Windows Forms check-box column; set read-only, it
            // shows the EXPORTED flag without letting the user toggle it, and it closes this
            // layout at eleven columns.
            dgbEXPORTED.MappingName = "EXPORTED";
            dgbEXPORTED.ReadOnly = true;
            dgbEXPORTED.Width = 50;
            dgtsGLTransactions.GridColumnStyles.Add(dgbEXPORTED);

            // Applying Style to the Grid
            this.grdTransactions.TableStyles.Add(dgtsGLTransactions);

            // Adding new rows is not allowed
            grdTransactions.BuildDataSourceFromGridStyle(dgtsGLTransactions).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// This will apply all Banner
        /// specific grids styles to the grid.
        /// </summary>
        private void ApplyBannerGridStyle()
        {
            // Clear current styles
            this.grdTransactions.TableStyles.Clear();

            // Setup The Grid
            NordabexDataGridTableStyle dgtsGLTransactions = new NordabexDataGridTableStyle();
            // Same row-header and mapping settings as the first layout, so switching layouts only
            // swaps the column styles under the same "GLTable" name.
            dgtsGLTransactions.RowHeadersVisible = false;
            dgtsGLTransactions.MappingName = "GLTable";

            // GURFEED_SEQ_NUM Column
            DataGridStringColumn CDGSTRGURFEED_SEQ_NUM = new DataGridStringColumn();
            // All twelve columns in this layout are read-only string columns of width 100, 1200
            // pixels in all; there is no account combo, so this method never touches
            // dtbGLAccounts.
            CDGSTRGURFEED_SEQ_NUM.MappingName = "GURFEED_SEQ_NUM";
            CDGSTRGURFEED_SEQ_NUM.ReadOnly = true;
            CDGSTRGURFEED_SEQ_NUM.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_SEQ_NUM);

            // GURFEED_ACTIVITY_DATE Column
            DataGridStringColumn CDGSTRGURFEED_ACTIVITY_DATE = new DataGridStringColumn();
            CDGSTRGURFEED_ACTIVITY_DATE.MappingName = "GURFEED_ACTIVITY_DATE";
            CDGSTRGURFEED_ACTIVITY_DATE.ReadOnly = true;
            CDGSTRGURFEED_ACTIVITY_DATE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_ACTIVITY_DATE);

            // GURFEED_TRANS_DATE Column
            DataGridStringColumn CDGSTRGURFEED_TRANS_DATE = new DataGridStringColumn();
            // The dates here and the amount below are added as string columns, not the date-time
            // or currency column types the Navision layout uses.
            CDGSTRGURFEED_TRANS_DATE.MappingName = "GURFEED_TRANS_DATE";
            CDGSTRGURFEED_TRANS_DATE.ReadOnly = true;
            CDGSTRGURFEED_TRANS_DATE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_TRANS_DATE);

            // GURFEED_TRANS_AMT Column
            DataGridStringColumn CDGSTRGURFEED_TRANS_AMT = new DataGridStringColumn();
            CDGSTRGURFEED_TRANS_AMT.MappingName = "GURFEED_TRANS_AMT";
            CDGSTRGURFEED_TRANS_AMT.ReadOnly = true;
            CDGSTRGURFEED_TRANS_AMT.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_TRANS_AMT);

            // GURFEED_TRANS_DESC Column
            DataGridStringColumn CDGSTRGURFEED_TRANS_DESC = new DataGridStringColumn();
            CDGSTRGURFEED_TRANS_DESC.MappingName = "GURFEED_TRANS_DESC";
            CDGSTRGURFEED_TRANS_DESC.ReadOnly = true;
            CDGSTRGURFEED_TRANS_DESC.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_TRANS_DESC);

            // GURFEED_DR_CR_IND Column
            DataGridStringColumn CDGSTRGURFEED_DR_CR_IND = new DataGridStringColumn();
            // The debit/credit indicator is one column here, where the first layout has separate
            // Debit and Credit columns.
            CDGSTRGURFEED_DR_CR_IND.MappingName = "GURFEED_DR_CR_IND";
            CDGSTRGURFEED_DR_CR_IND.ReadOnly = true;
            CDGSTRGURFEED_DR_CR_IND.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_DR_CR_IND);

            // GURFEED_FUND_CODE Column
            DataGridStringColumn CDGSTRGURFEED_FUND_CODE = new DataGridStringColumn();
            CDGSTRGURFEED_FUND_CODE.MappingName = "GURFEED_FUND_CODE";
            CDGSTRGURFEED_FUND_CODE.ReadOnly = true;
            CDGSTRGURFEED_FUND_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_FUND_CODE);

            // GURFEED_ORGN_CODE Column
            DataGridStringColumn CDGSTRGURFEED_ORGN_CODE = new DataGridStringColumn();
            // GURFEED_ORGN_CODE holds the eighth position, where the Workday layout has
            // GURFEED_COST_CENTER; the columns before and after match in name, width and order.
            CDGSTRGURFEED_ORGN_CODE.MappingName = "GURFEED_ORGN_CODE";
            CDGSTRGURFEED_ORGN_CODE.ReadOnly = true;
            CDGSTRGURFEED_ORGN_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_ORGN_CODE);

            // GURFEED_ACCT_CODE Column
            DataGridStringColumn CDGSTRGURFEED_ACCT_CODE = new DataGridStringColumn();
            CDGSTRGURFEED_ACCT_CODE.MappingName = "GURFEED_ACCT_CODE";
            CDGSTRGURFEED_ACCT_CODE.ReadOnly = true;
            CDGSTRGURFEED_ACCT_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_ACCT_CODE);

            // GURFEED_PROG_CODE Column
            DataGridStringColumn CDGSTRGURFEED_PROG_CODE = new DataGridStringColumn();
            CDGSTRGURFEED_PROG_CODE.MappingName = "GURFEED_PROG_CODE";
            CDGSTRGURFEED_PROG_CODE.ReadOnly = true;
            CDGSTRGURFEED_PROG_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_PROG_CODE);

            // GURFEED_ACTV_CODE Column
            DataGridStringColumn CDGSTRGURFEED_ACTV_CODE = new DataGridStringColumn();
            CDGSTRGURFEED_ACTV_CODE.MappingName = "GURFEED_ACTV_CODE";
            CDGSTRGURFEED_ACTV_CODE.ReadOnly = true;
            CDGSTRGURFEED_ACTV_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_ACTV_CODE);

            // GURFEED_LOCN_CODE Column
            DataGridStringColumn CDGSTRGURFEED_LOCN_CODE = new DataGridStringColumn();
            // Last column of this layout; columns appear in the order they are added, so a new
            // column goes where its Add call is placed.
            CDGSTRGURFEED_LOCN_CODE.MappingName = "GURFEED_LOCN_CODE";
            CDGSTRGURFEED_LOCN_CODE.ReadOnly = true;
            CDGSTRGURFEED_LOCN_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_LOCN_CODE);

            //Applying Style to the Grid
            this.grdTransactions.TableStyles.Add(dgtsGLTransactions);

            // Adding new rows is not allowed
            grdTransactions.BuildDataSourceFromGridStyle(dgtsGLTransactions).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// This will apply all Workday
        /// specific grids styles to the grid.
        /// </summary>
        private void ApplyWorkdayGridStyle()
        {
            // Clear current styles
            this.grdTransactions.TableStyles.Clear();

            // Setup The Grid
            NordabexDataGridTableStyle dgtsGLTransactions = new NordabexDataGridTableStyle();
            // Like the previous layout, this one has no combo and leaves dtbGLAccounts alone.
            dgtsGLTransactions.RowHeadersVisible = false;
            dgtsGLTransactions.MappingName = "GLTable";

            // GURFEED_SEQ_NUM Column
            DataGridStringColumn CDGSTRGURFEED_SEQ_NUM = new DataGridStringColumn();
            // The first seven columns repeat the previous layout's names, widths and order, but
            // each method builds its own column objects, so editing one method leaves the other
            // layout unchanged.
            CDGSTRGURFEED_SEQ_NUM.MappingName = "GURFEED_SEQ_NUM";
            CDGSTRGURFEED_SEQ_NUM.ReadOnly = true;
            CDGSTRGURFEED_SEQ_NUM.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_SEQ_NUM);

            // GURFEED_ACTIVITY_DATE Column
            DataGridStringColumn CDGSTRGURFEED_ACTIVITY_DATE = new DataGridStringColumn();
            CDGSTRGURFEED_ACTIVITY_DATE.MappingName = "GURFEED_ACTIVITY_DATE";
            CDGSTRGURFEED_ACTIVITY_DATE.ReadOnly = true;
            CDGSTRGURFEED_ACTIVITY_DATE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_ACTIVITY_DATE);

            // GURFEED_TRANS_DATE Column
            DataGridStringColumn CDGSTRGURFEED_TRANS_DATE = new DataGridStringColumn();
            CDGSTRGURFEED_TRANS_DATE.MappingName = "GURFEED_TRANS_DATE";
            CDGSTRGURFEED_TRANS_DATE.ReadOnly = true;
            CDGSTRGURFEED_TRANS_DATE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_TRANS_DATE);

            // GURFEED_TRANS_AMT Column
            DataGridStringColumn CDGSTRGURFEED_TRANS_AMT = new DataGridStringColumn();
            CDGSTRGURFEED_TRANS_AMT.MappingName = "GURFEED_TRANS_AMT";
            CDGSTRGURFEED_TRANS_AMT.ReadOnly = true;
            CDGSTRGURFEED_TRANS_AMT.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_TRANS_AMT);

            // GURFEED_TRANS_DESC Column
            DataGridStringColumn CDGSTRGURFEED_TRANS_DESC = new DataGridStringColumn();
            CDGSTRGURFEED_TRANS_DESC.MappingName = "GURFEED_TRANS_DESC";
            CDGSTRGURFEED_TRANS_DESC.ReadOnly = true;
            CDGSTRGURFEED_TRANS_DESC.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_TRANS_DESC);

            // GURFEED_DR_CR_IND Column
            DataGridStringColumn CDGSTRGURFEED_DR_CR_IND = new DataGridStringColumn();
            CDGSTRGURFEED_DR_CR_IND.MappingName = "GURFEED_DR_CR_IND";
            CDGSTRGURFEED_DR_CR_IND.ReadOnly = true;
            CDGSTRGURFEED_DR_CR_IND.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_DR_CR_IND);

            // GURFEED_FUND_CODE Column
            DataGridStringColumn CDGSTRGURFEED_FUND_CODE = new DataGridStringColumn();
            CDGSTRGURFEED_FUND_CODE.MappingName = "GURFEED_FUND_CODE";
            CDGSTRGURFEED_FUND_CODE.ReadOnly = true;
            CDGSTRGURFEED_FUND_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_FUND_CODE);

            // GURFEED_COST_CENTER Column
            DataGridStringColumn CDGSTRGURFEED_COST_CENTER = new DataGridStringColumn();
            // GURFEED_COST_CENTER sits in the eighth position, where the previous layout shows
            // GURFEED_ORGN_CODE.
            CDGSTRGURFEED_COST_CENTER.MappingName = "GURFEED_COST_CENTER";
            CDGSTRGURFEED_COST_CENTER.ReadOnly = true;
            CDGSTRGURFEED_COST_CENTER.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_COST_CENTER);

            // GURFEED_ACCT_CODE Column
            DataGridStringColumn CDGSTRGURFEED_ACCT_CODE = new DataGridStringColumn();
            CDGSTRGURFEED_ACCT_CODE.MappingName = "GURFEED_ACCT_CODE";
            CDGSTRGURFEED_ACCT_CODE.ReadOnly = true;
            CDGSTRGURFEED_ACCT_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_ACCT_CODE);

            // GURFEED_PROG_CODE Column
            DataGridStringColumn CDGSTRGURFEED_PROG_CODE = new DataGridStringColumn();
            CDGSTRGURFEED_PROG_CODE.MappingName = "GURFEED_PROG_CODE";
            CDGSTRGURFEED_PROG_CODE.ReadOnly = true;
            CDGSTRGURFEED_PROG_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_PROG_CODE);

            // GURFEED_ACTV_CODE Column
            DataGridStringColumn CDGSTRGURFEED_ACTV_CODE = new DataGridStringColumn();
            CDGSTRGURFEED_ACTV_CODE.MappingName = "GURFEED_ACTV_CODE";
            CDGSTRGURFEED_ACTV_CODE.ReadOnly = true;
            CDGSTRGURFEED_ACTV_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_ACTV_CODE);

            // GURFEED_LOCN_CODE Column
            DataGridStringColumn CDGSTRGURFEED_LOCN_CODE = new DataGridStringColumn();
            CDGSTRGURFEED_LOCN_CODE.MappingName = "GURFEED_LOCN_CODE";
            CDGSTRGURFEED_LOCN_CODE.ReadOnly = true;
            CDGSTRGURFEED_LOCN_CODE.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_LOCN_CODE);

            // GURFEED_SPEND_CATEGORY Column
            DataGridStringColumn CDGSTRGURFEED_SPEND_CATEGORY = new DataGridStringColumn();
            // The two category columns are appended after GURFEED_LOCN_CODE, bringing this layout
            // to fourteen read-only columns of width 100, 1400 pixels in all.
            CDGSTRGURFEED_SPEND_CATEGORY.MappingName = "GURFEED_SPEND_CATEGORY";
            CDGSTRGURFEED_SPEND_CATEGORY.ReadOnly = true;
            CDGSTRGURFEED_SPEND_CATEGORY.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_SPEND_CATEGORY);

            // GURFEED_REVENUE_CATEGORY Column
            DataGridStringColumn CDGSTRGURFEED_REVENUE_CATEGORY = new DataGridStringColumn();
            CDGSTRGURFEED_REVENUE_CATEGORY.MappingName = "GURFEED_REVENUE_CATEGORY";
            CDGSTRGURFEED_REVENUE_CATEGORY.ReadOnly = true;
            CDGSTRGURFEED_REVENUE_CATEGORY.Width = 100;
            dgtsGLTransactions.GridColumnStyles.Add(CDGSTRGURFEED_REVENUE_CATEGORY);

            //Applying Style to the Grid
            this.grdTransactions.TableStyles.Add(dgtsGLTransactions);

            // Adding new rows is not allowed
            grdTransactions.BuildDataSourceFromGridStyle(dgtsGLTransactions).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// This will apply all Navision
        /// specific grids styles to the grid.
        /// </summary>
        private void ApplyNavisionGridStyle()
        {
            // Clear current styles
            this.grdTransactions.TableStyles.Clear();

            // Setup The Grid
            NordabexDataGridTableStyle dgtsGLTransactions = new NordabexDataGridTableStyle();
            // Hidden row headers and the shared "GLTable" mapping name match the other three
            // layouts.
            dgtsGLTransactions.RowHeadersVisible = false;
            dgtsGLTransactions.MappingName = "GLTable";

            // Setup the GLAccount Column Styles
            GLTransactionComboColumn cbboGLAccount = new GLTransactionComboColumn(this.dtbGLAccounts);
            // Maps the same GLAccountId field as the first layout's combo, so both layouts edit
            // the same value in GLTable rows.
            cbboGLAccount.MappingName = "GLAccountId";
            // An empty caption leaves the account column without a header title, where the first
            // layout does not set HeaderText at all.
            cbboGLAccount.HeaderText = "";

            // Applies the same AllowNew and default-sort settings to the shared dtbGLAccounts view
            // again, so this layout gets them even if the first layout never ran.
            this.dtbGLAccounts.DefaultView.AllowNew = false;
            this.dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            cbboGLAccount.DataSource = this.dtbGLAccounts.DefaultView;
            cbboGLAccount.DisplayMember = "GLAccountNo";
            // ValueMember is written "GLAccountID" here and "GLAccountId" in the first layout; the
            // combo takes each entry's stored value from the dtbGLAccounts field named here.
            cbboGLAccount.ValueMember = "GLAccountID";
            // 190 wide here, against 200 in the first layout.
            cbboGLAccount.Width = 190;
            // As in the first layout, the account combo is the only editable column, since every
            // column after it sets ReadOnly to true.
            cbboGLAccount.ReadOnly = false;
            dgtsGLTransactions.GridColumnStyles.Add(cbboGLAccount);

            // PostDate Column
            DataGridDateTimeColumn dgsPostDate = new DataGridDateTimeColumn();
            // PostDate and TRAN_DATE_DISP use the date-time column type, unlike the string columns
            // the other layouts use for their dates.
            dgsPostDate.MappingName = "PostDate";
            dgsPostDate.ReadOnly = true;
            dgsPostDate.Width = 80;
            dgtsGLTransactions.GridColumnStyles.Add(dgsPostDate);

            // TRAN_DATE_DISP Column
            DataGridDateTimeColumn dgsTRAN_DATE_DISP = new DataGridDateTimeColumn();
            dgsTRAN_DATE_DISP.MappingName = "TRAN_DATE_DISP";
            dgsTRAN_DATE_DISP.ReadOnly = true;
            dgsTRAN_DATE_DISP.Width = 80;
            dgtsGLTransactions.GridColumnStyles.Add(dgsTRAN_DATE_DISP);

            // SessionNo Column
            DataGridIntegerColumn dgsSessionId = new DataGridIntegerColumn();
            // The variable is named dgsSessionId, but the field it maps is SessionNo, shown
            // through the integer column type.
            dgsSessionId.MappingName = "SessionNo";
            dgsSessionId.ReadOnly = true;
            dgsSessionId.Width = 80;
            dgtsGLTransactions.GridColumnStyles.Add(dgsSessionId);

            // AMOUNT Column
            DataGridCurrencyColumn dgiAmount_DISP = new DataGridCurrencyColumn();
            // The currency column maps AMOUNT_DISP, not AMOUNT, so GLTable must carry that
            // separate field for this layout.
            dgiAmount_DISP.MappingName = "AMOUNT_DISP";
            dgiAmount_DISP.ReadOnly = true;
            dgiAmount_DISP.Width = 82;
            dgtsGLTransactions.GridColumnStyles.Add(dgiAmount_DISP);

            // EXPORTED Column
            System.Windows.Forms.DataGridBoolColumn dgbEXPORTED = new System.Windows.Forms.DataGridBoolColumn();
            // Same read-only check-box column for EXPORTED as in the first layout, closing this
            // layout at six columns that add up to 562 pixels (190 + 80 + 80 + 80 + 82 + 50).
            dgbEXPORTED.MappingName = "EXPORTED";
            dgbEXPORTED.ReadOnly = true;
            dgbEXPORTED.Width = 50;
            dgtsGLTransactions.GridColumnStyles.Add(dgbEXPORTED);

            //Applying Style to the Grid
            this.grdTransactions.TableStyles.Add(dgtsGLTransactions);

            // Adding new rows is not allowed
            grdTransactions.BuildDataSourceFromGridStyle(dgtsGLTransactions).DefaultView.AllowNew = false;
        }
        #endregion Grids Setup
    }
}
