/*
 * Drives the GL transaction export form. On load it fills the account-filter, file-format, package
 * and filter-by combo boxes and fetches GL accounts, communities and services through remote
 * calls. It then keeps the transactions grid in step with the chosen filter. The table
 * dtbGLTransactions is the state shared by the grid, the row-move buttons and both
 * UpdateDataSource passes; the grid refresh and the move code return early when it is null.
 * Selected communities and services live in static tables, so they outlast a single form instance.
 * Rows are reordered in place by MoveButton, account numbers are rewritten by UpdateDataSource,
 * and PopulateGridData then rebinds.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Accounting;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.ExternalInterfaces;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    public partial class ExportGLTransactionDetail : NordabexBaseProcessForm
    {
        #region ICriteria Members

        /// <summary>
        /// Loads the lookup data into the form when it is opened.
        /// </summary>
        public override bool PreLoadData()
        {
            this.UpgradeToProcessEx<IProcess>();
            grdTransactions.ReadOnly = false;

            DataTable dtbTemp = new DataTable();

            DataTable dtblFormat = new DataTable();
            // A fresh, empty accounts table is assigned before the try block, so if a remote call
            // fails before the accounts are fetched, btnFindReplace sees zero rows rather than
            // null.
            dtbGLAccounts = new DataTable();
            dtbGLAccounts.TableName = "GLAcctList";

            try
            {
                // Builds an in-memory Key/Value list for the account filter. PopulateGridData
                // matches the keys A, V and I, and ApplyEditGridStyle passes the selected key to
                // the GL column, so a key changed here must change in both places.
                DataColumn dcColumn;
                dcColumn = new DataColumn("Key", System.Type.GetType("System.String"));
                dtblFormat.Columns.Add(dcColumn);

                dcColumn = new DataColumn("Value", System.Type.GetType("System.String"));
                dtblFormat.Columns.Add(dcColumn);

                DataRow drRow = dtblFormat.NewRow();
                drRow["Key"] = "A";
                drRow["Value"] = "All";
                dtblFormat.Rows.Add(drRow);

                drRow = dtblFormat.NewRow();
                drRow["Key"] = "V";
                drRow["Value"] = "Valid GL Account#";
                dtblFormat.Rows.Add(drRow);

                drRow = dtblFormat.NewRow();
                drRow["Key"] = "I";
                drRow["Value"] = "Invalid GL Account#";
                dtblFormat.Rows.Add(drRow);

                lcgGLAccountNo.Bind(dtblFormat, "Value", "Key");
                // Index 0 (All) is chosen before the handler is attached, so setting this default
                // does not run PopulateGridData.
                lcgGLAccountNo.ComboBoxSelectedIndex = 0;
                lcgGLAccountNo.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(lcgGLAccountNo_ComboBoxSelectedIndexChanged);

                // intCompanyID is stored first because the remote list calls below and
                // LoadAccountingPackages all pass it.
                intCompanyID = NORDABEXInit.CompanyID;
                dtbTemp = Utils.RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objUtils => objUtils.ListAccountingFileFormats());

                // The first format is preselected only when the server returned any rows; with
                // none, the combo is left without a selection.
                lcgFileFormat.Bind(dtbTemp, "Format", "Value");
                if (dtbTemp.Rows.Count > 0)
                {
                    lcgFileFormat.ComboBoxSelectedIndex = 0;
                }

                // The account list fetched here feeds both the grid's account combo column and the
                // find-and-replace dialog.
                dtbGLAccounts = Utils.RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objUtils => objUtils.ListGLAccounts(intCompanyID));

                this.ltgSessionNo.Visible = false;

                EnableControls();

                // Filter-by options are the constants of type GLExportOption; they are bound
                // further down with a handler but no preset index.
                DataTable dtbFilter = Utils.RemoteObjects.Invoke<ICommonUtils, DataTable>(objCommonUtils => objCommonUtils.ListConstantsByType("GLExportOption"));

                dtbCommunity = Utils.RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListAllCommunities(intCompanyID, NORDABEXInit.UserIDNo));
                dtbService = Utils.RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListServices(intCompanyID, true));

                // The selected-community table is static. It is created from dtbCommunity's schema
                // with no rows only the first time, so picks made earlier carry over when the form
                // is opened again.
                if (ExportGLTransactionDetail.dtbSelectedCommunity == null)
                    ExportGLTransactionDetail.dtbSelectedCommunity = dtbCommunity.Clone();

                // The PropertyID primary key is set on every load, including on a table carried
                // over from an earlier instance, so the table is keyed the same way however it was
                // obtained.
                ExportGLTransactionDetail.dtbSelectedCommunity.PrimaryKey = new DataColumn[]
                {
					ExportGLTransactionDetail.dtbSelectedCommunity.Columns["PropertyID"],
                };

                // Services follow the same pattern as communities, with the static table keyed on
                // ServiceID.
                if (ExportGLTransactionDetail.dtbSelectedService == null)
                    ExportGLTransactionDetail.dtbSelectedService = dtbService.Clone();

                ExportGLTransactionDetail.dtbSelectedService.PrimaryKey = new DataColumn[]
                {
					ExportGLTransactionDetail.dtbSelectedService.Columns["ServiceID"],
                };

                lcgFilterBy.Bind(dtbFilter, "CONST_NAME", "CONST_VAL");
                lcgFilterBy.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(lcgFilterBy_ComboBoxSelectedIndexChanged);
                // Packages load last in the try block; if any earlier remote call throws, they are
                // not loaded and InterfaceType keeps its previous value.
                LoadAccountingPackages();
            }
            catch (UMS.ExceptionManager.FacadeException fcExp)
            {
                // Facade errors carry a user-ready message and are shown as is, while any other
                // exception is mapped through CustomMessage.
                MessageBox.Show(this, fcExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Returned even after a caught failure, so the form opens with whichever lookups did
            // load.
            return base.PreLoadData();
        }

        /// <summary>
        /// Once the form has loaded, checks for a MIP installation only when the selected package
        /// resolves to the MIP interface; any error is shown to the user and not rethrown.
        /// </summary>
        protected override void PostFormLoad()
        {
            try
            {
                if (GetGLInterfaceType() == GLInterfaceType.MIP)
                {
                    CheckMIPInstalled();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refreshes the package combo from the server and preselects the first row when there is
        /// one. It then derives the interface type from that selection, stores it in InterfaceType
        /// and applies the package defaults. Both the initial load and btnDefault_Click go through
        /// here, so InterfaceType follows the most recently loaded list.
        /// </summary>
        private void LoadAccountingPackages()
        {
            DataTable dtbPackages = new DataTable();
            dtbPackages = Utils.RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objUtils => objUtils.ListAccountingPackages(intCompanyID));
            lcgPackageType.Bind(dtbPackages, "AccountingPkgName", "AccountingPkg");
            if (dtbPackages.Rows.Count > 0)
            {
                lcgPackageType.ComboBoxSelectedIndex = 0;
            }

            GLInterfaceType enumGlInterfaceType = GetGLInterfaceType();
            this.InterfaceType = enumGlInterfaceType;
            SetPackageDefaults(enumGlInterfaceType);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Clears the dirty flag on every close attempt.
            this.IsDirty = false;
        }

        private void nordabexBtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lcgGLAccountNo_ComboBoxSelectedIndexChanged()
        {
            this.PopulateGridData();
        }

        /// <summary>
        /// Makes the selected package the company default on the server, then reloads the list so
        /// the combo reflects the change.
        /// </summary>
        private void btnDefault_Click(object sender, System.EventArgs e)
        {
            try
            {
                var accountingPackage = GetSelectedPackageRow();
                // AccountingID is cast straight to int, so the row must hold a value. QBOConfigID
                // may be DBNull, and in that case it is passed as null.
                var accountingID = (int)accountingPackage["AccountingID"];
                int? qboConfigID = accountingPackage["QBOConfigID"] != System.DBNull.Value
                    ? (int?)accountingPackage["QBOConfigID"]
                    : null;

                //Call Remoting object to save data.
                Utils.RemoteObjects.Invoke<IExternalInterfaceUtils>(eiu => eiu.SetDefaultAccountingPackage(AccessManager.CompanyID, accountingID, AccessManager.UserIDNo, qboConfigID));
                LoadAccountingPackages();

                // The MIP check is repeated here because the new default may switch the interface
                // to MIP.
                if (GetGLInterfaceType() == GLInterfaceType.MIP)
                {
                    CheckMIPInstalled();
                }
            }
            catch (Exception exp)
            {
                #region - Unhandled exceptions are logged and notify the user -

                // Unlike the load handlers, errors here are published before the message is shown.
                Publisher.Publish(exp);

                var customMessage = CustomMessage.Get(exp);
                MessageBox.Show(this, customMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                #endregion
            }
        }

        private void btnSelectCommunities_Click(object sender, System.EventArgs e)
        {
            // The dialog is handed the full community list and the static selection table it
            // edits.
            SelectProperties frmSelectProperties = new SelectProperties();
            frmSelectProperties.FormParent = this;
            frmSelectProperties.Community = this.dtbCommunity;
            frmSelectProperties.SelectedCommunity = ExportGLTransactionDetail.dtbSelectedCommunity;
            frmSelectProperties.ShowDialog();

            // After the dialog closes, the static field is replaced by a Copy (schema and rows),
            // so it is no longer the same object the dialog was given.
            ExportGLTransactionDetail.dtbSelectedCommunity = ExportGLTransactionDetail.dtbSelectedCommunity.Copy();
        }

        private void btnSelectServices_Click(object sender, System.EventArgs e)
        {
            // Same flow for services: the full list goes in, the dialog edits the static selection
            // table, and that table is then replaced by a copy.
            SelectServicesForExport frmSelectProperties = new SelectServicesForExport();
            frmSelectProperties.FormParent = this;
            frmSelectProperties.Service = this.dtbService;
            frmSelectProperties.SelectedService = ExportGLTransactionDetail.dtbSelectedService;
            frmSelectProperties.ShowDialog();

            ExportGLTransactionDetail.dtbSelectedService = ExportGLTransactionDetail.dtbSelectedService.Copy();
        }

        private void btnFindReplace_Click(object sender, System.EventArgs e)
        {
            // Stop if there are no GL accounts.
            if (dtbGLAccounts == null || dtbGLAccounts.Rows.Count == 0)
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.EP_GL_ACCOUNTS_EMPTY), Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            using (ExportGLFindAndReplace GLFindAndReplaceWindow = new ExportGLFindAndReplace())
            {
                GLFindAndReplaceWindow.StartPosition = FormStartPosition.CenterParent;
                GLFindAndReplaceWindow.GLAccountList = dtbGLAccounts;
                // Nothing changes unless the dialog returns OK and the find and replace account
                // numbers differ as strings.
                if (this.OpenDialog(GLFindAndReplaceWindow) == System.Windows.Forms.DialogResult.OK)
                {
                    if (!GLFindAndReplaceWindow.FindGLAccountNo.Equals(GLFindAndReplaceWindow.ReplaceGLAccountNo))
                    {
                        UpdateDataSource(GLFindAndReplaceWindow.FindGLAccountNo, GLFindAndReplaceWindow.ReplaceGLAccountNo, GLFindAndReplaceWindow.FindGLAccountId, GLFindAndReplaceWindow.ReplaceGLAccountId);
                        // Rebinding afterwards reapplies the Valid/Invalid row filter, so a row
                        // whose account was replaced can move into or out of view.
                        this.PopulateGridData();
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the move-button state on every selection change. In Update mode with rows
        /// present, it also turns on state-change notification on the grid.
        /// </summary>
        private void grdTransactions_SelectedRowChanged()
        {
            CalcDetailsBtnEnableStatus();

            if (this.FormMode == FormModes.Update)
            {
                if (((DataTable)grdTransactions.DataSource).Rows.Count > 0)
                    ((NordabexDataGridBase)grdTransactions).WillNotifyStateChange = true;
            }
        }

        /// <summary>
        /// Moves the current row to the top. Listeners see OnBeforeMove first and can cancel. The
        /// row moves only when it is not already first, while OnAfterMove and NotifyStateChange run
        /// either way.
        /// </summary>
        private void btnMoveFirst_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dtbGLTransactions == null)
                    return;
                var currentPosition = grdTransactions.Position;
                var moveEventArgs = new DataGridMoveEventArgs(currentPosition, 0, MoveDirection.First);
                this.OnBeforeMove(moveEventArgs);

                if (moveEventArgs.Cancel)
                    return;
                if (grdTransactions.Position > 0)
                {
                    var pos = 0;
                    MoveButton(pos);
                }
                this.OnAfterMove(moveEventArgs);
                NotifyStateChange();
            }
            catch (UMS.ExceptionManager.FacadeException fcExp)
            {
                MessageBox.Show(this, fcExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the current row one place up, so position 3 targets 2. CalcDetailsBtnEnableStatus
        /// disables this button at position 0, and the check here bounds only the upper end.
        /// </summary>
        private void btnMoveUp_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dtbGLTransactions == null)
                    return;

                var currentPosition = grdTransactions.Position;
                var lastRow = dtbGLTransactions.Rows.Count - 1;
                var moveEventArgs = new DataGridMoveEventArgs(currentPosition, currentPosition - 1, MoveDirection.Up);
                this.OnBeforeMove(moveEventArgs);

                if (moveEventArgs.Cancel)
                    return;

                if (grdTransactions.Position <= lastRow)
                {
                    var pos = currentPosition - 1;
                    MoveButton(pos);
                }
                this.OnAfterMove(moveEventArgs);
            }
            catch (UMS.ExceptionManager.FacadeException fcExp)
            {
                MessageBox.Show(this, fcExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Sets the four move buttons from the grid position and the row count. Read-only
        /// permission returns before anything is touched, so the buttons keep whatever state they
        /// already had.
        /// </summary>
        private void CalcDetailsBtnEnableStatus()
        {
            if (PermissionID == (int)AccessPermission.ReadOnly) return;

            // With no current row, all four buttons are turned off.
            if (grdTransactions.Position < 0)
            {
                btnMoveUp.Enabled = false;
                btnMoveDown.Enabled = false;
                btnMoveFirst.Enabled = false;
                btnMoveLast.Enabled = false;
            }

            if (dtbGLTransactions != null)
            {
                if (dtbGLTransactions.Rows.Count > 0)
                {
                    // Up and First need a row above, so a position of 0 or below disables them.
                    if (grdTransactions.Position <= 0)
                    {
                        btnMoveUp.Enabled = false;
                        btnMoveFirst.Enabled = false;
                    }
                    else
                    {
                        btnMoveUp.Enabled = true;
                        btnMoveFirst.Enabled = true;
                    }

                    // Down and Last need a row below. With 5 rows at position 4, 4 + 1 equals 5,
                    // so both are turned off.
                    if ((grdTransactions.Position + 1 == dtbGLTransactions.Rows.Count) || (grdTransactions.Position < 0))
                    {
                        btnMoveDown.Enabled = false;
                        btnMoveLast.Enabled = false;
                    }
                    else
                    {
                        btnMoveDown.Enabled = true;
                        btnMoveLast.Enabled = true;
                    }
                }
                else
                {
                    // An empty table leaves nothing to move.
                    btnMoveUp.Enabled = false;
                    btnMoveDown.Enabled = false;
                    btnMoveFirst.Enabled = false;
                    btnMoveLast.Enabled = false;
                }
                // View mode overrides everything above and turns every move button off; this block
                // is reached only when the table exists.
                if (FormMode == FormModes.View || PermissionID == (int)AccessPermission.ReadOnly)
                {
                    this.btnMoveUp.Enabled = false;
                    this.btnMoveDown.Enabled = false;
                    this.btnMoveFirst.Enabled = false;
                    this.btnMoveLast.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Moves the current row one place down. At the last index (Count - 1) the move is skipped,
        /// but OnAfterMove and NotifyStateChange still run.
        /// </summary>
        private void btnMoveDown_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dtbGLTransactions == null)
                    return;

                var currentPosition = grdTransactions.Position;
                var lastRow = dtbGLTransactions.Rows.Count - 1;
                var moveEventArgs = new DataGridMoveEventArgs(currentPosition, currentPosition + 1, MoveDirection.Down);
                this.OnBeforeMove(moveEventArgs);

                if (moveEventArgs.Cancel)
                    return;

                if (grdTransactions.Position < lastRow)
                {
                    var pos = currentPosition + 1;
                    MoveButton(pos);
                }
                this.OnAfterMove(moveEventArgs);
                NotifyStateChange();
            }
            catch (UMS.ExceptionManager.FacadeException fcExp)
            {
                MessageBox.Show(this, fcExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnMoveLast_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dtbGLTransactions == null)
                    return;

                var currentPosition = grdTransactions.Position;
                // Here lastRow is the row count, not an index, so the target is lastRow - 1; with
                // 5 rows that is row 4.
                var lastRow = dtbGLTransactions.Rows.Count;
                var moveEventArgs = new DataGridMoveEventArgs(currentPosition, lastRow - 1, MoveDirection.Last);
                this.OnBeforeMove(moveEventArgs);

                if (moveEventArgs.Cancel)
                    return;

                if (grdTransactions.Position < lastRow - 1)
                {
                    var pos = lastRow - 1;
                    MoveButton(pos);
                }
                this.OnAfterMove(moveEventArgs);
                NotifyStateChange();
            }
            catch (UMS.ExceptionManager.FacadeException fcExp)
            {
                MessageBox.Show(this, fcExp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Moves the current row to the given position
        /// </summary>
        /// <param name="pos"></param>
        public void MoveButton(int pos)
        {
            if (dtbGLTransactions == null)
                return;

            // Moves by copying. Every column value of the current row goes into a new row, the
            // original is removed, and the new row is inserted at pos. Because removal comes
            // first, pos indexes the shortened list. For example, moving from 1 to 3 in 5 rows
            // leaves 4 rows, and inserting at 3 puts the row at index 3 of the final 5.
            int currentPosition;
            // The grid position indexes Rows directly, so it names the intended row only while the
            // grid shows the table's rows in table order.
            currentPosition = grdTransactions.Position;
            DataRow rowNew = dtbGLTransactions.NewRow();

            for (int x = dtbGLTransactions.Columns.Count, i = 0; i < x; i++)
            {
                rowNew[i] = dtbGLTransactions.Rows[currentPosition][i];
            }

            dtbGLTransactions.Rows.RemoveAt(currentPosition);
            // Committing after both the removal and the insertion leaves the moved row Unchanged
            // rather than Added, so the reorder is not held as a pending edit.
            dtbGLTransactions.AcceptChanges();
            dtbGLTransactions.Rows.InsertAt(rowNew, pos);
            dtbGLTransactions.AcceptChanges();
        }


        /// <summary>
        /// Gets or sets the filter
        /// </summary>
        public int DataFilter
        {
            get
            {
                return this.intDataFilter;
            }

            set
            {
                this.intDataFilter = value;
            }
        }

        /// <summary>
        /// Gets or sets the from date
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return this.dtFromDate;
            }

            set
            {
                this.dtFromDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the to date
        /// </summary>
        public DateTime ToDate
        {
            get
            {
                return this.dtToDate;
            }

            set
            {
                this.dtToDate = value;
            }
        }
        /// <summary>
        /// Gets or sets the type of the GL export process
        /// </summary>
        public GlExportProcessType ProcessType { get; set; }
        /// <summary>
        /// Gets or sets the type of the accounting interface
        /// </summary>
        public GLInterfaceType InterfaceType { get; set; }
        /// <summary>
        /// Filters the transactions by the selected GL account option and binds them to the grid
        /// </summary>
        private void PopulateGridData()
        {
            // With no transactions loaded there is nothing to filter or bind.
            if (this.dtbGLTransactions == null)
            {
                return;
            }

            // AllowNew false keeps the grid from offering a blank new row.
            dtbGLTransactions.DefaultView.AllowNew = false;

            if (lcgGLAccountNo.ComboBoxSelectedValue.Equals("I"))
            {
                dtbGLTransactions.DefaultView.RowFilter = "IsActive = " + false.ToString();
            }
            else if (lcgGLAccountNo.ComboBoxSelectedValue.Equals("V"))
            {
                dtbGLTransactions.DefaultView.RowFilter = "IsActive = " + true.ToString();
            }
            else
            {
                dtbGLTransactions.DefaultView.RowFilter = string.Empty;
            }
            // The whole table is bound, and the grid displays it through its DefaultView, so the
            // filter set above takes effect. EnableControls then refreshes the form's controls.
            grdTransactions.DataSource = dtbGLTransactions;
            EnableControls();
        }
        /// <summary>
        /// Applies the edit grid style
        /// </summary>
        private void ApplyEditGridStyle()
        {
            // Rebuilds the grid layout from scratch. The style maps to GLTable, so it applies only
            // when the bound table carries that name.
            grdTransactions.TableStyles.Clear();

            tsGridTableStyle = new DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;
            tsGridTableStyle.MappingName = "GLTable";

            // The GL account column is a combo over dtbGLAccounts. It shows GLAccountNo and writes
            // the chosen GLAccountID into the row's GLAccountId column, and it is the only column
            // style not marked read-only. Its GLAccountType is the current filter key A, V or I.
            GLTransactionComboColumn dgGL = new GLTransactionComboColumn(dtbGLAccounts);
            dgGL.GLAccountType = lcgGLAccountNo.ComboBoxSelectedValue.ToString();
            dgGL.MappingName = "GLAccountId";
            dgGL.HeaderText = string.Empty;
            dtbGLAccounts.DefaultView.AllowNew = false;
            // ApplyDefaultSort orders the account view by the table's primary key when the table
            // has one.
            dtbGLAccounts.DefaultView.ApplyDefaultSort = true;
            dgGL.DataSource = dtbGLAccounts.DefaultView;
            dgGL.DisplayMember = "GLAccountNo";
            dgGL.ValueMember = "GLAccountID";
            dgGL.Width = 90;
            dgGL.ReadOnly = false;
            tsGridTableStyle.GridColumnStyles.Add(dgGL);

            // The remaining columns are display-only: date, amount, session, description and the
            // exported flag. All headers are left empty here.
            DataGridColumnStyle dgTransDate = new DataGridDateTimeColumn();
            dgTransDate.MappingName = "TRAN_DATE_DISP";
            dgTransDate.HeaderText = string.Empty;
            dgTransDate.Width = 80;
            dgTransDate.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgTransDate);

            DataGridColumnStyle dgAmount = new DataGridCurrencyColumn();
            dgAmount.MappingName = "AMOUNT_DISP";
            dgAmount.HeaderText = string.Empty;
            dgAmount.Width = 89;
            dgAmount.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgAmount);

            DataGridColumnStyle dgSessionID = new DataGridIntegerColumn();
            dgSessionID.MappingName = "SESSIONID";
            dgSessionID.HeaderText = string.Empty;
            // An empty NullText makes a missing session number show blank instead of the grid's
            // default null text.
            dgSessionID.NullText = string.Empty;
            dgSessionID.Width = 60;
            dgSessionID.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgSessionID);

            DataGridColumnStyle dgDescrip = new DataGridStringColumn();
            dgDescrip.MappingName = "DESCRIP";
            dgDescrip.HeaderText = string.Empty;
            dgDescrip.Width = 180;
            dgDescrip.NullText = string.Empty;
            dgDescrip.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgDescrip);

            DataGridColumnStyle dgColumn = new DataGridCheckBoxColumn();
            dgColumn.MappingName = "EXPORTED";
            dgColumn.HeaderText = string.Empty;
            dgColumn.Width = 62;
            dgColumn.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(dgColumn);
            tsGridTableStyle.ReadOnly = true;
            grdTransactions.TableStyles.Add(tsGridTableStyle);
            // The table built from the style also has its new-row line turned off.
            DataTable dtbGridDataSource = ((NordabexDataGridBaseEx)grdTransactions).BuildDataSourceFromGridStyle(tsGridTableStyle);
            dtbGridDataSource.DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Find-and-replace for one GL account. Each row of dtbGLTransactions, whether visible or
        /// filtered out, is checked in every account column the table has, and a match rewrites
        /// both the number and its paired ID column. Matching is an exact, case-sensitive compare
        /// on ToString(). For example, finding 4000 and replacing it with 4100 turns a Debit1 of
        /// 4000 into 4100 and sets Debit1ID to the replacement ID.
        /// </summary>
        private void UpdateDataSource(string FindValueNo, string ReplaceValueNo, string FindValueId, string ReplaceValueId)
        {
            for (int i = 0; i < dtbGLTransactions.Rows.Count; i++)
            {
                if (dtbGLTransactions.Columns.Contains("GLACCT"))
                {
                    // GLACCT is first refreshed from column 0 of the grid, the GL account column,
                    // so an edit made in the grid but not yet copied back is the value compared.
                    // Grid rows follow the filtered view, so the grid row is found by the row's
                    // place in DefaultView; a row hidden by the filter has no grid value to read.
                    int intGridRow = dtbGLTransactions.DefaultView.Cast<DataRowView>().ToList().FindIndex(drv => drv.Row == dtbGLTransactions.Rows[i]);
                    if (intGridRow >= 0)
                        dtbGLTransactions.Rows[i]["GLACCT"] = grdTransactions[intGridRow, 0];
                    if (dtbGLTransactions.Rows[i]["GLACCT"].ToString().Equals(FindValueNo))
                    {
                        dtbGLTransactions.Rows[i]["GLACCT"] = ReplaceValueNo;
                        // GLACCT and GLAccountNo both pair with the same GLAccountId column.
                        dtbGLTransactions.Rows[i]["GLAccountId"] = ReplaceValueId;
                    }
                }

                if (dtbGLTransactions.Columns.Contains("GLAccountNo"))
                {
                    if (dtbGLTransactions.Rows[i]["GLAccountNo"].ToString().Equals(FindValueNo))
                    {
                        dtbGLTransactions.Rows[i]["GLAccountNo"] = ReplaceValueNo;
                        dtbGLTransactions.Rows[i]["GLAccountId"] = ReplaceValueId;
                    }
                }

                if (dtbGLTransactions.Columns.Contains("Debit1"))
                {
                    // Each debit and credit column has its own ID column, named by appending ID to
                    // it.
                    if (dtbGLTransactions.Rows[i]["Debit1"].ToString().Equals(FindValueNo))
                    {
                        dtbGLTransactions.Rows[i]["Debit1"] = ReplaceValueNo;
                        dtbGLTransactions.Rows[i]["Debit1ID"] = ReplaceValueId;
                    }
                }

                if (dtbGLTransactions.Columns.Contains("Debit2"))
                {
                    if (dtbGLTransactions.Rows[i]["Debit2"].ToString().Equals(FindValueNo))
                    {
                        dtbGLTransactions.Rows[i]["Debit2"] = ReplaceValueNo;
                        dtbGLTransactions.Rows[i]["Debit2ID"] = ReplaceValueId;
                    }
                }

                if (dtbGLTransactions.Columns.Contains("Credit1"))
                {
                    if (dtbGLTransactions.Rows[i]["Credit1"].ToString().Equals(FindValueNo))
                    {
                        dtbGLTransactions.Rows[i]["Credit1"] = ReplaceValueNo;
                        dtbGLTransactions.Rows[i]["Credit1ID"] = ReplaceValueId;
                    }
                }

                if (dtbGLTransactions.Columns.Contains("Credit2"))
                {
                    if (dtbGLTransactions.Rows[i]["Credit2"].ToString().Equals(FindValueNo))
                    {
                        dtbGLTransactions.Rows[i]["Credit2"] = ReplaceValueNo;
                        dtbGLTransactions.Rows[i]["Credit2ID"] = ReplaceValueId;
                    }
                }
            }

            // A single AcceptChanges after the loop commits all replacements at once.
            dtbGLTransactions.AcceptChanges();
        }

        /// <summary>
        /// Copies the GL account values from the grid's data source into the transactions table
        /// </summary>
        private void UpdateDataSource()
        {
            // Copies account values from the grid's bound table into dtbGLTransactions by row
            // index, so both must hold the same rows in the same order. An empty table is skipped,
            // with no AcceptChanges.
            if (dtbGLTransactions.Rows.Count > 0)
            {
                for (int i = 0; i < dtbGLTransactions.Rows.Count; i++)
                {
                    if (dtbGLTransactions.Columns.Contains("GLACCT"))
                    {
                        dtbGLTransactions.Rows[i]["GLACCT"] = (grdTransactions.DataSource as DataTable).Rows[i]["GLACCT"];
                    }

                    if (dtbGLTransactions.Columns.Contains("Debit1"))
                    {
                        dtbGLTransactions.Rows[i]["Debit1"] = (grdTransactions.DataSource as DataTable).Rows[i]["Debit1"];
                    }

                    if (dtbGLTransactions.Columns.Contains("Debit2"))
                    {
                        dtbGLTransactions.Rows[i]["Debit2"] = (grdTransactions.DataSource as DataTable).Rows[i]["Debit2"];
                    }

                    if (dtbGLTransactions.Columns.Contains("Credit1"))
                    {
                        dtbGLTransactions.Rows[i]["Credit1"] = (grdTransactions.DataSource as DataTable).Rows[i]["Credit1"];
                    }

                    if (dtbGLTransactions.Columns.Contains("Credit2"))
                    {
                        dtbGLTransactions.Rows[i]["Credit2"] = (grdTransactions.DataSource as DataTable).Rows[i]["Credit2"];
                    }

                    // This runs after the copies above, so where both columns exist GLACCT ends up
                    // holding GLAccountNo, not the value copied from the grid.
                    if (dtbGLTransactions.Columns.Contains("GLACCT"))
                    {
                        if (dtbGLTransactions.Columns.Contains("GLAccountNo"))
                        {
                            dtbGLTransactions.Rows[i]["GLACCT"] = dtbGLTransactions.Rows[i]["GLAccountNo"];
                        }
                    }
                }
                // Commits the copied values so the rows show no pending edits.
                dtbGLTransactions.AcceptChanges();
            }
        }
        #endregion
    }
}
