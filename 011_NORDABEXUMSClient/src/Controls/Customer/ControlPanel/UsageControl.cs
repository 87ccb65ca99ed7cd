/*
 * Shows a customer's billed usage and meter-read history for the current location, with a selector
 * that filters both by metered service. When customer data loads, the service selector is filled
 * from the remote ICommonUtils service with an extra "All Metered Services" row whose ServiceID is
 * 0. The selection handler is then called, which fetches the usage DataSet, links the billed table
 * to the history table on DetailID and IsSupplemental, and binds the two grids as master and
 * detail. A non-zero service sets a ServiceID row filter on both grids, while 0 clears it. The
 * chart and usage print buttons open report forms and are turned off when there is no customer or
 * no usage data.
 */
namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Common = NORDABEX.UMS.Client.Common;
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Utils;
    using Interfaces;
    using static FWK.UI.ControlEnumerations;
    using FWK.UI;
    using FWK.UI.DataGridColumnStyles;
    using System.Diagnostics.CodeAnalysis;
    using System.Data;
    using Forms.Customer;
    using ExceptionManager;
    using Client.Common;
    using Client.Common.Utils.ControlPanel;
    using ControlPanelPrintType = NORDABEX.UMS.Client.Utils.Enumerations.ControlPanelPrintType;

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors"), SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"), SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
    public class UsageControl : ControlPanelUserControlBase
    {
        #region Private Member Variables
        /// <summary>
        /// Set while PopulateMeteredServices rebinds the service combo, so any index-changed events
        /// raised by the binding are ignored. The handler is then called once by hand after
        /// binding.
        /// </summary>
        private bool IsPopulatingMeteredServices = false;
        #endregion
         
        #region Internal Properties
        /// <summary>
        /// True only while the usage report dialog is being set up and shown. The finally block in
        /// btnPrintUsage_Click resets it even if setup or the dialog throws.
        /// </summary>
        internal bool IsPrintingUsageReport { get; private set; } = false;

        /// <summary>
        /// Returns the combo's SelectedValue as it stands. This is null until the combo has been
        /// bound.
        /// </summary>
        internal object ServiceSelectedValue
        {
            get { return this.lcgServiceID.SelectedValue; }
        }
        #endregion

        #region Control Constructor
        /// <summary>
        /// Only builds the child controls. Usage data arrives later through LoadCustomerDataCore.
        /// </summary>
        public UsageControl()
        {
            this.InitializeComponent();
        }
        #endregion
         
        #region Windows Form Designer generated code
        /// <summary>
        /// The content panel gets four row styles (45, 5, 5, 45) and one column, holding the billed
        /// grid, the budget-bill legend, the meter-details label and the detail grid with the Print
        /// button. The service selector and the Print Chart button form the input row placed above
        /// it in _mainPanel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnPrintChart = new FWK.UI.Button.NordabexButtonBase();
            this.btnPrintUsage = new FWK.UI.Button.NordabexButtonBase();
            this.lblMeterDetails = new FWK.UI.Label.NordabexLabel(this.components);
            this.grdUsageDetail = new FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grdUsageBilled = new FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.lcgServiceID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lblBudgetBill = new FWK.UI.Label.NordabexLabel(this.components);
            this._contentPanel = ACPResizeUtils.CreateTable("UsageControlContentPanel");
            ((System.ComponentModel.ISupportInitialize)(this.grdUsageDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdUsageBilled)).BeginInit();
            this._contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrintChart
            // 
            this.btnPrintChart.Name = "btnPrintChart";
            this.btnPrintChart.ParentElement = null;
            this.btnPrintChart.TabIndex = 1;
            this.btnPrintChart.Tag = "btnPrintChart";
            this.btnPrintChart.Text = "Print Chart";
            this.btnPrintChart.AutoSize = true;
            this.btnPrintChart.Dock = DockStyle.Bottom;
            this.btnPrintChart.AutoSizeMode = AutoSizeMode.GrowAndShrink;
#pragma warning disable CS0618 // Type or member is obsolete
            this.btnPrintChart.Click += new System.EventHandler(this.btnPrintChart_Click);
#pragma warning restore CS0618 // Type or member is obsolete
            // 
            // btnPrintUsage
            // 
            this.btnPrintUsage.Name = "btnPrintUsage";
            this.btnPrintUsage.ParentElement = null;
            this.btnPrintUsage.TabIndex = 5;
            this.btnPrintUsage.Tag = "btnPrint";
            this.btnPrintUsage.Text = "Print";
            this.btnPrintUsage.AutoSizeMode = AutoSizeMode.GrowAndShrink;
#pragma warning disable CS0618 // Type or member is obsolete
            this.btnPrintUsage.Click += new System.EventHandler(this.btnPrintUsage_Click);
#pragma warning restore CS0618 // Type or member is obsolete
            // 
            // lblMeterDetails
            // 
            this.lblMeterDetails.IsLabelFromResource = true;
            this.lblMeterDetails.Name = "lblMeterDetails";
            this.lblMeterDetails.TabIndex = 4;
            this.lblMeterDetails.Text = "Meter details:";
            this.lblMeterDetails.AutoSize = true;
            this.lblMeterDetails.Anchor = AnchorStyles.Left;
            // 
            // grdUsageDetail
            // 
            this.grdUsageDetail.DataMember = "";
            this.grdUsageDetail.Name = "grdUsageDetail";
            this.grdUsageDetail.ParentElement = null;
            this.grdUsageDetail.TabIndex = 3;
            this.grdUsageDetail.HeaderKey = "CustomerControlPanel.UsageControl";
            // 
            // grdUsageBilled
            // 
            this.grdUsageBilled.DataMember = "";
            this.grdUsageBilled.Name = "grdUsageBilled";
            this.grdUsageBilled.ParentElement = null;
            this.grdUsageBilled.TabIndex = 2;
            this.grdUsageBilled.HeaderKey = "CustomerControlPanel.UsageControl";
            grdUsageBilled.Dock = DockStyle.Fill;
            grdUsageBilled.AutoSizeColumnWidth = true;
            // 
            // lcgServiceID
            // 
            this.lcgServiceID.AddBlankRow = false;
            this.lcgServiceID.ComboBoxCausesValidation = true;
            this.lcgServiceID.ComboBoxDataSource = null;
            this.lcgServiceID.ComboBoxDescriptionMember = "";
            this.lcgServiceID.ComboBoxDisplayMember = "";
            this.lcgServiceID.ComboBoxEnabled = true;
            this.lcgServiceID.ComboBoxItemHeight = 13;
            this.lcgServiceID.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceID.ComboBoxMaxLength = 0;
            this.lcgServiceID.ComboBoxSelectedIndex = -1;
            this.lcgServiceID.ComboBoxSelectedItem = null;
            this.lcgServiceID.ComboBoxSelectedText = "";
            this.lcgServiceID.ComboBoxSelectedValue = null;
            this.lcgServiceID.ComboBoxShowDescription = false;
            this.lcgServiceID.ComboBoxSorted = false;
            this.lcgServiceID.ComboBoxTabIndex = 2;
            this.lcgServiceID.ComboBoxText = "";
            this.lcgServiceID.ComboBoxValueMember = "";
            this.lcgServiceID.IsRequired = false;
            this.lcgServiceID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgServiceID.LabelTabIndex = 0;
            this.lcgServiceID.LabelText = "Service:";
            this.lcgServiceID.LabelWidth = 46;
            this.lcgServiceID.Name = "lcgServiceID";
            this.lcgServiceID.SelectedValue = null;
            this.lcgServiceID.TabIndex = 0;
            this.lcgServiceID.ViewEnabled = true;
            this.lcgServiceID.ComboBoxSelectedIndexChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgServiceID_ComboBoxSelectedIndexChanged);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(this.lcgServiceID, "lcgServiceID");
            //
            // lblBudgetBill
            //
            this.lblBudgetBill.IsLabelFromResource = true;
            this.lblBudgetBill.Name = "lblBudgetBill";
            this.lblBudgetBill.TabIndex = 6;
            this.lblBudgetBill.Text = ResourceHolder.GetString("UsageGridBudgetBillLegend");
            this.lblBudgetBill.AutoSize = true;
            this.lblBudgetBill.Anchor = AnchorStyles.Right;
            //
            // _contentPanel
            //
