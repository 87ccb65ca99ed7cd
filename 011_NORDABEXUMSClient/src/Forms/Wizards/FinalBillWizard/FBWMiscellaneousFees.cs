/*
 * Runs one page of a final-bill wizard where miscellaneous fee rows are listed in a grid and added
 * or edited through an EditMiscellaneousFeeDetails dialog. Each activation runs OnSetActive, then
 * FormLoad, LoadData and PopulateGrid. The first pass also builds the grid style and the fee
 * table's schema, after which the fee and transaction tables are registered in the wizard's shared
 * WizardSource DataSet. After a dialog closes with OK, the amount and tax totals are summed again
 * from the fee rows. OnWizardNext reads the wizard's check-list table to pick which page follows.
 */
#region Using directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Models;

using System.Globalization;

#endregion


namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    using FormModes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

    /// <summary>
    /// Wizard page whose two DataTables are created once per instance and then shared with the
    /// wizard through WizardSource, so rows entered here stay there when the user moves to other
    /// pages and back.
    /// </summary>
    public class FBWMiscellaneousFees : WizardPage
    {
        #region fields

        /// <summary>
        /// Sum of the TotalAmount cells of all non-deleted fee rows, recomputed from zero by
        /// PopulateMiscFeeTransactions after each OK from the add or edit dialog.
        /// </summary>
        double TotalFee;
        /// <summary>
        /// Sum of the Tax cells, kept alongside TotalFee by the same recalculation.
        /// </summary>
        double TotalTax;
        /// <summary>
        /// Fee rows shown in grdMiscFees. This initial empty table is replaced by the table that
        /// ApplyGridStyle builds from the grid style, so any reference taken before the first
        /// PopulateGrid points to the old table.
        /// </summary>
        private DataTable dtbMiscFee = new DataTable();
        /// <summary>
        /// Transaction table passed to DataBindingManager.BuildDataSource under the name
        /// TranMaster, extended with extra columns and then added to WizardSource.
        /// </summary>
        private DataTable dtbMiscTran = new DataTable();
        #endregion

        #region controls

        /// <summary>
        /// Designer container that owns the four NordabexDataGridBaseEx components and is disposed
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read-only grid, so it cannot be edited in place. Its Add and Edit buttons raise AddClick
        /// and EditClick, which InitializeComponent wires to MiscFeeAdd and MiscFeeEdit. Its FormId
        /// is set to 0, which makes the dialog helpers fall back to Wizard.FormID.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdMiscFees;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx nordabexDataGridBaseEx3;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx nordabexDataGridBaseEx2;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx nordabexDataGridBaseEx1;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdBaseEx;

        #endregion

        #region constructors

        /// <summary>
        /// InitializeComponent creates the grid and its event wiring. No data is loaded until the
        /// wizard activates the page.
        /// </summary>
        public FBWMiscellaneousFees()
        {
            InitializeComponent();
        }

        #endregion

        #region properties

        /// <summary>
        /// Fixed title text that the wizard framework reads for this page.
        /// </summary>
        public override string PageTitle
        {
            get
            {
                return "Set Miscellaneous Fees.";
            }
        }

        #endregion

        #region wizard event handlers

        /// <summary>
        /// Called each time the page becomes active. Only WizardButton.Cancel is passed to
        /// SetWizardButtons, and the data is then reloaded. It always returns true; load errors are
        /// shown in message boxes instead of stopping activation.
        /// </summary>
        public override bool OnSetActive()
        {
            Wizard.SetWizardButtons(WizardButton.Cancel);

            FormLoad();

            return true;
        }

        /// <summary>
        /// Picks the page that follows using the IsAvailable flags in rows 3, 4 and 5 of
        /// WizardCheckList, so that table needs at least six rows with convertible values. If row 3
        /// is true, the base behaviour decides. Otherwise, if row 4 is true the result is
        /// FBWOpenWorkOrders. If row 4 is false, row 5 decides: true gives FBWMeterReadings and
        /// false gives FBWReviewCalculations.
        /// </summary>
        public override string OnWizardNext()
        {
            if (Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[3]["IsAvailable"]))
            {
                return base.OnWizardNext();
            }

            // Reached only when row 3 is false. For example, row 4 false and row 5 true returns
            // FBWMeterReadings.
            if (!(Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[4]["IsAvailable"])))
            {
                if (!Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[5]["IsAvailable"]))
                {
                    return "FBWReviewCalculations";
                }
                else
                {
                    return "FBWMeterReadings";
                }
            }
            else
            {
                return "FBWOpenWorkOrders";
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Entry point used by OnSetActive. A FacadeException shows its own message, and any other
        /// exception is turned into a load-data message through CustomMessage.Get. The bool result
        /// from LoadData is not checked here.
        /// </summary>
        private void FormLoad()
        {
            try
            {
                // load datasource
                LoadData();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message,
                                                        this.Text,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                                        CustomMessage.Get(ex, ErrorType.LoadData),
                                                        this.Text,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wraps PopulateGrid with the same two-level error handling as FormLoad. It returns true
        /// only when PopulateGrid finishes without throwing; after a caught error it returns false.
        /// </summary>
        bool LoadData()
        {
            try
            {
                PopulateGrid();
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message,
                                                        this.Text,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                                        CustomMessage.Get(ex, ErrorType.LoadData),
                                                        this.Text,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
            }

            return false;
        }

        /// <summary>
        /// The order matters. The grid style has to exist before the grid is bound, because
        /// ApplyGridStyle replaces dtbMiscFee. Both tables need their final schema before they are
        /// added to WizardSource and the wizard rebinds.
        /// </summary>
        void PopulateGrid()
        {
            // ApplyGridStyle runs only on the first activation. Later activations keep the same
            // dtbMiscFee, so fee rows are not rebuilt or lost when the user returns to this page.
            if (grdMiscFees.TableStyles.Count == 0)
            {
                ApplyGridStyle();
            }

            // Rebinds the grid to the current dtbMiscFee, which is the table ApplyGridStyle built
            // if this was the first pass.
            grdMiscFees.DataSource = dtbMiscFee;

            DataBindingManager.BuildDataSource(this,
                                                                    dtbMiscTran,
                                                                    "TranMaster",
                                                                    null,
                                                                    false,
                                                                    false);

            // Runs after BuildDataSource, so the Contains checks there see whatever columns that
            // call already created.
            WizardSourceAddColumns();
            // Passes the updated DataSet back to the wizard after both tables may have been added
            // to it.
            Wizard.SetDataSource(Wizard.WizardSource);
        }

        /// <summary>
        /// Adds each transaction column only when it is missing, so repeated activations never
        /// throw a duplicate-column error. Tables are added to WizardSource only when no table with
        /// the checked name exists yet.
        /// </summary>
        private void WizardSourceAddColumns()
        {
            if (!(dtbMiscTran.Columns.Contains("AccountNo")))
            {
                dtbMiscTran.Columns.Add("AccountNo", typeof(string));
            }
            if (!(dtbMiscTran.Columns.Contains("CustomerID")))
            {
                dtbMiscTran.Columns.Add("CustomerID", typeof(Int32));
            }
            if (!(dtbMiscTran.Columns.Contains("LocationID")))
            {
                dtbMiscTran.Columns.Add("LocationID", typeof(Int32));
            }
            if (!(dtbMiscTran.Columns.Contains("TranID")))
            {
                dtbMiscTran.Columns.Add("TranID", typeof(Int32));
            }
            if (!(dtbMiscTran.Columns.Contains("TranMasterID")))
            {
                dtbMiscTran.Columns.Add("TranMasterID", typeof(Int32));
            }
            if (!(dtbMiscTran.Columns.Contains("TranDate")))
            {
                dtbMiscTran.Columns.Add("TranDate", typeof(DateTime));
            }
            if (!(dtbMiscTran.Columns.Contains("SessionID")))
            {
                dtbMiscTran.Columns.Add("SessionID", typeof(Int32));
            }
            if (!(dtbMiscTran.Columns.Contains("Comment")))
            {
                dtbMiscTran.Columns.Add("Comment", typeof(String));
            }
            if (!(dtbMiscTran.Columns.Contains("UserAltered")))
            {
                dtbMiscTran.Columns.Add("UserAltered", typeof(String));
            }
            if (!(dtbMiscTran.Columns.Contains("DateAltered")))
            {
                dtbMiscTran.Columns.Add("DateAltered", typeof(DateTime));
            }

            // The check is by table name, so dtbMiscTran is added only while WizardSource has no
            // table called TranMaster.
            if (!(Wizard.WizardSource.Tables.Contains("TranMaster")))
            {
                Wizard.WizardSource.Tables.Add(dtbMiscTran);
            }
            if (!(Wizard.WizardSource.Tables.Contains("MiscFeeDetails")))
            {
                Wizard.WizardSource.Tables.Add(dtbMiscFee);
            }

            // DataSet.AcceptChanges commits every table in WizardSource. Added and modified rows
            // become Unchanged, and rows marked Deleted are removed for good, so earlier pending
            // edits are no longer tracked as changes.
            Wizard.WizardSource.AcceptChanges();
        }

        #region Misc Fees

        /// <summary>
        /// Defines the column layout for the MiscFeeDetails table and then builds dtbMiscFee from
        /// it. Every column style has an empty header text. Columns with width 0 stay in the data
        /// but are not visible, which leaves Service, MiscCode, Quantity, UnitCost, TotalAmount and
        /// Tax on screen.
        /// </summary>
        protected void ApplyGridStyle()
        {
            DataGridTableStyle tableStyle;

            #region Column Def
            tableStyle = new DataGridTableStyle();
            tableStyle.RowHeadersVisible = false;
            tableStyle.ColumnHeadersVisible = true;
            // The style applies only while the bound table is named MiscFeeDetails.
            tableStyle.MappingName = "MiscFeeDetails";

            DataGridColumnStyle colStyle;

            colStyle = new DataGridIntegerColumn();
            colStyle.MappingName = "ServiceID";
            colStyle.HeaderText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridStringColumn();
            colStyle.MappingName = "Service";
            colStyle.HeaderText = "";
            colStyle.Width = 60;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.MappingName = "MiscCodeID";
            colStyle.HeaderText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.MappingName = "TransIdentifier";
            colStyle.HeaderText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridStringColumn();
            colStyle.MappingName = "MiscCode";
            colStyle.HeaderText = "";
            colStyle.Width = 85;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.MappingName = "Quantity";
            colStyle.HeaderText = "";
            colStyle.Width = 60;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridCurrencyColumn();
            colStyle.MappingName = "UnitCost";
            colStyle.HeaderText = "";
            colStyle.Width = 65;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridCurrencyColumn();
            colStyle.MappingName = "TotalAmount";
            colStyle.HeaderText = "";
            colStyle.Width = 75;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridCurrencyColumn();
            colStyle.MappingName = "Tax";
            colStyle.HeaderText = "";
            colStyle.Width = 50;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.HeaderText = "";
            colStyle.MappingName = "UserAltered";
            colStyle.NullText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.HeaderText = "";
            colStyle.MappingName = "UserCreated";
            colStyle.NullText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridDateTimeColumn();
            colStyle.HeaderText = "";
            colStyle.MappingName = "TranDate";
            colStyle.NullText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridDateTimeColumn();
            colStyle.MappingName = "DateCreated";
            colStyle.NullText = "";
            colStyle.HeaderText = "";
            colStyle.Width = 0;
            colStyle.ReadOnly = true;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.HeaderText = "";
            colStyle.MappingName = "ServiceLocationID";
            colStyle.NullText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.HeaderText = "";
            colStyle.MappingName = "TranTypeID";
            colStyle.NullText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.HeaderText = "";
            colStyle.MappingName = "TranID";
            colStyle.NullText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.HeaderText = "";
            colStyle.MappingName = "CustomerID";
            colStyle.NullText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);

            colStyle = new DataGridIntegerColumn();
            colStyle.HeaderText = "";
            colStyle.MappingName = "LocationID";
            colStyle.NullText = "";
            colStyle.Width = 0;
            tableStyle.GridColumnStyles.Add(colStyle);
            #endregion

            // Removes any earlier style so the grid holds exactly one table style.
            if (grdMiscFees.TableStyles.Count > 0)
            {
                grdMiscFees.TableStyles.Clear();
            }

            grdMiscFees.TableStyles.Add(tableStyle);

            // Build dtbMiscFee schema from grid style
            dtbMiscFee = grdMiscFees.BuildDataSourceFromGridStyle(tableStyle);

            // Set TranID column properties
            dtbMiscFee.Columns["TranID"].DefaultValue = null;
            // TranID values are generated locally starting at 1, so the first three new rows get
            // 1, 2 and 3. This keeps the primary key set on the next line unique for rows added
            // through the grid.
            dtbMiscFee.Columns["TranID"].AutoIncrement = true;
            dtbMiscFee.Columns["TranID"].AutoIncrementSeed = 1;
            // With TranID as the primary key, adding a row whose TranID already exists in the
            // table throws a constraint exception.
            dtbMiscFee.PrimaryKey = new DataColumn[] { dtbMiscFee.Columns["TranID"] };

            dtbMiscFee.DefaultView.AllowDelete = true;
            // Rebinds the grid because dtbMiscFee now refers to the newly built table.
            grdMiscFees.DataSource = dtbMiscFee;
        }

        /// <summary>
        /// Handler for the grid's Add button. The dialog gets the wizard's customer, location and
        /// property, and OpenAddDialog supplies a new grid row as its data source. On OK the totals
        /// are recalculated and the grid is redrawn. The using block disposes the dialog whichever
        /// way it closes.
        /// </summary>
        private void MiscFeeAdd()
        {
            try
            {
                using (EditMiscellaneousFeeDetails dialog = new EditMiscellaneousFeeDetails())
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.FormMode = FormModes.AddMode;
                    dialog.ParentFormMode = FormModes.AddMode;
                    dialog.CustomerID = Wizard.CustomerID;
                    dialog.LocationID = Wizard.LocationID;
                    dialog.PropertyID = Wizard.PropertyID;

                    if (OpenAddDialog(dialog, grdMiscFees) == DialogResult.OK)
                    {
                        PopulateMiscFeeTransactions();
                        grdMiscFees.Refresh();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message,
                                                        this.Text,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                                        CustomMessage.Get(ex, ErrorType.AddData),
                                                        this.Text,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The grid's AddNewRow result becomes the dialog's data source. When the grid's FormId is
        /// 0, as it is for grdMiscFees, Wizard.FormID is used; a FormId of 57 would be used as
        /// given. The dialog is shown modally, owned by this page.
        /// </summary>
        public DialogResult OpenAddDialog(NordabexBaseEditForm form, NordabexDataGridTbg gridTbg)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = FormModes.AddMode;
            form.DataSource = gridTbg.AddNewRow();
            form.FormID = gridTbg.FormId == 0 ? Wizard.FormID : gridTbg.FormId;
            form.FormParent = Wizard;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Handler for the grid's Edit button. It mirrors MiscFeeAdd but uses UpdateMode and the
        /// row from OpenEditDialog, and non-facade errors are also reported with ErrorType.AddData.
        /// </summary>
        private void MiscFeeEdit()
        {
            try
            {
                using (EditMiscellaneousFeeDetails dialog = new EditMiscellaneousFeeDetails())
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.FormMode = FormModes.UpdateMode;
                    dialog.ParentFormMode = FormModes.UpdateMode;
                    dialog.CustomerID = Wizard.CustomerID;
                    dialog.LocationID = Wizard.LocationID;
                    dialog.PropertyID = Wizard.PropertyID;

                    if (OpenEditDialog(dialog, grdMiscFees) == DialogResult.OK)
                    {
                        PopulateMiscFeeTransactions();
                        grdMiscFees.Refresh();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message,
                                                        this.Text,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                                        CustomMessage.Get(ex, ErrorType.AddData),
                                                        this.Text,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Gets the row to edit from the grid's EditRow and passes it on along with the grid's
        /// FormId.
        /// </summary>
        public DialogResult OpenEditDialog(NordabexBaseEditForm form, NordabexDataGridTbg gridTbg)
        {
            return OpenEditDialog(form, gridTbg.EditRow(), gridTbg.FormId);
        }

        /// <summary>
        /// newID is used as the dialog's FormID unless it is 0, in which case Wizard.FormID is
        /// used, so a grid FormId of 0 leads to the wizard's ID.
        /// </summary>
        public DialogResult OpenEditDialog(NordabexBaseEditForm form, object DataSource, int newID)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = FormModes.UpdateMode;
            form.DataSource = DataSource;

            form.FormID = newID == 0 ? Wizard.FormID : newID;
            form.FormParent = Wizard;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Sums TotalAmount and Tax over the fee rows into the two fields. For example, rows with
        /// amounts 10.50 and 4.25 and tax cells that are empty and 0.34 give TotalFee 14.75 and
        /// TotalTax 0.34.
        /// </summary>
        private void PopulateMiscFeeTransactions()
        {
            NumberFormatInfo numberInfo = CultureInfo.CurrentCulture.NumberFormat;

            TotalFee = 0.0;
            TotalTax = 0.0;

            if (dtbMiscFee.Rows.Count > 0)
            {
                for (int i = 0; i < dtbMiscFee.Rows.Count; i++)
                {
                    // Reading a cell of a Deleted row throws DeletedRowInaccessibleException, so
                    // those rows have to be skipped before any value is read.
                    if (dtbMiscFee.Rows[i].RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    if (dtbMiscFee.Rows[i]["TotalAmount"].ToString() != string.Empty)
                    {
                        TotalFee += Convert.ToDouble(dtbMiscFee.Rows[i]["TotalAmount"].ToString());
                    }

                    if (dtbMiscFee.Rows[i]["Tax"].ToString() != string.Empty)
                    {
                        TotalTax += Convert.ToDouble(dtbMiscFee.Rows[i]["Tax"].ToString());
                    }
                }
            }

            // Rebinds the grid to the same table so the display reflects rows the dialog changed.
            grdMiscFees.DataSource = dtbMiscFee;
        }
        #endregion

        #endregion
        #region Designer generated code

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not during
        /// finalization. The base class then releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdMiscFees = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.nordabexDataGridBaseEx3 = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.nordabexDataGridBaseEx2 = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.nordabexDataGridBaseEx1 = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grdBaseEx = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nordabexDataGridBaseEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nordabexDataGridBaseEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nordabexDataGridBaseEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBaseEx)).BeginInit();
            this.SuspendLayout();
            // 
            // grdMiscFees
            // 
            this.grdMiscFees.AddBtnTag = "NordabexAddBtn";
            this.grdMiscFees.AddBtnText = "";
            this.grdMiscFees.AllowDelete = true;
            this.grdMiscFees.AllowNavigation = true;
            this.grdMiscFees.DataMember = "";
            this.grdMiscFees.DataSource = null;
            this.grdMiscFees.DeleteBtnEnable = false;
            this.grdMiscFees.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdMiscFees.DeleteBtnText = "";
            this.grdMiscFees.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdMiscFees.DeleteTitleID = 81;
            this.grdMiscFees.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdMiscFees.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdMiscFees.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdMiscFees.EditBtnTag = "NordabexEditBtn";
            this.grdMiscFees.EditBtnText = "";
            this.grdMiscFees.EnableAddBtn = true;
            this.grdMiscFees.EnableDeleteBtn = true;
            this.grdMiscFees.EnableEditBtn = true;
            this.grdMiscFees.EnableMultipleSelection = true;
            this.grdMiscFees.FlatMode = false;
            this.grdMiscFees.FormId = 0;
            this.grdMiscFees.GridSize = new System.Drawing.Size(399, 275);
            this.grdMiscFees.HeaderKey = "FBWMiscellaneousFees.grdMiscFees";
            this.grdMiscFees.HeaderTextID = 0;
            this.grdMiscFees.IsColumnResized = false;
            this.grdMiscFees.Location = new System.Drawing.Point(10, 10);
            this.grdMiscFees.MessageID = 132;
            this.grdMiscFees.Name = "grdMiscFees";
            this.grdMiscFees.ParentElement = null;
            this.grdMiscFees.Position = -1;
            this.grdMiscFees.PrimaryKey = null;
            this.grdMiscFees.ReadOnly = true;
            this.grdMiscFees.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.SingleOpenPageSelection;
            this.grdMiscFees.Size = new System.Drawing.Size(399, 318);
            this.grdMiscFees.TabIndex = 128;
            this.grdMiscFees.TableName = "Tran";
            this.grdMiscFees.TabStop = false;
            this.grdMiscFees.Tag = "grdMiscFees";
            this.grdMiscFees.TriBtnLocation = new System.Drawing.Point(164, 280);
            this.grdMiscFees.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.CEnter;
            this.grdMiscFees.WillNotifyStateChange = false;
            this.grdMiscFees.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.MiscFeeAdd);
            this.grdMiscFees.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.MiscFeeEdit);
            // 
            // nordabexDataGridBaseEx3
            // 
            this.nordabexDataGridBaseEx3.AllowDelete = true;
            this.nordabexDataGridBaseEx3.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.nordabexDataGridBaseEx3.DataMember = "";
            this.nordabexDataGridBaseEx3.Location = new System.Drawing.Point(0, 0);
            this.nordabexDataGridBaseEx3.Name = "nordabexDataGridBaseEx3";
            this.nordabexDataGridBaseEx3.ParentElement = null;
            this.nordabexDataGridBaseEx3.Size = new System.Drawing.Size(582, 150);
            this.nordabexDataGridBaseEx3.TabIndex = 2;
            // 
            // nordabexDataGridBaseEx2
            // 
            this.nordabexDataGridBaseEx2.AllowDelete = true;
            this.nordabexDataGridBaseEx2.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.nordabexDataGridBaseEx2.DataMember = "";
            this.nordabexDataGridBaseEx2.Location = new System.Drawing.Point(0, 0);
            this.nordabexDataGridBaseEx2.Name = "nordabexDataGridBaseEx2";
            this.nordabexDataGridBaseEx2.ParentElement = null;
            this.nordabexDataGridBaseEx2.Size = new System.Drawing.Size(408, 200);
            this.nordabexDataGridBaseEx2.TabIndex = 2;
            // 
            // nordabexDataGridBaseEx1
            // 
            this.nordabexDataGridBaseEx1.AllowDelete = true;
            this.nordabexDataGridBaseEx1.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.nordabexDataGridBaseEx1.DataMember = "";
            this.nordabexDataGridBaseEx1.Location = new System.Drawing.Point(0, 0);
            this.nordabexDataGridBaseEx1.Name = "nordabexDataGridBaseEx1";
            this.nordabexDataGridBaseEx1.ParentElement = null;
            this.nordabexDataGridBaseEx1.Size = new System.Drawing.Size(500, 200);
            this.nordabexDataGridBaseEx1.TabIndex = 2;
            // 
            // grdBaseEx
            // 
            this.grdBaseEx.AllowDelete = true;
            this.grdBaseEx.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdBaseEx.DataMember = "";
            this.grdBaseEx.Location = new System.Drawing.Point(0, 0);
            this.grdBaseEx.Name = "grdBaseEx";
            this.grdBaseEx.ParentElement = null;
            this.grdBaseEx.Size = new System.Drawing.Size(500, 200);
            this.grdBaseEx.TabIndex = 2;
            // 
            // FBWMiscellaneousFees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Controls.Add(this.grdMiscFees);
            this.Name = "FBWMiscellaneousFees";
            this.Size = new System.Drawing.Size(425, 328);
            ((System.ComponentModel.ISupportInitialize)(this.nordabexDataGridBaseEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nordabexDataGridBaseEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nordabexDataGridBaseEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdBaseEx)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
