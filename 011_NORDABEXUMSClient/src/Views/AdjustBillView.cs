/*
 * Hosts a bill-adjustment screen: a read-only charge header bound straight to DataContext, and an
 * editable readings grid fed through bndSource and then bndReadings, which takes that source's
 * "Details" member. Initialize must run first, since it builds the grid columns and creates the
 * controller that IsValidData and Save call into. MasterID has to be set before Initialize,
 * because its value is handed to the controller's constructor. Each change of DataContext repoints
 * bndSource, rebuilds the header bindings and reformats the read cells row by row.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Billing;
using NORDABEX.UMS.Client.Views.Common;
using NORDABEX.UMS.FWK.UI.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using System.ComponentModel;
using NORDABEX.UMS.FWK;

namespace NORDABEX.UMS.Client.Views
{
    public partial class AdjustBillView : UmsViewBase, IAdjustBillView
    {
        #region Private fields
        /// <summary>
        /// Created only in Initialize, so IsValidData and Save depend on Initialize having run.
        /// </summary>
        private IUmsController _controller;
        /// <summary>
        /// Copied into the controller when Initialize runs, so setting MasterID afterwards does not
        /// reach that controller.
        /// </summary>
        private Int64 masterID = 0;

        #endregion

        #region Constructors

        public AdjustBillView()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public override bool Initialize()
        {
            // The designer turns AutoGenerateColumns off, so without this call the grid would show
            // no columns.
            ApplyGridStyle();
            // These two pickers also get no binding in CreateDataBindings, leaving the transaction
            // date as the only editable header field.
            ldpAdvanceDate.Visible = false;
            ldpReadDate.Visible = false;            
            // Editable cells (the two reads and their dates) enter edit mode as soon as they get
            // focus.
            dgvReadings.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvReadings.WillNotifyStateChange = true;            
            // Each row's format depends on that row's Decimals cell, so formats are applied again
            // after every sort.
            dgvReadings.Sorted += dgvReadings_Sorted;
            // The "as" cast yields null when the parent form is not a NordabexBaseForm.
            _controller = new AdjustedBillController(this, new UmsMessageService(ParentForm), new UmsErrorService(ParentForm as FWK.UI.NordabexForms.NordabexBaseForm), MasterID);
            return _controller.Initialize();
        }

        void dgvReadings_Sorted(object sender, EventArgs e)
        {
            this.FormatDecimals();
        }

        public override bool IsValidData()
        {
            return _controller.CanSave;
        }

        public override bool Save()
        {
            return _controller.Save();
        }

        protected override void OnDataContextChanged(EventArgs e)
        {
            base.OnDataContextChanged(e);
            // Because bndReadings takes "Details" from bndSource, this one assignment also moves
            // the grid to the new context's rows.
            bndSource.DataSource = this.DataContext;
            this.CreateDataBindings();

            this.FormatDecimals();
        }

        /// <summary>
        /// Gives every CurrentRead and PriorRead cell the format "n" plus the Decimals value from
        /// its own row. For example, Decimals 3 gives "n3", so 1234.5 shows as 1,234.500 under an
        /// en-US culture.
        /// </summary>
        private void FormatDecimals()
        {
            try
            {
                string strDecimal = "";
                if (dgvReadings == null)
                {
                    return;
                }

                var allCells = dgvReadings.AllCells;

                if (allCells == null)
                {
                    return;
                }

                var allCellsList = allCells.ToList();

                for (int i = 0; i < allCellsList.Count; i++)
                {
                    if (allCellsList[i].OwningColumn.DataPropertyName == "CurrentRead" || allCellsList[i].OwningColumn.DataPropertyName == "PriorRead")
                    {

                        // Searches the full cell list again for each matching cell to find the
                        // Decimals cell in the same row.
                        var decimals = allCellsList.Where(o => o.RowIndex == allCellsList[i].RowIndex && o.OwningColumn.DataPropertyName == "Decimals").ToList();
                        if (decimals == null)
                        {
                            return;
                        }

                        // If a row has no Decimals cell or its value is null, this line throws,
                        // and the catch below stops formatting the remaining cells.
                        object decimalPrecision = decimals[0].Value;
                        strDecimal = "n" + decimalPrecision.ToString();

                        allCellsList[i].Style.Format = strDecimal;
                    }
                }


            }
            catch (Exception ex)
            {
                // Any failure is reported in a message box captioned with the view's Text rather
                // than passed on to the caller.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ErrorMessage), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Properties

        #region Data Properties

        public Int64 MasterID
        {
            get
            {
                return this.masterID;
            }
            set
            {
                this.masterID = value;
            }
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the eight grid columns in code. ServiceName, SerialNo, Usage and Decimals are
        /// read-only. Decimals is hidden but still needed, since FormatDecimals reads it per row.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridViewTextBoxColumn ColumnServiceName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ColumnSerialNo = new DataGridViewTextBoxColumn();
            FWK.UI.DataGridView.Columns.DataGridViewDecimalColumn ColumnCurrentRead = new FWK.UI.DataGridView.Columns.DataGridViewDecimalColumn(false);
            FWK.UI.DataGridView.Columns.DataGridViewCalendarColumn ColumnCurrentReadDate = new FWK.UI.DataGridView.Columns.DataGridViewCalendarColumn();
            FWK.UI.DataGridView.Columns.DataGridViewDecimalColumn ColumnPriorRead = new FWK.UI.DataGridView.Columns.DataGridViewDecimalColumn(false);
            FWK.UI.DataGridView.Columns.DataGridViewCalendarColumn ColumnPriorReadDate = new FWK.UI.DataGridView.Columns.DataGridViewCalendarColumn();
            FWK.UI.DataGridView.Columns.DataGridViewDecimalColumn ColumnUsage = new FWK.UI.DataGridView.Columns.DataGridViewDecimalColumn(false);
            DataGridViewTextBoxColumn ColumnDecimals = new DataGridViewTextBoxColumn();

            ColumnServiceName.DataPropertyName = "ServiceName";
            ColumnServiceName.HeaderText = "Service";
            ColumnServiceName.Name = "ServiceName";
            ColumnServiceName.ReadOnly = true;

            ColumnSerialNo.DataPropertyName = "SerialNo";
            ColumnSerialNo.HeaderText = "Serial No.";
            ColumnSerialNo.Name = "SerialNo";
            ColumnSerialNo.ReadOnly = true;

            ColumnCurrentRead.DataPropertyName = "CurrentRead";
            ColumnCurrentRead.HeaderText = "Current read";
            ColumnCurrentRead.Name = "CurrentRead";

            ColumnCurrentReadDate.DataPropertyName = "CurrentReadDate";
            ColumnCurrentReadDate.HeaderText = "Current read date";
            ColumnCurrentReadDate.Name = "CurrentReadDate";

            ColumnPriorRead.DataPropertyName = "PriorRead";
            ColumnPriorRead.HeaderText = "Prior read";
            ColumnPriorRead.Name = "PriorRead";

            ColumnPriorReadDate.DataPropertyName = "PriorReadDate";
            ColumnPriorReadDate.HeaderText = "Prior read date";
            ColumnPriorReadDate.Name = "PriorReadDate";

            ColumnUsage.DataPropertyName = "Usage";
            ColumnUsage.HeaderText = "Usage";
            ColumnUsage.Name = "Usage";
            ColumnUsage.ReadOnly = true;

            ColumnDecimals.DataPropertyName = "Decimals";
            ColumnDecimals.HeaderText = "Decimals";
            ColumnDecimals.Name = "Decimals";
            ColumnDecimals.ReadOnly = true;
            ColumnDecimals.Visible = false;


            // The order of this array sets the left-to-right order of the columns.
            this.dgvReadings.Columns.AddRange(new DataGridViewColumn[] { ColumnServiceName, ColumnSerialNo, ColumnCurrentRead, ColumnCurrentReadDate, ColumnPriorRead, ColumnPriorReadDate, ColumnUsage, ColumnDecimals });
        }

        /// <summary>
        /// Clears all eleven controls first, because WinForms throws when a second binding is added
        /// to the same property on a later context change.
        /// </summary>
        private void CreateDataBindings()
        {
            this.ltgDueDate.DataBindings.Clear();
            this.ltgStmtDate.DataBindings.Clear();
            this.ltgAmount.DataBindings.Clear();
            this.ltgChargeDate.DataBindings.Clear();
            this.ltgServiceAddress.DataBindings.Clear();
            this.ltgName.DataBindings.Clear();
            this.ltgLocationNo.DataBindings.Clear();
            this.ltgAccountNo.DataBindings.Clear();

            this.ldpTranDate.DataBindings.Clear();
            this.ldpReadDate.DataBindings.Clear();
            this.ldpAdvanceDate.DataBindings.Clear();
            
            // A null context leaves every control unbound and showing whatever it last displayed.
            if (this.DataContext == null)
            {
                return;
            }
            else
            {
                // Header bindings use DataSourceUpdateMode.Never, so they only display values. "d"
                // gives a short date, and "C2" gives currency with two decimals, so an Amount of
                // 1234.5 shows as $1,234.50 under en-US.
                this.ltgDueDate.DataBindings.Add("TextBoxText", this.DataContext, "DueDate", true, DataSourceUpdateMode.Never, null, "d");
                this.ltgStmtDate.DataBindings.Add("TextBoxText", this.DataContext, "StatementDate", true, DataSourceUpdateMode.Never, null, "d");
                this.ltgAmount.DataBindings.Add("TextBoxText", this.DataContext, "Amount", true, DataSourceUpdateMode.Never, null, "C2");
                this.ltgChargeDate.DataBindings.Add("TextBoxText", this.DataContext, "ChargeDate", true, DataSourceUpdateMode.Never, null, "d");
                this.ltgServiceAddress.DataBindings.Add("TextBoxText", this.DataContext, "ServiceAddress", true, DataSourceUpdateMode.Never);
                this.ltgName.DataBindings.Add("TextBoxText", this.DataContext, "CustomerName", true, DataSourceUpdateMode.Never);
                this.ltgLocationNo.DataBindings.Add("TextBoxText", this.DataContext, "LocationNo", true, DataSourceUpdateMode.Never);
                this.ltgAccountNo.DataBindings.Add("TextBoxText", this.DataContext, "AccountNo", true, DataSourceUpdateMode.Never);
                // The only two-way binding; the picked date is written back to TranDate on every
                // property change.
                this.ldpTranDate.DataBindings.Add("DatePickerValue", this.DataContext, "TranDate", true, DataSourceUpdateMode.OnPropertyChanged);
            }
        }
        
        #endregion
    }

    
}