#pragma warning disable CS0618 // Type or member is obsolete
            _contentPanel.AddRowStyles(45, 5, 5, 45);
            _contentPanel.AddColumnStyles(1);
            _contentPanel.Controls.AddRange(new Control[] {
            grdUsageBilled,
            lblBudgetBill,
            lblMeterDetails,
            ACPResizeUtils.CreateTableLayoutForDataGrid(grdUsageDetail, null, new Control[] { btnPrintUsage }, null, "UsageControl")});
#pragma warning restore CS0618 // Type or member is obsolete
            _contentPanel.SetCellPositionsForControls();

            _mainPanel = ACPResizeUtils.CreateInputAndContentPanel(ACPResizeUtils.AddLabeledInputAndControl(lcgServiceID, btnPrintChart, 30f), _contentPanel, "UsageControl");
            this.Controls.Add(_mainPanel);
            this.Name = "UsageControl";
            ((System.ComponentModel.ISupportInitialize)(this.grdUsageDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdUsageBilled)).EndInit();
            this._contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Control Events
        /// <summary>
        ///  Print Chart Event click
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"),
        SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private void btnPrintChart_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Convert.ToInt32 turns a null selection into 0, the same ID as the "All Metered
                // Services" row.
                var dt = RemoteObjects.Invoke<ICommonUtils, DataTable>(objCommon => objCommon.GetChartDetails(this.CustomerID, this.LocationID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue)));
                DataSet ds = new DataSet();
                // The chart table is wrapped in a new DataSet because GenerateReport takes
                // DataSets. The report form is disposed as soon as GenerateReport returns.
                using (var f = new NordabexReportBaseForm(true))
                {
                    f.Text = this.Text + " - Usage Chart";
                    ds.Tables.Add(dt);
                    // The report layout is looked up by the ChartReport ID and the current company
                    // ID.
                    f.GenerateReport(ReportAction.EXECUTE_REPORT, ds, Common.Utilities.GetReportDocument((int)Enumerations.ReportIDs.ChartReport, Common.NORDABEXInit.CompanyID, 0), ds);
                }
            }
            catch (FacadeException exFacade)
            {
                // Facade errors show their own message. Any other exception is turned into a user
                // message by CustomMessage.Get.
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///  Print Usage Report Event click
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"),
        SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private void btnPrintUsage_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Raised before the limit options are requested, so it is already true while
                // RaiseRequestLimitOptions and RaiseRequestSortByTable run.
                this.IsPrintingUsageReport = true;
                using (UMSDashboardPrintReport frm = new UMSDashboardPrintReport())
                {
                    frm.TypeOfPrint = ControlPanelPrintType.ControlPanel;
                    frm.CurrentReportID = (int)Enumerations.ReportIDs.LocationUsage;
                    frm.ReportQueryID = (int)Enumerations.ReportIDs.LocationUsage;
                    // The sort table is appended to the returned limit-options DataSet, so the
                    // dialog offers sorting by transaction date, newest first.
                    frm.LimitOptions = this.RaiseRequestLimitOptions();
                    DataTable sortBy = RaiseRequestSortByTable("tblTranMaster.TranDate DESC", ResourceHolder.GetGridHeaders("CustomerControlPanel.UsageControl.TranDate"));
                    frm.LimitOptions.Tables.Add(sortBy);
                    frm.ShowDialog(this);
                }
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.IsPrintingUsageReport = false;
            }
        }

        void lcgServiceID_ComboBoxSelectedIndexChanged()
        {
            // Ignores the events fired while PopulateMeteredServices is rebinding the combo.
            if (IsPopulatingMeteredServices) return;

            try
            {
                // Nothing loads while the selection is null. The int cast needs a boxed Int32 from
                // the ServiceID column; any other type throws InvalidCastException, which is
                // reported by the generic handler below.
                if (this.lcgServiceID.ComboBoxSelectedValue != null)
                {
                    this.PopulateUsageDetails(serviceID: (int)this.lcgServiceID.ComboBoxSelectedValue);
                    // hasBudgetBills is only recomputed when PopulateUsageDetails finds rows. An
                    // empty result leaves the legend visibility as it was for the previous
                    // selection.
                    lblBudgetBill.Visible = hasBudgetBills;
                }
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Base Class Overrides
        /// <summary>
        /// Grid styles are applied before any data is bound. Without a customer, both print buttons
        /// start disabled.
        /// </summary>
        internal override void OnFormLoad()
        {
            base.OnFormLoad();
            this.ApplyUsageBilledGridStyle();
            this.ApplyUsageDetailsGridStyle();
            if (CustomerID == 0)
            {
                this.SetPrintButtonsEnabled(value: false);
            }
        }

        /// <summary>
        /// Runs the base load first, then refreshes the service list, which in turn loads the usage
        /// grids.
        /// </summary>
        protected override void LoadCustomerDataCore()
        {
            base.LoadCustomerDataCore(); PopulateMeteredServices();
        }

        private void PopulateMeteredServices()
        {
            // With no customer the print buttons are disabled, but services are still fetched for
            // the location.
            if (CustomerID == 0)
            {
                this.SetPrintButtonsEnabled(value: false);
            }
            this.IsPopulatingMeteredServices = true;
            try
            {
                DataTable dt = RemoteObjects.Invoke<ICommonUtils, DataTable>(objCommon =>
                    objCommon.GetMeteredServices(this.LocationID)
                );
                // Adds a synthetic first row with ServiceID 0, which PopulateUsageDetails treats
                // as "no filter".
                DataRow row = dt.NewRow();
                row["ServiceID"] = 0;
                row["Service"] = "All Metered Services";
                dt.Rows.InsertAt(row, 0);
                // Marks the inserted row as unchanged, so the bound table carries no pending
                // additions.
                dt.AcceptChanges();

                // The combo displays the Service column and uses ServiceID as its value.
                lcgServiceID.Bind(dt, "Service", "ServiceID");
            }
            finally
            {
                // Runs even if the fetch or the binding throws. The flag is cleared and the
                // handler runs for whatever is selected (normally row 0, all services), after
                // which any exception still propagates to the caller.
                this.IsPopulatingMeteredServices = false;
                this.lcgServiceID_ComboBoxSelectedIndexChanged();
            }
        }

        /// <summary>
        /// Expects table 0 to be named "UsageBilled", since the bindings use that name, and table 1
        /// to hold the matching history rows. For example, serviceID 12 loads the data and then
        /// filters both grids with "ServiceID =12", while serviceID 0 shows every service.
        /// </summary>
        private void PopulateUsageDetails(int serviceID)
        {
            DataSet ds = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommon =>
                objCommon.GetUsageDetails(this.CustomerID, this.LocationID, serviceID)
            );

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // A composite key of DetailID and IsSupplemental is used. Setting it throws if two
                // billed rows share the same pair.
                ds.Tables[0].PrimaryKey = new DataColumn[]
                {
                    ds.Tables[0].Columns["DetailID"],
                    ds.Tables[0].Columns["IsSupplemental"]
                };

                // By default Relations.Add also creates a foreign-key constraint on the history
                // table. A history row whose key pair has no billed row makes Add throw, and that
                // exception reaches the caller's message box.
                var dr = new DataRelation("UsageHistory", 
                    new DataColumn[] { ds.Tables[0].Columns["DetailID"], ds.Tables[0].Columns["IsSupplemental"] }, 
                    new DataColumn[] { ds.Tables[1].Columns["DetailID"], ds.Tables[1].Columns["IsSupplemental"] });

                ds.Relations.Add(dr);
                
                // Binding the detail grid through the relation path makes it show only the history
                // rows of the billed row currently selected in the master grid.
                grdUsageBilled.SetDataBinding(ds, "UsageBilled");
                grdUsageDetail.SetDataBinding(ds, "UsageBilled.UsageHistory");
                btnPrintChart.Enabled = true;
                btnPrintUsage.Enabled = true;
                // Shows the budget-bill legend only if some billed row has IsBudgetBill equal to
                // 'B'.
                this.hasBudgetBills = ds.Tables[0].Select("IsBudgetBill = 'B'").Any();
            }
            // Same condition as the block above, so this branch runs only after the bindings have
            // just been made.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                btnPrintUsage.EnableControl(true);

                if (serviceID == 0)
                {   
                    // Indexing BindingContext with the same data source and member passed to
                    // SetDataBinding returns the CurrencyManager the grid uses. Its list is the
                    // DataView the RowFilter applies to.
                    CurrencyManager cm = (CurrencyManager)this.grdUsageBilled.BindingContext[ds, "UsageBilled"];

                    if (cm != null && cm.List is DataView)
                    {
                        ((DataView)cm.List).RowFilter = string.Empty;
                    }

                    cm = (CurrencyManager)this.grdUsageDetail.BindingContext[ds, "UsageBilled.UsageHistory"];

                    if (cm != null && cm.List is DataView)
                    {
                        ((DataView)cm.List).RowFilter = string.Empty;
                    }
                }
                else
                {
                    // Both views are filtered on ServiceID, so both tables need that column.
                    // Setting a RowFilter on a column that is missing throws an EvaluateException.
                    CurrencyManager cm = (CurrencyManager)this.grdUsageBilled.BindingContext[ds, "UsageBilled"];

                    if (cm != null && cm.List is DataView)
                    {
                        ((DataView)cm.List).RowFilter = "ServiceID =" + serviceID.ToString();
                    }

                    cm = (CurrencyManager)this.grdUsageDetail.BindingContext[ds, "UsageBilled.UsageHistory"];

                    if (cm != null && cm.List is DataView)
                    {
                        ((DataView)cm.List).RowFilter = "ServiceID =" + serviceID.ToString();
                    }
                }
            }
            else // No data found
            {
                // With no usage rows, neither report can be printed.
                btnPrintUsage.Enabled = false;
                btnPrintChart.Enabled = false;

                // Binds the empty tables so both grids are cleared against the new DataSet. If
                // this fails, for example when only one table comes back, the exception is ignored
                // and the grids keep their earlier binding.
                if (ds.Tables.Count > 0)
                {
                    try
                    {
                        ds.Tables[0].PrimaryKey = new DataColumn[]
                        {
                            ds.Tables[0].Columns["DetailID"],
                            ds.Tables[0].Columns["IsSupplemental"]
                        };

                        var dr = new DataRelation("UsageHistory",
                            new DataColumn[] { ds.Tables[0].Columns["DetailID"], ds.Tables[0].Columns["IsSupplemental"] },
                            new DataColumn[] { ds.Tables[1].Columns["DetailID"], ds.Tables[1].Columns["IsSupplemental"] });

                        ds.Relations.Add(dr);

                        grdUsageBilled.SetDataBinding(ds, "UsageBilled");
                        grdUsageDetail.SetDataBinding(ds, "UsageBilled.UsageHistory");
                    }
                    catch(Exception)
                    {
                        // Swallow exception
                    }
                }
            }
        }

        /// <summary>
        /// Shared by OnFormLoad and PopulateMeteredServices to switch both report buttons at once
        /// when there is no customer.
        /// </summary>
        private void SetPrintButtonsEnabled(bool value)
        {
            btnPrintChart.Enabled = value;
            btnPrintUsage.Enabled = value;
        }

        private void ApplyUsageBilledGridStyle()
        {
            // The Contains check on the mapping name makes repeated calls do nothing. The style
            // applies to the table named "UsageBilled".
            if (!this.grdUsageBilled.TableStyles.Contains("UsageBilled"))
            {
                // Row headers are hidden. Each column style maps by column name and shows nulls as
                // empty text.
                var tbl = new DataGridTableStyle();
                tbl.RowHeadersVisible = false;
                tbl.MappingName = "UsageBilled";
                var dgcCol = new DataGridDateTimeColumn();
                dgcCol.MappingName = "TranDate";
                dgcCol.NullText = "";
                dgcCol.Width = 85;
                dgcCol.Alignment = HorizontalAlignment.Center;
                tbl.GridColumnStyles.Add(dgcCol);

                DataGridColumnStyle dgsCol = new DataGridStringColumn();
                dgsCol.MappingName = "Service";
                dgsCol.NullText = "";
                dgsCol.Width = 184;
                tbl.GridColumnStyles.Add(dgsCol);

                dgsCol = new DataGridStringColumn();
                dgsCol.MappingName = "RateCode";
                dgsCol.NullText = "";
                dgsCol.Width = 80;
                tbl.GridColumnStyles.Add(dgsCol);

                var dgdCol = new DataGridDecimalColumn();
                dgdCol.MappingName = "ActualUsage";
                dgdCol.NullText = "";
                dgdCol.Width = 108;
                tbl.GridColumnStyles.Add(dgdCol);
                dgdCol = new DataGridDecimalColumn();

                dgdCol.MappingName = "BilledUsage";
                dgdCol.NullText = "";
                dgdCol.Width = 108;
                tbl.GridColumnStyles.Add(dgdCol);

                dgdCol = new DataGridDecimalColumn();
                dgdCol.MappingName = "UsageAdjustment";
                dgdCol.NullText = "";
                dgdCol.Width = 105;
                tbl.GridColumnStyles.Add(dgdCol);

                var dgmCol = new DataGridCurrencyColumn();
                dgmCol.MappingName = "Minimum";
                dgmCol.NullText = "";
                dgmCol.Width = 103;
                tbl.GridColumnStyles.Add(dgmCol);

                var dgcColAmount = new DataGridCurrencyColumn();
                dgcColAmount.MappingName = "Amount";
                dgcColAmount.NullText = "";
                dgcColAmount.Width = 112;
                tbl.GridColumnStyles.Add(dgcColAmount);
                this.grdUsageBilled.TableStyles.Add(tbl);
            }
        }

        private void ApplyUsageDetailsGridStyle()
        {
            // Guarded by its mapping name in the same way, so the style is only built once per
            // grid.
            if (!this.grdUsageDetail.TableStyles.Contains("UsageDetails"))
            {
                var tbl = new DataGridTableStyle();
                tbl.RowHeadersVisible = false;
                tbl.MappingName = "UsageDetails";

                DataGridColumnStyle dgsCol = new DataGridStringColumn();
                dgsCol.MappingName = "SerialNo";
                dgsCol.NullText = "";
                dgsCol.Width = 107;
                tbl.GridColumnStyles.Add(dgsCol);

                dgsCol = new DataGridStringColumn();
                dgsCol.MappingName = "ReadMeasurementTypeCode";
                dgsCol.NullText = "";
                dgsCol.Width = 55;
                tbl.GridColumnStyles.Add(dgsCol);

                var dgcCol2 = new DataGridDateTimeColumn();
                dgcCol2.MappingName = "PrevMeterReadDate";
                dgcCol2.NullText = "";
                dgcCol2.Width = 75;
                tbl.GridColumnStyles.Add(dgcCol2);

                var dgcCol3 = new DataGridDateTimeColumn();
                dgcCol3.MappingName = "CurrentMeterReadDate";
                dgcCol3.NullText = "";
                dgcCol3.Width = 80;
                tbl.GridColumnStyles.Add(dgcCol3);

                var dgsCol2 = new DataGridStringColumn();
                // Day counts are right-aligned like numbers, even though they are shown in a
                // string column.
                dgsCol2.DataAlignment = HorizontalAlignment.Right;
                dgsCol2.MappingName = "DaysBetweenReads";
                dgsCol2.NullText = "";
                dgsCol2.Width = 50;
                tbl.GridColumnStyles.Add(dgsCol2);

                var dgdCol = new DataGridDecimalColumn();
                dgdCol.MappingName = "PrevMeterRead";
                dgdCol.NullText = "";
                dgdCol.Width = 90;
                tbl.GridColumnStyles.Add(dgdCol);

                dgdCol = new DataGridDecimalColumn();
                dgdCol.MappingName = "CurrentMeterRead";
                dgdCol.NullText = "";
                dgdCol.Width = 90;
                tbl.GridColumnStyles.Add(dgdCol);

                dgdCol = new DataGridDecimalColumn();
                dgdCol.MappingName = "Consumption";
                dgdCol.NullText = "";
                dgdCol.Width = 100;
                tbl.GridColumnStyles.Add(dgdCol);

                var dgSCol = new DataGridStringColumn();
                dgSCol.MappingName = "MeasureUnit";
                dgSCol.NullText = string.Empty;
                dgSCol.Width = 55;
                tbl.GridColumnStyles.Add(dgSCol);

                dgsCol = new DataGridStringColumn();
                dgsCol.MappingName = "MeterOp";
                dgsCol.NullText = "";
                dgsCol.Width = 70;
                tbl.GridColumnStyles.Add(dgsCol);

                dgsCol = new DataGridStringColumn();
                dgsCol.MappingName = "MeterReadTypeCode";
                dgsCol.NullText = "";
                dgsCol.Width = 70;
                tbl.GridColumnStyles.Add(dgsCol);

                var dgsColIsChangeOut = new DataGridStringColumn();
                dgsColIsChangeOut.MappingName = "IsChangeOut";
                dgsColIsChangeOut.NullText = "";
                dgsColIsChangeOut.Width = 60;
                // The change-out flag is centred in its cell.
                dgsColIsChangeOut.DataAlignment = HorizontalAlignment.Center;
                tbl.GridColumnStyles.Add(dgsColIsChangeOut);

                this.grdUsageDetail.TableStyles.Add(tbl);
                this.grdUsageDetail.BuildDataSourceFromGridStyle(tbl);
            }
        }
        #endregion

        #region Disposing

        /// <summary>
        /// Disposes the designer component container, then lets the base class dispose the rest.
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
        #endregion

        #region Control Members
        private System.ComponentModel.IContainer components;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgServiceID;
        private FWK.UI.Button.NordabexButtonBase btnPrintChart;
        private FWK.UI.Button.NordabexButtonBase btnPrintUsage;
        private FWK.UI.Label.NordabexLabel lblMeterDetails;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdUsageDetail;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdUsageBilled;
        private FWK.UI.Label.NordabexLabel lblBudgetBill;
        /// <summary>
        /// Written by PopulateUsageDetails when rows are found, and read by the selection handler
        /// to show or hide the budget-bill legend.
        /// </summary>
        private bool hasBudgetBills = false;
        private FWK.UI.Panel.NordabexTableLayoutPanel _mainPanel;
        private FWK.UI.Panel.NordabexTableLayoutPanel _contentPanel;
        #endregion
    }
}
