/*
 * Builds one of three alternative layouts for the transactions grid, each time replacing the
 * grid's single table style, which is mapped to "GLTable", and then rebinding through
 * BuildDataSourceFromGridStyle. The first layout is a wide view of 57 read-only string columns.
 * The other two are narrow views in which a GL account drop-down is the only editable column; one
 * of them shows a single amount and the other splits it into debit and credit. Every method starts
 * by clearing the grid's table styles, so calling any of them fully replaces whatever layout was
 * there before. The state they share is grdTransactions, the default view of dtbGLAccounts and the
 * tsGridTableStyle field.
 */
using NordabexForms = NORDABEX.UMS.FWK.UI.NordabexForms;
using DataGrid = NORDABEX.UMS.FWK.UI.DataGrid;
using DataGridColumnStyles = NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using TableStyle = NORDABEX.UMS.FWK.UI.TableStyle;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    public partial class ExportGLTransactionDetail : NordabexForms.NordabexBaseProcessForm
    {
        /// <summary>
        /// Wide layout of 57 string columns, each 100 pixels wide, so the grid is 5700 pixels
        /// across and scrolls sideways. Both the columns and the table style are read-only.
        /// </summary>
        private void ApplyEditFBMSInterfaceGridStyle()
        {
            // Clearing comes first because the grid's table style collection refuses a second
            // style with a MappingName it already holds. It also drops every column of the
            // previous layout.
            grdTransactions.TableStyles.Clear();
            // Stored in the form field rather than a local. The other two layouts keep their style
            // in locals, so this field only ever holds the style built here.
            tsGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;
            // Must match the name of the bound table. If it doesn't, the grid ignores this style
            // and shows its default columns instead.
            tsGridTableStyle.MappingName = "GLTable";

            // Every block below follows the same pattern: a string column, a blank header, width
            // 100, read-only. The order of the Add calls sets the left-to-right order on screen.
            // Only MappingName ties a column to its data. The local names don't follow the mapped
            // fields; this one maps FILE_ID.
            System.Windows.Forms.DataGridColumnStyle dgGRID_TYPECol = new DataGridColumnStyles.DataGridStringColumn();
            dgGRID_TYPECol.MappingName = "FILE_ID";
            dgGRID_TYPECol.HeaderText = "";
            dgGRID_TYPECol.Width = 100;
            dgGRID_TYPECol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgGRID_TYPECol);

            System.Windows.Forms.DataGridColumnStyle dgLINE_ITEMCol = new DataGridColumnStyles.DataGridStringColumn();
            dgLINE_ITEMCol.MappingName = "DOC_GRP_KEY";
            dgLINE_ITEMCol.HeaderText = "";
            // A blank NullText shows DBNull as an empty cell. In this layout only DOC_GRP_KEY,
            // GRP_KEY_LINE_ITEM, SCENARIO_TYPE, SCENARIO_ID and POSTING_DATE set it. All other
            // columns keep their column type's default null text.
            dgLINE_ITEMCol.NullText = "";
            dgLINE_ITEMCol.Width = 100;
            dgLINE_ITEMCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgLINE_ITEMCol);

            System.Windows.Forms.DataGridColumnStyle dgITEM_AMNTCol = new DataGridColumnStyles.DataGridStringColumn();
            dgITEM_AMNTCol.MappingName = "GRP_KEY_LINE_ITEM";
            dgITEM_AMNTCol.HeaderText = "";
            dgITEM_AMNTCol.Width = 100;
            dgITEM_AMNTCol.NullText = "";
            dgITEM_AMNTCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgITEM_AMNTCol);

            System.Windows.Forms.DataGridColumnStyle dgDetailTypeCol = new DataGridColumnStyles.DataGridStringColumn();
            dgDetailTypeCol.MappingName = "SCENARIO_TYPE";
            dgDetailTypeCol.HeaderText = "";
            dgDetailTypeCol.NullText = "";
            dgDetailTypeCol.Width = 100;
            dgDetailTypeCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgDetailTypeCol);

            System.Windows.Forms.DataGridColumnStyle dgAccountCategoryCol = new DataGridColumnStyles.DataGridStringColumn();
            dgAccountCategoryCol.MappingName = "SCENARIO_ID";
            dgAccountCategoryCol.HeaderText = "";
            dgAccountCategoryCol.Width = 100;
            dgAccountCategoryCol.NullText = "";
            dgAccountCategoryCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgAccountCategoryCol);

            System.Windows.Forms.DataGridColumnStyle dgModuleTypeIdCol = new DataGridColumnStyles.DataGridStringColumn();
            // The date goes through a plain string column, so it appears as the value's text with
            // no date formatting. Unlike POSTING_DATE, this column leaves NullText unset.
            dgModuleTypeIdCol.MappingName = "DOCUMENT_DATE";
            dgModuleTypeIdCol.HeaderText = "";
            dgModuleTypeIdCol.Width = 100;
            dgModuleTypeIdCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgModuleTypeIdCol);

            System.Windows.Forms.DataGridColumnStyle dgModuleCategoryCol = new DataGridColumnStyles.DataGridStringColumn();
            dgModuleCategoryCol.MappingName = "COMPANY_CODE";
            dgModuleCategoryCol.HeaderText = "";
            dgModuleCategoryCol.Width = 100;
            dgModuleCategoryCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgModuleCategoryCol);

            System.Windows.Forms.DataGridColumnStyle dgCalcTypeCol = new DataGridColumnStyles.DataGridStringColumn();
            dgCalcTypeCol.MappingName = "POSTING_DATE";
            dgCalcTypeCol.HeaderText = "";
            dgCalcTypeCol.NullText = "";
            dgCalcTypeCol.Width = 100;
            dgCalcTypeCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgCalcTypeCol);

            System.Windows.Forms.DataGridColumnStyle dgDetailMethodCol = new DataGridColumnStyles.DataGridStringColumn();
            dgDetailMethodCol.MappingName = "CURRENCY";
            dgDetailMethodCol.HeaderText = "";
            dgDetailMethodCol.Width = 100;
            dgDetailMethodCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgDetailMethodCol);

            System.Windows.Forms.DataGridColumnStyle dgDetailNameCol = new DataGridColumnStyles.DataGridStringColumn();
            dgDetailNameCol.MappingName = "REFERENCE";
            dgDetailNameCol.HeaderText = "";
            dgDetailNameCol.Width = 100;
            dgDetailNameCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgDetailNameCol);

            System.Windows.Forms.DataGridColumnStyle dgModDetailTypeCatTextCol = new DataGridColumnStyles.DataGridStringColumn();
            dgModDetailTypeCatTextCol.MappingName = "DOC_HEADER_TEXT";
            dgModDetailTypeCatTextCol.HeaderText = "";
            dgModDetailTypeCatTextCol.Width = 100;
            dgModDetailTypeCatTextCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgModDetailTypeCatTextCol);

            System.Windows.Forms.DataGridColumnStyle dgDetailViewOrderCol = new DataGridColumnStyles.DataGridStringColumn();
            dgDetailViewOrderCol.MappingName = "INV_RECEIPT_DATE";
            dgDetailViewOrderCol.HeaderText = "";
            dgDetailViewOrderCol.Width = 100;
            dgDetailViewOrderCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgDetailViewOrderCol);

            System.Windows.Forms.DataGridColumnStyle dgAttributeIndCol = new DataGridColumnStyles.DataGridStringColumn();
            dgAttributeIndCol.MappingName = "PPA_EXCLUDE";
            dgAttributeIndCol.HeaderText = "";
            dgAttributeIndCol.Width = 100;
            dgAttributeIndCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgAttributeIndCol);

            System.Windows.Forms.DataGridColumnStyle dgDefaultFLIdCol = new DataGridColumnStyles.DataGridStringColumn();
            // The indicator and account columns interleave in this order: DR_CR_IND, GL_ACCT2,
            // DR_CR_IND2, GL_ACCT3, DR_CR_IND3, GL_ACCT4. Moving an Add call moves its column on
            // screen.
            dgDefaultFLIdCol.MappingName = "DR_CR_IND";
            dgDefaultFLIdCol.HeaderText = "";
            dgDefaultFLIdCol.Width = 100;
            dgDefaultFLIdCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgDefaultFLIdCol);

            System.Windows.Forms.DataGridColumnStyle dgAttributeCol = new DataGridColumnStyles.DataGridStringColumn();
            dgAttributeCol.MappingName = "GL_ACCT2";
            dgAttributeCol.HeaderText = "";
            dgAttributeCol.Width = 100;
            dgAttributeCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgAttributeCol);

            System.Windows.Forms.DataGridColumnStyle dgDefaultOptionCol = new DataGridColumnStyles.DataGridStringColumn();
            dgDefaultOptionCol.MappingName = "DR_CR_IND2";
            dgDefaultOptionCol.HeaderText = "";
            dgDefaultOptionCol.Width = 100;
            dgDefaultOptionCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgDefaultOptionCol);

            System.Windows.Forms.DataGridColumnStyle dgAttribute2Col = new DataGridColumnStyles.DataGridStringColumn();
            dgAttribute2Col.MappingName = "GL_ACCT3";
            dgAttribute2Col.HeaderText = "";
            dgAttribute2Col.Width = 100;
            dgAttribute2Col.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgAttribute2Col);

            System.Windows.Forms.DataGridColumnStyle dgAltDefaultIndCol = new DataGridColumnStyles.DataGridStringColumn();
            dgAltDefaultIndCol.MappingName = "DR_CR_IND3";
            dgAltDefaultIndCol.HeaderText = "";
            dgAltDefaultIndCol.Width = 100;
            dgAltDefaultIndCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgAltDefaultIndCol);

            System.Windows.Forms.DataGridColumnStyle dgAttribute3Col = new DataGridColumnStyles.DataGridStringColumn();
            dgAttribute3Col.MappingName = "GL_ACCT4";
            dgAttribute3Col.HeaderText = "";
            dgAttribute3Col.Width = 100;
            dgAttribute3Col.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgAttribute3Col);

            System.Windows.Forms.DataGridColumnStyle dgMinAmountCol = new DataGridColumnStyles.DataGridStringColumn();
            // The local is named for an amount, but the column maps CUSTOMER. Go by MappingName
            // when locating a field in this list.
            dgMinAmountCol.MappingName = "CUSTOMER";
            dgMinAmountCol.HeaderText = "";
            dgMinAmountCol.Width = 100;
            dgMinAmountCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgMinAmountCol);

            System.Windows.Forms.DataGridColumnStyle dgAttribute4Col = new DataGridColumnStyles.DataGridStringColumn();
            dgAttribute4Col.MappingName = "VENDOR";
            dgAttribute4Col.HeaderText = "";
            dgAttribute4Col.Width = 100;
            dgAttribute4Col.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgAttribute4Col);

            System.Windows.Forms.DataGridColumnStyle dgMaxAmountCol = new DataGridColumnStyles.DataGridStringColumn();
            dgMaxAmountCol.MappingName = "RECON_GL_ACCOUNT";
            dgMaxAmountCol.HeaderText = "";
            dgMaxAmountCol.Width = 100;
            dgMaxAmountCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgMaxAmountCol);

            System.Windows.Forms.DataGridColumnStyle dgFactorCol = new DataGridColumnStyles.DataGridStringColumn();
            dgFactorCol.MappingName = "SPECIAL_GL_IND";
            dgFactorCol.HeaderText = "";
            dgFactorCol.Width = 100;
            dgFactorCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgFactorCol);

            System.Windows.Forms.DataGridColumnStyle dg1099LabelCol = new DataGridColumnStyles.DataGridStringColumn();
            dg1099LabelCol.MappingName = "NAME1";
            dg1099LabelCol.HeaderText = "";
            dg1099LabelCol.Width = 100;
            dg1099LabelCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dg1099LabelCol);

            System.Windows.Forms.DataGridColumnStyle dg1099MultiBoxCol = new DataGridColumnStyles.DataGridStringColumn();
            dg1099MultiBoxCol.MappingName = "NAME2";
            dg1099MultiBoxCol.HeaderText = "";
            dg1099MultiBoxCol.Width = 100;
            dg1099MultiBoxCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dg1099MultiBoxCol);

            System.Windows.Forms.DataGridColumnStyle dg1099Method1Col = new DataGridColumnStyles.DataGridStringColumn();
            dg1099Method1Col.MappingName = "NAME3";
            dg1099Method1Col.HeaderText = "";
            dg1099Method1Col.Width = 100;
            dg1099Method1Col.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dg1099Method1Col);

            System.Windows.Forms.DataGridColumnStyle dg1099Method2Col = new DataGridColumnStyles.DataGridStringColumn();
            dg1099Method2Col.MappingName = "NAME4";
            dg1099Method2Col.HeaderText = "";
            dg1099Method2Col.Width = 100;
            dg1099Method2Col.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dg1099Method2Col);

            System.Windows.Forms.DataGridColumnStyle dgTransTypeCol = new DataGridColumnStyles.DataGridStringColumn();
            dgTransTypeCol.MappingName = "STREET";
            dgTransTypeCol.HeaderText = "";
            dgTransTypeCol.Width = 100;
            dgTransTypeCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgTransTypeCol);

            System.Windows.Forms.DataGridColumnStyle dgUsesRevenueIndCol = new DataGridColumnStyles.DataGridStringColumn();
            dgUsesRevenueIndCol.MappingName = "PO_BOX";
            dgUsesRevenueIndCol.HeaderText = "";
            dgUsesRevenueIndCol.Width = 100;
            dgUsesRevenueIndCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgUsesRevenueIndCol);

            System.Windows.Forms.DataGridColumnStyle dgPrintRemittanceIndCol = new DataGridColumnStyles.DataGridStringColumn();
            dgPrintRemittanceIndCol.MappingName = "CITY";
            dgPrintRemittanceIndCol.HeaderText = "";
            dgPrintRemittanceIndCol.Width = 100;
            dgPrintRemittanceIndCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgPrintRemittanceIndCol);

            System.Windows.Forms.DataGridColumnStyle dgExportRemittanceIndCol = new DataGridColumnStyles.DataGridStringColumn();
            dgExportRemittanceIndCol.MappingName = "POSTAL_CODE";
            dgExportRemittanceIndCol.HeaderText = "";
            dgExportRemittanceIndCol.Width = 100;
            dgExportRemittanceIndCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgExportRemittanceIndCol);

            System.Windows.Forms.DataGridColumnStyle dgPartnerInvoiceIndCol = new DataGridColumnStyles.DataGridStringColumn();
            dgPartnerInvoiceIndCol.MappingName = "COUNTRY";
            dgPartnerInvoiceIndCol.HeaderText = "";
            dgPartnerInvoiceIndCol.Width = 100;
            dgPartnerInvoiceIndCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgPartnerInvoiceIndCol);

            System.Windows.Forms.DataGridColumnStyle dg1098IndCol = new DataGridColumnStyles.DataGridStringColumn();
            dg1098IndCol.MappingName = "STATE";
            dg1098IndCol.HeaderText = "";
            dg1098IndCol.Width = 100;
            dg1098IndCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dg1098IndCol);

            System.Windows.Forms.DataGridColumnStyle dgAmountCol = new DataGridColumnStyles.DataGridStringColumn();
            // AMOUNT uses a plain string column here. The narrow layouts instead show AMOUNT_DISP
            // through a currency column.
            dgAmountCol.MappingName = "AMOUNT";
            dgAmountCol.HeaderText = "";
            dgAmountCol.Width = 100;
            dgAmountCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgAmountCol);

            System.Windows.Forms.DataGridColumnStyle dgDiscountPercentCol = new DataGridColumnStyles.DataGridStringColumn();
            dgDiscountPercentCol.MappingName = "BUSINESS_AREA";
            dgDiscountPercentCol.HeaderText = "";
            dgDiscountPercentCol.Width = 100;
            dgDiscountPercentCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgDiscountPercentCol);

            System.Windows.Forms.DataGridColumnStyle dgCompletedCol = new DataGridColumnStyles.DataGridStringColumn();
            dgCompletedCol.MappingName = "PAYMENT_TERMS";
            dgCompletedCol.HeaderText = "";
            dgCompletedCol.Width = 100;
            dgCompletedCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgCompletedCol);

            System.Windows.Forms.DataGridColumnStyle dgActivityIDCol = new DataGridColumnStyles.DataGridStringColumn();
            dgActivityIDCol.MappingName = "PAYMENT_METHOD";
            dgActivityIDCol.HeaderText = "";
            dgActivityIDCol.Width = 100;
            dgActivityIDCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgActivityIDCol);

            System.Windows.Forms.DataGridColumnStyle dgPSLTextCol = new DataGridColumnStyles.DataGridStringColumn();
            dgPSLTextCol.MappingName = "BASELINE_DATE";
            dgPSLTextCol.HeaderText = "";
            dgPSLTextCol.Width = 100;
            dgPSLTextCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgPSLTextCol);

            System.Windows.Forms.DataGridColumnStyle dgBusPartIndCol = new DataGridColumnStyles.DataGridStringColumn();
            dgBusPartIndCol.MappingName = "ASSIGNMENT";
            dgBusPartIndCol.HeaderText = "";
            dgBusPartIndCol.Width = 100;
            dgBusPartIndCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgBusPartIndCol);

            System.Windows.Forms.DataGridColumnStyle dgTransDescCol = new DataGridColumnStyles.DataGridStringColumn();
            dgTransDescCol.MappingName = "TEXT";
            dgTransDescCol.HeaderText = "";
            dgTransDescCol.Width = 100;
            dgTransDescCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgTransDescCol);

            System.Windows.Forms.DataGridColumnStyle dgCalcOrderCol = new DataGridColumnStyles.DataGridStringColumn();
            dgCalcOrderCol.MappingName = "INVOICE_REF";
            dgCalcOrderCol.HeaderText = "";
            dgCalcOrderCol.Width = 100;
            dgCalcOrderCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgCalcOrderCol);

            System.Windows.Forms.DataGridColumnStyle dgITEM_REF_TYPECol = new DataGridColumnStyles.DataGridStringColumn();
            dgITEM_REF_TYPECol.MappingName = "FISCAL_YEAR_INV_REF";
            dgITEM_REF_TYPECol.HeaderText = "";
            dgITEM_REF_TYPECol.Width = 100;
            dgITEM_REF_TYPECol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgITEM_REF_TYPECol);

            System.Windows.Forms.DataGridColumnStyle dgLOCATION_REFCol = new DataGridColumnStyles.DataGridStringColumn();
            dgLOCATION_REFCol.MappingName = "LINE_ITEM_INV_REF";
            dgLOCATION_REFCol.HeaderText = "";
            dgLOCATION_REFCol.Width = 100;
            dgLOCATION_REFCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgLOCATION_REFCol);

            System.Windows.Forms.DataGridColumnStyle dgCBC_TYPE_REFCol = new DataGridColumnStyles.DataGridStringColumn();
            dgCBC_TYPE_REFCol.MappingName = "REF_KEY1";
            dgCBC_TYPE_REFCol.HeaderText = "";
            dgCBC_TYPE_REFCol.Width = 100;
            dgCBC_TYPE_REFCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgCBC_TYPE_REFCol);

            System.Windows.Forms.DataGridColumnStyle dgSUFFIX_REFCol = new DataGridColumnStyles.DataGridStringColumn();
            dgSUFFIX_REFCol.MappingName = "REF_KEY2";
            dgSUFFIX_REFCol.HeaderText = "";
            dgSUFFIX_REFCol.Width = 100;
            dgSUFFIX_REFCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgSUFFIX_REFCol);

            System.Windows.Forms.DataGridColumnStyle dgLOCATION_TYPE_REFCol = new DataGridColumnStyles.DataGridStringColumn();
            dgLOCATION_TYPE_REFCol.MappingName = "REF_KEY3";
            dgLOCATION_TYPE_REFCol.HeaderText = "";
            dgLOCATION_TYPE_REFCol.Width = 100;
            dgLOCATION_TYPE_REFCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgLOCATION_TYPE_REFCol);

            System.Windows.Forms.DataGridColumnStyle dgREASON_CODECol = new DataGridColumnStyles.DataGridStringColumn();
            dgREASON_CODECol.MappingName = "REASON_CODE";
            dgREASON_CODECol.HeaderText = "";
            dgREASON_CODECol.Width = 100;
            dgREASON_CODECol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgREASON_CODECol);

            System.Windows.Forms.DataGridColumnStyle dgCOST_CENTERCol = new DataGridColumnStyles.DataGridStringColumn();
            dgCOST_CENTERCol.MappingName = "COST_CENTER";
            dgCOST_CENTERCol.HeaderText = "";
            dgCOST_CENTERCol.Width = 100;
            dgCOST_CENTERCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgCOST_CENTERCol);

            System.Windows.Forms.DataGridColumnStyle dgINTERNAL_ORDERCol = new DataGridColumnStyles.DataGridStringColumn();
            // ORDER is only a data column name in this mapping. The grid looks it up by name and
            // does no query parsing.
            dgINTERNAL_ORDERCol.MappingName = "ORDER";
            dgINTERNAL_ORDERCol.HeaderText = "";
            dgINTERNAL_ORDERCol.Width = 100;
            dgINTERNAL_ORDERCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgINTERNAL_ORDERCol);

            System.Windows.Forms.DataGridColumnStyle dgFUNDSCol = new DataGridColumnStyles.DataGridStringColumn();
            dgFUNDSCol.MappingName = "FUNDS";
            dgFUNDSCol.HeaderText = "";
            dgFUNDSCol.Width = 100;
            dgFUNDSCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgFUNDSCol);

            System.Windows.Forms.DataGridColumnStyle dgFUNDS_CENTERCol = new DataGridColumnStyles.DataGridStringColumn();
            dgFUNDS_CENTERCol.MappingName = "FUNDS_CENTER";
            dgFUNDS_CENTERCol.HeaderText = "";
            dgFUNDS_CENTERCol.Width = 100;
            dgFUNDS_CENTERCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgFUNDS_CENTERCol);

            System.Windows.Forms.DataGridColumnStyle dgFUNCTIONAL_AREACol = new DataGridColumnStyles.DataGridStringColumn();
            dgFUNCTIONAL_AREACol.MappingName = "FUNCTIONAL_AREA";
            dgFUNCTIONAL_AREACol.HeaderText = "";
            dgFUNCTIONAL_AREACol.Width = 100;
            dgFUNCTIONAL_AREACol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgFUNCTIONAL_AREACol);

            System.Windows.Forms.DataGridColumnStyle dgWBS_ELEMENTCol = new DataGridColumnStyles.DataGridStringColumn();
            dgWBS_ELEMENTCol.MappingName = "WBS_ELEMENT";
            dgWBS_ELEMENTCol.HeaderText = "";
            dgWBS_ELEMENTCol.Width = 100;
            dgWBS_ELEMENTCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgWBS_ELEMENTCol);

            System.Windows.Forms.DataGridColumnStyle dgCOMMITMENT_ITEMCol = new DataGridColumnStyles.DataGridStringColumn();
            dgCOMMITMENT_ITEMCol.MappingName = "COMMITMENT_ITEM";
            dgCOMMITMENT_ITEMCol.HeaderText = "";
            dgCOMMITMENT_ITEMCol.Width = 100;
            dgCOMMITMENT_ITEMCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgCOMMITMENT_ITEMCol);

            System.Windows.Forms.DataGridColumnStyle dgFEE_SCHEDULECol = new DataGridColumnStyles.DataGridStringColumn();
            dgFEE_SCHEDULECol.MappingName = "FEE_SCHEDULE";
            dgFEE_SCHEDULECol.HeaderText = "";
            dgFEE_SCHEDULECol.Width = 100;
            dgFEE_SCHEDULECol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgFEE_SCHEDULECol);

            System.Windows.Forms.DataGridColumnStyle dgCLEARING_FIELDCol = new DataGridColumnStyles.DataGridStringColumn();
            dgCLEARING_FIELDCol.MappingName = "CLEARING_FIELD";
            dgCLEARING_FIELDCol.HeaderText = "";
            dgCLEARING_FIELDCol.Width = 100;
            dgCLEARING_FIELDCol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgCLEARING_FIELDCol);

            // This is the last column of the wide layout. It is the 57th at 100 pixels each, so it
            // spans pixels 5600 to 5700.
            System.Windows.Forms.DataGridColumnStyle dgCLEARING_VALUECol = new DataGridColumnStyles.DataGridStringColumn();
            dgCLEARING_VALUECol.MappingName = "CLEARING_VALUE";
            dgCLEARING_VALUECol.HeaderText = "";
            dgCLEARING_VALUECol.Width = 100;
            dgCLEARING_VALUECol.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgCLEARING_VALUECol);

            // The table-level flag sits on top of the per-column flags. A cell stays non-editable
            // even if one column's ReadOnly were later turned off.
            tsGridTableStyle.ReadOnly = true;

            // The style goes into the grid before the data source call, and that call receives the
            // same style object, now holding all 57 columns.
            grdTransactions.TableStyles.Add(tsGridTableStyle);
            // Turning off AllowNew on the returned default view removes the blank append row that
            // a DataGrid otherwise shows at the bottom.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle)
                .DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Narrow five-column layout totalling 562 pixels (200 + 82 + 160 + 70 + 50). The GL
        /// account column is the only editable one, and the table style is left editable so that
        /// edits can reach it.
        /// </summary>
        private void ApplyGreatPlainsGridStyle()
        {
            // First clear out the styles:
            grdTransactions.TableStyles.Clear();

            // Uses the framework's own table style type rather than the stock one. It is held in a
            // local, so tsGridTableStyle is not changed here.
            TableStyle.NordabexDataGridTableStyle msTableStyle = new TableStyle.NordabexDataGridTableStyle();
            msTableStyle.RowHeadersVisible = false;
            msTableStyle.MappingName = "GLTable";

            // The account table is passed to the combo column's constructor and is also set as its
            // DataSource a few lines below.
            GLTransactionComboColumn GLAccountCol = new GLTransactionComboColumn(
                dtbGLAccounts);
            GLAccountCol.MappingName = "GLAccountId";
            // Both settings change the default view of dtbGLAccounts itself, so any other binding
            // to that view sees them too. AllowNew off keeps the list from offering a blank new
            // row.
            dtbGLAccounts.DefaultView.AllowNew = false;
            // With ApplyDefaultSort on and Sort left empty, the view orders accounts by the
            // table's primary key. If the table has no key, no sort is applied.
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            // The view is configured before it is assigned, so the drop-down is bound to the
            // already sorted list with no new row.
            GLAccountCol.DataSource = dtbGLAccounts.DefaultView;
            // Each cell stores GLAccountId, the ValueMember, which matches this column's
            // MappingName. The list shows the matching GLAccountNo. For example, a row holding
            // account id 7 shows the number of the account row whose GLAccountId is 7.
            GLAccountCol.DisplayMember = "GLAccountNo";
            GLAccountCol.ValueMember = "GLAccountId";
            GLAccountCol.Width = 200;
            // This is the only column in the narrow layouts with ReadOnly set to false. Every
            // other column in both of them is locked.
            GLAccountCol.ReadOnly = false;
            msTableStyle.GridColumnStyles.Add(GLAccountCol);

            DataGridColumnStyles.DataGridCurrencyColumn AmountCol = new
                DataGridColumnStyles.DataGridCurrencyColumn();
            // Shows AMOUNT_DISP rather than AMOUNT, read-only, through the framework's currency
            // column at 82 pixels.
            AmountCol.MappingName = "AMOUNT_DISP";
            AmountCol.HeaderText = "";
            AmountCol.ReadOnly = true;
            AmountCol.Width = 82;
            msTableStyle.GridColumnStyles.Add(AmountCol);

            DataGridColumnStyles.DataGridStringColumn ReferenceCol = new
                DataGridColumnStyles.DataGridStringColumn();
            ReferenceCol.MappingName = "REFERENCE";
            ReferenceCol.HeaderText = "";
            ReferenceCol.Width = 160;
            ReferenceCol.ReadOnly = true;
            msTableStyle.GridColumnStyles.Add(ReferenceCol);

            // The date and exported columns don't set HeaderText, unlike the columns before them,
            // so their header is whatever the column type defaults to.
            DataGridColumnStyles.DataGridDateTimeColumn DateCol = new
                DataGridColumnStyles.DataGridDateTimeColumn();
            DateCol.MappingName = "DATE";
            DateCol.ReadOnly = true;
            DateCol.Width = 70;
            msTableStyle.GridColumnStyles.Add(DateCol);

            // The stock WinForms bool column draws EXPORTED as a check box. Because it is
            // read-only, the box can't be toggled from the grid.
            System.Windows.Forms.DataGridBoolColumn ExportedCol = new
                System.Windows.Forms.DataGridBoolColumn();
            ExportedCol.MappingName = "EXPORTED";
            ExportedCol.ReadOnly = true;
            ExportedCol.Width = 50;
            msTableStyle.GridColumnStyles.Add(ExportedCol);

            // Same order as the wide layout: add the style, then pass it to the data source call
            // and switch off the append row.
            grdTransactions.TableStyles.Add(msTableStyle);
            grdTransactions.BuildDataSourceFromGridStyle(msTableStyle)
                .DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Same as the five-column layout except that the single amount becomes separate DEBIT and
        /// CREDIT columns. To make room, the account column shrinks from 200 to 150, and the
        /// 82-pixel amount becomes 65 + 65 = 130. The total is 560 pixels against 562.
        /// </summary>
        private void ApplyDynamicsGPGridStyle()
        {
            // First clear out the styles:
            grdTransactions.TableStyles.Clear();

            TableStyle.NordabexDataGridTableStyle msTableStyle = new TableStyle.NordabexDataGridTableStyle();
            msTableStyle.RowHeadersVisible = false;
            msTableStyle.MappingName = "GLTable";

            GLTransactionComboColumn GLAccountCol = new GLTransactionComboColumn(
                dtbGLAccounts);
            GLAccountCol.MappingName = "GLAccountId";
            // Repeats the shared-view settings. The second call leaves dtbGLAccounts' default view
            // in the same state as after the other narrow layout.
            dtbGLAccounts.DefaultView.AllowNew = false;
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            GLAccountCol.DataSource = dtbGLAccounts.DefaultView;
            GLAccountCol.DisplayMember = "GLAccountNo";
            GLAccountCol.ValueMember = "GLAccountId";
            // 50 pixels narrower than in the single-amount layout, leaving room for the second
            // currency column.
            GLAccountCol.Width = 150;
            GLAccountCol.ReadOnly = false;
            msTableStyle.GridColumnStyles.Add(GLAccountCol);

            // The debit amount gets its own read-only currency column of 65 pixels, mapped to
            // DEBIT.
            DataGridColumnStyles.DataGridCurrencyColumn DebitCol = new
                DataGridColumnStyles.DataGridCurrencyColumn();
            DebitCol.MappingName = "DEBIT";
            DebitCol.HeaderText = "";
            DebitCol.ReadOnly = true;
            DebitCol.Width = 65;
            msTableStyle.GridColumnStyles.Add(DebitCol);

            // Credit mirrors debit in type, width and read-only state, but maps to CREDIT.
            DataGridColumnStyles.DataGridCurrencyColumn CreditCol = new
                DataGridColumnStyles.DataGridCurrencyColumn();
            CreditCol.MappingName = "CREDIT";
            CreditCol.HeaderText = "";
            CreditCol.ReadOnly = true;
            CreditCol.Width = 65;
            msTableStyle.GridColumnStyles.Add(CreditCol);

            DataGridColumnStyles.DataGridStringColumn ReferenceCol = new
                DataGridColumnStyles.DataGridStringColumn();
            // The reference, date and exported columns match the single-amount layout exactly, so
            // only the account and amount columns differ between the two narrow views.
            ReferenceCol.MappingName = "REFERENCE";
            ReferenceCol.HeaderText = "";
            ReferenceCol.Width = 160;
            ReferenceCol.ReadOnly = true;
            msTableStyle.GridColumnStyles.Add(ReferenceCol);

            DataGridColumnStyles.DataGridDateTimeColumn DateCol = new
                DataGridColumnStyles.DataGridDateTimeColumn();
            DateCol.MappingName = "DATE";
            DateCol.ReadOnly = true;
            DateCol.Width = 70;
            msTableStyle.GridColumnStyles.Add(DateCol);

            System.Windows.Forms.DataGridBoolColumn ExportedCol = new
                System.Windows.Forms.DataGridBoolColumn();
            ExportedCol.MappingName = "EXPORTED";
            ExportedCol.ReadOnly = true;
            ExportedCol.Width = 50;
            msTableStyle.GridColumnStyles.Add(ExportedCol);

            // As in the other layouts, the style is added before the data source call, and the
            // append row is switched off on the returned default view.
            grdTransactions.TableStyles.Add(msTableStyle);
            grdTransactions.BuildDataSourceFromGridStyle(msTableStyle)
                .DefaultView.AllowNew = false;
        }
    }
}
