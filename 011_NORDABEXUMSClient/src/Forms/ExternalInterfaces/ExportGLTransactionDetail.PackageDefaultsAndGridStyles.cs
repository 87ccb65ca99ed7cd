/*
 * Sets up the GL transaction export form for a chosen interface type and starts the transaction
 * search. SetPackageDefaults is the entry point for a type: it toggles the type-specific controls
 * and the grid size, then ApplyGridStyle picks one column layout and SetFileFormat presets the
 * file-format combo. Each layout method shown clears the grid's table styles and builds a new
 * style mapped to "GLTable", with columns mapped to upper-case column names. It then adds that
 * style and sets AllowNew false on the view of the table returned by BuildDataSourceFromGridStyle.
 * The filter combo handler switches between date and session inputs, and the Go button validates,
 * asks before reposting, then starts SearchAsync.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Models.Accounting;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    /// <summary>
    /// Summary description for ExportGLTransactionDetail.
    /// </summary>
    public partial class ExportGLTransactionDetail : NordabexBaseProcessForm
    {
        /// <summary>
        /// Column layout used for GLInterfaceType.MAS_90_4 (MAS_90 and MAS_200 go to
        /// ApplyEditMASGridStyle instead). Column widths add up to 90+100+70+70+70+70+240+89+60+62
        /// = 921, more than the 566 width SetPackageDefaults gives the grid for this type.
        /// </summary>
        private void ApplyEditMAS90GridStyle()
        {
            // The WinForms TableStyles collection rejects a second style with the same
            // MappingName, so the previous "GLTable" style must be removed before the new one is
            // added.
            grdTransactions.TableStyles.Clear();

            // Unlike the CYMA and Zobrio layouts, this one stores the style in the
            // tsGridTableStyle field, so other code reading that field sees this layout.
            this.tsGridTableStyle = new DataGridTableStyle();
            this.tsGridTableStyle.RowHeadersVisible = false;
            // A DataGrid applies a table style only to a table whose name matches MappingName, and
            // each column style likewise only to a column whose name matches its own MappingName.
            this.tsGridTableStyle.MappingName = "GLTable";

            // The account combo is built over dtbGLAccounts and is the only column here with
            // ReadOnly false.
            GLTransactionComboColumn GlAccounts = new GLTransactionComboColumn(this.dtbGLAccounts);
            GlAccounts.MappingName = "GLAccountId";
            GlAccounts.HeaderText = "";
            // These settings change the shared default view of dtbGLAccounts, so they stay in
            // effect for every later layout that uses the same table; AllowNew false keeps the
            // list from offering a new row, and ApplyDefaultSort orders it by the table's primary
            // key when no Sort is set.
            dtbGLAccounts.DefaultView.AllowNew = false;
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            GlAccounts.DataSource = dtbGLAccounts.DefaultView;
            // The grid cell stores the GLAccountID value, while the drop-down shows the
            // GLAccountNo text.
            GlAccounts.DisplayMember = "GLAccountNo";
            GlAccounts.ValueMember = "GLAccountID";
            GlAccounts.Width = 90;
            GlAccounts.ReadOnly = false;
            tsGridTableStyle.GridColumnStyles.Add(GlAccounts);

            DataGridColumnStyle dcsTransDate = new DataGridDateTimeColumn();
            dcsTransDate.MappingName = "TRAN_DATE_DISP";
            dcsTransDate.HeaderText = "";
            // An empty NullText shows DBNull cells as blank.
            dcsTransDate.NullText = "";
            dcsTransDate.Width = 100;
            dcsTransDate.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsTransDate);

            DataGridColumnStyle dcsSourceJournal = new DataGridStringColumn();
            dcsSourceJournal.MappingName = "SRCJRNL";
            dcsSourceJournal.HeaderText = "";
            dcsSourceJournal.Width = 70;
            dcsSourceJournal.NullText = "";
            dcsSourceJournal.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsSourceJournal);

            DataGridColumnStyle dcsRegJrnl = new DataGridStringColumn();
            dcsRegJrnl.MappingName = "REGJRNL";
            dcsRegJrnl.HeaderText = "";
            dcsRegJrnl.Width = 70;
            dcsRegJrnl.NullText = "";
            dcsRegJrnl.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsRegJrnl);

            DataGridColumnStyle dcsSeqNo = new DataGridStringColumn();
            dcsSeqNo.MappingName = "SEQNO";
            dcsSeqNo.HeaderText = "";
            dcsSeqNo.Width = 70;
            dcsSeqNo.NullText = "";
            dcsSeqNo.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsSeqNo);

            DataGridColumnStyle dcsAppCode = new DataGridStringColumn();
            dcsAppCode.MappingName = "APPCODE";
            dcsAppCode.HeaderText = "";
            dcsAppCode.Width = 70;
            dcsAppCode.NullText = "";
            dcsAppCode.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsAppCode);

            DataGridColumnStyle dcsComment = new DataGridStringColumn();
            dcsComment.MappingName = "COMMENT";
            dcsComment.HeaderText = "";
            dcsComment.Width = 240;
            dcsComment.NullText = "";
            dcsComment.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsComment);

            // No NullText is set on the amount column, so null amounts show the column style's
            // default null text.
            DataGridColumnStyle dcsAmount = new DataGridCurrencyColumn();
            dcsAmount.MappingName = "AMOUNT";
            dcsAmount.HeaderText = "";
            dcsAmount.Width = 89;
            dcsAmount.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsAmount);

            DataGridColumnStyle dcsSession = new DataGridIntegerColumn();
            dcsSession.MappingName = "SESSION";
            dcsSession.HeaderText = "";
            dcsSession.NullText = "";
            dcsSession.Width = 60;
            dcsSession.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsSession);

            System.Windows.Forms.DataGridColumnStyle dcsExpBof = new DataGridCheckBoxColumn();
            dcsExpBof.MappingName = "EXPORTED";
            dcsExpBof.HeaderText = "";
            dcsExpBof.Width = 62;
            dcsExpBof.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsExpBof);

            // The whole style is marked read-only after all columns are added.
            this.tsGridTableStyle.ReadOnly = true;

            this.grdTransactions.TableStyles.Add(this.tsGridTableStyle);
            // AllowNew false on the view of the returned table stops the grid from offering an
            // empty append row.
            this.grdTransactions.BuildDataSourceFromGridStyle(this.tsGridTableStyle).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Handler for the filter combo. It returns early while nothing is selected, so the
        /// controls keep their last visibility.
        /// </summary>
        private void lcgFilterBy_ComboBoxSelectedIndexChanged()
        {
            if (lcgFilterBy.ComboBoxSelectedValue == null || lcgFilterBy.ComboBoxSelectedIndex == -1)
            {
                return;
            }

            // object.Equals against the string "1" matches only a string value of "1"; any other
            // value, including a non-string 1, selects the session-number filter.
            bool isDateFilter = lcgFilterBy.ComboBoxSelectedValue.Equals("1");

            // Date mode shows both date pickers and hides the session box. Session mode does the
            // reverse and also makes the session box mandatory, so validation requires it only
            // when it is visible.
            ldpFrom.Visible = isDateFilter;
            ldpTo.Visible = isDateFilter;
            ltgSessionNo.Visible = !isDateFilter;
            ltgSessionNo.IsMandatory = !isDateFilter;
        }

        /// <summary>
        /// Handles the button click event
        /// </summary>
        /// <param name="sender">Click event sender</param>
        /// <param name="e">Event arguments</param>
        private void ibnGo_Click(object sender, EventArgs e)
        {
            // On invalid input the user gets a generic error and focus moves to the offending
            // control; nothing is started.
            if (!IsValidData())
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Generic_err), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetControlFocus();
                return;
            }

            // Defaults to Yes so that when only not-exported rows are chosen the search starts
            // without a prompt.
            var dialogResult = DialogResult.Yes;

            // Any other choice than not-exported can include rows that were already exported, so
            // the user must confirm reposting them first.
            if (!rbtNotExported.Checked)
            {
                dialogResult = MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.RepostGLTransQuestion),
                   this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            }


            if (dialogResult == DialogResult.No)
            {
                return;
            }

            // ProcessType has to be set before StartProcessEx, because the started search runs
            // with whatever value it holds at that moment.
            ProcessType = GlExportProcessType.Transactions;

            StartProcessEx(SearchAsync);
        }

        /// <summary>
        /// Applies every interface-specific setting for packageType. Control visibility and grid
        /// size come first, then the column layout, then the file-format default.
        /// </summary>
        private void SetPackageDefaults(GLInterfaceType packageType)
        {
            // isIntacct is true only for MAS_90 and QuickBooksOnline, not for
            // GLInterfaceType.Intacct; for example, QuickBooksOnline shows the entry-number box
            // and the move buttons and hides the file-format combo, while Intacct does the
            // reverse.
            bool isIntacct = packageType == GLInterfaceType.MAS_90 || packageType == GLInterfaceType.QuickBooksOnline;
            
            this.ltgEntryNo.Visible = isIntacct;
            this.lcgFileFormat.Visible = !isIntacct;

            // The entry number is required only when its box is shown, so hidden input never
            // blocks validation.
            this.ltgEntryNo.IsMandatory = isIntacct;
    
            this.ltgClassRef.Visible = isIntacct;
            this.btnSelectServices.Visible = isIntacct;
            this.btnMoveUp.Visible = isIntacct;
            this.btnMoveDown.Visible = isIntacct;
            this.btnMoveFirst.Visible = isIntacct;
            this.btnMoveLast.Visible = isIntacct;

            if (isIntacct)
            {
                // Both widths keep the height at 244; the grid is 31 pixels narrower (535 against
                // 566) when the move buttons are visible.
                this.grdTransactions.Size = new System.Drawing.Size(535, 244);
            }
            else
            {
                this.grdTransactions.Size = new System.Drawing.Size(566, 244);
            }

            ApplyGridStyle(packageType);

            // The file format is set even when lcgFileFormat is hidden, so for MAS_90 and
            // QuickBooksOnline the combo still holds "CD".
            SetFileFormat(packageType);            
        }

        /// <summary>
        /// Maps each interface type to one column layout; types without a case of their own use
        /// ApplyEditGridStyle through the default branch. Edit, Ascend, No_Download_Interface,
        /// MAS_90_200 and GLImporter all land there.
        /// </summary>
        private void ApplyGridStyle(GLInterfaceType packageType)
        {
            switch (packageType)
            {
                case GLInterfaceType.QuickBooksOnline:
                    ApplyQuickBooksOnlineGridStyle();
                    break;
                case GLInterfaceType.Great_Plains:
                {
                    ApplyGreatPlainsGridStyle();
                    break;
                }
                case GLInterfaceType.Intacct:
                {
                    this.ApplyIntacctGridStyle();
                    break;
                }
                case GLInterfaceType.MUNIS_Direct_To_SQL:
                {
                    this.ApplyEditMunisInterfaceGridStyle();
                    break;
                }
                case GLInterfaceType.SageAccPac:
                {
                    this.ApplySageAccPacGridStyle();
                    break;
                }
                case GLInterfaceType.Navision:
                {
                    this.ApplyNavisionGridStyle();
                    break;
                }
                case GLInterfaceType.EditFBMSInterface:
                {
                    this.ApplyEditFBMSInterfaceGridStyle();
                    break;
                }
                case GLInterfaceType.Admins:
                {
                    this.ApplyAdminsGridStyle();
                    break;
                }
                case GLInterfaceType.Banner:
                {
                    this.ApplyBannerGridStyle();
                    break;
                }
                case GLInterfaceType.Workday:
                {
                    this.ApplyWorkdayGridStyle();
                    break;
                }
                case GLInterfaceType.NavisionUSA:
                {
                    this.ApplyNavisionUSAGridStyle();
                    break;
                }
                // Both CYMA variants share one layout.
                case GLInterfaceType.CYMA_XML:
                case GLInterfaceType.CYMA_QuickBooks_IIF:
                {
                    ApplyCYMAGridStyle();
                    break;
                }
                // MAS_90 and MAS_200 share ApplyEditMASGridStyle; MAS_90_4 has its own case
                // further down.
                case GLInterfaceType.MAS_90:
                case GLInterfaceType.MAS_200:
                {
                    ApplyEditMASGridStyle();
                    break;
                }
                case GLInterfaceType.Dynamics_GP:
                    {
                        ApplyDynamicsGPGridStyle();
                        break;
                    }
                case GLInterfaceType.Zobrio:
                {
                    this.ApplyZobrioGridStyle();
                    break;
                }
                case GLInterfaceType.MAS_90_4:
                {
                    this.ApplyEditMAS90GridStyle();
                    break;
                }
                case GLInterfaceType.MAS_Harris:
                {
                    this.ApplyHarrisGridStyle();
                    break;
                }
                case GLInterfaceType.DataQuest:
                {
                    this.ApplyDataQuestGridStyle();
                    break;
                }
                case GLInterfaceType.DataQuest_2:
                {
                    this.ApplyDataQuest2GridStyle();
                    break;
                }
                case GLInterfaceType.ParkGL:
                {
                    this.ApplyParkGLGridStyle();
                    break;
                }
                // MUNIS_Gateway_SQL_Server uses ApplyRENROTROGridStyle; the layout name differs
                // from the enum name.
                case GLInterfaceType.MUNIS_Gateway_SQL_Server:
                {
                    this.ApplyRENROTROGridStyle();
                    break;
                }
                case GLInterfaceType.AIM_Adjusting_Journal:
                {
                    this.ApplyAIMAdjustingJournalGridStyle();
                    break;
                }
                case GLInterfaceType.AIM_Cash_Receipt:
                {
                    this.ApplyAIMCashReceiptGridStyle();
                    break;
                }
                // Here the break follows the braces instead of sitting inside them, which ends the
                // case the same way.
                case GLInterfaceType.SageBelize:
                    {
                        this.ApplySageBelizeGridStyle();
                    }
                    break;

                default:
                {
                    ApplyEditGridStyle();
                    break;
                }
            }
        }

        /// <summary>
        /// Presets the file-format combo to "CD" for the listed types and to "FF" for every other
        /// type. For example, Navision, Banner, Workday, SageBelize and MUNIS_Gateway_SQL_Server
        /// are not listed and get "FF".
        /// </summary>
        private void SetFileFormat(GLInterfaceType packageType)
        {
            switch (packageType)
            {
                case GLInterfaceType.Edit:
                case GLInterfaceType.No_Download_Interface:
                case GLInterfaceType.MAS_90:
                case GLInterfaceType.MAS_200:
                case GLInterfaceType.Ascend:
                case GLInterfaceType.MUNIS_Direct_To_SQL:
                case GLInterfaceType.SageAccPac:   
                case GLInterfaceType.EditFBMSInterface:
                case GLInterfaceType.Admins:
                case GLInterfaceType.NavisionUSA:
                case GLInterfaceType.CYMA_XML:
                case GLInterfaceType.CYMA_QuickBooks_IIF:
                case GLInterfaceType.Great_Plains:
                case GLInterfaceType.Zobrio:
                case GLInterfaceType.Intacct:
                case GLInterfaceType.MAS_90_4:
                case GLInterfaceType.MAS_90_200:
                case GLInterfaceType.MAS_Harris:
                case GLInterfaceType.DataQuest:
                case GLInterfaceType.DataQuest_2:
                case GLInterfaceType.ParkGL:
                case GLInterfaceType.AIM_Adjusting_Journal:
                case GLInterfaceType.AIM_Cash_Receipt:
                case GLInterfaceType.Dynamics_GP:
                case GLInterfaceType.GLImporter:
                case GLInterfaceType.QuickBooksOnline:
                    this.lcgFileFormat.ComboBoxSelectedValue = "CD";
                    break;
                default:
                    this.lcgFileFormat.ComboBoxSelectedValue = "FF";
                    break;
            }

                // The combo is enabled after either preset, whatever the type.
                this.lcgFileFormat.EnableControl(true);
        }

        /// <summary>
        /// Layout for NavisionUSA. Its widths add up to 90+80+89+240+62 = 561, which fits in the
        /// 566-pixel grid this type gets.
        /// </summary>
        private void ApplyNavisionUSAGridStyle()
        {
            grdTransactions.TableStyles.Clear();

            this.tsGridTableStyle = new DataGridTableStyle();
            this.tsGridTableStyle.RowHeadersVisible = false;
            this.tsGridTableStyle.MappingName = "GLTable";

            GLTransactionComboColumn GlAccounts = new GLTransactionComboColumn(this.dtbGLAccounts);
            // lcgGLAccountNo must already have a selected value; a null selection would throw here
            // on ToString before any column is added.
            GlAccounts.GLAccountType = this.lcgGLAccountNo.ComboBoxSelectedValue.ToString();
            GlAccounts.MappingName = "GLAccountId";
            GlAccounts.HeaderText = "";
            dtbGLAccounts.DefaultView.AllowNew = false;
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            GlAccounts.DataSource = dtbGLAccounts.DefaultView;
            GlAccounts.DisplayMember = "GLAccountNo";
            GlAccounts.ValueMember = "GLAccountID";
            GlAccounts.Width = 90;
            GlAccounts.ReadOnly = false;
            tsGridTableStyle.GridColumnStyles.Add(GlAccounts);

            DataGridColumnStyle dcsTranDate = new DataGridDateTimeColumn();
            dcsTranDate.MappingName = "TRAN_DATE_DISP";
            dcsTranDate.HeaderText = "";
            dcsTranDate.Width = 80;
            dcsTranDate.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsTranDate);

            DataGridColumnStyle dcsAmountDisp = new DataGridCurrencyColumn();
            // This layout shows AMOUNT_DISP and DESCRIP rather than the AMOUNT and COMMENT columns
            // of the MAS_90_4 layout.
            dcsAmountDisp.MappingName = "AMOUNT_DISP";
            dcsAmountDisp.HeaderText = "";
            dcsAmountDisp.Width = 89;
            dcsAmountDisp.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsAmountDisp);

            DataGridColumnStyle dcsDescrip = new DataGridStringColumn();
            dcsDescrip.MappingName = "DESCRIP";
            dcsDescrip.HeaderText = "";
            dcsDescrip.Width = 240;
            dcsDescrip.NullText = "";
            dcsDescrip.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsDescrip);

            DataGridColumnStyle dcsExpBof = new DataGridCheckBoxColumn();
            dcsExpBof.MappingName = "EXPORTED";
            dcsExpBof.HeaderText = "";
            dcsExpBof.Width = 62;
            dcsExpBof.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dcsExpBof);

            this.tsGridTableStyle.ReadOnly = true;

            this.grdTransactions.TableStyles.Add(this.tsGridTableStyle);
            this.grdTransactions.BuildDataSourceFromGridStyle(this.tsGridTableStyle).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Layout for both CYMA types. It keeps the style in a local variable, so the
        /// tsGridTableStyle field still refers to whatever style an earlier method assigned to it.
        /// </summary>
        private void ApplyCYMAGridStyle()
        {   
            this.grdTransactions.TableStyles.Clear();
            NordabexDataGridTableStyle tsGridTrans = new NordabexDataGridTableStyle();
            tsGridTrans.RowHeadersVisible = false;
            tsGridTrans.MappingName = "GLTable";

            // Same shared dtbGLAccounts view as the other layouts, but here the account column is
            // 200 wide and no header text is assigned.
            GLTransactionComboColumn GlAccounts2 = new GLTransactionComboColumn(dtbGLAccounts);
            GlAccounts2.MappingName = "GLAccountId";
            dtbGLAccounts.DefaultView.AllowNew = false;
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            GlAccounts2.DataSource = dtbGLAccounts.DefaultView;
            GlAccounts2.DisplayMember = "GLAccountNo";
            GlAccounts2.ValueMember = "GLAccountID";
            GlAccounts2.Width = 200;
            GlAccounts2.ReadOnly = false;
            tsGridTrans.GridColumnStyles.Add(GlAccounts2);

            DataGridDateTimeColumn dcsTranDate = new DataGridDateTimeColumn();
            // ToUpper turns the mixed-case literal into "TRAN_DATE_DISP", the same column name the
            // other layouts map to, so the mapping still matches the upper-case columns of
            // "GLTable".
            dcsTranDate.MappingName = "Tran_Date_Disp".ToUpper();
            dcsTranDate.ReadOnly = true;
            dcsTranDate.Width = 70;
            tsGridTrans.GridColumnStyles.Add(dcsTranDate);

            DataGridStringColumn dcsDescriph = new DataGridStringColumn();
            dcsDescriph.MappingName = "Descrip".ToUpper();
            dcsDescriph.ReadOnly = true;
            dcsDescriph.Width = 111;
            tsGridTrans.GridColumnStyles.Add(dcsDescriph);

            // Amounts here use a decimal column style rather than the currency style used by the
            // other layouts.
            DataGridDecimalColumn dcsAmountDisps = new DataGridDecimalColumn();
            dcsAmountDisps.MappingName = "Amount_Disp".ToUpper();
            dcsAmountDisps.ReadOnly = true;
            dcsAmountDisps.Width = 60;
            tsGridTrans.GridColumnStyles.Add(dcsAmountDisps);       

            // The widths in this layout add up to 200+70+111+60+60+60 = 561, within the 566-pixel
            // grid.
            DataGridIntegerColumn dcsSesionIDs = new DataGridIntegerColumn();
            dcsSesionIDs.MappingName = "SessionID".ToUpper();
            dcsSesionIDs.ReadOnly = true;
            dcsSesionIDs.Width = 60;
            tsGridTrans.GridColumnStyles.Add(dcsSesionIDs);

            // EXPORTED uses the standard WinForms bool column here, while the other layouts use
            // DataGridCheckBoxColumn.
            System.Windows.Forms.DataGridBoolColumn dcsExportedv = new System.Windows.Forms.DataGridBoolColumn();
            dcsExportedv.MappingName = "EXPORTED";
            dcsExportedv.ReadOnly = true;
            dcsExportedv.Width = 60;
            tsGridTrans.GridColumnStyles.Add(dcsExportedv);

            // No ReadOnly is set on this table style itself; each data column except the account
            // combo sets ReadOnly true on its own.
            this.grdTransactions.TableStyles.Add(tsGridTrans);
            this.grdTransactions.BuildDataSourceFromGridStyle(tsGridTrans).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Layout for Zobrio. It has no GL account combo, so every column is read-only. Its widths
        /// add up to 100+70+100+70+90+90+85+95+100+62 = 862.
        /// </summary>
        private void ApplyZobrioGridStyle()
        {
            grdTransactions.TableStyles.Clear();
            NordabexDataGridTableStyle tsGridTrans = new NordabexDataGridTableStyle();
            tsGridTrans.RowHeadersVisible = false;
            tsGridTrans.MappingName = "GLTable";

            DataGridStringColumn dcsSource = new DataGridStringColumn();
            // Each literal is upper-cased, so "PaymentType" maps to "PAYMENTTYPE" and
            // "BatchNumber" to "BATCHNUMBER"; the data table's columns must carry those exact
            // names.
            dcsSource.MappingName = "Source".ToUpper();
            dcsSource.ReadOnly = true;
            dcsSource.Width = 100;
            tsGridTrans.GridColumnStyles.Add(dcsSource);

            DataGridDateTimeColumn dcsDate = new DataGridDateTimeColumn();
            dcsDate.MappingName = "Date".ToUpper();
            dcsDate.ReadOnly = true;
            dcsDate.Width = 70;
            tsGridTrans.GridColumnStyles.Add(dcsDate);

            DataGridStringColumn dcsPayer = new DataGridStringColumn();
            dcsPayer.MappingName = "Payer".ToUpper();
            dcsPayer.ReadOnly = true;
            dcsPayer.Width = 100;
            tsGridTrans.GridColumnStyles.Add(dcsPayer);

            DataGridCurrencyColumn dcsAmount1 = new DataGridCurrencyColumn();
            dcsAmount1.MappingName = "Amount".ToUpper();
            dcsAmount1.ReadOnly = true;
            dcsAmount1.Width = 70;
            tsGridTrans.GridColumnStyles.Add(dcsAmount1);

            DataGridStringColumn dcsPayment_Type = new DataGridStringColumn();
            dcsPayment_Type.MappingName = "PaymentType".ToUpper();
            dcsPayment_Type.ReadOnly = true;
            dcsPayment_Type.Width = 90;
            tsGridTrans.GridColumnStyles.Add(dcsPayment_Type);

            DataGridStringColumn dcsCheck_Number = new DataGridStringColumn();
            dcsCheck_Number.MappingName = "CheckNumber".ToUpper();
            dcsCheck_Number.ReadOnly = true;
            dcsCheck_Number.Width = 90;
            tsGridTrans.GridColumnStyles.Add(dcsCheck_Number);

            DataGridStringColumn dcsBATCH_NUMBER = new DataGridStringColumn();
            dcsBATCH_NUMBER.MappingName = "BatchNumber".ToUpper();
            dcsBATCH_NUMBER.ReadOnly = true;
            dcsBATCH_NUMBER.Width = 85;
            tsGridTrans.GridColumnStyles.Add(dcsBATCH_NUMBER);

            DataGridStringColumn dcsTransactionId = new DataGridStringColumn();
            dcsTransactionId.MappingName = "TransactionId".ToUpper();
            dcsTransactionId.ReadOnly = true;
            dcsTransactionId.Width = 95;
            tsGridTrans.GridColumnStyles.Add(dcsTransactionId);

            DataGridStringColumn dcsDescription = new DataGridStringColumn();
            dcsDescription.MappingName = "Description".ToUpper();
            dcsDescription.ReadOnly = true;
            dcsDescription.Width = 100;
            tsGridTrans.GridColumnStyles.Add(dcsDescription);        

            // As in the CYMA layout, the style lives only in a local variable and the
            // tsGridTableStyle field is left unchanged.
            DataGridCheckBoxColumn dcsExported = new DataGridCheckBoxColumn();
            dcsExported.MappingName = "Exported".ToUpper();
            dcsExported.ReadOnly = true;
            dcsExported.Width = 62;
            tsGridTrans.GridColumnStyles.Add(dcsExported);

            this.grdTransactions.TableStyles.Add(tsGridTrans);
            // The table returned for this style gets AllowNew false, as in the other layouts, so
            // no append row appears.
            this.grdTransactions.BuildDataSourceFromGridStyle(tsGridTrans).DefaultView.AllowNew = false;
        }
    }
}
