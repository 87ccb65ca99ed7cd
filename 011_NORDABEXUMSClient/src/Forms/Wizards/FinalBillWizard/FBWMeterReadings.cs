/*
 * Loads the meter register readings for the account being final-billed into a grid and lets the
 * user enter current reads. It recalculates usage when a current-read cell or the prior read is
 * left, and opens estimate or edit dialogs for a row. The changed table goes back to the billing
 * service when the user clicks Next. OnSetActive drives loading: ApplyGridStyle must build the
 * table style before PopulateGrid looks it up by table name, and the move-out date is read before
 * UpdateCurrentReadingDate uses it. The edit handlers fill the shared dec/byt fields from a row
 * before CalculateActualConsumptions reads them, and every method works on dtbMeterReadings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.TableStyle;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.Client.Utils.Enumerations;
#pragma warning disable 1591

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard {
    public partial class FBWMeterReadings : WizardPage {
        /// <summary>
        /// Holds the DataSet returned by ListMeterReadings. Its "MeterReadings" table is also the
        /// table handed to DataBindingManager.
        /// </summary>
        private DataSet dsMeterReadings = new DataSet();
        /// <summary>
        /// The table the grid shows. ApplyGridStyle first builds it empty from the grid style,
        /// PopulateGrid replaces it with the service table, and a failed load rebuilds it empty
        /// from the first table style.
        /// </summary>
        private DataTable dtbMeterReadings = new DataTable();
        private int intCompanyID;
        /// <summary>
        /// These reading fields are inputs to CalculateActualConsumptions. CurrentRead_Leave or
        /// ltgPriorRead_TextBoxValidated fills them from one row just before the call, and they
        /// keep that row's values until the next call.
        /// </summary>
        private byte bytDials;
        private byte bytDecimals;
        private decimal decCurrentRead;
        private decimal decPREVRead;
        private decimal decMultiplier;
        private decimal decAdjustmentNo;
        private int intAdjustmentTypeID;
        /// <summary>
        /// Backing field that the LimitOptionsForExceptions getter overwrites on every read.
        /// </summary>
        private string strLimitOptionsForExceptions = string.Empty;
        /// <summary>
        /// The MoveOutDate from row 0 of the wizard's ServiceData table. It is stamped on
        /// actual-read rows and passed to both estimate dialogs as their current read date.
        /// </summary>
        private DateTime dtCurrentReadingDate;

        /// <summary>
        /// With these defaults Save does not stamp a work order detail on the first row, and
        /// PopulateGrid adds no WorkOrderDetailID column.
        /// </summary>
        public FBWMeterReadings() {
            WorkOrderDetailID = 0;
            IsThroughWorkOrder = false;

            InitializeComponent();
        }

        private bool IsThroughWorkOrder { get; set; }

        private int WorkOrderDetailID { get; set; }

        /// <summary>
        /// The getter rebuilds the XML from the wizard on every read, so a value given to the
        /// setter is never returned. It packs three single-row tables (tblCompany, CustLoc and
        /// BillGroup) into one DataSet and returns DataSet.GetXml(). That string is the filter
        /// argument of ListMeterReadings.
        /// </summary>
        private string LimitOptionsForExceptions {
            get {
                DataSet dsFilterOptions = new DataSet();

                //tblCompany' used for  and IN filters
                DataTable tblCompany = new DataTable("tblCompany");
                tblCompany.Columns.Add("CompanyID");
                DataRow drwFilter = tblCompany.NewRow();
                drwFilter["CompanyID"] = this.Wizard.CompanyID;
                tblCompany.Rows.Add(drwFilter);
                tblCompany.AcceptChanges();
                dsFilterOptions.Tables.Add(tblCompany);

                //'CustLoc' used for  =~(startswith) filters
                DataTable tblCustLoc = new DataTable("CustLoc");
                tblCustLoc.Columns.Add("AccountNo");
                tblCustLoc.Columns.Add("LocationNo");

                DataRow drwFilterCustLoc = tblCustLoc.NewRow();
                drwFilterCustLoc["AccountNo"] = this.Wizard.AccountNo;
                drwFilterCustLoc["LocationNo"] = this.Wizard.LocationNo;

                tblCustLoc.Rows.Add(drwFilterCustLoc);
                tblCustLoc.AcceptChanges();
                dsFilterOptions.Tables.Add(tblCustLoc);

                //tblBillGroup' used for  REG stored procedure's IN filters
                DataTable tblBillGroup = new DataTable("BillGroup");
                // Only this column is typed. The others are untyped string columns, so the
                // wizard's values are stored in them as converted values.
                tblBillGroup.Columns.Add("IsBillGroup", typeof(byte));

                DataRow drwBillGroup = tblBillGroup.NewRow();
                drwBillGroup["IsBillGroup"] = this.Wizard.IsBillGroup;

                tblBillGroup.Rows.Add(drwBillGroup);
                tblBillGroup.AcceptChanges();
                dsFilterOptions.Tables.Add(tblBillGroup);

                dsFilterOptions.AcceptChanges();
                // GetXml writes no element for a DBNull cell, so a missing wizard value simply
                // drops out of the filter XML.
                strLimitOptionsForExceptions = dsFilterOptions.GetXml();
                return strLimitOptionsForExceptions;
            }
            set { strLimitOptionsForExceptions = value; }
        }
        //#3310 - Option to Re-Read Meter passed in wizard
        private bool MustReadMeters { get; set; }

        public override string PageTitle {
            get { return "Enter Readings"; }
        }

        /// <summary>
        /// Reloads the readings each time the page becomes active, then passes WizardButton.Cancel
        /// to SetWizardButtons.
        /// </summary>
        public override bool OnSetActive() {
            PopulateReadings();
            Wizard.SetWizardButtons(WizardButton.Cancel);
            return true;
        }

        /// <summary>
        /// Loads meter reading information
        /// </summary>
        private void PopulateReadings() {
            // A FacadeException shows its own message; any other exception is formatted through
            // CustomMessage. Either way the remaining load steps are skipped.
            try {
                intCompanyID = Wizard.CompanyID;

                //Assign grid style
                ApplyGridStyle();
                // Throws if ServiceData has no rows or MoveOutDate is not convertible. The catch
                // below then shows the error and PopulateGrid never runs.
                dtCurrentReadingDate = Convert.ToDateTime(Wizard.WizardSource.Tables["ServiceData"].Rows[0]["MoveOutDate"]);

                // The bool result is ignored. The date stamping and the Estimate All check still
                // run after a failed or empty load, against whatever table dtbMeterReadings then
                // holds.
                PopulateGrid();
                UpdateCurrentReadingDate();

                EnableEstimateAll();
            } catch (FacadeException ex) {
                MessageBox.Show(Wizard, ex.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch (Exception ex) {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, ErrorType.Error), Wizard.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Initialize the table style
        /// </summary>
        private void ApplyGridStyle() {
            try {
                // The style is added only once, keyed by its mapping name, so reactivating the
                // page does not duplicate columns or highlighters. The empty schema table is built
                // only on that first pass.
                if (!grdMeterReadings.TableStyles.Contains("MeterReadings")) {
                    NordabexDataGridTableStyle gridTableStyle = new NordabexDataGridTableStyle();
                    gridTableStyle.RowHeadersVisible = false;
                    gridTableStyle.MappingName = "MeterReadings";

                    // SerialNo
                    DataGridColumnStyle gridStyle = new DataGridStringColumn();
                    gridStyle.MappingName = "SerialNo";
                    gridStyle.NullText = "";
                    gridStyle.HeaderText = "";
                    gridStyle.Width = 94;
                    gridStyle.ReadOnly = true;
                    gridTableStyle.GridColumnStyles.Add(gridStyle);

                    // Service
                    gridStyle = new DataGridStringColumn();
                    gridStyle.MappingName = "ServiceType";
                    gridStyle.NullText = "";
                    gridStyle.HeaderText = "Service Category";
                    gridStyle.Width = 85;
                    gridStyle.ReadOnly = true;
                    gridTableStyle.GridColumnStyles.Add(gridStyle);

                    // Code
                    gridStyle = new DataGridStringColumn();
                    gridStyle.MappingName = "ReadMeasurementTypeCode";
                    gridStyle.NullText = "";
                    gridStyle.HeaderText = "Code";
                    gridStyle.Width = 50;
                    gridStyle.ReadOnly = true;
                    gridTableStyle.GridColumnStyles.Add(gridStyle);

                    //Read date
                    DataGridDateTimeColumn gridDateStyle = new DataGridDateTimeColumn();
                    gridDateStyle.MappingName = "CurrentReadDate";
                    gridDateStyle.HeaderText = "";
                    gridDateStyle.NullText = "";
                    gridDateStyle.Width = 90;
                    gridTableStyle.GridColumnStyles.Add(gridDateStyle);

                    // Current Read
                    DataGridDecimalColumn gridDecimalStyle = new DataGridDecimalColumn();
                    gridDecimalStyle.MappingName = "CurrentRead";
                    gridDecimalStyle.HeaderText = "";
                    gridDecimalStyle.NullText = "";
                    // Leaving a current-read cell recalculates usage for that row and marks the
                    // read as actual.
                    gridDecimalStyle.Leave += CurrentRead_Leave;
                    gridDecimalStyle.Width = 82;
                    // The column is editable only when AccessManager.GetPermission(3) returns 1 or
                    // more.
                    gridDecimalStyle.ReadOnly = AccessManager.GetPermission(3) < 1;
                    gridDecimalStyle.AllowNegative = false;
                    gridDecimalStyle.MinimumValue = 0;
                    // Precision 15 and scale 5 are defaults; PopulateGrid switches the column to
                    // per-row Dials and Decimals.
                    gridDecimalStyle.Precision = 15;
                    gridDecimalStyle.Scale = 5;
                    gridDecimalStyle.MaxLength = 16;
                    gridTableStyle.GridColumnStyles.Add(gridDecimalStyle);

                    // Table high-lighter
                    TableHighlighter tableHighLighter = new TableHighlighter("ReadSeverity", TableHighLightType.Forecolor);
                    tableHighLighter.Add(NORDABEX.UMS.Skins.HighlightType.Red, 4);
                    tableHighLighter.Add(NORDABEX.UMS.Skins.HighlightType.Orange, 3);
                    tableHighLighter.Add(NORDABEX.UMS.Skins.HighlightType.Yellow, 2);
                    tableHighLighter.Add(NORDABEX.UMS.Skins.HighlightType.Gold, 1); //#6680
                    gridTableStyle.TableHilighters.Add(tableHighLighter);

                    // A row whose HasChangeOut is true is drawn in yellow text.
                    tableHighLighter = new TableHighlighter("HasChangeOut", TableHighLightType.Forecolor);
                    tableHighLighter.Add(NORDABEX.UMS.Skins.HighlightType.Yellow, true);
                    gridTableStyle.TableHilighters.Add(tableHighLighter);

                    grdMeterReadings.TableStyles.Add(gridTableStyle);

                    // Set it's column mappings
                    grdMeterReadings.ReadOnly = false;
                    grdMeterReadings.AllowDelete = false;
                    // Gives the grid a table with the style's columns before any data is loaded.
                    dtbMeterReadings = grdMeterReadings.BuildDataSourceFromGridStyle(gridTableStyle);
                    dtbMeterReadings.DefaultView.AllowNew = false;
                }
            } catch (Exception ex) {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, ErrorType.Error), Wizard.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Populate the Grid based on parameters
        /// </summary>
        private bool PopulateGrid() {
            try {
                // Run the stored procedure.
                dsMeterReadings = RemoteObjects.Invoke<IBilling, DataSet>(objBilling =>
                    objBilling.ListMeterReadings(intCompanyID, LimitOptionsForExceptions, MustReadMeters));

                // The table name must stay "MeterReadings" so the grid style lookup and the
                // DataBindingManager call match it.
                dtbMeterReadings = dsMeterReadings.Tables["MeterReadings"];

                // Returning here skips the column setup and the binding, so the grid keeps its
                // earlier data source while dtbMeterReadings now refers to the empty service
                // table.
                if (dtbMeterReadings.Rows.Count == 0) {
                    MessageBox.Show(Globalization.GetMessage(ClientExceptionName.GetPreviousNoMoveInsFound),
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // Set primary key of the table
                dtbMeterReadings.PrimaryKey = new DataColumn[] { dtbMeterReadings.Columns["RegisterInstallationID"] };

                // Missing columns are added so the estimate and save paths can write to them. Rows
                // that already exist take a new column's DefaultValue, so every loaded row gets
                // IsReadEstimated false.
                if (!dtbMeterReadings.Columns.Contains("IsReadEstimated")) {
                    var dataColumn = new DataColumn("IsReadEstimated", Type.GetType("System.Boolean"));
                    dataColumn.DefaultValue = false;
                    dtbMeterReadings.Columns.Add(dataColumn);
                }

                if (!dtbMeterReadings.Columns.Contains("Consumption"))
                    dtbMeterReadings.Columns.Add("Consumption", Type.GetType("System.Decimal"));

                if (!dtbMeterReadings.Columns.Contains("ActualConsumption"))
                    dtbMeterReadings.Columns.Add("ActualConsumption", Type.GetType("System.Decimal"));

                if (!dtbMeterReadings.Columns.Contains("EstimateTypeID"))
                    dtbMeterReadings.Columns.Add("EstimateTypeID", Type.GetType("System.Int32"));

                if (!dtbMeterReadings.Columns.Contains("DateFrom"))
                    dtbMeterReadings.Columns.Add("DateFrom", Type.GetType("System.DateTime"));

                if (!dtbMeterReadings.Columns.Contains("DateTo"))
                    dtbMeterReadings.Columns.Add("DateTo", Type.GetType("System.DateTime"));

                // Rows get this page's company ID only when the service result has no CompanyID
                // column.
                if (!dtbMeterReadings.Columns.Contains("CompanyID")) {
                    var dtcCompanyID = new DataColumn("CompanyID", Type.GetType("System.Int32"));
                    dtcCompanyID.DefaultValue = intCompanyID;
                    dtbMeterReadings.Columns.Add(dtcCompanyID);
                }

                if (!dtbMeterReadings.Columns.Contains("DelWorkOrder"))
                    dtbMeterReadings.Columns.Add("DelWorkOrder", Type.GetType("System.Boolean"));

                // The existing column is replaced, not just added, so every row carries this
                // page's WorkOrderDetailID through its default value.
                if (IsThroughWorkOrder) {
                    if (dtbMeterReadings.Columns.Contains("WorkOrderDetailID"))
                        dtbMeterReadings.Columns.Remove("WorkOrderDetailID");

                    var dtcWorkOrderDetailID = new DataColumn("WorkOrderDetailID", typeof(int));
                    dtcWorkOrderDetailID.DefaultValue = WorkOrderDetailID;
                    dtbMeterReadings.Columns.Add(dtcWorkOrderDetailID);
                }

                // Always replaced, so every row is saved with the current user's ID rather than a
                // value returned by the service.
                if (dtbMeterReadings.Columns.Contains("UserAltered"))
                    dtbMeterReadings.Columns.Remove("UserAltered");

                var dtcUserAltered = new DataColumn("UserAltered", Type.GetType("System.Int32"));
                dtcUserAltered.DefaultValue = NORDABEXInit.UserIDNo;
                dtbMeterReadings.Columns.Add(dtcUserAltered);

                // Replaced the same way, so every row reports this page's IsThroughWorkOrder flag.
                if (dtbMeterReadings.Columns.Contains("IsThroughWorkOrder"))
                    dtbMeterReadings.Columns.Remove("IsThroughWorkOrder");

                var dtcIsThroughWorkOrder = new DataColumn("IsThroughWorkOrder", Type.GetType("System.Boolean"));
                dtcIsThroughWorkOrder.DefaultValue = IsThroughWorkOrder;
                dtbMeterReadings.Columns.Add(dtcIsThroughWorkOrder);

                //Config new row options
                DataView dv = dtbMeterReadings.DefaultView;
                dv.AllowDelete = true;
                dv.AllowNew = false;

                //Assign EditControls
                var gridTableStyle = grdMeterReadings.TableStyles[dtbMeterReadings.TableName];

                if (gridTableStyle != null && gridTableStyle.GridColumnStyles.Contains("CurrentRead") && gridTableStyle.GridColumnStyles["CurrentRead"] is DataGridDecimalColumn) {
                    DataGridDecimalColumn currentReadColumn = (DataGridDecimalColumn)gridTableStyle.GridColumnStyles["CurrentRead"];
                    // Each row's Dials and Decimals now drive the current-read column's precision
                    // and scale instead of the fixed 15 and 5.
                    currentReadColumn.PrecisionColumn = dtbMeterReadings.Columns["Dials"];
                    currentReadColumn.ScaleColumn = dtbMeterReadings.Columns["Decimals"];
                }

                //Add data bindings again
                
                    if (ltgPriorRead.DataBindings["Scale"] != null)
                        ltgPriorRead.DataBindings.Remove(ltgPriorRead.DataBindings["Scale"]);
                    // The prior-read box takes its scale from the current row's Decimals and its
                    // precision from TotalDialsDecimals.
                    ltgPriorRead.DataBindings.Add("Scale", dtbMeterReadings, "Decimals");

                    if (ltgPriorRead.DataBindings["Precision"] != null)
                        ltgPriorRead.DataBindings.Remove(ltgPriorRead.DataBindings["Precision"]);
                    ltgPriorRead.DataBindings.Add("Precision", dtbMeterReadings, "TotalDialsDecimals");

                DataBindingManager.SetDataBindings(dsMeterReadings.Tables["MeterReadings"], this);

                // Only when the wizard permission is none of AccessName, Add and Update does
                // Calculate Estimate follow the current row's CanEstimate. Otherwise the designer
                // leaves the button disabled.
                if (Wizard.PermissionID != Permission.AccessName && Wizard.PermissionID != Permission.Add && Wizard.PermissionID != Permission.Update) {
                    if (btnCalculateEstimate.DataBindings["Enabled"] != null) {
                        btnCalculateEstimate.DataBindings.Remove(btnCalculateEstimate.DataBindings["Enabled"]);
                    }
                    btnCalculateEstimate.DataBindings.Add("Enabled", dtbMeterReadings, "CanEstimate");
                    //#3976 - Modified/prepared for UI control binding
                }

                if (btnEditReads.DataBindings["Enabled"] != null) {
                    btnEditReads.DataBindings.Remove(btnEditReads.DataBindings["Enabled"]);
                }
                // Edit Reads is enabled only while the current row has unbilled usage.
                btnEditReads.DataBindings.Add("Enabled", dtbMeterReadings, "HasUnbilledUsage");

                //Disable estimate button if there is no read
                if (dtbMeterReadings.Rows.Count == 0) {
                    btnCalculateEstimate.Enabled = false;
                }

                // Binding comes after all schema changes so the grid sees the final columns.
                // AcceptChanges then marks every row Unchanged, so the defaults filled in above do
                // not count as edits.
                grdMeterReadings.DataSource = dtbMeterReadings;

                dtbMeterReadings.AcceptChanges();

                return true;
            } catch (FacadeException ex) {
                MessageBox.Show(Wizard, ex.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch (Exception ex) {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, ErrorType.Error), Wizard.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // Reached after an exception. The empty table rebuilt from the first grid style keeps
            // the later Rows.Count and Select calls working.
            if (dtbMeterReadings == null || dtbMeterReadings.Rows.Count == 0) {
                dtbMeterReadings = grdMeterReadings.BuildDataSourceFromGridStyle(grdMeterReadings.TableStyles[0]);
                dtbMeterReadings.DefaultView.AllowNew = false;
            }

            return false;
        }

        /// <summary>
        /// Toggle the readings reading date whenever the read is actual
        /// </summary>
        public void UpdateCurrentReadingDate() {
            // Only rows with Mode 1 and HasUnbilledUsage false get the move-out date. For example,
            // a Mode 1 row with no unbilled usage is stamped, while a Mode 2 row keeps its date. A
            // DBNull in either column fails the cast and stops the loop at that row.
            try {
                if (dtbMeterReadings.Columns.Contains("CurrentReadDate")) {
                    foreach (DataRow drw in dtbMeterReadings.Rows) {
                        if ((int)drw["Mode"] == 1 && !(Boolean)drw["HasUnbilledUsage"]) {
                            drw["CurrentReadDate"] = dtCurrentReadingDate;
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, ErrorType.Error), Wizard.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void EnableEstimateAll() {
            try {
                if (dtbMeterReadings.Rows.Count > 0) {
                    // Estimate All is enabled when at least one row has CanEstimate equal to 1.
                    var rowsToEstimate = dtbMeterReadings.Select("CanEstimate = 1");
                    btnEstimateAll.Enabled = rowsToEstimate.Length > 0;
                } else {
                    btnEstimateAll.Enabled = false;
                }
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Save the Meter Reading entries that were entered
        /// </summary>
        private int Save() {
            // Returns 0 when the save succeeds or there are no rows. It returns the
            // FacadeException's ErrorCode for service errors and 1 for any other failure;
            // OnWizardNext routes on this value.
            try {
                if (dtbMeterReadings.Rows.Count > 0) {
                    if (WorkOrderDetailID != 0) {
                        // Only the first row carries the work order detail ID.
                        dtbMeterReadings.Rows[0]["WorkOrderDetailID"] = WorkOrderDetailID;
                    }

                    // The grid's XML, including the user's current reads, is sent to
                    // UpdateMeterReadings in one call.
                    string strMeterReadingsXml = grdMeterReadings.GetXML();

                    RemoteObjects.Invoke<IBilling>(objBilling => objBilling.UpdateMeterReadings(strMeterReadingsXml));


                }

                return 0;
            } catch (FacadeException ex) {
                MessageBox.Show(Wizard, ex.Message, Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ex.ErrorCode;
            } catch (Exception ex) {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, ErrorType.Error), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
        }

        private void btnEditReads_Click(object sender, EventArgs e) {
            try {
                // A null table or position -1 means no row is selected, so no dialog opens.
                DataTable dbEditedRow = grdMeterReadings.EditRow();
                if (dbEditedRow == null || grdMeterReadings.Position == -1) {
                    return;
                }
                using (EditMeterReadings frmEditMeterReadings = new EditMeterReadings()) {
                    frmEditMeterReadings.FormParent = this.FindForm() as NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm;
                    frmEditMeterReadings.RegisterInstallationID = Convert.ToInt32(dbEditedRow.Rows[0]["RegisterInstallationID"]);
                    frmEditMeterReadings.FormID = 3;

                    // The dialog opens only if it can load its own data. After a saved change,
                    // only the selected row is refreshed from the service instead of reloading the
                    // whole grid.
                    if (frmEditMeterReadings.PopulateGrid()) {
                        frmEditMeterReadings.ShowDialog(this);
                        if (frmEditMeterReadings.HasSavedChanged) {
                            ReloadCurrentReadingRow();
                        }
                    }
                }
            } catch (FacadeException ex) {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ReloadCurrentReadingRow() {
            // The CurrencyManager for the grid's source gives the row the user is on.
            CurrencyManager cm = grdMeterReadings.BindingContext[grdMeterReadings.DataSource, grdMeterReadings.DataMember] as CurrencyManager;
            if (cm == null)
                return;

            DataRowView drvCurrent = cm.Current as DataRowView;

            // Only the first returned row is used. Columns the grid table lacks are skipped, so
            // server-only columns are ignored and unmatched local columns keep their values.
            DataTable dtbCurrent = RemoteObjects.Invoke<IBilling, DataTable>(objBill => objBill.ReloadMeterReadingForRegister(Convert.ToInt32(drvCurrent["RegisterInstallationID"])));

            if (dtbCurrent != null && dtbCurrent.Rows.Count > 0) {
                foreach (DataColumn dtcCurrent in dtbCurrent.Columns) {
                    if (!dtbMeterReadings.Columns.Contains(dtcCurrent.ColumnName)) {
                        continue;
                    }
                    drvCurrent[dtcCurrent.ColumnName] = dtbCurrent.Rows[0][dtcCurrent.ColumnName];
                }
            }
        }

        //Affects Read and Adjustment grid
        private void btnCalculateEstimate_Click(object sender, EventArgs e) {
            // Each EditRow call reads the selected row again; the dialog receives that row's
            // dials, decimals, register and multiplier plus the move-out date, and edits
            // dtbMeterReadings through the wizard.
            try {
                using (EstimateAMeterReading frmEstMtrReading = new EstimateAMeterReading()) {
                    frmEstMtrReading.RowPosition = grdMeterReadings.Position;
                    frmEstMtrReading.UseSpecifiedDialsAndDecimals = true;
                    frmEstMtrReading.MeterDecimals = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["Decimals"]);
                    frmEstMtrReading.MeterDials = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["Dials"]);
                    frmEstMtrReading.RegisterInstallationID = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["RegisterInstallationID"]);
                    frmEstMtrReading.MeterMultiplier = Convert.ToDecimal(grdMeterReadings.EditRow().Rows[0]["Multiplier"]);
                    frmEstMtrReading.CurrentReadDate = dtCurrentReadingDate;

                    Wizard.OpenEditDialog(frmEstMtrReading, dtbMeterReadings);
                }
            } catch (Exception ex) {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, ErrorType.Error), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //#3976 - Modified/prepared for UI control binding
        private void CalculateActualConsumptions(DataRowView drv) {
            try {
                //#3967 - To calculate also the Dec field if with values
                drv["ActualConsumption"] = Utilities.CalculateConsumption(decPREVRead, decCurrentRead, bytDials, bytDecimals, decMultiplier,
                                                            intAdjustmentTypeID, decAdjustmentNo, (Boolean)drv["IsPriorRollover"]);

                //#3967 - to Refresh yellow background
                if (ltgActualConsumption.NordabexTextBox.DataBindings["Text"] != null)
                    ltgActualConsumption.NordabexTextBox.DataBindings["Text"].ReadValue();
            } catch (Exception ex) {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, ErrorType.Error), Wizard.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        //#3976 - Modified/prepared for UI control binding
        //5088 - to reload binding because the background yellow didn't change
        private void CurrentRead_Leave(object sender, DataGridCellLeaveArgs dgca) {
            CurrencyManager currencyManager = grdMeterReadings.BindingContext[grdMeterReadings.DataSource, grdMeterReadings.DataMember] as CurrencyManager;
            if (currencyManager == null)
                return;

            // dgca.Row indexes the CurrencyManager's list, meaning the row as ordered in the bound
            // view.
            DataRowView drv = currencyManager.List[dgca.Row] as DataRowView;
            // TryParse leaves 0 on failure, so a blank current read is treated as 0. For example,
            // with a prior read of 1200 the usage is then computed from 1200 to 0.
            decimal.TryParse(drv["CurrentRead"].ToString(), out decCurrentRead);
            // PriorRead, Multiplier, AdjustmentNo, Dials and Decimals are unboxed directly, so
            // they must hold decimal or byte values, not DBNull. This handler has no try block to
            // catch a failed cast.
            decPREVRead = (decimal)drv["PriorRead"];
            decMultiplier = (decimal)drv["Multiplier"];
            decAdjustmentNo = (decimal)drv["AdjustmentNo"];
            // A missing adjustment type is passed to the calculation as 0.
            if (drv["AdjustmentTypeID"] != DBNull.Value)
                intAdjustmentTypeID = (int)drv["AdjustmentTypeID"];
            else
                intAdjustmentTypeID = 0;
            bytDials = (byte)drv["Dials"];
            bytDecimals = (byte)drv["Decimals"];
            CalculateActualConsumptions(drv);

            // A manually entered read replaces any estimate: the row becomes type ACT with ID 1,
            // is no longer flagged as estimated, and loses its estimate type.
            drv["RegisterReadTypeCode"] = "ACT";
            if (drv == null)
                return;

            //#3976 - Modified/prepared for UI control binding
            drv["RegisterReadTypeID"] = 1;
            drv["IsReadEstimated"] = false;
            drv["EstimateTypeID"] = DBNull.Value;
        }

        /// <summary>
        /// Opens the estimate dialog in estimate-all mode, seeded with the selected row's position
        /// and register and the move-out date. The dialog's Name is set to
        /// "EstimateAllMeterReading".
        /// </summary>
        private void btnEstimateAll_Click(object sender, EventArgs e) {
            try {
                using (EstimateAMeterReading frmEstAMtrReading = new EstimateAMeterReading()) {
                    frmEstAMtrReading.RowPosition = grdMeterReadings.Position;
                    frmEstAMtrReading.EstimateAll = true;
                    frmEstAMtrReading.RegisterInstallationID = Convert.ToInt32(grdMeterReadings.EditRow().Rows[0]["RegisterInstallationID"]);
                    frmEstAMtrReading.Name = "EstimateAllMeterReading";
                    frmEstAMtrReading.CurrentReadDate = dtCurrentReadingDate;

                    Wizard.OpenEditDialog(frmEstAMtrReading, dtbMeterReadings);
                }
            } catch (Exception ex) {
                MessageBox.Show(Wizard, CustomMessage.Get(ex, ErrorType.Error), Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the name of the page to show next. After a save error the wizard stays on this
        /// page; error code 90002 reloads wizard data and returns to the welcome page.
        /// </summary>
        public override string OnWizardNext() {
            //Makes the validation work
            if (grdMeterReadings.Count > 0) {
                // Moving the current cell ends any pending edit, so the value being typed is in
                // the table before Save reads the grid.
                grdMeterReadings.CurrentCell = new DataGridCell(0, 0);
            }

            int intResult = Save();

            if (intResult == 0) {
                return base.OnWizardNext();
            } else if (intResult == 90002) //'Transaction in progress <-- cannot disconnect
              {
                Wizard.PreLoadData();
                return "FBWWelcome";
            } else {
                return "FBWMeterReadings";
            }
        }

        /// <summary>
        /// Back navigation depends on the IsAvailable flags of rows 4 and 3 in WizardCheckList. If
        /// row 4 is unavailable, it goes to FBWDeposits when row 3 is available and to
        /// FBWMiscellaneousFees otherwise; if row 4 is available, the base class decides.
        /// </summary>
        protected internal override string OnWizardBack() {
            if (!Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[4]["IsAvailable"])) {
                if (Convert.ToBoolean(Wizard.WizardSource.Tables["WizardCheckList"].Rows[3]["IsAvailable"])) {
                    return "FBWDeposits";
                }
                return "FBWMiscellaneousFees";
            }
            return base.OnWizardBack();
        }

        /// <summary>
        /// Runs after the prior-read box validates. It works on the current row and parses
        /// PriorRead tolerantly, then recalculates usage and marks the read as actual, as
        /// CurrentRead_Leave does.
        /// </summary>
        private void ltgPriorRead_TextBoxValidated() {
            CurrencyManager currencyManager =
                            grdMeterReadings.BindingContext[grdMeterReadings.DataSource, grdMeterReadings.DataMember] as CurrencyManager;
            if (currencyManager == null)
                return;

            DataRowView drv = currencyManager.Current as DataRowView;
            decimal.TryParse(drv["CurrentRead"].ToString(), out decCurrentRead);
            // Unlike CurrentRead_Leave, the prior read is parsed, so a blank value becomes 0
            // instead of throwing.
            decimal.TryParse(drv["PriorRead"].ToString(), out decPREVRead);
            decMultiplier = (decimal)drv["Multiplier"];
            decAdjustmentNo = (decimal)drv["AdjustmentNo"];
            if (drv["AdjustmentTypeID"] != DBNull.Value)
                intAdjustmentTypeID = (int)drv["AdjustmentTypeID"];
            else
                intAdjustmentTypeID = 0;
            bytDials = (byte)drv["Dials"];
            bytDecimals = (byte)drv["Decimals"];
            CalculateActualConsumptions(drv);

            // CurrentReadDate is unboxed directly and must not be DBNull here.
            DateTime dtmCurrRead = (DateTime)drv["CurrentReadDate"];
            DateTime dtmPriorRead=new DateTime();
            // A DBNull PriorReadDate passes this test but does not parse, which leaves
            // dtmPriorRead at DateTime.MinValue.
            if (drv["PriorReadDate"] != null)
            {
                DateTime.TryParse(drv["PriorReadDate"].ToString(), out dtmPriorRead);
            }
            decimal dclCurrRead= new decimal();
            decimal.TryParse(drv["CurrentRead"].ToString(), out dclCurrRead);
            decimal dclPriorRead;
            decimal.TryParse(drv["PriorRead"].ToString(), out dclPriorRead);
            //#15819/#15465 - To change prior read date and full check of decimal can break it 
            if (dtmCurrRead >= dtmPriorRead && dclCurrRead != dclPriorRead)
            {
                drv["PriorReadDate"] = dtmPriorRead; 
            }
          
            
            // The edited read is recorded as actual, clearing any estimate on the row.
            drv["RegisterReadTypeCode"] = "ACT";

            drv["RegisterReadTypeID"] = 1;
            drv["IsReadEstimated"] = false;
            drv["EstimateTypeID"] = DBNull.Value;
        }
    }
}
#pragma warning restore 1591
