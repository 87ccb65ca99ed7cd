/*
 * A tab page that shows a rate's usage factors in a read-only grid and lets the user add, delete
 * and reorder them. The host assigns UsageFactor, FactorRateID and UserAltered, then calls
 * PopulateFactorData, which adds helper columns, applies the grid style once, binds the table and
 * picks a selected row. Adding opens a SetupUsageFactor dialog on the bound table. Deleting moves
 * a row into a separate deleted-rows table and renumbers FactorOrder, and moving swaps a row with
 * its neighbour. GetFactorXML merges the deleted rows back in and turns each row into a RateFactor
 * for serialization, while button states follow permission and mode read from the host form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Client.ELDATO;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using ComboBox = NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox;
using RadioButton = NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton;
using CheckBox = NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using System.ComponentModel;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;


namespace NORDABEX.UMS.Client.Forms.Rates
    {
    /// <summary>
    /// Every move and delete indexes dtbUsageFactor.Rows by the grid's CurrentRowIndex, so grid
    /// order and table order must stay the same; the grid style turns sorting off for that reason.
    /// </summary>
    public class NORDABEXUsageFactor : NordabexTabPage
        {
        public NordabexGroupBox grpUsageFactors;
        private NordabexDataGrid grdUsageFactors;
        /// <summary>
        /// Shared helper for every table, form-object and entity conversion in this page.
        /// </summary>
        private Formatter objFormatter = new Formatter();
        private FormRateUsage objFormRateUsage = new FormRateUsage();
        private FormRateFactor objFormRateFactor = new FormRateFactor();
        /// <summary>
        /// Passed to the formatter in PopulateFactorData; its RateID is what the Add dialog
        /// receives, not FactorRateID.
        /// </summary>
        private RateFactor objRateFactor = new RateFactor();
        private ImageButton btnMoveFactorUp;
        private ImageButton btnMoveFactorDown;
        /// <summary>
        /// Its Edit button is hidden in the constructor, and only Add and Delete are wired in
        /// InitializeComponent.
        /// </summary>
        private NordabexTriBtnGrp tbgAddEditDeleteFactor;
        private int intUserId;
        private int intRateId;
        /// <summary>
        /// Overwritten from the host form each time EnableUpDownButtons runs, and by
        /// frmBase_PermissionChanged.
        /// </summary>
        private int intFormMode;
        /// <summary>
        /// EnableUpDownButtons declares a local with the same name and reads permission from the
        /// host form, so this field is written only by frmBase_PermissionChanged.
        /// </summary>
        private int intPermissionID = (int)AccessPermission.Admin;
        /// <summary>
        /// When true, each current-cell change in the grid calls NotifyStateChange; it starts
        /// false.
        /// </summary>
        private bool blnWillNotifyStateChange;
        /// <summary>
        /// The table bound to the grid; replacing it through UsageFactor does not rebind, so
        /// PopulateFactorData must run afterwards.
        /// </summary>
        private System.Data.DataTable dtbUsageFactor = new System.Data.DataTable();
        /// <summary>
        /// Created on the first delete as a schema clone of dtbUsageFactor; holds removed rows,
        /// marked IsDelete = 1 with FactorOrder 0, until GetRateFactors merges them back.
        /// </summary>
        private System.Data.DataTable dtbDeleteUsageFactor = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public NORDABEXUsageFactor()
            {
            InitializeComponent();
            blnWillNotifyStateChange = false;
            // The Add button takes the hidden Edit button's slot so the remaining two buttons sit
            // without a gap.
            tbgAddEditDeleteFactor.NordabexEditBtn.Visible = false;
            tbgAddEditDeleteFactor.NordabexAddBtn.Location = tbgAddEditDeleteFactor.NordabexEditBtn.Location;

            }
        #region Public Members

        /// <summary>
        /// Setting this only swaps the reference; the grid keeps showing the old table until
        /// PopulateFactorData is called.
        /// </summary>
        public DataTable UsageFactor
            {
            get
                {
                return dtbUsageFactor;
                }
            set
                {
                dtbUsageFactor = value;
                }
            }

        /// <summary>
        /// Copied onto every RateFactor built by GetRateFactors.
        /// </summary>
        public int FactorRateID
            {
            get
                {
                return intRateId;
                }
            set
                {
                intRateId = value;
                }
            }

        /// <summary>
        /// Copied onto every RateFactor built by GetRateFactors.
        /// </summary>
        public int UserAltered
            {
            get
                {
                return intUserId;
                }
            set
                {
                intUserId = value;
                }
            }

        /// <summary>
        /// Replaced from the host form whenever EnableUpDownButtons runs; Add sets it to Edit
        /// before opening the dialog.
        /// </summary>
        public int FormMode
            {
            get
                {
                return intFormMode;
                }
            set
                {
                intFormMode = value;
                }
            }


        /// <summary>
        /// Populate the UsageFactor Tab fields.
        /// </summary>
        public void PopulateFactorData()
            {
            // Without data, an empty table is built with columns taken from RateFactor's
            // properties, so binding and styling still work.
            if (dtbUsageFactor == null)
                {
                dtbUsageFactor = new DataTable();
                objFormatter.CreateDataTableFromProperty(objRateFactor, dtbUsageFactor);
                }
            // The grid style's MappingName is taken from this name and the style is built only
            // once, so the name is fixed here to keep later tables matching it.
            dtbUsageFactor.TableName = "tblRateUsageFactor";
            // objRateFactor is handed to the formatter here; its RateID is later passed to the Add
            // dialog.
            objFormatter.CloneDatasetToEntity(dtbUsageFactor, objFormRateFactor, objRateFactor);

            // The default is set after the column is added, so it applies to rows added later;
            // rows already present keep DBNull. AcceptChanges also commits any pending row edits.
            if (!dtbUsageFactor.Columns.Contains("FormMode"))
                {
                dtbUsageFactor.Columns.Add("FormMode");
                dtbUsageFactor.Columns["FormMode"].DefaultValue = (int)NORDABEX.UMS.FWK.UI.FormMode.NoMode;
                dtbUsageFactor.AcceptChanges();

                }
            // An untyped helper column with no default value.
            if (!dtbUsageFactor.Columns.Contains("LocalRow"))
                {
                dtbUsageFactor.Columns.Add("LocalRow");
                dtbUsageFactor.AcceptChanges();
                }
            // Later calls reuse the first style, which still matches because TableName is always
            // set to the same value above.
            if (grdUsageFactors.TableStyles.Count <= 0 && dtbUsageFactor != null)
                {
                ApplyUsageFactorGridStyle();
                }
            grdUsageFactors.DataSource = dtbUsageFactor;
            // Both move buttons start disabled; SetSelectedGridRow ends in EnableUpDownButtons,
            // which re-enables them for the selected row.
            btnMoveFactorDown.Enabled = false;
            btnMoveFactorUp.Enabled = false;
            grdUsageFactors.Refresh();
            SetSelectedGridRow();
            }

        private void SetSelectedGridRow()
            {
            // The condition is true exactly when the table has rows, because the second clause
            // alone covers the first.
            if (grdUsageFactors.CurrentRowIndex <= 0 && dtbUsageFactor.Rows.Count > 0 || dtbUsageFactor.Rows.Count > 0)
                {
                tbgAddEditDeleteFactor.DeleteBtnEnabled = true;
                // An in-range current row is kept. With no current row, -1, row 0 is selected. An
                // index past the end, for example after the last row was deleted, selects nothing.
                if (grdUsageFactors.CurrentRowIndex >= 0 && grdUsageFactors.CurrentRowIndex < dtbUsageFactor.Rows.Count)
                    {
                    grdUsageFactors.Select(grdUsageFactors.CurrentRowIndex);
                    }
                else if (grdUsageFactors.CurrentRowIndex < 0 && dtbUsageFactor.Rows.Count > 0)
                    {
                    grdUsageFactors.Select(0);
                    }
                }
            else
                {
                // With an empty table, Delete is disabled so the delete handler never reads a
                // missing row.
                if (dtbUsageFactor.Rows.Count <= 0)
                    {
                    grdUsageFactors.Refresh();
                    tbgAddEditDeleteFactor.DeleteBtnEnabled = false;
                    }
                }
            EnableUpDownButtons();
            }

        /// <summary>
        /// gets the xml for factors
        /// </summary>
        public string GetFactorXML()
            {
            // The rows are converted to entities first, then the formatter serializes the array.
            RateFactor[] arrRateFactors = GetRateFactors();
            return objFormatter.GetXML(arrRateFactors);
            }

        private RateFactor[] GetRateFactors()
            {
            dtbUsageFactor = this.UsageFactor;

            // Deleted rows are merged back so the XML carries them with IsDelete = 1. The lookup
            // by UsageFactorID skips rows already present, so a second call adds no duplicates.
            // These rows go into the bound table itself, not a copy.
            if (dtbDeleteUsageFactor != null)
                {
                for (int i = 0; i < dtbDeleteUsageFactor.Rows.Count; i++)
                    {
                    if ((dtbUsageFactor.Select("UsageFactorID = " + dtbDeleteUsageFactor.Rows[i]["UsageFactorID"].ToString())).Length == 0)
                        {
                        dtbUsageFactor.Rows.Add(dtbDeleteUsageFactor.Rows[i].ItemArray);
                        }
                    }
                dtbUsageFactor.AcceptChanges();
                }
            // Sized after the merge; for example, 3 live rows plus 1 deleted row give 4 entities.
            FormRateFactor[] arrRateFactorForms = new FormRateFactor[dtbUsageFactor.Rows.Count];
            RateFactor[] arrRateFactors = new RateFactor[dtbUsageFactor.Rows.Count];

            try
                {
                for (int i = 0; i < dtbUsageFactor.Rows.Count; i++)
                    {
                    arrRateFactorForms[i] = new FormRateFactor();
                    arrRateFactors[i] = new RateFactor();
                    arrRateFactorForms[i].Refresh();
                    arrRateFactors[i].Refresh();

                    // Row i goes table to form object to entity, one formatter call each.
                    objFormatter.CloneDatasetToFormProperty(dtbUsageFactor, arrRateFactorForms[i], i);
                    objFormatter.CloneFormPropertyToEntity(arrRateFactorForms[i], arrRateFactors[i]);
                    // Set after cloning, so these values override anything copied from the row.
                    arrRateFactors[i].UserAltered = this.UserAltered;
                    arrRateFactors[i].RateID = this.FactorRateID;
                    }
                return arrRateFactors;
                }
            catch (Exception e)
                {
                // The partly filled array is still returned; slots after the failing row stay
                // null.
                MessageBox.Show(e.Message);
                return arrRateFactors;
                }
            }


        /// <summary>
        /// Applies the Column style to Usage Factor Data Grid.
        /// </summary>
        private void ApplyUsageFactorGridStyle()
            {
            DataGridTableStyle grdTableStyle = new DataGridTableStyle();

            //MappingName should be the same as table's name in the dataset
            grdTableStyle.MappingName = dtbUsageFactor.TableName;
            // Also switched off on the grid itself in InitializeComponent.
            grdTableStyle.RowHeadersVisible = false;

            // The first four columns have width 0: bound but hidden. FactorOrder still drives
            // moving and delete renumbering.
            DataGridColumnStyle colRateUsageFactorID = new DataGridIntegerColumn();
            colRateUsageFactorID.MappingName = "RateUsageFactorID";
            colRateUsageFactorID.HeaderText = "RateUsageFactorID";
            colRateUsageFactorID.NullText = "";
            colRateUsageFactorID.Width = 0;
            grdTableStyle.GridColumnStyles.Add(colRateUsageFactorID);

            DataGridColumnStyle colUsageFactorID = new DataGridIntegerColumn();
            colUsageFactorID.MappingName = "UsageFactorID";
            colUsageFactorID.HeaderText = "UsageFactorID";
            colUsageFactorID.NullText = "";
            colUsageFactorID.Width = 0;
            grdTableStyle.GridColumnStyles.Add(colUsageFactorID);

            DataGridColumnStyle colUsageFactorTypeID = new DataGridIntegerColumn();
            colUsageFactorTypeID.MappingName = "UsageFactorTypeID";
            colUsageFactorTypeID.HeaderText = "UsageFactorTypeID";
            colUsageFactorTypeID.NullText = "";
            colUsageFactorTypeID.Width = 0;
            grdTableStyle.GridColumnStyles.Add(colUsageFactorTypeID);

            DataGridColumnStyle colFactorOrder = new DataGridIntegerColumn();
            colFactorOrder.MappingName = "FactorOrder";
            colFactorOrder.HeaderText = "FactorOrder";
            colFactorOrder.NullText = "";
            colFactorOrder.Width = 0;
            grdTableStyle.GridColumnStyles.Add(colFactorOrder);

            // Only the two text columns show; 150 + 270 = 420 fits inside the 425-wide grid.
            DataGridColumnStyle colUsageFactorType = new DataGridStringColumn();
            colUsageFactorType.MappingName = "UsageFactorType";
            colUsageFactorType.HeaderText = "UsageFactorType";
            colUsageFactorType.NullText = "";
            colUsageFactorType.Width = 150;
            grdTableStyle.GridColumnStyles.Add(colUsageFactorType);

            DataGridColumnStyle colUsageFactor = new DataGridStringColumn();
            colUsageFactor.MappingName = "UsageFactor";
            colUsageFactor.HeaderText = "UsageFactor";
            colUsageFactor.NullText = "";
            colUsageFactor.Width = 270;
            grdTableStyle.GridColumnStyles.Add(colUsageFactor);

            grdUsageFactors.TableStyles.Add(grdTableStyle);
            // Sorting stays off so that display order equals table order, which the row-index
            // lookups depend on.
            grdUsageFactors.TableStyles[0].AllowSorting = false;

            }

        #endregion

        #region Private Methods

        private void grdUsageFactors_GotFocus(object sender, System.EventArgs e)
            {
            EnableUpDownButtons();

            }

        private void EnableUpDownButtons()
            {
            try
                {
                // This local shadows the field; if the host is neither form type, Admin stays in
                // effect.
                int intPermissionID = Convert.ToInt32(AccessPermission.Admin);
                Form frmRate = this.FindForm();
                
                // RateBase is tested first. Its NordabexRate's FormMode wins, and the form's own
                // mode is used only when that is NoMode.
                if (frmRate is RateBase)
                    {

                    RateBase frmRateType = frmRate as RateBase;
                    intPermissionID = frmRateType.PermissionID;

                    if (frmRateType.ELDATOProperty is NordabexRate)
                        this.intFormMode = (frmRateType.ELDATOProperty as NordabexRate).FormMode;
                    if (intFormMode == (int)NORDABEX.UMS.FWK.UI.FormMode.NoMode)
                        intFormMode = frmRateType.FormMode;

                    }

               else if (frmRate is NordabexBaseForm)
                    {
                    NordabexBaseForm frmRateType = frmRate as NordabexBaseForm;
                    // Subscribing lets later mode changes reach frmBase_PermissionChanged.
                    frmRateType.PermissionChanged += new PermissionChangedHandler(frmBase_PermissionChanged);
                    intPermissionID = frmRateType.PermissionID;
                    this.intFormMode = frmRateType.FormMode;
                    }
                // With 0 or 1 rows the buttons are left as they were; PopulateFactorData disabled
                // them beforehand.
                if (dtbUsageFactor.Rows.Count > 1)
                    {

                    // No selected row means nothing to move, so both buttons are turned off.
                    if (!grdUsageFactors.IsSelected(grdUsageFactors.CurrentRowIndex))
                        {
                        btnMoveFactorDown.Enabled = false;
                        btnMoveFactorUp.Enabled = false;

                        return;
                        }
                    // With 3 rows: index 0 enables only Down, index 1 enables both, index 2
                    // enables only Up. Each enable also needs at least Modify permission and a
                    // mode other than View.
                    if (grdUsageFactors.CurrentRowIndex == 0)
                        {
                        btnMoveFactorUp.Enabled = false;
                        btnMoveFactorDown.Enabled = ((intPermissionID >= (int)AccessPermission.Modify) && (intFormMode != (int)NORDABEX.UMS.FWK.UI.FormMode.View));
                        }
                    else
                        {
                        btnMoveFactorDown.Enabled = ((intPermissionID >= (int)AccessPermission.Modify) && (intFormMode != (int)NORDABEX.UMS.FWK.UI.FormMode.View));
                        }
                    if (grdUsageFactors.CurrentRowIndex == dtbUsageFactor.Rows.Count - 1)
                        {
                        btnMoveFactorDown.Enabled = false;
                        btnMoveFactorUp.Enabled = ((intPermissionID >= (int)AccessPermission.Modify) && (intFormMode != (int)NORDABEX.UMS.FWK.UI.FormMode.View));
                        }
                    else
                        if (grdUsageFactors.CurrentRowIndex != 0)
                            {
                            btnMoveFactorUp.Enabled = ((intPermissionID >= (int)AccessPermission.Modify) && (intFormMode != (int)NORDABEX.UMS.FWK.UI.FormMode.View));
                            }
                    }

                }
            catch (FacadeException Exp)
                {
                MessageBox.Show(this, Exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            catch (Exception Exp)
                {
                MessageBox.Show(this, CustomMessage.Get(Exp, ErrorType.Technical),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        /// <summary>
        /// Tracks mode and permission changes raised by a NordabexBaseForm host, so later button
        /// checks use the new values.
        /// </summary>
        private void frmBase_PermissionChanged(FormMode enmMode)
            {
            // Stored so the next EnableUpDownButtons or EnableButton check sees the new mode.
            intFormMode = (int)enmMode;
            Form frmRate = this.FindForm();
            if (frmRate is NordabexBaseForm)
                {
                intPermissionID = (frmRate as NordabexBaseForm).PermissionID;
                }

            }

        private void btnMoveFactorUp_Click(object sender, System.EventArgs e)
            {
            try
                {
                // A row is moved only when the current row is also selected.
                int intIndex = grdUsageFactors.CurrentRowIndex;
                if (grdUsageFactors.IsSelected(intIndex))
                    {
                    MoveRow(intIndex, true);
                    }
                // intIndex is the position before the move, so a row moved from 1 now sits at the
                // top; Up goes off and Down on directly here.
                if (intIndex == 1)
                    {
                    btnMoveFactorUp.Enabled = false;
                    if (grdUsageFactors != null && grdUsageFactors.DataSource != null && ((DataTable)grdUsageFactors.DataSource).Rows.Count > 0)
                        btnMoveFactorDown.Enabled = true;
                    }
                }
            catch (FacadeException Exp)
                {
                MessageBox.Show(this, Exp.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            catch (Exception Exp)
                {
                MessageBox.Show(this, CustomMessage.Get(Exp, ErrorType.Technical),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        private void btnMoveFactorDown_Click(object sender, System.EventArgs e)
            {
            try
                {
                int intIndex = grdUsageFactors.CurrentRowIndex;
                // Down has no post-move fix-up of its own; button state is left to the grid
                // events.
                if (grdUsageFactors.IsSelected(intIndex))
                    {
                    MoveRow(intIndex, false);
                    }
                }
            catch (FacadeException Exp)
                {
                MessageBox.Show(this, Exp.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            catch (Exception Exp)
                {
                MessageBox.Show(this, CustomMessage.Get(Exp, ErrorType.Technical),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        private void MoveRow(int index, bool isUp)
            {
            dtbUsageFactor = this.UsageFactor;
            // Callers rely on the buttons being off at the ends, since index 0 moving up would
            // give -1 and throw.
            int intP = isUp ? index - 1 : index + 1;
            // The moved row's values are copied into a new row, which is inserted at the target
            // after the original is removed.
            DataRow drwTemp = dtbUsageFactor.NewRow();
            for (int i = 0; i < dtbUsageFactor.Columns.Count; i++)
                {
                drwTemp[i] = dtbUsageFactor.Rows[index][i];
                }
            // Convert.ToByte limits FactorOrder to 0 to 255 and throws on DBNull or larger values;
            // the click handlers show that as an error.
            byte btOldOrder = Convert.ToByte(drwTemp["FactorOrder"]);
            byte btNewOrder = Convert.ToByte(dtbUsageFactor.Rows[intP]["FactorOrder"]);

            // Orders swap only when the neighbour's order lies on the expected side. For example,
            // moving order 3 up over order 2 gives the moved row 2 and the neighbour 3;
            // out-of-sequence orders move the rows but keep the numbers.
            if ((isUp && (btNewOrder < btOldOrder)) || (!isUp && (btNewOrder > btOldOrder)))
                {
                drwTemp["FactorOrder"] = btNewOrder;

                dtbUsageFactor.Rows[intP]["FactorOrder"] = btOldOrder;
                }

            // With rows A, B, C, moving A down gives intP 1: removal leaves B, C and insertion at
            // 1 gives B, A, C.
            dtbUsageFactor.Rows.RemoveAt(index);
            dtbUsageFactor.Rows.InsertAt(drwTemp, intP);
            // All rows become Unchanged, so row states do not record the move; only FactorOrder
            // does.
            dtbUsageFactor.AcceptChanges();

            grdUsageFactors.DataSource = dtbUsageFactor;
            grdUsageFactors.Refresh();

            EnableButton();
            // The cursor follows the moved row and keeps the same column.
            grdUsageFactors.CurrentCell = new DataGridCell(intP, grdUsageFactors.CurrentCell.ColumnNumber);
            // The old selection is cleared so only the moved row stays selected.
            for (int i = 0; i < ((DataTable)grdUsageFactors.DataSource).Rows.Count; i++)
                {
                grdUsageFactors.UnSelect(i);
                }
            grdUsageFactors.Select(intP);
            this.UsageFactor = dtbUsageFactor;
            }

        private void grdUsageFactors_CurrentCellChanged(object sender, System.EventArgs e)
            {
            try
                {

                // Notification happens only when the host enabled it through
                // WillNotifyStateChange.
                if (blnWillNotifyStateChange)
                    {
                    this.NotifyStateChange();
                    }
                }

            catch (Exception Exp)
                {
                MessageBox.Show(Exp.Message);
                }
            // Outside the try, so button states are recomputed even when notification fails.
            EnableUpDownButtons();

            }

        /// <summary>
        /// Marks the host form as changed, but only when the user has at least Normal permission
        /// and the mode is not Unchanged. On RateBase this enables the OK button by control name,
        /// so renaming ocgRateBase or NordabexOKBtn breaks it.
        /// </summary>
        private void EnableButton()
            {
            Form frmRate = this.FindForm();
            if (frmRate is RateBase)
                {
                RateBase frmRateType = frmRate as RateBase;
                // Requires at least Modify permission and a mode other than View; otherwise the
                // host is left unmarked.
                if ((frmRateType.PermissionID < (int)AccessPermission.Modify) || (intFormMode == (int)NORDABEX.UMS.FWK.UI.FormMode.View))
                    return;
                frmRateType.blnTextChanged = true;
                // A missing control on this path throws, and nothing here catches it.
                frmRateType.Controls["ocgRateBase"].Controls["NordabexOKBtn"].Enabled = true;
                return;
                }

            // Reached only for hosts that are not RateBase, because that branch returns first.
            if (frmRate is NordabexBaseForm)
                {
                if ((frmRate as NordabexBaseForm).PermissionID < (int)AccessPermission.Modify || (intFormMode == (int)NORDABEX.UMS.FWK.UI.FormMode.View))
                    {
                    return;
                    }
                this.NotifyStateChange();

                }
            }

        #endregion

        /// <summary>
        /// Deletes selected factor from the grid.
        /// </summary>
        private void tbgAddEditDeleteFactor_DeleteClicked()
            {
            int intCurrentRow = 0;
            // Same schema as the bound table so that ItemArray copies fit.
            if (dtbDeleteUsageFactor == null)
                {
                this.dtbDeleteUsageFactor = dtbUsageFactor.Clone();
                }
            string strMessage = "";
            strMessage = Globalization.GetMessage(ClientExceptionName.EMC0080);
            if (MessageBox.Show(this, strMessage, ResourceHolder.GetDeleteTitles(tbgAddEditDeleteFactor.DeleteTitleID.ToString()), MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                {
                // The grid index is used as a table index, valid because sorting is off.
                intCurrentRow = grdUsageFactors.CurrentRowIndex;
                int intUsageFactorID = Convert.ToInt32(dtbUsageFactor.Rows[intCurrentRow]["UsageFactorID"]);
                // The row is found again by UsageFactorID; only the first match is acted on.
                DataRow[] drwTempUsageFactor = dtbUsageFactor.Select("UsageFactorID=" + intUsageFactorID);
                // Marked before copying, so the copy in the deleted-rows table carries IsDelete =
                // 1 and order 0.
                drwTempUsageFactor[0]["IsDelete"] = 1;
                drwTempUsageFactor[0]["FactorOrder"] = 0;
                dtbDeleteUsageFactor.Rows.Add(drwTempUsageFactor[0].ItemArray);
                dtbDeleteUsageFactor.AcceptChanges();
                // Delete followed by AcceptChanges removes the row from the table entirely,
                // leaving only the copy.
                drwTempUsageFactor[0].Delete();
                dtbUsageFactor.AcceptChanges();
                int intCount = 1;
                // Remaining rows are renumbered in their current order; rows at 0 keep 0. For
                // example, orders 1, 2, 4 left after a delete become 1, 2, 3.
                DataRow[] drwSortedUsageFactor = dtbUsageFactor.Select("1=1", "FactorOrder ASC");
                for (int i = 0; i < drwSortedUsageFactor.Length; i++)
                    {
                    if (Convert.ToInt32(drwSortedUsageFactor[i]["FactorOrder"]) != 0)
                        {
                        drwSortedUsageFactor[i]["FactorOrder"] = intCount;
                        intCount = intCount + 1;
                        }
                    }

                dtbUsageFactor.AcceptChanges();
                EnableButton();
                // Rebinds, reselects a row and resets button states after the removal.
                PopulateFactorData();
                }

            }

        /// <summary>
        /// Adds factor to grid.
        /// </summary>
        private void tbgAddEditDeleteFactor_AddClicked()
            {
            try
                {
                using (SetupUsageFactor frmSetupUsageFactor = new SetupUsageFactor())
                    {
                    // This page switches to Edit mode before the dialog opens in Add mode.
                    this.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit;
                    frmSetupUsageFactor.RateID = objRateFactor.RateID;
                    // The dialog gets the bound table itself; whatever it adds there is committed
                    // by AcceptChanges below.
                    frmSetupUsageFactor.DataSource = dtbUsageFactor;
                    frmSetupUsageFactor.FormID = (int)UMSActivity.SetupUsageFactor;
                    frmSetupUsageFactor.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                    frmSetupUsageFactor.ShowDialog(this);
                    // Runs whether the dialog was confirmed or cancelled.
                    this.EnableButton();
                    dtbUsageFactor.AcceptChanges();
                    // The grid is reachable by Tab only when it has rows.
                    grdUsageFactors.TabStop = dtbUsageFactor.Rows.Count > 0;
                    SetSelectedGridRow();
                    }
                }
            catch (FacadeException Exp)
                {
                MessageBox.Show(this, Exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            catch (Exception Exp)
                {
                MessageBox.Show(this, CustomMessage.Get(Exp, ErrorType.Technical), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        [Category("Behavior")]
        public bool WillNotifyStateChange
            {
            set
                {
                blnWillNotifyStateChange = value;
                }
            get
                {
                return blnWillNotifyStateChange;
                }
            }

        /// <summary>
        /// Only the group box is resized; InitializeComponent sets no anchors on its child
        /// controls.
        /// </summary>
        public Size UsageFactorSize
            {
            set
                {
                grpUsageFactors.Size = value;
                }
            get
                {
                return grpUsageFactors.Size;
                }
            }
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Wires the move-button clicks, the grid's focus and cell-change events, and the Add and
        /// Delete events; no Edit handler is attached.
        /// </summary>
        private void InitializeComponent()
            {

            components = new System.ComponentModel.Container();
            grpUsageFactors = new NordabexGroupBox();
            this.grdUsageFactors = new NordabexDataGrid();
            this.btnMoveFactorUp = new ImageButton();
            this.btnMoveFactorDown = new ImageButton();
            this.tbgAddEditDeleteFactor = new NordabexTriBtnGrp();
            this.btnMoveFactorUp.Click += new System.EventHandler(this.btnMoveFactorUp_Click);
            this.btnMoveFactorDown.Click += new System.EventHandler(this.btnMoveFactorDown_Click);
            ((System.ComponentModel.ISupportInitialize)(this.grdUsageFactors)).BeginInit();
            this.Controls.Add(this.grpUsageFactors);

            this.grpUsageFactors.SuspendLayout();
            this.grpUsageFactors.Controls.Add(this.grdUsageFactors);
            this.grpUsageFactors.Controls.Add(this.btnMoveFactorUp);
            this.grpUsageFactors.Controls.Add(this.btnMoveFactorDown);
            this.grpUsageFactors.Controls.Add(this.tbgAddEditDeleteFactor);

            this.grpUsageFactors.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUsageFactors.Location = new System.Drawing.Point(10, 20);
            this.grpUsageFactors.Name = "grpUsageFactors";
            this.grpUsageFactors.Size = new System.Drawing.Size(489, 229);
            this.grpUsageFactors.TabIndex = 0;
            this.grpUsageFactors.TabStop = false;
            this.grpUsageFactors.Tag = "grpUsageFactors";
            this.grpUsageFactors.Text = "Usage Factors";
            this.grdUsageFactors.CaptionVisible = false;
            this.grdUsageFactors.DataMember = "";
            this.grdUsageFactors.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdUsageFactors.Location = new System.Drawing.Point(10, 20);
            this.grdUsageFactors.Name = "grdUsageFactors";
            this.grdUsageFactors.ReadOnly = true;
            this.grdUsageFactors.RowHeadersVisible = false;
            this.grdUsageFactors.FlatMode = false;
            this.grdUsageFactors.Size = new System.Drawing.Size(425, 166);
            this.grdUsageFactors.GotFocus += new System.EventHandler(this.grdUsageFactors_GotFocus);
            this.grdUsageFactors.CurrentCellChanged += new System.EventHandler(this.grdUsageFactors_CurrentCellChanged);
            this.grdUsageFactors.TabIndex = 10;
            this.grdUsageFactors.Tag = "grdUsageFactors";

            this.btnMoveFactorUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.up_32;
            this.btnMoveFactorUp.Location = new System.Drawing.Point(440, 66);
            this.btnMoveFactorUp.Name = "btnMoveFactorUp";
            this.btnMoveFactorUp.Size = new System.Drawing.Size(32, 32);
            this.btnMoveFactorUp.TabIndex = 20;
            this.btnMoveFactorUp.Tag = "btnMoveUp";

            this.btnMoveFactorDown.Image = global::NORDABEX.UMS.Client.Properties.Resources.down_32;
            this.btnMoveFactorDown.Location = new System.Drawing.Point(440, 108);
            this.btnMoveFactorDown.Name = "btnMoveFactorDown";
            this.btnMoveFactorDown.Size = new System.Drawing.Size(32, 32);
            this.btnMoveFactorDown.TabIndex = 30;
            this.btnMoveFactorDown.Tag = "btnMoveDown";

            this.tbgAddEditDeleteFactor.AddBtnCausesValidation = true;
            this.tbgAddEditDeleteFactor.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDeleteFactor.AddBtnEnabled = true;
            this.tbgAddEditDeleteFactor.AddBtnText = "Add...";
            this.tbgAddEditDeleteFactor.DeleteBtnCausesValidation = true;
            this.tbgAddEditDeleteFactor.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDeleteFactor.DeleteBtnEnabled = true;
            this.tbgAddEditDeleteFactor.DeleteBtnText = "Delete";
            this.tbgAddEditDeleteFactor.DeleteTitleID = 107;
            this.tbgAddEditDeleteFactor.DialogMessage = false;
            this.tbgAddEditDeleteFactor.EditBtnCausesValidation = true;
            this.tbgAddEditDeleteFactor.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDeleteFactor.EditBtnEnabled = true;
            this.tbgAddEditDeleteFactor.EditBtnText = "Edit...";
            this.tbgAddEditDeleteFactor.IsAddPermissionApplicable = true;
            this.tbgAddEditDeleteFactor.IsDeletePermissionApplicable = true;
            this.tbgAddEditDeleteFactor.IsEditPermissionApplicable = true;
            this.tbgAddEditDeleteFactor.Location = new System.Drawing.Point(195, 196);
            this.tbgAddEditDeleteFactor.Name = "tbgAddEditDeleteFactor";
            this.tbgAddEditDeleteFactor.PrimaryKey = null;
            this.tbgAddEditDeleteFactor.Size = new System.Drawing.Size(235, 23);
            this.tbgAddEditDeleteFactor.TabIndex = 40;
            this.tbgAddEditDeleteFactor.TableName = null;
            this.tbgAddEditDeleteFactor.Tag = "tbgAddEditDelete";
            this.tbgAddEditDeleteFactor.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbgAddEditDeleteFactor_DeleteClicked);
            this.tbgAddEditDeleteFactor.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.tbgAddEditDeleteFactor_AddClicked);            

            this.grdUsageFactors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdUsageFactors)).EndInit();
            this.grdUsageFactors.ResumeLayout(false);
            this.grpUsageFactors.ResumeLayout(false);
            }
        #endregion

        }
    }
