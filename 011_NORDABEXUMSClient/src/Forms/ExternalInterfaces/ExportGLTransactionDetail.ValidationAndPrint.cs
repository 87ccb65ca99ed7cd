/*
 * Validates the package, file-format and session-number inputs, and reacts to a package change by
 * resetting the interface type, the default button, the package defaults and the loaded
 * transaction table. It then enables the preview, print, export and find/replace buttons according
 * to whether that table shows any rows. Print and preview copy the transaction table into a new
 * DataSet and pass it to a fresh report form, using report 83, or 261 for the "DataQuest2"
 * package. The grid-style methods rebuild the transactions grid's table style for each package.
 * Each maps "GLTable" and ends by building the grid's data source from the style with new rows
 * disallowed. The members share dtbGLTransactions, dtbGLAccounts, InterfaceType, tsGridTableStyle
 * and objReportBase.
 */
using System;
using System.Data;
// = Product References ===========================
//
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Shared.Models.Accounting;
using NORDABEX.UMS.Client.ExternalInterfaces.Accounting;
//
// = System References ============================
//
using System.Data.SqlClient;
using System.Windows.Forms;
// = Project References ============================
//
using NORDABEX.UMS.FWK.UI.TableStyle;
using GLInterfaceType = NORDABEX.UMS.Shared.Models.Accounting.GLInterfaceType;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class ExportGLTransactionDetail : NordabexBaseProcessForm
    {        
        /// <summary>
        /// Combines the base class result with this form's own checks. Every check runs even after
        /// one fails, so all the field errors are marked in a single pass rather than only the
        /// first.
        /// </summary>
        public override bool IsValidData()
        {
            bool success = base.IsValidData();

            // Old error markers are cleared first so a field the user has corrected since the last
            // validation no longer shows its previous error.
            ClearError(lcgFileFormat);
            ClearError(lcgPackageType);
            ClearError(ltgSessionNo);

            // A combo counts as unset when it has no items or its selected value trims to an empty
            // string. The item count is tested first, so an empty list short-circuits before the
            // selected value is read.
            if (lcgPackageType.ComboBoxItems.Count == 0 || lcgPackageType.ComboBoxSelectedValue.ToString().Trim().Equals(string.Empty))
            {
                // The field's label, with any trailing colons trimmed, is inserted into the
                // localized "select a value" message. For example, a label "Package Type:" is
                // inserted as "Package Type".
                SetError(lcgPackageType, CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.Select_Value_For_Field_X), lcgPackageType.LabelControl.Text.TrimEnd(':')));
                success = false;
            }

            if (lcgFileFormat.ComboBoxItems.Count == 0 || lcgFileFormat.ComboBoxSelectedValue.ToString().Trim().Equals(string.Empty))
            {
                SetError(lcgFileFormat, CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.Select_Value_For_Field_X), lcgFileFormat.LabelControl.Text.TrimEnd(':')));
                success = false;
            }

            // Starts as true, so a hidden session-number field never fails validation.
            bool successVisibleControl = true;
            if (ltgSessionNo.Visible)
            {
                // ValidateData runs before IsValid is read, so the flag reflects the text box's
                // current contents rather than an earlier check.
                ltgSessionNo.NordabexTextBox.ValidateData();
                if(!ltgSessionNo.NordabexTextBox.IsValid)
                {
                    // The text box supplies its own message key as the error text for the field.
                    SetError(ltgSessionNo, ltgSessionNo.NordabexTextBox.MessageKey);
                    successVisibleControl = false;
                }
            }

            // The form is valid only when both the combo checks (plus the base class) and the
            // session-number check pass.
            return success && successVisibleControl;
        }

        /// <summary>
        /// Raises BeforeMove with the caller's arguments unchanged, and does nothing when no
        /// handler is attached.
        /// </summary>
        protected virtual void OnBeforeMove(DataGridMoveEventArgs dgme)
        {
            if (BeforeMove != null)
            {
                BeforeMove(this, dgme);
            }
        }

        protected virtual void OnAfterMove(DataGridMoveEventArgs dgme)
        {
            if (AfterMove != null)
            {
                AfterMove(this, dgme);
            }
            // The grid moves after the handlers run, so handlers still see the old position, with
            // the target in NewPosition. The move happens whether or not any handler is attached.
            grdTransactions.Position = dgme.NewPosition;
        }

        #region Events

        /// <summary>
        /// Runs in a fixed order: parse the selected package into InterfaceType, update the default
        /// button, apply the package defaults, drop the loaded transactions, then recompute the
        /// buttons. Any exception is published and shown in a message box instead of leaving the
        /// event handler.
        /// </summary>
        private void lcgPackageType_ComboBoxSelectedIndexChanged()
        {
            try
            {
                GLInterfaceType interfaceType = GetGLInterfaceType();
                InterfaceType = interfaceType;
                SetDefaultButtonEnabledStatus();
                SetPackageDefaults(interfaceType);
                if (dtbGLTransactions != null)
                {
                    // Rows from the previous package are cleared so they cannot be previewed,
                    // printed or exported under the new one. The table object itself is kept, and
                    // EnableControls then sees zero rows and turns the action buttons off.
                    dtbGLTransactions.Clear();
                }
                EnableControls();
            }
            catch(Exception ex)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                var msg = CustomMessage.Get(ex, ErrorType.Simple);
                MessageBox.Show(this, msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        private void lcgPackageType_ComboBoxSelectionChangeCommitted()
        {
            try
            {
                var interfaceType = GetGLInterfaceType();
                // The installation check runs only when the user commits the MIP format, not on
                // every index change. Its boolean result is not used here.
                if (interfaceType == GLInterfaceType.FormatForMIP)
                {
                    CheckMIPInstalled();
                }
            }
            catch(Exception ex)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                var msg = CustomMessage.Get(ex, ErrorType.Simple);
                MessageBox.Show(this, msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private GLInterfaceType GetGLInterfaceType()
        {
            // The selected value's text must match a GLInterfaceType member name exactly, or
            // Enum.Parse throws ArgumentException. Both combo handlers catch that and display it.
            return (GLInterfaceType)Enum.Parse(typeof(GLInterfaceType), lcgPackageType.ComboBoxSelectedValue.ToString());
        }

        private bool CheckMIPInstalled()
        {
            // Passes the name of the FormatForMIP member as text, together with true and this
            // form, to the shared installation check.
            return AccountingExport.IsApplicationInstalled(GLInterfaceType.FormatForMIP.ToString(),
                true, this);                                                           
        }
        
        /// <summary>
        /// Sets the default button enabled status.
        /// </summary>
        private void SetDefaultButtonEnabledStatus()
        {
            // The selected package row's "IsDefault" column decides whether the default button can
            // still be pressed.
            const string isDefaultColumName = "IsDefault";

            var isDefault = false;

            // Any failure while reading the flag is swallowed and leaves isDefault false, so the
            // button ends up enabled. This covers no DataRowView selected, a missing column, or a
            // DBNull that cannot be cast to bool.
            try
            {
                DataRow drPackage = GetSelectedPackageRow();
                isDefault = (bool)drPackage[isDefaultColumName];
            }
            catch { }

            // A package that is already the default cannot be made default again, so its button is
            // disabled.
            if (isDefault)
            {
                btnDefault.Enabled = false;
            }
            else
            {
                btnDefault.Enabled = true;
            }
        }

        /// <summary>
        /// Gets the selected package row.
        /// </summary>
        private DataRow GetSelectedPackageRow()
        {
            // When the selected item is not a DataRowView, the as-cast yields null and reading Row
            // throws. SetDefaultButtonEnabledStatus absorbs that exception in its empty catch.
            return ((lcgPackageType.ComboBoxSelectedItem as DataRowView).Row);
        }

        /// <summary>
        /// Enables the controls.
        /// </summary>
        private void EnableControls()
        {
            var enabled = true;

            // The tests short-circuit left to right, so the null check protects the other two. The
            // DefaultView test covers a row filter that hides every row: a table of 10 rows whose
            // filter matches none still disables the buttons.
            if (dtbGLTransactions == null || dtbGLTransactions.Rows.Count == 0 || dtbGLTransactions.DefaultView.Count == 0)
            {
                enabled = false;
            }

            btnPreview.Enabled = enabled;
            btnPrint.Enabled = enabled;
            btnExport.Enabled = enabled;
            btnFindReplace.Enabled = enabled;

            // For the DataQuest interface only Export can stay enabled. Preview, print and
            // find/replace are forced off even when rows are loaded.
            if (InterfaceType == GLInterfaceType.DataQuest)
            {
                btnPreview.Enabled = false;
                btnPrint.Enabled = false;
                btnFindReplace.Enabled = false;
            }

            // With rows present the base state notification runs; with none, the export button is
            // also explicitly disabled through EnableControl.
            if (enabled)
            {
                NotifyStateChange();
            }
            else
            {
                btnExport.EnableControl(enabled);
            }            
        }

        #region Print

        /// <summary>
        /// Handles the Click event of the btnPrint control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Each click builds a new report form and a new DataSet. UpdateDataSource runs before
            // the table is copied, so any changes it makes to dtbGLTransactions reach the report.
            DataSet dsReportSource = new DataSet();
            objReportBase = new NordabexReportBaseForm(true);
            UpdateDataSource();
            // Report 83 is the default. The report switches to 261 only when the selected value is
            // exactly the string "DataQuest2".
            int reportID = 83;

            if ((string)lcgPackageType.ComboBoxSelectedValue == "DataQuest2")
            {
                reportID = 261;
            }

            // A copy is added because a DataTable can belong to only one DataSet. If
            // dtbGLTransactions already belongs to one, adding it directly would throw, and the
            // copy also keeps the report's data apart from the grid's.
            dsReportSource.Tables.Add(dtbGLTransactions.Copy());
            
            try
            {
                objReportBase.Text = String.Empty;
                // The report document is looked up by report ID and company, and the same DataSet
                // is passed both as the data and as the final argument. FacadeException messages
                // are shown as they are, while other exceptions go through CustomMessage.
                objReportBase.GenerateReport(ReportAction.Print, dsReportSource,
                                Utilities.GetReportDocument(reportID, NORDABEXInit.CompanyID),dsReportSource);
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Simple), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnPreview control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            DataSet dsReportSource = new DataSet();
            objReportBase = new NordabexReportBaseForm(true);

            // Unlike print, preview skips UpdateDataSource when the package value is "FBMS", so
            // that package previews the table exactly as it stands.
            if ((string)lcgPackageType.ComboBoxSelectedValue != "FBMS")
            {
                UpdateDataSource();
            }            

            int reportID = 83;

            if ((string)lcgPackageType.ComboBoxSelectedValue == "DataQuest2")
            {
                reportID = 261;
            }

            dsReportSource.Tables.Add(dtbGLTransactions.Copy());

            try
            {
                // Same report choice and data copy as print, but with the Preview action. The
                // report form's title is not cleared here.
                objReportBase.GenerateReport(ReportAction.Preview, dsReportSource,
                                Utilities.GetReportDocument(reportID, NORDABEXInit.CompanyID), dsReportSource);
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Simple), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #endregion

       #region Grid Styles

        #region MunisInterface

        private void ApplyEditMunisInterfaceGridStyle()
        {
            // Existing styles are removed first because a grid's TableStyles collection rejects a
            // second style with the same MappingName.
            grdTransactions.TableStyles.Clear();

            tsGridTableStyle = new DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;
            // The style applies only when this name matches the bound table's name, so the data
            // source must be called "GLTable".
            tsGridTableStyle.MappingName = "GLTable";

            // Columns appear in the order they are added; all are read-only, and the header texts
            // are left empty here.
            DataGridColumnStyle tranDateColumn = new DataGridDateTimeColumn();
            tranDateColumn.MappingName = "TRAN_DATE_DISP";
            tranDateColumn.HeaderText = "";
            tranDateColumn.Width = 60;
            tranDateColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tranDateColumn);

            DataGridColumnStyle organizationColumn = new DataGridStringColumn();
            organizationColumn.MappingName = "Organisation";
            organizationColumn.HeaderText = "";
            // An empty NullText shows DBNull cells as blank instead of the grid's default
            // "(null)".
            organizationColumn.NullText = "";
            organizationColumn.Width = 70;
            organizationColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(organizationColumn);

            DataGridColumnStyle objectColumn = new DataGridStringColumn();
            objectColumn.MappingName = "Object";
            objectColumn.HeaderText = "";
            objectColumn.Width = 50;
            objectColumn.NullText = "";
            objectColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(objectColumn);

            DataGridColumnStyle projectColumn = new DataGridStringColumn();
            projectColumn.MappingName = "Project";
            projectColumn.HeaderText = "";
            projectColumn.NullText = "";
            projectColumn.Width = 40;
            projectColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(projectColumn);

            DataGridColumnStyle fullAccountColumn = new DataGridStringColumn();
            fullAccountColumn.MappingName = "FullAccount";
            fullAccountColumn.HeaderText = "";
            fullAccountColumn.Width = 110;
            fullAccountColumn.NullText = "";
            fullAccountColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(fullAccountColumn);

            DataGridColumnStyle amountColumn = new DataGridCurrencyColumn();
            amountColumn.MappingName = "AMOUNT_DISP";
            amountColumn.HeaderText = "";
            amountColumn.Width = 50;
            amountColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(amountColumn);

            DataGridColumnStyle amountOffsetColumn = new DataGridCurrencyColumn();
            amountOffsetColumn.MappingName = "AmountOff";
            amountOffsetColumn.HeaderText = "";
            amountOffsetColumn.Width = 80;
            amountOffsetColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(amountOffsetColumn);

            DataGridColumnStyle generalTypeColumn = new DataGridStringColumn();
            generalTypeColumn.MappingName = "TranType";
            generalTypeColumn.HeaderText = "";
            generalTypeColumn.NullText = "";
            generalTypeColumn.Width = 50;
            generalTypeColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(generalTypeColumn);

            DataGridColumnStyle exportedColumn = new DataGridCheckBoxColumn();
            exportedColumn.MappingName = "EXPORTED";
            exportedColumn.HeaderText = "";
            exportedColumn.Width = 52;
            exportedColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(exportedColumn);
            // Marking the whole table style read-only makes every column of this grid
            // non-editable.
            tsGridTableStyle.ReadOnly = true;
            grdTransactions.TableStyles.Add(tsGridTableStyle);
            // The table built from the style is given a view that forbids new rows, so the grid
            // shows no blank append row.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        #endregion

        #region MAS Grid

        private void ApplyEditMASGridStyle()
        {
            grdTransactions.TableStyles.Clear();

            tsGridTableStyle = new DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;
            tsGridTableStyle.MappingName = "GLTable";

            var interfaceType = (GLInterfaceType)Enum.Parse(typeof(GLInterfaceType), lcgPackageType.ComboBoxSelectedValue.ToString());
            // Sorting is allowed only when the selected package is MAS90 or SageAccPac. Any other
            // value that parses leaves sorting off.
            tsGridTableStyle.AllowSorting = interfaceType == GLInterfaceType.MAS90 || interfaceType == GLInterfaceType.SageAccPac;

            // The account column lists dtbGLAccounts by GLAccountNo and stores GLAccountID in the
            // row. Setting AllowNew and ApplyDefaultSort changes the shared accounts table's
            // default view, so later users of that view see the same settings.
            GLTransactionComboColumn glaColumn = new GLTransactionComboColumn(dtbGLAccounts);
            glaColumn.MappingName = "GLAccountId";
            glaColumn.HeaderText = "";
            glaColumn.DataSource = dtbGLAccounts.DefaultView;
            dtbGLAccounts.DefaultView.AllowNew = false;
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            glaColumn.DisplayMember = "GLAccountNo";
            glaColumn.ValueMember = "GLAccountID";
            glaColumn.Width = 90;
            glaColumn.ReadOnly = false;
            tsGridTableStyle.GridColumnStyles.Add(glaColumn);

            DataGridColumnStyle tranDateColumn = new DataGridDateTimeColumn();
            tranDateColumn.MappingName = "TRAN_DATE_DISP";
            tranDateColumn.HeaderText = "";
            tranDateColumn.Width = 80;
            tranDateColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tranDateColumn);

            DataGridColumnStyle amountColumn = new DataGridCurrencyColumn();
            amountColumn.MappingName = "AMOUNT_DISP";
            amountColumn.HeaderText = "";
            amountColumn.Width = 89;
            amountColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(amountColumn);

            DataGridColumnStyle descriptionColumn = new DataGridStringColumn();
            descriptionColumn.MappingName = "DESCRIP";
            descriptionColumn.HeaderText = "";
            descriptionColumn.Width = 240;
            descriptionColumn.NullText = "";
            descriptionColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(descriptionColumn);

            DataGridColumnStyle exportedColumn = new DataGridCheckBoxColumn();
            exportedColumn.MappingName = "EXPORTED";
            exportedColumn.HeaderText = "";
            exportedColumn.Width = 62;
            exportedColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(exportedColumn);
            // The table style is read-only even though the account column itself is set as
            // editable.
            tsGridTableStyle.ReadOnly = true;
            grdTransactions.TableStyles.Add(tsGridTableStyle);
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        #endregion

        #region QuickBooksOnlineApi

        /// <summary>
        /// Builds the same five columns as the MAS grid, with the same widths. The account column
        /// maps "GLAccountID", and the table style is left editable.
        /// </summary>
        private void ApplyQuickBooksOnlineGridStyle()
        {
            grdTransactions.TableStyles.Clear();

            tsGridTableStyle = new DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;
            tsGridTableStyle.MappingName = "GLTable";

            var interfaceType = (GLInterfaceType)Enum.Parse(typeof(GLInterfaceType), lcgPackageType.ComboBoxSelectedValue.ToString());
            // The same MAS90/SageAccPac sorting test as the MAS grid, evaluated against whatever
            // package is currently selected.
            tsGridTableStyle.AllowSorting = interfaceType == GLInterfaceType.MAS90 || interfaceType == GLInterfaceType.SageAccPac;

            GLTransactionComboColumn glaColumn = new GLTransactionComboColumn(dtbGLAccounts);
            glaColumn.MappingName = "GLAccountID";                        
            glaColumn.HeaderText = "";
            glaColumn.DataSource = dtbGLAccounts.DefaultView;
            dtbGLAccounts.DefaultView.AllowNew = false;
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            glaColumn.DisplayMember = "GLAccountNo";
            glaColumn.ValueMember = "GLAccountID";
            glaColumn.Width = 90;
            glaColumn.ReadOnly = false;
            tsGridTableStyle.GridColumnStyles.Add(glaColumn);

            DataGridColumnStyle tranDateColumn = new DataGridDateTimeColumn();
            tranDateColumn.MappingName = "TRAN_DATE_DISP";
            tranDateColumn.HeaderText = "";
            tranDateColumn.Width = 80;
            tranDateColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tranDateColumn);

            DataGridColumnStyle amountColumn = new DataGridCurrencyColumn();
            amountColumn.MappingName = "AMOUNT_DISP";
            amountColumn.HeaderText = "";
            amountColumn.Width = 89;
            amountColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(amountColumn);

            DataGridColumnStyle descriptionColumn = new DataGridStringColumn();
            descriptionColumn.MappingName = "DESCRIP";
            descriptionColumn.HeaderText = "";
            descriptionColumn.Width = 240;
            descriptionColumn.NullText = "";
            descriptionColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(descriptionColumn);

            DataGridColumnStyle exportedColumn = new DataGridCheckBoxColumn();
            exportedColumn.MappingName = "EXPORTED";
            exportedColumn.HeaderText = "";
            exportedColumn.Width = 62;
            exportedColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(exportedColumn);
            // Unlike the MAS and Munis grids, this style stays editable, which lets the account
            // combo column take changes.
            tsGridTableStyle.ReadOnly = false;
            grdTransactions.TableStyles.Add(tsGridTableStyle);
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        #endregion
        
        #region Sage AccPac Grid

        /// <summary>
        /// Applies the sage acc pac grid style.
        /// </summary>
        private void ApplySageAccPacGridStyle()
        {
            grdTransactions.TableStyles.Clear();

            // This local variable hides the tsGridTableStyle field, so the field keeps the style
            // set by whichever grid method ran last. AllowSorting is not set here, so the style's
            // default applies.
            NordabexDataGridTableStyle tsGridTableStyle = new NordabexDataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;
            tsGridTableStyle.MappingName = "GLTable";
            
            // A wider account column than the MAS and QuickBooks grids, with the same list source
            // and the same changes to the accounts table's default view.
            GLTransactionComboColumn glaColumn = new GLTransactionComboColumn(dtbGLAccounts);
            glaColumn.MappingName = "GLAccountId";
            glaColumn.HeaderText = "";
            glaColumn.DataSource = dtbGLAccounts.DefaultView;
            dtbGLAccounts.DefaultView.AllowNew = false;
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            glaColumn.DisplayMember = "GLAccountNo";
            glaColumn.ValueMember = "GLAccountID";
            glaColumn.Width = 120;
            glaColumn.ReadOnly = false;            
            tsGridTableStyle.GridColumnStyles.Add(glaColumn);

            DataGridDateTimeColumn tranDateColumn = new DataGridDateTimeColumn();
            tranDateColumn.MappingName = "TRAN_DATE_DISP";
            tranDateColumn.ReadOnly = true;
            tranDateColumn.Width = 100;
            tsGridTableStyle.GridColumnStyles.Add(tranDateColumn);

            // NullText is not set here, so DBNull descriptions show the grid's default null text.
            DataGridStringColumn descriptionColumn = new DataGridStringColumn();
            descriptionColumn.MappingName = "DESCRIP";
            descriptionColumn.ReadOnly = true;
            descriptionColumn.Width = 132;
            tsGridTableStyle.GridColumnStyles.Add(descriptionColumn);

            // Amounts appear as separate Debit and Credit columns instead of a single AMOUNT_DISP
            // column.
            DataGridCurrencyColumn debitColumn = new DataGridCurrencyColumn();
            debitColumn.MappingName = "Debit";
            debitColumn.HeaderText = "";
            debitColumn.ReadOnly = true;
            debitColumn.Width = 80;
            tsGridTableStyle.GridColumnStyles.Add(debitColumn);

            DataGridCurrencyColumn creditColumn = new DataGridCurrencyColumn();
            creditColumn.MappingName = "Credit";
            creditColumn.HeaderText = "";
            creditColumn.ReadOnly = true;
            creditColumn.Width = 80;
            tsGridTableStyle.GridColumnStyles.Add(creditColumn);

            // Uses the framework's DataGridBoolColumn, whereas the other grids use
            // DataGridCheckBoxColumn.
            System.Windows.Forms.DataGridBoolColumn exportedColumn = new System.Windows.Forms.DataGridBoolColumn();
            exportedColumn.MappingName = "EXPORTED";
            exportedColumn.ReadOnly = true;
            exportedColumn.Width = 50;
            tsGridTableStyle.GridColumnStyles.Add(exportedColumn);

            // No ReadOnly is set on this table style, so only the account column, which is not
            // marked read-only, can be edited.
            grdTransactions.TableStyles.Add(tsGridTableStyle);
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        #endregion 
       #endregion        
    }
}
