/*
 * A dialog for changing the service status, the service-on date and the bill status on many rows
 * of a caller-supplied table at once, then handing the edited table back. The caller sets
 * GridSource, and LimitOptions for printing, before PreLoadData runs. PreLoadData fetches three
 * lookup tables through remote IProcessUtils calls, binds them to the two combos and the grid, and
 * shows the caller's table in the grid. Apply, Select All and Deselect All work by removing a
 * column and adding it back with a new DefaultValue, which gives every row that value. Update
 * stamps the current user into every row and closes with DialogResult.OK, so the caller reads the
 * results back from GridSource.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Forms.Customer;

namespace NORDABEX.UMS.Client.Forms.Process
{
    public class MassChangeOfServiceDetails : NordabexBaseSetupForm
    {
        /// <summary>
        /// Set by dtbUtility_ColumnChanged and read by dtbUtility_RowChanged. It is false while the
        /// last edited cell was in grid column 0, the Selected checkbox, so ticking rows alone does
        /// not enable Update.
        /// </summary>
        private bool blnEnableUpdate = true;
        private int intServiceID;
        /// <summary>
        /// The caller's table behind the grid. It is edited in place and returned through
        /// GridSource. It must hold the Selected, IsActive, DateServiceOn, BillStatusID and
        /// UserAltered columns, because the handlers below remove them by name, and removing a
        /// missing column throws.
        /// </summary>
        private DataTable dtbUtility;
        private DataTable dtbBillStatus;
        /// <summary>
        /// Lookup for the Apply-options service status combo. It is a different list from
        /// dtbServiceStatusGrd, which feeds the grid's own status column.
        /// </summary>
        private DataTable dtbServiceStatus;
        private DataTable dtbServiceStatusGrd;
        private DataSet dstLimitOptions;
        /// <summary>
        /// Makes the work in AfterActivation run only on the first activation.
        /// </summary>
        private bool blnInitialActionPerformed;

        private System.ComponentModel.IContainer components;
        private NordabexGroupBox grpApplyOptions;
        private NordabexCheckBox chkOnDate;
        private NordabexLblComboGrp lcgServiceStatus;
        private NordabexDatePicker dtpOnDate;
        private NordabexButtonBase btnApply;
        private NordabexLblComboGrp lcgBillStatus;
        private NordabexGroupBox grpServiceDetails;
        private NordabexButtonBase btnUpdate;
        private NordabexButtonBase btnPrint;
        private NordabexDataGridBaseEx grdServiceDetails;
        private NordabexButtonBase btnSelectAll;
        private NordabexButtonBase btnDeSelectAll;

        public MassChangeOfServiceDetails()
        {
            InitializeComponent();
        }

        public int ServiceID
        {
            get
            {
                return intServiceID;
            }
            set
            {
                intServiceID = value;
            }
        }

        public DataTable GridSource
        {
            get
            {
                return dtbUtility;
            }
            set
            {
                dtbUtility = value;
            }
        }

        public DataSet LimitOptions
        {
            get
            {
                return dstLimitOptions;
            }
            set
            {
                dstLimitOptions = value;
            }
        }
        
        /// <summary>
        /// The lookups must be loaded before ApplyGridStyle runs, because the grid's two combo
        /// columns bind to the DefaultView of dtbServiceStatusGrd and dtbBillStatus. Also needs
        /// GridSource to be set already, since it reads dtbUtility.
        /// </summary>
        public override bool PreLoadData()
        {
            dtbServiceStatus = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils =>
            {
                 return objProcessUtils.ListAllServiceStatusForMassChange();
            });

            dtbBillStatus = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils =>
            {
                return objProcessUtils.ListBillStatusForMassChange();
            });

            dtbServiceStatusGrd = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils =>
            {
                return objProcessUtils.ListServiceStatusForMassChange();
            });

            lcgServiceStatus.Bind(dtbServiceStatus, "const_name", "const_val");
            // The bill status combo gets its own copy, while the original table's DefaultView
            // feeds the grid's bill status column.
            lcgBillStatus.Bind(dtbBillStatus.Copy(), "BillStatus", "BillStatusID");

            ApplyGridStyle();
            // Stops the grid from offering a blank new row, so the user can only edit the rows the
            // caller supplied.
            dtbUtility.DefaultView.AllowNew = false;
            grdServiceDetails.DataSource = dtbUtility;

            return true;
        }

        /// <summary>
        /// ColumnChanged and RowChanged together decide when Update becomes enabled after a manual
        /// edit in the grid.
        /// </summary>
        public override void FormLoad()
        {
            dtbUtility.RowChanged += new DataRowChangeEventHandler(dtbUtility_RowChanged);
            dtbUtility.ColumnChanged += new DataColumnChangeEventHandler(dtbUtility_ColumnChanged);
            grdServiceDetails.CurrentCellChanged += new EventHandler(grdServiceDetails_CurrentCellChanged);
        }

        /// <summary>
        /// The date picker starts disabled to match the unchecked On date box. Later activations
        /// leave it as chkOnDate_CheckedChanged set it.
        /// </summary>
        protected override void AfterActivation()
        {
            if (!blnInitialActionPerformed)
            {
                dtpOnDate.Enabled = false;
                blnInitialActionPerformed = true;
            }
        }

        /// <summary>
        /// The style is matched to the table through MappingName = TableName. The Contains guard
        /// keeps a second call from adding a duplicate style.
        /// </summary>
        private void ApplyGridStyle()
        {
            if (!grdServiceDetails.TableStyles.Contains(dtbUtility.TableName))
            {
                DataGridTableStyle dstUtilityList = new DataGridTableStyle();
                dstUtilityList.RowHeadersVisible = false;

                dstUtilityList.MappingName = dtbUtility.TableName;
                dstUtilityList.ReadOnly = false;

                // Kept as the first column style, which dtbUtility_ColumnChanged assumes when it
                // treats column number 0 as the selection checkbox.
                DataGridCheckBoxColumn colSelected = new DataGridCheckBoxColumn();
                colSelected.MappingName = "Selected";
                colSelected.HeaderText = "";
                colSelected.Width = 80;
                colSelected.ReadOnly = false;
                dstUtilityList.GridColumnStyles.Add(colSelected);

                DataGridStringColumn colAcctnum = new DataGridStringColumn();
                colAcctnum.MappingName = "AccountNo";
                colAcctnum.HeaderText = "";
                colAcctnum.Width = 90;
                colAcctnum.ReadOnly = true;
                dstUtilityList.GridColumnStyles.Add(colAcctnum);
 
                DataGridStringColumn colLocationnum = new DataGridStringColumn();
                colLocationnum.MappingName = "LocationNo";
                colLocationnum.HeaderText = "";
                colLocationnum.Width = 90;
                colLocationnum.ReadOnly = true;
                dstUtilityList.GridColumnStyles.Add(colLocationnum);

                DataGridStringColumn colCustomerName = new DataGridStringColumn();
                colCustomerName.MappingName = "CustomerName";
                colCustomerName.HeaderText = "";
                colCustomerName.Width = 100;
                colCustomerName.ReadOnly = true;
                dstUtilityList.GridColumnStyles.Add(colCustomerName);

                // Stores const_val in IsActive but shows const_name, drawn from the grid's own
                // service status lookup.
                DataGridComboBoxColumn colServiceStatus = new DataGridComboBoxColumn();
                colServiceStatus.MappingName = "IsActive";
                colServiceStatus.DataSource = dtbServiceStatusGrd.DefaultView;
                colServiceStatus.ValueMember = "const_val";
                colServiceStatus.DisplayMember = "const_name";
                colServiceStatus.HeaderText = "";
                colServiceStatus.Width = 100;
                colServiceStatus.ReadOnly = false;
                dstUtilityList.GridColumnStyles.Add(colServiceStatus);

                DataGridDateTimeColumn colDateCompleted = new DataGridDateTimeColumn();
                colDateCompleted.MappingName = "DateServiceOn";
                colDateCompleted.NullText = "";
                colDateCompleted.HeaderText = "";
                colDateCompleted.Width = 100;
                colDateCompleted.ReadOnly = false;
                dstUtilityList.GridColumnStyles.Add(colDateCompleted);

                DataGridComboBoxColumn colBillStatus = new DataGridComboBoxColumn();
                colBillStatus.MappingName = "BillStatusID";
                colBillStatus.DataSource = dtbBillStatus.DefaultView;
                colBillStatus.ValueMember = "BillStatusID";
                colBillStatus.DisplayMember = "BillStatus";
                colBillStatus.HeaderText = "Bill Status";
                colBillStatus.Width = 84;
                colBillStatus.ReadOnly = false;
                dstUtilityList.GridColumnStyles.Add(colBillStatus);

                grdServiceDetails.TableStyles.Add(dstUtilityList);

            }
        }

        /// <summary>
        /// Fires when the Deselect All button is clicked.
        /// Clears the selection of every row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeSelectAll_Click(object sender, System.EventArgs e)
        {
            // Adding a column that has a DefaultValue fills that value into every existing row.
            // Replacing Selected this way clears all rows in one step.
            DataColumn colHeaderSelected = new DataColumn("Selected", typeof(System.Boolean));
            colHeaderSelected.DefaultValue = false;

            dtbUtility.Columns.Remove("Selected");
            dtbUtility.Columns.Add(colHeaderSelected);
        }

        /// <summary>
        /// Fires when the Select All button is clicked.
        /// Selects every row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            // Same column-replacement trick as Deselect All, with true as the default, so every
            // row becomes selected.
            DataColumn colHeaderSelected = new DataColumn("Selected", typeof(System.Boolean));
            colHeaderSelected.DefaultValue = true;

            dtbUtility.Columns.Remove("Selected");
            dtbUtility.Columns.Add(colHeaderSelected);
        }

        /// <summary>
        /// Fires when the Update button is clicked.
        /// Gets the list of selected services, 
        /// confirms to update then closes after the user confirms.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            // Picks the rows whose Selected flag is set. Update needs at least one such row before
            // it goes on.
            DataRow[] drwSel = dtbUtility.Select("Selected = 1");

            if ((drwSel == null) || (drwSel.Length == 0))
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.cexNotInSelection), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string strMsg = Globalization.GetMessage(ClientExceptionName.cexMassDetailsConfirmation);
            DialogResult dlgResultMsg = MessageBox.Show(this, strMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

            if (dlgResultMsg == DialogResult.Yes)
            {
                // Replacing UserAltered stamps NORDABEXInit.UserIDNo into every row, selected or
                // not.
                DataColumn colUserID = new DataColumn("UserAltered", typeof(System.Int32));
                colUserID.DefaultValue = NORDABEXInit.UserIDNo;

                dtbUtility.Columns.Remove("UserAltered");
                dtbUtility.Columns.Add(colUserID);
                // Resets every row's RowState to Unchanged before the dialog returns OK.
                dtbUtility.AcceptChanges();

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Sends only the selected rows to a report preview, together with the caller's
        /// LimitOptions.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            DataSet dstSource = new DataSet();
            DataRow[] drwSelected;
            
            drwSelected = dtbUtility.Select("Selected = 1");

            if (drwSelected == null || drwSelected.Length == 0)
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.cexMassChangeOfServiceGrid), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (drwSelected.Length > 0)
            {
                // Clone copies only the schema. ImportRow then adds each selected row's values, so
                // the report table holds only the ticked rows.
                DataTable dtbReport = dtbUtility.Clone();

                foreach (DataRow drSelected in drwSelected)
                {
                    dtbReport.ImportRow(drSelected);
                }

                dstSource.Tables.Add(dtbReport.Copy());
            }

            using (UMSDashboardPrintReport rptMCOS = new UMSDashboardPrintReport())
            {
                rptMCOS.TypeOfPrint = ControlPanelPrintType.cpptPreview;
                rptMCOS.CurrentReportID = 136;
                rptMCOS.ReportQueryID = 0;
                rptMCOS.LimitOptions = LimitOptions;
                rptMCOS.ReportData = dstSource;
                rptMCOS.ShowDialog(this);
            }
        }

        /// <summary>
        /// Each of the three options is applied on its own and to every row, not just the selected
        /// ones. For example, choosing a status with value 2 and leaving the date unchecked and the
        /// bill status blank sets IsActive to 2 on all rows and leaves their dates and bill
        /// statuses as they were.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // An empty string means no service status was chosen in the combo.
            if (lcgServiceStatus.ComboBoxSelectedValue.ToString() != "")
            {
                DataColumn colHdrIsActive = new DataColumn("IsActive", typeof(System.Int32));
                colHdrIsActive.DefaultValue = Convert.ToInt32(lcgServiceStatus.ComboBoxSelectedValue);

                dtbUtility.Columns.Remove("IsActive");
                dtbUtility.Columns.Add(colHdrIsActive);
            }

            if (chkOnDate.Checked == true)
            {
                DataColumn colHdrDateSvc = new DataColumn("DateServiceOn", typeof(System.DateTime));
                // Date drops the time of day, so every row gets midnight of the chosen day.
                colHdrDateSvc.DefaultValue = dtpOnDate.Value.Date;

                dtbUtility.Columns.Remove("DateServiceOn");
                dtbUtility.Columns.Add(colHdrDateSvc);
            }

            // Both "-1" and an empty string count as no bill status chosen.
            if ((lcgBillStatus.ComboBoxSelectedValue.ToString() != "-1") && (lcgBillStatus.ComboBoxSelectedValue.ToString() != ""))
            {
                DataColumn colBillStatus = new DataColumn("BillStatusID", typeof(System.Int32));
                colBillStatus.DefaultValue = Convert.ToInt32(lcgBillStatus.ComboBoxSelectedValue);

                dtbUtility.Columns.Remove("BillStatusID");
                dtbUtility.Columns.Add(colBillStatus);
            }
            
            // The column swaps above are not row edits, so Update is enabled directly here.
            btnUpdate.Enabled = true;
        }

        /// <summary>
        /// Apply is disabled only when all three options are unset. For example, a blank status, an
        /// unchecked date box and a bill status of "-1" disable it; choosing any one of them
        /// enables it.
        /// </summary>
        private void SetApplyButtonState()
        {
            if ((lcgServiceStatus.ComboBoxSelectedValue.ToString() == "") && (chkOnDate.Checked == false))
            {
                if (lcgBillStatus.ComboBoxSelectedValue == null || (lcgBillStatus.ComboBoxSelectedValue.ToString() == "-1") || 
                    (lcgBillStatus.ComboBoxSelectedValue.ToString() == ""))
                {
                    btnApply.Enabled = false;
                    return;
                }
            }

            btnApply.Enabled = true;
        }

        private void lcgBillStatus_ComboBoxSelectedIndexChanged()
        {
            SetApplyButtonState();
        }

        /// <summary>
        /// The date picker is usable only while its checkbox is ticked. The Apply state is then
        /// re-checked, because the checkbox counts as one of the three options.
        /// </summary>
        private void chkOnDate_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkOnDate.Checked)
            {
                dtpOnDate.Enabled = true;
            }
            else
            {
                dtpOnDate.Enabled = false;
            }

            SetApplyButtonState();
        }

        private void lcgServiceStatus_ComboBoxSelectedIndexChanged()
        {
            SetApplyButtonState();
        }

        /// <summary>
        /// Fires after a row's edit is committed, after ColumnChanged has already set
        /// blnEnableUpdate for that edit.
        /// </summary>
        private void dtbUtility_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (blnEnableUpdate)
                btnUpdate.Enabled = true;
        }

        /// <summary>
        /// Uses the grid's current cell to tell which column the user edited. A tick in the
        /// Selected column turns the flag off, and any other column turns it back on. The flag
        /// keeps its value until the next column change.
        /// </summary>
        private void dtbUtility_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (grdServiceDetails.CurrentCell.ColumnNumber == 0)
                blnEnableUpdate = false;
            else
                blnEnableUpdate = true;
        }

        private void grdServiceDetails_CurrentCellChanged(object sender, EventArgs e)
        {
            grdServiceDetails.Commit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Apply and Update start disabled. SetApplyButtonState, btnApply_Click and
        /// dtbUtility_RowChanged are what enable them later.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpApplyOptions = new NordabexGroupBox(this.components);
            this.btnApply = new NordabexButtonBase();
            this.lcgBillStatus = new NordabexLblComboGrp();
            this.dtpOnDate = new NordabexDatePicker(this.components);
            this.chkOnDate = new NordabexCheckBox(this.components);
            this.lcgServiceStatus = new NordabexLblComboGrp();
            this.grpServiceDetails = new NordabexGroupBox(this.components);
            this.btnDeSelectAll = new NordabexButtonBase();
            this.btnUpdate = new NordabexButtonBase();
            this.btnPrint = new NordabexButtonBase();
            this.grdServiceDetails = new NordabexDataGridBaseEx(this.components);
            this.btnSelectAll = new NordabexButtonBase();
            this.grpApplyOptions.SuspendLayout();
            this.grpServiceDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdServiceDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(605, 427);
            this.btnClose.TabIndex = 130;
            // 
            // grpApplyOptions
            // 
            this.grpApplyOptions.Controls.Add(this.btnApply);
            this.grpApplyOptions.Controls.Add(this.lcgBillStatus);
            this.grpApplyOptions.Controls.Add(this.dtpOnDate);
            this.grpApplyOptions.Controls.Add(this.chkOnDate);
            this.grpApplyOptions.Controls.Add(this.lcgServiceStatus);
            this.grpApplyOptions.FlatStyle = FlatStyle.System;
            this.grpApplyOptions.Location = new System.Drawing.Point(10, 10);
            this.grpApplyOptions.Name = "grpApplyOptions";
            this.grpApplyOptions.Size = new System.Drawing.Size(670, 67);
            this.grpApplyOptions.TabIndex = 10;
            this.grpApplyOptions.TabStop = false;
            this.grpApplyOptions.Tag = "grpApplyOptions";
            this.grpApplyOptions.Text = "Apply options";
            // 
            // btnApply
            // 
            this.btnApply.DialogResult = DialogResult.None;
            this.btnApply.Image = null;
            this.btnApply.Location = new System.Drawing.Point(585, 34);
            this.btnApply.Name = "btnApply";
            this.btnApply.SelectNextWhenDisabled = true;
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 60;
            this.btnApply.Tag = "btnApply";
            this.btnApply.Text = "&Apply";
            this.btnApply.Enabled = false;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // lcgBillStatus
            // 
            this.lcgBillStatus.AddBlankRow = true;
            this.lcgBillStatus.ComboBoxCausesValidation = true;
            this.lcgBillStatus.ComboBoxDataSource = null;
            this.lcgBillStatus.ComboBoxDescriptionMember = "";
            this.lcgBillStatus.ComboBoxDisplayMember = "";
            this.lcgBillStatus.ComboBoxEnabled = true;
            this.lcgBillStatus.ComboBoxItemHeight = 13;
            this.lcgBillStatus.ComboBoxMaxDropDownItems = 8;
            this.lcgBillStatus.ComboBoxMaxLength = 0;
            this.lcgBillStatus.ComboBoxSelectedIndex = -1;
            this.lcgBillStatus.ComboBoxSelectedItem = null;
            this.lcgBillStatus.ComboBoxSelectedText = "";
            this.lcgBillStatus.ComboBoxSelectedValue = null;
            this.lcgBillStatus.ComboBoxShowDescription = false;
            this.lcgBillStatus.ComboBoxSorted = false;
            this.lcgBillStatus.ComboBoxTabIndex = 2;
            this.lcgBillStatus.ComboBoxText = "";
            this.lcgBillStatus.ComboBoxValueMember = "";
            this.lcgBillStatus.ComboBoxWidth = 150;
            this.lcgBillStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgBillStatus.IsMandatory = false;
            this.lcgBillStatus.IsRequired = false;
            this.lcgBillStatus.LabelAlign = NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgBillStatus.LabelTabIndex = 0;
            this.lcgBillStatus.LabelText = "Bill status:";
            this.lcgBillStatus.LabelWidth = 54;
            this.lcgBillStatus.Location = new System.Drawing.Point(330, 20);
            this.lcgBillStatus.Name = "lcgBillStatus";
            this.lcgBillStatus.Size = new System.Drawing.Size(150, 37);
            this.lcgBillStatus.TabIndex = 50;
            this.lcgBillStatus.Tag = "lcgBillStatus";
            this.lcgBillStatus.ViewEnabled = false;
            this.lcgBillStatus.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgBillStatus_ComboBoxSelectedIndexChanged);
            // 
            // dtpOnDate
            // 
            this.dtpOnDate.CompareWith = null;
            this.dtpOnDate.CustomFormat = "";
            this.dtpOnDate.Format = DateTimePickerFormat.Short;
            this.dtpOnDate.IsMandatory = false;
            this.dtpOnDate.IsValid = true;
            this.dtpOnDate.Location = new System.Drawing.Point(170, 37);
            this.dtpOnDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpOnDate.MessageKey = null;
            this.dtpOnDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpOnDate.Name = "dtpOnDate";
            this.dtpOnDate.Operator = ValidationCompareOperator.Equal;
            this.dtpOnDate.Size = new System.Drawing.Size(150, 20);
            this.dtpOnDate.TabIndex = 40;
            this.dtpOnDate.ValueToCompare = null;
            this.dtpOnDate.Value = System.DateTime.Today;
            // 
            // chkOnDate
            // 
            this.chkOnDate.AutoSize = true;
            this.chkOnDate.FlatStyle = FlatStyle.System;
            this.chkOnDate.Location = new System.Drawing.Point(170, 18);
            this.chkOnDate.Name = "chkOnDate";
            this.chkOnDate.Size = new System.Drawing.Size(73, 18);
            this.chkOnDate.TabIndex = 30;
            this.chkOnDate.Tag = "lblOnDate";
            this.chkOnDate.Text = "On date:";
            this.chkOnDate.UseVisualStyleBackColor = true;
            this.chkOnDate.CheckedChanged += new EventHandler(this.chkOnDate_CheckedChanged);
            // 
            // lcgServiceStatus
            // 
            this.lcgServiceStatus.AddBlankRow = true;
            this.lcgServiceStatus.ComboBoxCausesValidation = true;
            this.lcgServiceStatus.ComboBoxDataSource = null;
            this.lcgServiceStatus.ComboBoxDescriptionMember = "";
            this.lcgServiceStatus.ComboBoxDisplayMember = "";
            this.lcgServiceStatus.ComboBoxEnabled = true;
            this.lcgServiceStatus.ComboBoxItemHeight = 13;
            this.lcgServiceStatus.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceStatus.ComboBoxMaxLength = 0;
            this.lcgServiceStatus.ComboBoxSelectedIndex = -1;
            this.lcgServiceStatus.ComboBoxSelectedItem = null;
            this.lcgServiceStatus.ComboBoxSelectedText = "";
            this.lcgServiceStatus.ComboBoxSelectedValue = null;
            this.lcgServiceStatus.ComboBoxShowDescription = false;
            this.lcgServiceStatus.ComboBoxSorted = false;
            this.lcgServiceStatus.ComboBoxTabIndex = 2;
            this.lcgServiceStatus.ComboBoxText = "";
            this.lcgServiceStatus.ComboBoxValueMember = "";
            this.lcgServiceStatus.ComboBoxWidth = 150;
            this.lcgServiceStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgServiceStatus.IsMandatory = false;
            this.lcgServiceStatus.IsRequired = false;
            this.lcgServiceStatus.LabelAlign = NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgServiceStatus.LabelTabIndex = 0;
            this.lcgServiceStatus.LabelText = "Service status:";
            this.lcgServiceStatus.LabelWidth = 77;
            this.lcgServiceStatus.Location = new System.Drawing.Point(10, 20);
            this.lcgServiceStatus.Name = "lcgServiceStatus";
            this.lcgServiceStatus.Size = new System.Drawing.Size(150, 37);
            this.lcgServiceStatus.TabIndex = 20;
            this.lcgServiceStatus.Tag = "lcgServiceStatus";
            this.lcgServiceStatus.ViewEnabled = false;
            this.lcgServiceStatus.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgServiceStatus_ComboBoxSelectedIndexChanged);
            // 
            // grpServiceDetails
            // 
            this.grpServiceDetails.Controls.Add(this.btnDeSelectAll);
            this.grpServiceDetails.Controls.Add(this.btnUpdate);
            this.grpServiceDetails.Controls.Add(this.btnPrint);
            this.grpServiceDetails.Controls.Add(this.grdServiceDetails);
            this.grpServiceDetails.Controls.Add(this.btnSelectAll);
            this.grpServiceDetails.FlatStyle = FlatStyle.System;
            this.grpServiceDetails.Location = new System.Drawing.Point(10, 87);
            this.grpServiceDetails.Name = "grpServiceDetails";
            this.grpServiceDetails.Size = new System.Drawing.Size(670, 330);
            this.grpServiceDetails.TabIndex = 70;
            this.grpServiceDetails.TabStop = false;
            this.grpServiceDetails.Tag = "grpServiceDetails";
            this.grpServiceDetails.Text = "Service details";
            // 
            // btnDeSelectAll
            // 
            this.btnDeSelectAll.DialogResult = DialogResult.None;
            this.btnDeSelectAll.Image = null;
            this.btnDeSelectAll.Location = new System.Drawing.Point(95, 20);
            this.btnDeSelectAll.Name = "btnDeSelectAll";
            this.btnDeSelectAll.SelectNextWhenDisabled = true;
            this.btnDeSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeSelectAll.TabIndex = 90;
            this.btnDeSelectAll.Tag = "btnDeselectAll";
            this.btnDeSelectAll.Text = "&Deselect All";
            this.btnDeSelectAll.Click += new EventHandler(this.btnDeSelectAll_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.DialogResult = DialogResult.None;
            this.btnUpdate.Image = null;
            this.btnUpdate.Location = new System.Drawing.Point(585, 297);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.SelectNextWhenDisabled = true;
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 120;
            this.btnUpdate.Tag = "btnUpdate";
            this.btnUpdate.Text = "&Update...";
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = DialogResult.None;
            this.btnPrint.Image = null;
            this.btnPrint.Location = new System.Drawing.Point(500, 297);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.SelectNextWhenDisabled = true;
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 110;
            this.btnPrint.Tag = "btnPrint";
            this.btnPrint.Text = "&Print";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // grdServiceDetails
            // 
            this.grdServiceDetails.CaptionVisible = false;
            this.grdServiceDetails.DataMember = "";
            this.grdServiceDetails.EnableMultipleSelection = true;
            this.grdServiceDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdServiceDetails.HeaderKey = null;
            this.grdServiceDetails.IsColumnResized = false;
            this.grdServiceDetails.Location = new System.Drawing.Point(10, 53);
            this.grdServiceDetails.Name = "grdServiceDetails";
            this.grdServiceDetails.Position = -1;
            this.grdServiceDetails.PrimaryKey = null;
            this.grdServiceDetails.ReadOnly = false;
            this.grdServiceDetails.RowHeadersVisible = false;
            this.grdServiceDetails.Size = new System.Drawing.Size(650, 234);
            this.grdServiceDetails.TabIndex = 100;
            this.grdServiceDetails.WillNotifyStateChange = false;
            this.grdServiceDetails.SelectionMode = GridSelectionMode.Row;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.DialogResult = DialogResult.None;
            this.btnSelectAll.Image = null;
            this.btnSelectAll.Location = new System.Drawing.Point(10, 20);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.SelectNextWhenDisabled = true;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 80;
            this.btnSelectAll.Tag = "btnSelectAll";
            this.btnSelectAll.Text = "&Select All";
            this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
            // 
            // MassChangeOfServiceDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 458);
            this.Controls.Add(this.grpApplyOptions);
            this.Controls.Add(this.grpServiceDetails);
            this.Name = "MassChangeOfServiceDetails";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Mass Change of Service Status";
            this.Controls.SetChildIndex(this.grpServiceDetails, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpApplyOptions, 0);
            this.grpApplyOptions.ResumeLayout(false);
            this.grpApplyOptions.PerformLayout();
            this.grpServiceDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdServiceDetails)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
