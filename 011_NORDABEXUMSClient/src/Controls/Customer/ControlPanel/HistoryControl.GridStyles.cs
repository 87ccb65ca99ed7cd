/*
 * Builds the DataGrid table styles that lay out each history view of grdTranHistory, with one
 * method per view. Each style is keyed by a mapping name, and the bound table must carry that name
 * for the style's columns to apply. Every method first detaches grdTranHistory_Navigate. It then
 * creates and registers the style only if no style with that mapping name exists, so repeated
 * calls reuse the first style. The contract and customer payment methods also bind the grid to a
 * table built from the new style. Only the budget billing method attaches the navigate handler
 * again, in a finally block, and it also registers a second style for its detail rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI.DataGrid;
using System.Windows;
using TypeOfHistory = NORDABEX.UMS.Client.Utils.Enumerations.ControlPanelHistoryView;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    /// <summary>
    /// Summary description for HistoryControl.
    /// </summary>
    public partial class HistoryControl : ControlPanelUserControlBase
    {
        /// <summary>
        /// Lays out the contract payment view as date, transaction type and service, then four
        /// currency amounts. The widths sum to 110 + 150 + 150 + 120 × 3 + 132 = 902 pixels. On a
        /// second call the Contains check is true, so neither the style nor the data source is
        /// touched again.
        /// </summary>
        private void ApplyContractPaymentGridStyle()
        {
            //Stop expand event
            this.grdTranHistory.Navigate -= grdTranHistory_Navigate;

            // Contains matches on MappingName, which is the enum member's name here. The table
            // styles collection throws when a second style with the same mapping name is added, so
            // this guard makes repeated calls do nothing.
            if (!this.grdTranHistory.TableStyles.Contains(TypeOfHistory.ContractPayment.ToString()))
            {
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                // Hiding row headers also hides the expand glyph for child relations, so this flat
                // view offers no navigation into detail rows.
                tableStyle.RowHeadersVisible = false;
                // The style only applies to a bound list whose name equals this string, so the
                // DataTable fed to the grid must be named after the ContractPayment member.
                tableStyle.MappingName = TypeOfHistory.ContractPayment.ToString();

                // The order of GridColumnStyles is the display order, and each MappingName must
                // match a column of the bound table for anything to show under it.
                DataGridDateTimeColumn dtTranDate = new DataGridDateTimeColumn();
                dtTranDate.MappingName = "TranDate";
                // Empty header text leaves the column caption blank.
                dtTranDate.HeaderText = "";
                dtTranDate.Width = 110;
                tableStyle.GridColumnStyles.Add(dtTranDate);

                DataGridColumnStyle dtTranType = new DataGridStringColumn();
                dtTranType.MappingName = "TransactionType";
                dtTranType.HeaderText = "";
                dtTranType.Width = 150;
                tableStyle.GridColumnStyles.Add(dtTranType);

                DataGridColumnStyle grState = new DataGridStringColumn();
                grState.MappingName = "Service";
                grState.HeaderText = "";
                grState.Width = 150;
                tableStyle.GridColumnStyles.Add(grState);

                // This column is bound to Principal, so Principal appears before Interest; the
                // next column carries Interest.
                DataGridCurrencyColumn tcInterest = new DataGridCurrencyColumn();
                tcInterest.MappingName = "Principal";
                // Empty NullText shows DBNull amounts as blank cells instead of the grid's default
                // (null) text.
                tcInterest.NullText = "";
                tcInterest.Width = 120;
                tableStyle.GridColumnStyles.Add(tcInterest);

                DataGridCurrencyColumn tcPrincipal = new DataGridCurrencyColumn();
                tcPrincipal.MappingName = "Interest";
                tcPrincipal.NullText = "";
                tcPrincipal.Width = 120;
                tableStyle.GridColumnStyles.Add(tcPrincipal);

                DataGridCurrencyColumn tcTotal = new DataGridCurrencyColumn();
                tcTotal.MappingName = "Total";
                tcTotal.NullText = "";
                tcTotal.Width = 120;
                tableStyle.GridColumnStyles.Add(tcTotal);

                DataGridCurrencyColumn tcBalanceDue = new DataGridCurrencyColumn();
                tcBalanceDue.MappingName = "BalanceDue";
                tcBalanceDue.NullText = "";
                tcBalanceDue.Width = 132;
                tableStyle.GridColumnStyles.Add(tcBalanceDue);


                // The style is registered before the data source is built and assigned, so it is
                // already present when the grid lays out the new table.
                this.grdTranHistory.TableStyles.Add(tableStyle);

                #region DataSource


                // The helper receives the completed style, and assigning its result replaces
                // whatever the grid was showing.
                DataTable dt = this.grdTranHistory.BuildDataSourceFromGridStyle(tableStyle);
                this.grdTranHistory.DataSource = dt;


                #endregion
            }


        }

        /// <summary>
        /// Lays out the customer payment view as created date, payment transaction id, user,
        /// method, other number and amount. The widths sum to 110 + 150 + 170 + 160 + 191 + 120 =
        /// 901 pixels. Like the contract payment method, it binds the grid only on the first call.
        /// </summary>
        private void ApplyCustomerPaymentGridStyle()
        {
            //Stop expand event
            this.grdTranHistory.Navigate -= grdTranHistory_Navigate;

            // Checked against the CustomerPayment member's name, which must also be the name of
            // the bound table.
            if (!this.grdTranHistory.TableStyles.Contains(TypeOfHistory.CustomerPayment.ToString()))
            {
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                tableStyle.RowHeadersVisible = false;
                tableStyle.MappingName = TypeOfHistory.CustomerPayment.ToString();

                DataGridDateTimeColumn dtTranDate = new DataGridDateTimeColumn();
                dtTranDate.MappingName = "DateCreated";
                dtTranDate.HeaderText = "";
                dtTranDate.Width = 110;
                tableStyle.GridColumnStyles.Add(dtTranDate);

                DataGridIntegerColumn dtTranNo = new DataGridIntegerColumn();
                dtTranNo.MappingName = "PayTranID";
                dtTranNo.HeaderText = "";
                dtTranNo.Width = 150;
                tableStyle.GridColumnStyles.Add(dtTranNo);

                DataGridColumnStyle dtTranType = new DataGridStringColumn();
                dtTranType.MappingName = "UserNameLast";
                dtTranType.HeaderText = "";
                dtTranType.Width = 170;
                tableStyle.GridColumnStyles.Add(dtTranType);

                // This column and the next two set NullText to blank but leave HeaderText at its
                // default.
                DataGridColumnStyle grState = new DataGridStringColumn();
                grState.MappingName = "PayMethod";
                grState.NullText = "";
                grState.Width = 160;
                tableStyle.GridColumnStyles.Add(grState);

                DataGridColumnStyle tcPrincipal = new DataGridStringColumn();
                tcPrincipal.MappingName = "OtherNo";
                tcPrincipal.NullText = "";
                tcPrincipal.Width = 191;
                tableStyle.GridColumnStyles.Add(tcPrincipal);

                DataGridCurrencyColumn tcTotal = new DataGridCurrencyColumn();
                tcTotal.MappingName = "Amount";
                tcTotal.NullText = "";
                tcTotal.Width = 120;
                tableStyle.GridColumnStyles.Add(tcTotal);


                this.grdTranHistory.TableStyles.Add(tableStyle);

                #region DataSource


                DataTable dt = this.grdTranHistory.BuildDataSourceFromGridStyle(tableStyle);
                this.grdTranHistory.DataSource = dt;


                #endregion
            }
        }

        /// <summary>
        /// Builds two styles for budget billing: a master style named Budget Billing Master and a
        /// read-only detail style named BudgetBillingDetail. The master widths sum to 130 + 177 +
        /// 140 × 4 = 867 pixels, and the detail widths to 175 + 130 + 135 + 135 + 150 = 725.
        /// </summary>
        private void ApplyBudgetBillingGridStyle()
        {
            //Stop expand event
            this.grdTranHistory.Navigate -= grdTranHistory_Navigate;

            // The finally block attaches grdTranHistory_Navigate again even if building a style
            // throws. Removing one subscription above and adding one here leaves the count as it
            // was, or at one when none was attached, so repeated calls do not pile up handlers.
            try
            {
                //Customer Budgets
                string strCustomerBudgetTran = "Budget Billing Master";

                // The detail style is created inside this branch too, so it is added only together
                // with the master; if the master already exists, neither style is rebuilt.
                if (!this.grdTranHistory.TableStyles.Contains(strCustomerBudgetTran))
                {
                    DataGridTableStyle tableStyle = new DataGridTableStyle();
                    // RowHeadersVisible is left at its default of true here, unlike the other
                    // views, so the master rows keep their row headers.
                    tableStyle.MappingName = strCustomerBudgetTran;

                    DataGridDateTimeColumn dtTranDate = new DataGridDateTimeColumn();
                    dtTranDate.MappingName = "TranDate";
                    dtTranDate.HeaderText = "";
                    dtTranDate.Width = 130;
                    tableStyle.GridColumnStyles.Add(dtTranDate);

                    DataGridColumnStyle grState = new DataGridStringColumn();
                    grState.MappingName = "TranType";
                    grState.HeaderText = "";
                    grState.Width = 177;
                    tableStyle.GridColumnStyles.Add(grState);

                    DataGridCurrencyColumn colActualAmount = new DataGridCurrencyColumn();
                    colActualAmount.MappingName = "TotalActualAmount";
                    colActualAmount.NullText = "";
                    colActualAmount.Width = 140;
                    tableStyle.GridColumnStyles.Add(colActualAmount);

                    DataGridCurrencyColumn colBudgetAmount = new DataGridCurrencyColumn();
                    colBudgetAmount.MappingName = "TotalBudgetAmount";
                    colBudgetAmount.NullText = "";
                    colBudgetAmount.Width = 140;
                    tableStyle.GridColumnStyles.Add(colBudgetAmount);

                    DataGridCurrencyColumn colDiffAmount = new DataGridCurrencyColumn();
                    colDiffAmount.MappingName = "TotalDifference";
                    colDiffAmount.NullText = "";
                    colDiffAmount.Width = 140;
                    tableStyle.GridColumnStyles.Add(colDiffAmount);

                    DataGridCurrencyColumn grBalance = new DataGridCurrencyColumn();
                    grBalance.MappingName = "TotalBalance";
                    grBalance.NullText = "";
                    grBalance.Width = 140;
                    tableStyle.GridColumnStyles.Add(grBalance);

                    this.grdTranHistory.TableStyles.Add(tableStyle);

                    //Customer Budgets Details
                    string strCustomerBudgetTranDetail = "BudgetBillingDetail";

                    DataGridTableStyle tableStyleDetail = new DataGridTableStyle();
                    tableStyleDetail.RowHeadersVisible = false;
                    tableStyleDetail.MappingName = strCustomerBudgetTranDetail;
                    // ReadOnly on the table style stops editing in every detail column.
                    tableStyleDetail.ReadOnly = true;

                    DataGridColumnStyle colTranDate = new DataGridStringColumn();
                    colTranDate.MappingName = "Service";
                    colTranDate.HeaderText = "";
                    colTranDate.Width = 175;
                    tableStyleDetail.GridColumnStyles.Add(colTranDate);

                    // The detail currency columns set HeaderText but not NullText, so DBNull
                    // amounts in them show the default null text rather than a blank.
                    DataGridCurrencyColumn colDetailActualAmount = new DataGridCurrencyColumn();
                    colDetailActualAmount.MappingName = "ActualAmount";
                    colDetailActualAmount.HeaderText = "";
                    colDetailActualAmount.Width = 130;
                    tableStyleDetail.GridColumnStyles.Add(colDetailActualAmount);

                    DataGridCurrencyColumn colDetailBudgetAmount = new DataGridCurrencyColumn();
                    colDetailBudgetAmount.MappingName = "BudgetAmount";
                    colDetailBudgetAmount.HeaderText = "";
                    colDetailBudgetAmount.Width = 135;
                    tableStyleDetail.GridColumnStyles.Add(colDetailBudgetAmount);

                    DataGridCurrencyColumn colDetailDiffAmount = new DataGridCurrencyColumn();
                    colDetailDiffAmount.MappingName = "DifferenceAmount";
                    colDetailDiffAmount.HeaderText = "";
                    colDetailDiffAmount.Width = 135;
                    tableStyleDetail.GridColumnStyles.Add(colDetailDiffAmount);

                    DataGridCurrencyColumn grDetailBalance = new DataGridCurrencyColumn();
                    grDetailBalance.MappingName = "Balance";
                    grDetailBalance.HeaderText = "";
                    grDetailBalance.Width = 150;
                    tableStyleDetail.GridColumnStyles.Add(grDetailBalance);

                    this.grdTranHistory.TableStyles.Add(tableStyleDetail);
                }
            }
            finally
            {
                this.grdTranHistory.Navigate += new System.Windows.Forms.NavigateEventHandler(this.grdTranHistory_Navigate);
            }
        }

        /// <summary>
        /// Lays out the deposit history view as number, code, date, type, posted flag, reference,
        /// amount and balance. The widths sum to 130 + 70 + 90 + 142 + 60 + 210 + 100 + 100 = 902
        /// pixels.
        /// </summary>
        private void ApplyDepositHistoryGridStyle()
        {
            //Stop expand event
            this.grdTranHistory.Navigate -= grdTranHistory_Navigate;

            if (!this.grdTranHistory.TableStyles.Contains(TypeOfHistory.DepositHistory.ToString()))
            {
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                tableStyle.RowHeadersVisible = false;
                tableStyle.MappingName = TypeOfHistory.DepositHistory.ToString();

                DataGridColumnStyle dtTranNo = new DataGridStringColumn();
                dtTranNo.MappingName = "DepositNo";
                dtTranNo.HeaderText = "";
                dtTranNo.Width = 130;
                tableStyle.GridColumnStyles.Add(dtTranNo);

                DataGridColumnStyle dtCode = new DataGridStringColumn();
                dtCode.MappingName = "DepositCode";
                dtCode.HeaderText = "";
                dtCode.Width = 70;
                tableStyle.GridColumnStyles.Add(dtCode);

                DataGridDateTimeColumn dtTranDate = new DataGridDateTimeColumn();
                dtTranDate.MappingName = "TranDate";
                dtTranDate.HeaderText = "";
                dtTranDate.Width = 90;
                tableStyle.GridColumnStyles.Add(dtTranDate);

                DataGridColumnStyle dtTranType = new DataGridStringColumn();
                dtTranType.MappingName = "TranType";
                dtTranType.HeaderText = "";
                dtTranType.Width = 142;
                tableStyle.GridColumnStyles.Add(dtTranType);

                DataGridStringColumn dtTranPosted = new DataGridStringColumn();
                // DataAlignment centers the posted value within its cell; it is set through the
                // concrete column type.
                dtTranPosted.DataAlignment = System.Windows.Forms.HorizontalAlignment.Center;
                dtTranPosted.MappingName = "Posted";
                dtTranPosted.HeaderText = "";
                dtTranPosted.Width = 60;
                tableStyle.GridColumnStyles.Add(dtTranPosted);

                DataGridColumnStyle grState = new DataGridStringColumn();
                grState.MappingName = "Reference";
                grState.HeaderText = "";
                grState.Width = 210;
                tableStyle.GridColumnStyles.Add(grState);

                DataGridCurrencyColumn tcTotal = new DataGridCurrencyColumn();
                tcTotal.MappingName = "Amount";
                tcTotal.HeaderText = "";
                tcTotal.Width = 100;
                tableStyle.GridColumnStyles.Add(tcTotal);

                DataGridCurrencyColumn grBalance = new DataGridCurrencyColumn();
                grBalance.MappingName = "Balance";
                grBalance.HeaderText = "";
                grBalance.Width = 100;
                tableStyle.GridColumnStyles.Add(grBalance);

                this.grdTranHistory.TableStyles.Add(tableStyle);

                #region DataSource
                DataTable dt = this.grdTranHistory.BuildDataSourceFromGridStyle(tableStyle);
                #endregion

            }

        }

        /// <summary>
        /// Lays out the AMSHistory view, which gives every column a caption, unlike the transaction
        /// views above. The widths sum to 100 + 260 + 80 + 100 + 360 = 900 pixels.
        /// </summary>
        private void ApplyAMSHistoryGridStyle()
        {
            //Stop expand event
            this.grdTranHistory.Navigate -= grdTranHistory_Navigate;

            if (!this.grdTranHistory.TableStyles.Contains(TypeOfHistory.AMSHistory.ToString()))
            {
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                tableStyle.RowHeadersVisible = false;
                tableStyle.MappingName = TypeOfHistory.AMSHistory.ToString();

                // Declared as the base column style type, so only base-class properties are set on
                // it.
                DataGridColumnStyle dtBroadcastDate = new DataGridDateTimeColumn();
                dtBroadcastDate.MappingName = "BroadcastDate";
                dtBroadcastDate.HeaderText = "Broadcast Date";
                dtBroadcastDate.Width = 100;
                tableStyle.GridColumnStyles.Add(dtBroadcastDate);

                DataGridColumnStyle dtResult = new DataGridStringColumn();
                dtResult.MappingName = "Result";
                dtResult.HeaderText = "Result";
                dtResult.Width = 260;
                tableStyle.GridColumnStyles.Add(dtResult);

                // Attempts and phone number are centered through DataAlignment, which is why both
                // are declared with their concrete column types.
                DataGridIntegerColumn dtAttempts = new DataGridIntegerColumn();
                dtAttempts.DataAlignment = System.Windows.Forms.HorizontalAlignment.Center;
                dtAttempts.MappingName = "Attempts";
                dtAttempts.HeaderText = "Attempts";
                dtAttempts.Width = 80;
                tableStyle.GridColumnStyles.Add(dtAttempts);

                DataGridStringColumn dtCode = new DataGridStringColumn();
                dtCode.DataAlignment = System.Windows.Forms.HorizontalAlignment.Center;
                dtCode.MappingName = "PhoneNo";
                dtCode.HeaderText = "Phone Number";
                dtCode.Width = 100;
                tableStyle.GridColumnStyles.Add(dtCode);

                DataGridColumnStyle dtTranDate = new DataGridStringColumn();
                dtTranDate.MappingName = "MessageText";
                dtTranDate.HeaderText = "Message Text";
                dtTranDate.Width = 360;
                tableStyle.GridColumnStyles.Add(dtTranDate);
                
                this.grdTranHistory.TableStyles.Add(tableStyle);
            }

        }

        /// <summary>
        /// Lays out the AQ2History view with object initializers and takes each MappingName from a
        /// member of the AQ2History type, so renaming a member changes the mapped name at compile
        /// time. The widths sum to 75 + 85 + 120 + 120 + 75 × 3 + 100 × 4 = 1025 pixels.
        /// </summary>
        private void ApplyAQ2HistoryGridStyle()
        {
            //Stop expand event
            this.grdTranHistory.Navigate -= grdTranHistory_Navigate;

            if (!this.grdTranHistory.TableStyles.Contains(TypeOfHistory.AQ2History.ToString()))
            {
                DataGridTableStyle tableStyle = new DataGridTableStyle();
                tableStyle.RowHeadersVisible = false;
                // nameof on the enum member and ToString on its defined value both yield the
                // member name, so this mapping name matches the Contains check above.
                tableStyle.MappingName = nameof(TypeOfHistory.AQ2History);

                // AQ2History here is the type that carries these members, distinct from the enum
                // member reached through the TypeOfHistory alias. No column in this view sets
                // HeaderText.
                tableStyle.GridColumnStyles.Add(new DataGridStringColumn() { MappingName = nameof(AQ2History.DocumentType), Width = 75});
                tableStyle.GridColumnStyles.Add(new DataGridCurrencyColumn() { MappingName = nameof(AQ2History.AmountDisplay), Width = 85 });
                // Both image columns are link columns wired to AQ2History_LinkLabelClicked, and
                // each has ShowFileNameOnly set.
                tableStyle.GridColumnStyles.Add(new DataGridLinkLabelColumn(AQ2History_LinkLabelClicked) { MappingName = nameof(AQ2History.FrontImage), Width = 120, ShowFileNameOnly = true });
                tableStyle.GridColumnStyles.Add(new DataGridLinkLabelColumn(AQ2History_LinkLabelClicked) { MappingName = nameof(AQ2History.RearImage), Width = 120, ShowFileNameOnly = true });
                tableStyle.GridColumnStyles.Add(new DataGridStringColumn() { MappingName = nameof(AQ2History.CheckNumber), Width = 75 });
                tableStyle.GridColumnStyles.Add(new DataGridStringColumn() { MappingName = nameof(AQ2History.BatchNumber), Width = 75 });
                tableStyle.GridColumnStyles.Add(new DataGridStringColumn() { MappingName = nameof(AQ2History.TranNumber), Width = 75 });
                tableStyle.GridColumnStyles.Add(new DataGridStringColumn() { MappingName = nameof(AQ2History.ItemStatus), Width = 100 });
                tableStyle.GridColumnStyles.Add(new DataGridDateTimeColumn() { MappingName = nameof(AQ2History.StartDate), Width = 100 });
                tableStyle.GridColumnStyles.Add(new DataGridStringColumn() { MappingName = nameof(AQ2History.JobName), Width = 100 });
                tableStyle.GridColumnStyles.Add(new DataGridStringColumn() { MappingName = nameof(AQ2History.ProcessedBy), Width = 100 });

                this.grdTranHistory.TableStyles.Add(tableStyle);
            }
        }

        /// <summary>
        /// Lays out the account status history view as three left-aligned columns whose captions
        /// repeat their mapping names. The widths sum to 130 + 130 + 642 = 902 pixels, and
        /// AssignedBy is the widest column.
        /// </summary>
        private void ApplyAccountStatusHistoryGridStyle()
        {
            //Stop expand event
            this.grdTranHistory.Navigate -= grdTranHistory_Navigate;

            if (!this.grdTranHistory.TableStyles.Contains(TypeOfHistory.AccountStatusHistory.ToString()))
            {
                DataGridTableStyle tableStyleHeader = new DataGridTableStyle();
                tableStyleHeader.RowHeadersVisible = false;
                tableStyleHeader.MappingName = TypeOfHistory.AccountStatusHistory.ToString();

                DataGridColumnStyle dtTranDate = new DataGridDateTimeColumn();
                dtTranDate.MappingName = "DateStatusAssigned";
                dtTranDate.HeaderText = "DateStatusAssigned";
                dtTranDate.Width = 130;
                // Alignment is the standard column style property, so it can be set through the
                // base type, unlike the DataAlignment used in the other views.
                dtTranDate.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
                tableStyleHeader.GridColumnStyles.Add(dtTranDate);


                DataGridColumnStyle dtTranBy = new DataGridStringColumn();
                dtTranBy.MappingName = "AccountStatus";
                dtTranBy.HeaderText = "AccountStatus";
                dtTranBy.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
                dtTranBy.Width = 130;
                tableStyleHeader.GridColumnStyles.Add(dtTranBy);


                DataGridColumnStyle dtTranType = new DataGridStringColumn();
                dtTranType.MappingName = "AssignedBy";
                dtTranType.HeaderText = "AssignedBy";
                dtTranType.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
                dtTranType.Width = 642;
                tableStyleHeader.GridColumnStyles.Add(dtTranType);



                this.grdTranHistory.TableStyles.Add(tableStyleHeader);
            }
        }
    }
}
