/*
 * Collects a date range and an ordered list of grouping fields, then packages them for a report.
 * PreLoadData fetches the available groupings remotely and gives the selected list the same
 * schema, so rows can be copied between the two lists by column position. Moving a row between
 * lists, or reordering within the selected list, rebuilds the bound DataTables and rebinds them,
 * then recomputes which buttons are enabled. PrepareReport refreshes the one-row sort-order and
 * date tables from the controls and adds them to the limit-options DataSet. It sends that DataSet
 * as XML to fetch report data. SetParams then reads the date row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    public class AverageConsumption : NordabexReportBaseForm
    {

        #region "Variables"

        /// <summary>
        /// dtSelectedGroup is a schema clone of dtAvailableGroup, so a row from either table fits
        /// the other column for column.
        /// </summary>
        private DataTable dtAvailableGroup = null;
        private DataTable dtSelectedGroup = null;

        /// <summary>
        /// Built once by CreateTables and cleared and refilled with a single row before each report
        /// run.
        /// </summary>
        private DataTable dtSortOrder = null;

        /// <summary>
        /// Holds a single row of the From/To dates; SetParams reads row 0, so GetDates must have
        /// run first.
        /// </summary>
        private DataTable dtTranMaster = null;

        #endregion

        #region "Constructor"

        public AverageConsumption()
        {
            InitializeComponent();

            // Replaces the designer's MultiExtended mode, since the move and reorder code acts
            // only on SelectedIndex.
            clbAvailableItems.SelectionMode = SelectionMode.One;
            clbSelectedItems.SelectionMode = SelectionMode.One;
        }

        #endregion

        #region "Designer code"

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private System.ComponentModel.IContainer components = null;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportGrouping;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnGroupingUp;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnGroupingDown;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveLeft;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveRight;
        private NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox clbSelectedItems;
        private NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox clbAvailableItems;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NORDABEX.UMS.Client.Forms.Reports.AverageConsumption));
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpReportGrouping = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnGroupingUp = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnGroupingDown = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnMoveLeft = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnMoveRight = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.clbSelectedItems = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.clbAvailableItems = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpReportGrouping.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(417, 427);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            // 
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(364, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerValue = new System.DateTime(2009, 1, 27, 0, 0, 0, 0);
            this.ldpTo.DatePickerWidth = ((short)(90));
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = ((short)(23));
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerWidth = ((short)(90));
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = ((short)(33));
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // grpReportGrouping
            // 
            this.grpReportGrouping.Controls.Add(this.btnGroupingUp);
            this.grpReportGrouping.Controls.Add(this.btnGroupingDown);
            this.grpReportGrouping.Controls.Add(this.btnMoveLeft);
            this.grpReportGrouping.Controls.Add(this.btnMoveRight);
            this.grpReportGrouping.Controls.Add(this.clbSelectedItems);
            this.grpReportGrouping.Controls.Add(this.clbAvailableItems);
            this.grpReportGrouping.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportGrouping.Location = new System.Drawing.Point(368, 83);
            this.grpReportGrouping.Name = "grpReportGrouping";
            this.grpReportGrouping.Size = new System.Drawing.Size(364, 162);
            this.grpReportGrouping.TabIndex = 230;
            this.grpReportGrouping.TabStop = false;
            this.grpReportGrouping.Tag = "grpReportGrouping";
            this.grpReportGrouping.Text = "Report grouping";
            // 
            // btnGroupingUp
            // 
            this.btnGroupingUp.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Add;
            this.btnGroupingUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGroupingUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.up_24;
            this.btnGroupingUp.Location = new System.Drawing.Point(324, 48);
            this.btnGroupingUp.Name = "btnGroupingUp";
            this.btnGroupingUp.SelectNextWhenDisabled = true;
            this.btnGroupingUp.Size = new System.Drawing.Size(29, 32);
            this.btnGroupingUp.TabIndex = 280;
            this.btnGroupingUp.Tag = "btnTransactionPrioritiesUp";
            this.btnGroupingUp.Click += new System.EventHandler(this.btnGroupingUp_Click);
            // 
            // btnGroupingDown
            // 
            this.btnGroupingDown.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Add;
            this.btnGroupingDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGroupingDown.Image = global::NORDABEX.UMS.Client.Properties.Resources.down_24;
            this.btnGroupingDown.Location = new System.Drawing.Point(324, 85);
            this.btnGroupingDown.Name = "btnGroupingDown";
            this.btnGroupingDown.SelectNextWhenDisabled = true;
            this.btnGroupingDown.Size = new System.Drawing.Size(29, 32);
            this.btnGroupingDown.TabIndex = 290;
            this.btnGroupingDown.Tag = "btnTransactionPrioritiesDown";
            this.btnGroupingDown.Click += new System.EventHandler(this.btnGroupingDown_Click);
            // 
            // btnMoveLeft
            // 
            this.btnMoveLeft.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Add;
            this.btnMoveLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnMoveLeft.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.back_24;
            this.btnMoveLeft.Location = new System.Drawing.Point(144, 85);
            this.btnMoveLeft.Name = "btnMoveLeft";
            this.btnMoveLeft.SelectNextWhenDisabled = true;
            this.btnMoveLeft.Size = new System.Drawing.Size(40, 27);
            this.btnMoveLeft.TabIndex = 260;
            this.btnMoveLeft.Tag = "btnImageMoveLeft";
            this.btnMoveLeft.Text = "<<";
            this.btnMoveLeft.Click += new System.EventHandler(this.btnMoveLeft_Click);
            // 
            // btnMoveRight
            // 
            this.btnMoveRight.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Add;
            this.btnMoveRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnMoveRight.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.next_24;
            this.btnMoveRight.Location = new System.Drawing.Point(144, 53);
            this.btnMoveRight.Name = "btnMoveRight";
            this.btnMoveRight.SelectNextWhenDisabled = true;
            this.btnMoveRight.Size = new System.Drawing.Size(40, 27);
            this.btnMoveRight.TabIndex = 250;
            this.btnMoveRight.Tag = "btnImageMoveRight";
            this.btnMoveRight.Text = ">>";
            this.btnMoveRight.Click += new System.EventHandler(this.btnMoveRight_Click);
            // 
            // clbSelectedItems
            // 
            this.clbSelectedItems.FormattingEnabled = true;
            this.clbSelectedItems.Location = new System.Drawing.Point(190, 20);
            this.clbSelectedItems.Name = "clbSelectedItems";
            this.clbSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbSelectedItems.Size = new System.Drawing.Size(128, 134);
            this.clbSelectedItems.TabIndex = 270;
            this.clbSelectedItems.WillNotifyStateChange = true;
            this.clbSelectedItems.SelectedIndexChanged += new System.EventHandler(this.clbSelectedItems_SelectedIndexChanged);
            // 
            // clbAvailableItems
            // 
            this.clbAvailableItems.FormattingEnabled = true;
            this.clbAvailableItems.Location = new System.Drawing.Point(10, 20);
            this.clbAvailableItems.Name = "clbAvailableItems";
            this.clbAvailableItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbAvailableItems.Size = new System.Drawing.Size(128, 134);
            this.clbAvailableItems.TabIndex = 240;
            this.clbAvailableItems.WillNotifyStateChange = true;
            // 
            // AverageConsumption
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(744, 458);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.grpReportGrouping);
            this.Name = "AverageConsumption";
            this.Tag = "AverageConsumption";
            this.Text = "Average Consumption List";
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpReportGrouping, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpReportGrouping.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Any failing remote call shows an error and returns false. A FacadeException shows its
        /// own message; other exceptions go through CustomMessage.
        /// </summary>
        public override bool PreLoadData()
        {
            bool result = true;

            try
            {
                // Prepopulate limit options
                PreloadBaseLimitData(RemoteObjects.Invoke<Interfaces.ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(Common.NORDABEXInit.CompanyID)));

                dtAvailableGroup = RemoteObjects.Invoke<Interfaces.IReport, DataTable>(objReportUtils => objReportUtils.ListSortOrder("AVG_USAGE_GROUP"));
                PopulateAvailableList();

                // Clone copies the schema only, so the selected list starts empty and the report
                // buttons start disabled.
                dtSelectedGroup = dtAvailableGroup.Clone();
                PopulateSelectedList();

                CreateTables();
                EnableDisableLeftRightButtons();
                EnableDisableUpDownButtons();

                // Both pickers start at today, overriding the designer dates.
                ldpFrom.DatePickerValue = DateTime.Today;
                ldpTo.DatePickerValue = DateTime.Today;
            }
            catch (ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                result = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.FacadeException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                result = false;
            }

            return result;
        }

        #region "PopulateLists"

        private void PopulateAvailableList()
        {
            // Clearing DataSource first makes the list rebind even when the same table instance is
            // assigned again.
            clbAvailableItems.DataSource = null;
            clbAvailableItems.DataSource = dtAvailableGroup;
            // const_name and const_val are columns of the table returned by ListSortOrder.
            clbAvailableItems.DisplayMember = "const_name";
            clbAvailableItems.ValueMember = "const_val";
        }

        private void PopulateSelectedList()
        {
            clbSelectedItems.DataSource = null;
            clbSelectedItems.DataSource = dtSelectedGroup;
            clbSelectedItems.DisplayMember = "const_name";
            clbSelectedItems.ValueMember = "const_val";
        }
        #endregion

        #region "Enable/Disable"

        /// <summary>
        /// Each direction is enabled only while its source list has something to move.
        /// </summary>
        private void EnableDisableLeftRightButtons()
        {
            if (clbAvailableItems.Items.Count > 0)
            {
                btnMoveRight.Enabled = true;
            }
            else
            {
                btnMoveRight.Enabled = false;
            }

            if (clbSelectedItems.Items.Count > 0)
            {
                btnMoveLeft.Enabled = true;
            }
            else
            {
                btnMoveLeft.Enabled = false;
            }
        }

        private void EnableDisableUpDownButtons()
        {
            // Reordering needs at least two items. At index 0 only Down is enabled; at the last
            // index only Up. For example, with 3 items and index 2, only Up is enabled. With no
            // selection (-1) both are enabled.
            if (clbSelectedItems.Items.Count > 1)
            {
                if (clbSelectedItems.SelectedIndex == 0)
                {
                    btnGroupingUp.Enabled = false;
                    btnGroupingDown.Enabled = true;
                }
                else if (clbSelectedItems.SelectedIndex == (clbSelectedItems.Items.Count - 1))
                {
                    btnGroupingUp.Enabled = true;
                    btnGroupingDown.Enabled = false;
                }
                else
                {
                    btnGroupingUp.Enabled = true;
                    btnGroupingDown.Enabled = true;
                }
            }
            else
            {
                btnGroupingUp.Enabled = false;
                btnGroupingDown.Enabled = false;
            }

            // Preview, print and export stay disabled while no grouping is selected, so the sort
            // order sent with the report is not empty from these buttons.
            if (clbSelectedItems.Items.Count > 0)
            {
                rbgReportBar.NordabexExportBtn.Enabled = true;
                rbgReportBar.NordabexPreviewBtn.Enabled = true;
                rbgReportBar.NordabexPrintBtn.Enabled = true;
            }
            else
            {
                rbgReportBar.NordabexExportBtn.Enabled = false;
                rbgReportBar.NordabexPreviewBtn.Enabled = false;
                rbgReportBar.NordabexPrintBtn.Enabled = false;
            }
        }

        #endregion

        #region "Event Handlers"

        private void btnMoveRight_Click(object sender, EventArgs e)
        {
            MoveRowLeftRight(clbAvailableItems, clbSelectedItems);
        }

        private void btnMoveLeft_Click(object sender, EventArgs e)
        {
            MoveRowLeftRight(clbSelectedItems, clbAvailableItems);
        }

        private void clbSelectedItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableUpDownButtons();
        }

        private void btnGroupingUp_Click(object sender, EventArgs e)
        {
            MoveRowUpDown(-1);
        }

        private void btnGroupingDown_Click(object sender, EventArgs e)
        {
            MoveRowUpDown(1);
        }
        #endregion

        #region "Move Left/Right"

        /// <summary>
        /// Appends the source's selected row to the end of the target. Values are copied by column
        /// index, which relies on both tables sharing a schema. After rebinding, the source keeps
        /// its old index, clamped. For example, removing index 2 of 3 leaves index 1 selected. The
        /// target keeps its prior index, or 0 if it had none.
        /// </summary>
        private void MoveRowLeftRight(FWK.UI.ListBox.NordabexListBox source, FWK.UI.ListBox.NordabexListBox target)
        {
            DataTable sourceTable = (DataTable)source.DataSource;
            DataTable targetTable = (DataTable)target.DataSource;

            int sourceIndex = source.SelectedIndex;
            int targetIndex = target.SelectedIndex;

            DataRow sourceRow = sourceTable.Rows[sourceIndex];
            DataRow dr = targetTable.NewRow();

            for (int i = 0; i < sourceRow.ItemArray.Length; i++)
            {
                dr[i] = sourceRow[i];
            }

            // AcceptChanges commits the removal and addition so no row is left in a pending state.
            sourceTable.Rows.Remove(sourceRow);
            sourceTable.AcceptChanges();

            targetTable.Rows.Add(dr);
            targetTable.AcceptChanges();

            // Both lists are rebound because either table may have been the source.
            PopulateAvailableList();
            PopulateSelectedList();

            SetSelectedIndex(source, sourceIndex);
            SetSelectedIndex(target, targetIndex);

            EnableDisableLeftRightButtons();
            EnableDisableUpDownButtons();
        }

        /// <summary>
        /// Clamps index into 0..Count-1 and does nothing on an empty list.
        /// </summary>
        private void SetSelectedIndex(NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox target, int index)
        {
            if (target.Items.Count > 0)
            {
                if (index < 0)
                {
                    index = 0;
                }

                if (index >= target.Items.Count)
                {
                    index = target.Items.Count - 1;
                }

                target.SelectedIndex = index;
            }
        }
        #endregion

        #region "Move Up/Down"
        /// <summary>
        /// moveBy is -1 for up and 1 for down. The selected row is copied into a new row, then the
        /// original is removed and the copy inserted at swapWith. For example, index 1 with -1
        /// removes the row at 1 and inserts it at 0, swapping it with its neighbour. swapWith stays
        /// in range only because the Up/Down buttons are disabled at the ends.
        /// </summary>
        private void MoveRowUpDown(int moveBy)
        {
            int swapIndex = clbSelectedItems.SelectedIndex;
            int swapWith = swapIndex + moveBy;

            // Copy the selected items table
            DataTable dtCopy = ((DataTable)clbSelectedItems.DataSource).Copy();

            DataRow dr = dtCopy.Rows[swapIndex];

            DataRow newRow = dtCopy.NewRow();
            for (int i = 0; i < dr.ItemArray.Length; i++)
            {
                newRow[i] = dr[i];
            }

            dtCopy.Rows.Remove(dr);
            dtCopy.Rows.InsertAt(newRow, swapWith);

            // The list is bound to a fresh copy rather than the edited one. The moved row is then
            // reselected, so the Up/Down state follows it.
            dtSelectedGroup = dtCopy.Copy();
            PopulateSelectedList();
            clbSelectedItems.SelectedIndex = swapWith;

            EnableDisableUpDownButtons();
        }


        #endregion

        #region "Preview"

        /// <summary>
        /// The sort and date tables are refreshed from the controls before they join the
        /// limit-options DataSet. The whole DataSet is serialized with GetXml and sent with the
        /// company, report and query IDs.
        /// </summary>
        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), Common.NORDABEXInit.CompanyID, 0));

            GetSortOrder();

            GetDates();

            DataSet dtsBaseSource = GetLimitOptions(true);

            dtsBaseSource.Tables.Add(dtTranMaster);
            dtsBaseSource.Tables.Add(dtSortOrder);

            SetDataSource(dtsBaseSource);

            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), Common.NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Common.Utilities.ReportQueryID));    

            return true;
        }

        /// <summary>
        /// Each parameter is set only if the report defines it. The dates are passed as strings
        /// taken from row 0 of dtTranMaster.
        /// </summary>
        protected override void SetParams()
        {
           
            ParameterField pField = Report.ParameterFields.Find("prmFromDate", null);
            ParameterDiscreteValue pdv;

            if (pField != null)
            {
                pField.CurrentValues.Clear();

                pdv = new ParameterDiscreteValue();
                pdv.Value = dtTranMaster.Rows[0]["TranDateFrom"].ToString();
                pField.CurrentValues.Add(pdv);
            }

            pField = null;
            pField = Report.ParameterFields.Find("prmToDate", null);
            if (pField != null)
            {
                pField.CurrentValues.Clear();

                pdv = new ParameterDiscreteValue();
                pdv.Value = dtTranMaster.Rows[0]["TranDateThrough"].ToString();
                pField.CurrentValues.Add(pdv);
            }


        }

        #endregion

        #region "DataTable"
        private void CreateTables()
        {
            // The table names tblTranMaster and SortBy become element names in the XML that GetXml
            // produces for the report data call.
            dtTranMaster = new DataTable("tblTranMaster");
            dtTranMaster.Columns.Add("TranDateFrom", typeof(System.DateTime));
            dtTranMaster.Columns.Add("TranDateThrough", typeof(System.DateTime));

            dtSortOrder = new DataTable("SortBy");
            dtSortOrder.Columns.Add("OrderBy", typeof(string));
            dtSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Joins the selected groupings in their on-screen order. For example, selected rows
        /// (NameA, A) and (NameB, B) give OrderBy "A, B" and OrderByDisplay "NameA \ NameB". An
        /// empty selection yields two empty strings.
        /// </summary>
        private void GetSortOrder()
        {
            dtSortOrder.Clear();

            // The binding table is read, not dtSelectedGroup, so the order matches what is
            // currently displayed.
            DataTable dtCopy = ((DataTable)clbSelectedItems.DataSource).Copy();

            string[] orderByDisplay = new string[dtCopy.Rows.Count];
            string[] orderBy = new string[dtCopy.Rows.Count];

            for (int i = 0; i < dtCopy.Rows.Count; i++)
            {
                orderByDisplay[i] = dtCopy.Rows[i]["const_name"].ToString();
                orderBy[i] = dtCopy.Rows[i]["const_val"].ToString();
            }

            DataRow dr = dtSortOrder.NewRow();

            dr["OrderBy"] = string.Join(", ", orderBy);
            dr["OrderByDisplay"] = string.Join(" \\ ", orderByDisplay);
            
            dtSortOrder.Rows.Add(dr);
        }

        /// <summary>
        /// No ordering check happens here. The designer links ldpFrom to ldpTo with a
        /// LessThanOrEqual compare.
        /// </summary>
        private void GetDates()
        {
            dtTranMaster.Clear();

            DataRow dr = dtTranMaster.NewRow();
            
            dr["TranDateFrom"] = ldpFrom.DatePickerValue;
            dr["TranDateThrough"] = ldpTo.DatePickerValue;

            dtTranMaster.Rows.Add(dr);
        }
        #endregion
    }
}
