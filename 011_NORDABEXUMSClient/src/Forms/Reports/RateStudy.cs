/*
 * Runs the rate study report. The user picks a company rate study from a combo, sees its tier rows
 * in a read-only grid, and can add, edit or delete studies through a dialog. After each of those
 * the list is reloaded. Print, Export and PreviewReport only record the requested action in
 * _printMethod and start the base class processing. Process then starts a server job and returns
 * its ID, GetTotalRecords and QueryStatus report on that ID, and OnProcessComplete fetches the
 * result rows into ProcessReportData and finishes with the recorded action. PrepareReport hands
 * the base class the ReportDocument and ProcessReportData through delegates.
 */
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
    using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.ELDATO;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Shared.Models;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    /// <summary>
    /// Rate study report form.
    /// </summary>
    public class RateStudy : NordabexReportBaseForm
    {
        /// <summary>
        /// Remembers which report action started processing, so OnProcessComplete can finish with
        /// that same action once the server job is done. Print is 1, Export 2 and Preview 3, so the
        /// field's default value 0 matches no member and the switch does nothing.
        /// </summary>
        protected enum PrintMethod
        {
            Print = 1,
            Export,
            Preview
        }

        /// <summary>
        /// Rate study list for the current company, with RateStudyID and RateStudyName columns
        /// bound to the combo; PreLoadData replaces it on every call.
        /// </summary>
        DataTable dtbGrouping;
        /// <summary>
        /// Tier rows of the selected study; its TableName must stay "tblRateStudyDetail" or the
        /// grid style built in ApplyGridStyles no longer applies.
        /// </summary>
        DataTable dtbGroupingDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn tbgUsageGroupingBtns;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;

        /// <summary>
        /// Total Records for processing
        /// </summary>
        int totalRecs;

        /// <summary>
        /// Process Report Data.
        /// </summary>
        DataSet ProcessReportData;

        /// <summary>
        /// Report Document Object
        /// </summary>
        ReportDocument ReportDocument { get; set; }

        /// <summary>
        /// Set by Print, Export or PreviewReport and read later in OnProcessComplete, so it must be
        /// assigned before base.OnProcess starts the job.
        /// </summary>
        PrintMethod _printMethod;

        /// <summary>
        /// Container for designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl From;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl To;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRateStudyTier;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp cboRateStudyStruct;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdRateStudyRTier;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn tbgRateStudyBtns;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkBilledUsage;
        private Label lblMustAddRateStudy;

        /// <summary>
        /// Loads the form controls
        /// </summary>
        public override void FormLoad()
        {
            // Both pickers start on the current date, giving a range of one day; this overwrites
            // the fixed dates set in InitializeComponent.
            this.From.DatePickerValue = DateTime.Now;
            this.To.DatePickerValue = DateTime.Now;
            base.FormLoad();
        }

        /// <summary>
        /// Preloads data
        /// </summary>
        /// <returns>True, if data is loaded or false.</returns>
        public override bool PreLoadData()
        {
            // Stays true unless one of the catch blocks runs.
            bool loaded = true;

            try
            {
                // Must run first: on the first call it creates the empty dtbGroupingDetails table,
                // which the empty-list branch below clears; later calls find the style already
                // present and do nothing.
                this.ApplyGridStyles();
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Load Limit By Menus
                this.PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                }));

                // Refetched on every call, which is how add, edit and delete refresh the combo.
                dtbGrouping = RemoteObjects.Invoke((IReport objReportUtils) =>
                {
                    return objReportUtils.ListRateStudy(NORDABEXInit.CompanyID);
                });

                this.cboRateStudyStruct.ComboBoxDataSource = dtbGrouping;
                this.cboRateStudyStruct.ComboBoxDisplayMember = "RateStudyName";
                this.cboRateStudyStruct.ComboBoxValueMember = "RateStudyID";
                // Removing before adding keeps exactly one subscription, because PreLoadData runs
                // again after each add, edit and delete; otherwise every reload would add another
                // handler and refetch the details once more for each selection change.
                this.cboRateStudyStruct.ComboBoxSelectedIndexChanged -=
                    new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(cboStudyStruct_ComboBoxSelectedValueChanged);
                this.cboRateStudyStruct.ComboBoxSelectedIndexChanged +=
                    new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(cboStudyStruct_ComboBoxSelectedValueChanged);
                if (dtbGrouping.Rows.Count > 0)
                {
                    this.enableReportBar(true);
                    this.tbgRateStudyBtns.DeleteBtnEnabled = true;
                    this.tbgRateStudyBtns.EditBtnEnabled = true;
                    // Loads the tier rows for whatever the rebound combo now has selected.
                    this.cboStudyStruct_ComboBoxSelectedValueChanged();
                    this.lblMustAddRateStudy.Visible = false;
                    this.cboRateStudyStruct.Visible = true;
                }
                else
                {
                    // With no studies, the report buttons, Edit and Delete are disabled, so
                    // Process cannot run without a study. The grid is emptied, for example after
                    // the last study is deleted, and the combo is replaced by the "No Rate Study"
                    // label.
                    this.enableReportBar(false);
                    this.tbgRateStudyBtns.DeleteBtnEnabled = false;
                    this.tbgRateStudyBtns.EditBtnEnabled = false;
                    this.dtbGroupingDetails.Clear();
                    this.lblMustAddRateStudy.Visible = true;
                    this.cboRateStudyStruct.Visible = false;
                }
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                // Reset on every reload, so a cleared check box becomes checked again after any
                // add, edit or delete.
                this.chkBilledUsage.Checked = true;
            }
            catch (FacadeException ex)
            {
                // The cursor is reset in each handler because the reset at the end of the try
                // block is skipped when an exception is thrown. A FacadeException shows its own
                // message; any other exception is formatted by CustomMessage.Get.
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                System.Windows.Forms.MessageBox.Show(
                    this,
                    ex.Message,
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                loaded = false;
            }
            catch (Exception ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                System.Windows.Forms.MessageBox.Show(
                    this,
                    CustomMessage.Get(ex),
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                loaded = false;
            }

            return loaded;
        }

        /// <summary>
        /// Toggles only the three report buttons. Process and the completion paths enable or
        /// disable the whole rbgReportBar separately.
        /// </summary>
        private void enableReportBar(bool enable)
        {
            this.rbgReportBar.NordabexExportBtn.Enabled = enable;
            this.rbgReportBar.NordabexPreviewBtn.Enabled = enable;
            this.rbgReportBar.NordabexPrintBtn.Enabled = enable;
        }

        /// <summary>
        /// Fetches the tiers of the selected study. The (int) cast needs a boxed int; a null
        /// selection throws, and the catch blocks show that as an error.
        /// </summary>
        private void cboStudyStruct_ComboBoxSelectedValueChanged()
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                this.dtbGroupingDetails = RemoteObjects.Invoke<IReport, DataTable>((IReport objReportUtils)
                    => objReportUtils.ListRateStudyDetails((int)this.cboRateStudyStruct.ComboBoxSelectedValue));

                // Renamed so the "tblRateStudyDetail" table style matches whatever name the server
                // gave the table.
                this.dtbGroupingDetails.TableName = "tblRateStudyDetail";
                this.grdRateStudyRTier.DataSource = this.dtbGroupingDetails;
                // The grid is view-only; tiers are changed only through the EditRateStudyDetail
                // dialog.
                this.grdRateStudyRTier.ReadOnly = true;
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
            }
            catch (FacadeException ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                System.Windows.Forms.MessageBox.Show(
                    this,
                    ex.Message,
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                System.Windows.Forms.MessageBox.Show(
                    this,
                    CustomMessage.Get(ex),
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RateStudy"/> class.
        /// </summary>
        public RateStudy()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.ExternalCall = true;
        }

        /// <summary>
        /// Applies a data table style to the datagrids
        /// </summary>
        private void ApplyGridStyles()
        {
            // Builds the style once per grid. On later calls the guard skips everything, including
            // the reset of dtbGroupingDetails below.
            if (!grdRateStudyRTier.TableStyles.Contains("tblRateStudyDetail"))
            {
                //  Create a DataTable Style object
                System.Windows.Forms.DataGridTableStyle _tableStyle = new System.Windows.Forms.DataGridTableStyle();
                // A DataGridTableStyle applies only to a table whose name equals this MappingName.
                _tableStyle.MappingName = "tblRateStudyDetail";
                _tableStyle.ReadOnly = true;

                _tableStyle.RowHeadersVisible = false;

                DataGridStringColumn rdTypeCol = new DataGridStringColumn();
                rdTypeCol.MappingName = "RDTypeDesc";
                rdTypeCol.Alignment = HorizontalAlignment.Left;
                rdTypeCol.Width = 40;
                _tableStyle.GridColumnStyles.Add(rdTypeCol);

                DataGridIntegerColumn tierCol = new DataGridIntegerColumn();
                tierCol.MappingName = "TierNo";
                tierCol.Alignment = HorizontalAlignment.Left;
                tierCol.Width = 44;
                _tableStyle.GridColumnStyles.Add(tierCol);

                DataGridDecimalColumn costPerUnit = new DataGridDecimalColumn();
                costPerUnit.MappingName = "CostPerUnit";
                costPerUnit.Alignment = HorizontalAlignment.Center;
                costPerUnit.Width = 84;
                // Precision 15 with scale 8 leaves 7 integer digits, hence the range of
                // ±9999999.99999999. Negative costs are allowed.
                costPerUnit.MinimumValue = -9999999.99999999m;
                costPerUnit.MaximumValue = 9999999.99999999m;
                costPerUnit.AllowNegative = true;
                costPerUnit.ReadOnly = false;
                costPerUnit.Scale = 8;
                costPerUnit.Precision = 15;
                _tableStyle.GridColumnStyles.Add(costPerUnit);

                DataGridDecimalColumn unitVolume = new DataGridDecimalColumn();
                unitVolume.MappingName = "UnitVolume";
                unitVolume.Alignment = HorizontalAlignment.Center;
                unitVolume.Width = 95;
                // Precision 15 with scale 5 leaves 10 integer digits, hence the maximum of
                // 9999999999.99999; the minimum is 1 and negatives are refused.
                unitVolume.MinimumValue = 1m;
                unitVolume.MaximumValue = 9999999999.99999m;
                unitVolume.AllowNegative = false;
                unitVolume.Scale = 5;
                unitVolume.Precision = 15;
                _tableStyle.GridColumnStyles.Add(unitVolume);

                // Same limits as UnitVolume.
                DataGridDecimalColumn volAllocation = new DataGridDecimalColumn();
                volAllocation.MappingName = "VolumeAllocation";
                volAllocation.Alignment = HorizontalAlignment.Center;
                volAllocation.Width = 95;
                volAllocation.MinimumValue = 1m;
                volAllocation.MaximumValue = 9999999999.99999m;
                volAllocation.AllowNegative = false;
                volAllocation.Scale = 5;
                volAllocation.Precision = 15;
                _tableStyle.GridColumnStyles.Add(volAllocation);

                this.grdRateStudyRTier.TableStyles.Add(_tableStyle);
                // An empty table named to match the style, so the grid shows the styled columns
                // before any study is loaded.
                dtbGroupingDetails = new System.Data.DataTable("tblRateStudyDetail");
                this.grdRateStudyRTier.DataSource = dtbGroupingDetails;
                grdRateStudyRTier.ReadOnly = true;
            }
        }

        /// <summary>
        /// Opens the rate study editor to add a new study.
        /// </summary>
        private void tbgUsageGroupingBtns_AddClicked()
        {
            using (NORDABEX.UMS.Client.Forms.CodeLibrary.EditRateStudyDetail _frmUsageStepTier = new CodeLibrary.EditRateStudyDetail())
            {
                _frmUsageStepTier.FormMode = 1;
                _frmUsageStepTier.FormParent = this;

                // On OK the list is reloaded and the study with the largest RateStudyID is
                // selected. The "1 = 1" filter matches every row and the descending sort puts the
                // largest ID first, so IDs 3, 7 and 12 select 12.
                if (_frmUsageStepTier.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.PreLoadData();
                    this.cboRateStudyStruct.ComboBoxSelectedValue =
                        dtbGrouping.Select(
                        "1 = 1",
                        "RateStudyID DESC")[0]["RateStudyID"];
                }
            }
        }

        /// <summary>
        /// Passes the selected study's ID and name to the dialog. On OK the list is reloaded and
        /// the combo is set to the ID the dialog holds afterwards, so the edited study stays
        /// selected.
        /// </summary>
        private void tbgUsageGroupingBtns_EditClicked()
        {
            using (NORDABEX.UMS.Client.Forms.CodeLibrary.EditRateStudyDetail _frmUsageStepTier = new CodeLibrary.EditRateStudyDetail())
            {
                _frmUsageStepTier.FormMode = 2;
                _frmUsageStepTier.FormParent = this;
                _frmUsageStepTier.RateStudyID = (int)this.cboRateStudyStruct.ComboBoxSelectedValue;
                _frmUsageStepTier.RateStudyName = this.cboRateStudyStruct.ComboBoxText;

                if (_frmUsageStepTier.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.PreLoadData();
                    this.cboRateStudyStruct.ComboBoxSelectedValue = _frmUsageStepTier.RateStudyID;
                }
            }
        }

        /// <summary>
        /// Deletes the selected study after a Yes/No confirmation; any answer other than Yes
        /// returns without a server call. PreLoadData then rebinds the combo, or switches to the
        /// empty state if nothing is left.
        /// </summary>
        private void tbgUsageGroupingBtns_DeleteClicked()
        {
            try
            {
                if (DialogResult.Yes !=
                    System.Windows.Forms.MessageBox.Show(this,
                    Globalization.GetMessage(ClientExceptionName.DeleteConfirmation),
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question))
                    return;

                RemoteObjects.Invoke<ICodeLibrary>((ICodeLibrary objCodeLibrary) =>
                    {
                        objCodeLibrary.DeleteRateStudy(Convert.ToInt32(this.cboRateStudyStruct.ComboBoxSelectedValue));
                    });

                this.PreLoadData();
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    ex.Message,
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    CustomMessage.Get(ex),
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Call the business layer components for processing.
        /// </summary>
        /// <returns>Process identifier</returns>
        public override int Process()
        {
            try
            {
                int _processID = 0;
                // Cleared so a document from an earlier run is never reused when no study is
                // selected.
                this.ReportDocument = null;

                // Call Base
                base.Commit();

                // With no study selected the method returns 0 without contacting the server.
                if (this.cboRateStudyStruct.ComboBoxSelectedValue != null)
                {
                    // The whole bar is disabled while the job runs, so a second print, export or
                    // preview cannot start. It is enabled again when zero records are found, on an
                    // error, or in OnProcessComplete.
                    this.rbgReportBar.Enabled = false;

                    this.ReportDocument = Utilities.GetReportDocument(Convert.ToInt32(base.ReportID), NORDABEXInit.CompanyID);

                    _processID = RemoteObjects.Invoke((IProcess objProcess) =>
                        {
                            // Sends the company, the limit options as XML, the date range, the
                            // selected study, the report ID, the query ID and the "Use actual
                            // usage" flag; the server returns the ID of the new process.
                            return objProcess.ProcessRateStudy(
                                 NORDABEXInit.CompanyID,
                                 base.GetLimitOptions(true).GetXml(),
                                 From.DatePickerValue,
                                 To.DatePickerValue,
                                 (int)cboRateStudyStruct.ComboBoxSelectedValue,
                                 Convert.ToInt32(base.ReportID),
                                 Utilities.ReportQueryID,
                                 chkBilledUsage.Checked);
                        });

                }

                return _processID;
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    ex.Message,
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);

                // On failure WillProcess is turned off and the bar enabled again; 0 is returned as
                // the process ID.
                this.WillProcess = false;
                this.rbgReportBar.Enabled = true;
                return 0;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    CustomMessage.Get(ex),
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);

                this.WillProcess = false;
                this.rbgReportBar.Enabled = true;
                return 0;
            }
        }

        /// <summary>
        /// Gets total records from the source.
        /// </summary>
        /// <param name="processID">Process ID</param>
        /// <returns>Total records count</returns>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                // Stored in totalRecs as well as returned.
                totalRecs = RemoteObjects.Invoke((IProcess objProcess) =>
                {
                    return objProcess.TotalRecords(0, processID);

                });

                // A count of zero tells the user no records were found and enables the bar again,
                // since no completion step will follow.
                if (totalRecs == 0)
                {
                    System.Windows.Forms.MessageBox.Show(
                        this,
                        Globalization.GetMessage(ClientExceptionName.NoRecordsFound),
                        this.Text,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                    this.rbgReportBar.Enabled = true;
                }

                return totalRecs;
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    ex.Message,
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    CustomMessage.Get(ex),
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }

            // Reached only after an exception; it behaves like the no-records case, enabling the
            // bar and returning 0.
            this.rbgReportBar.Enabled = true;
            return 0;
        }

        /// <summary>
        /// Gets the current status of the process.
        /// </summary>
        /// <param name="processID">Process ID</param>
        /// <returns>Percentage of Completion</returns>
        protected override int QueryStatus(int processID)
        {
            try
            {
                // Returns the server's progress value for the process; any failure shows a message
                // and reports 0.
                return RemoteObjects.Invoke((IProcess objProcess) =>
                    {
                        return objProcess.QueryStatus(0, processID);

                    });
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    ex.Message,
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    CustomMessage.Get(ex),
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }

            return 0;
        }

        /// <summary>
        /// Do the things when the process completed
        /// </summary>
        /// <param name="processID">Process ID</param>
        protected override void OnProcessComplete(int processID)
        {
            // The bar is enabled first, so it is usable again even when the error branch below
            // returns early.
            this.rbgReportBar.Enabled = true;
            DataTable _dtRateStudy;
            _dtRateStudy =  RemoteObjects.Invoke((IProcess objProcess) =>
            {
                return objProcess.GetRateStudyData(processID);
            });

            // If the process logged errors, the first row's ErrorMsg is shown and no report is
            // produced.
            DataTable dtError = RemoteObjects.Invoke((IProcess objProcess) =>
            {
                return objProcess.GetProcessErrorRecords(0, processID);

            });
            if (dtError != null && dtError.Rows.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show(
                    this,
                    CustomMessage.Get(dtError.Rows[0]["ErrorMsg"].ToString(), new string[] { "" }),
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);

                return;
            }

            // The result table is wrapped in a new DataSet, and PrepareReport supplies it to the
            // base class as the report data.
            DataSet _dsRptData = new DataSet();
            _dsRptData.Tables.Add(_dtRateStudy);
            this.ProcessReportData = _dsRptData;

            this.SetDataSource(this.GetLimitOptions(true));

            // Calls the base implementations, not this class's overrides, so finishing the action
            // does not set WillProcess or start processing again.
            switch (this._printMethod)
            {
                case PrintMethod.Print:
                    base.Print();
                    break;

                case PrintMethod.Export:
                    base.Export();
                    break;

                case PrintMethod.Preview:
                    base.PreviewReport();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Both Func delegates read the fields only when the base class calls them, so they see the
        /// ReportDocument set in Process and the data set in OnProcessComplete. The method always
        /// returns true.
        /// </summary>
        protected override bool PrepareReport()
        {
            SetBaseSource();

            base.PrepareLocalReport(
                new Func<ReportDocument>(
                    () =>
                    {
                        return this.ReportDocument;
                    })
                );

            base.PrepareLocalReportData(new Func<DataSet>(
                    () =>
                    {
                        return this.ProcessReportData;
                    }
                   )
               );
            return true;
        }

        /// <summary>
        /// Sets the limit options, plus the study tables, as the base data source; PrepareReport
        /// does not use the return value.
        /// </summary>
        private DataSet SetBaseSource()
        {
            DataSet dsLimits = GetLimits();
            base.SetDataSource(dsLimits);

            return dsLimits;
        }

        /// <summary>
        /// Adds the study list and the selected study's tier rows to the limit options DataSet, so
        /// the report source contains them alongside the limits.
        /// </summary>
        private DataSet GetLimits()
        {
            DataSet dsLimits = this.GetLimitOptions(true);

            dsLimits.Tables.Add(dtbGrouping);
            dsLimits.Tables.Add(dtbGroupingDetails);
            return dsLimits;
        }

        /// <summary>
        /// Dropping the processed data after each action means the next print, export or preview
        /// must run the process again.
        /// </summary>
        protected override void OnAfterReportAction(ControlEnumerations.ReportAction reportAction)
        {
            this.ProcessReportData = null;
            base.OnAfterReportAction(reportAction);
        }

        /// <summary>
        /// Sets the parameter values in the report.
        /// </summary>
        protected override void SetParams()
        {
            // Fills prmFromDate and prmToDate only when the report defines them; a missing
            // parameter is skipped. Old values are cleared so each parameter holds one value, and
            // the dates are passed as DateTime.ToString() text in the current culture.
            CrystalDecisions.Shared.ParameterField _field;
            CrystalDecisions.Shared.ParameterDiscreteValue _discrete;

            // Date Range From
            _field = this.Report.ParameterFields.Find("prmFromDate", null);
            if (_field != null)
            {
                _field.CurrentValues.Clear();
                _discrete = new ParameterDiscreteValue();
                _discrete.Value = this.From.DatePickerValue.ToString();
                _field.CurrentValues.Add(_discrete);
            }

            // Date Range To
            _field = this.Report.ParameterFields.Find("prmToDate", null);
            if (_field != null)
            {
                _field.CurrentValues.Clear();
                _discrete = new ParameterDiscreteValue();
                _discrete.Value = this.To.DatePickerValue.ToString();
                _field.CurrentValues.Add(_discrete);
            }
        }

        /// <summary>
        /// Print the report
        /// </summary>
        protected override void Print()
        {
            // Printing itself happens in OnProcessComplete; this only records the action and
            // starts the processing.
            this._printMethod = PrintMethod.Print;

            // Step 1.Process begins
            base.WillProcess = true;
            base.OnProcess();
        }

        /// <summary>
        /// Export the report
        /// </summary>
        protected override void Export()
        {
            // Same pattern as Print, with Export recorded for the completion switch.
            this._printMethod = PrintMethod.Export;

            // Step 1.Process begins
            base.WillProcess = true;
            base.OnProcess();
        }

        /// <summary>
        /// Previews the report
        /// </summary>
        protected override void PreviewReport()
        {
            // Same pattern as Print, with Preview recorded for the completion switch.
            this._printMethod = PrintMethod.Preview;

            // Step 1.Process begins
            base.WillProcess = true;
            base.OnProcess();
        }

        private void CboRateStudyStruct_Load(object sender, EventArgs e)
        {

        }

        private void TxtMustAddRateStudy_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer container before the base form disposes.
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

        #region Windows Form Designer generated code.
        /// <summary>
        /// Designer layout. It wires the Add, Edit and Delete buttons of tbgRateStudyBtns to the
        /// handlers above and sets the ReportID that Process converts to int. The picker dates set
        /// here are replaced in FormLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.To = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.From = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpRateStudyTier = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblMustAddRateStudy = new System.Windows.Forms.Label();
            this.grdRateStudyRTier = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.tbgRateStudyBtns = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
            this.cboRateStudyStruct = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkBilledUsage = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpIncludeServices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpRateStudyTier.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRateStudyRTier)).BeginInit();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(431, 428);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            this.btnSelectRoutes.UseVisualStyleBackColor = false;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Blue;
            this.btnClear.UseVisualStyleBackColor = false;
            // 
            // rbtBoth
            // 
            this.rbtBoth.Size = new System.Drawing.Size(47, 17);
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 428);
            this.pbrProcess.Size = new System.Drawing.Size(415, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.To);
            this.grpDateRange.Controls.Add(this.From);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(377, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date Range";
            // 
            // To
            // 
            this.To.DatePickerCustomFormat = "M/d/yyyy";
            this.To.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.To.DatePickerValue = new System.DateTime(2009, 1, 19, 0, 0, 0, 0);
            this.To.LabelText = "To:";
            this.To.Location = new System.Drawing.Point(110, 20);
            this.To.Name = "To";
            this.To.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.To.Size = new System.Drawing.Size(90, 36);
            this.To.TabIndex = 1;
            this.To.Tag = "ldpDateRangeTo";
            // 
            // From
            // 
            this.From.CompareWith = this.To;
            this.From.DatePickerCustomFormat = "M/d/yyyy";
            this.From.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.From.DatePickerValue = new System.DateTime(2009, 1, 19, 0, 0, 0, 0);
            this.From.LabelText = "From:";
            this.From.Location = new System.Drawing.Point(10, 20);
            this.From.Name = "From";
            this.From.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.From.Size = new System.Drawing.Size(90, 36);
            this.From.TabIndex = 0;
            this.From.Tag = "ldpDateRangeInitial";
            // 
            // grpRateStudyTier
            // 
            this.grpRateStudyTier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRateStudyTier.Controls.Add(this.lblMustAddRateStudy);
            this.grpRateStudyTier.Controls.Add(this.grdRateStudyRTier);
            this.grpRateStudyTier.Controls.Add(this.tbgRateStudyBtns);
            this.grpRateStudyTier.Controls.Add(this.cboRateStudyStruct);
            this.grpRateStudyTier.Location = new System.Drawing.Point(368, 107);
            this.grpRateStudyTier.Name = "grpRateStudyTier";
            this.grpRateStudyTier.Size = new System.Drawing.Size(377, 306);
            this.grpRateStudyTier.TabIndex = 230;
            this.grpRateStudyTier.TabStop = false;
            this.grpRateStudyTier.Tag = "grpRateStudyTier";
            this.grpRateStudyTier.Text = "Rate study";
            // 
            // lblMustAddRateStudy
            // 
            this.lblMustAddRateStudy.AutoSize = true;
            this.lblMustAddRateStudy.Location = new System.Drawing.Point(90, 40);
            this.lblMustAddRateStudy.Name = "lblMustAddRateStudy";
            this.lblMustAddRateStudy.Size = new System.Drawing.Size(77, 13);
            this.lblMustAddRateStudy.TabIndex = 4;
            this.lblMustAddRateStudy.Tag = "MustAddRateStudy";
            this.lblMustAddRateStudy.Text = "No Rate Study";
            // 
            // grdRateStudyRTier
            // 
            this.grdRateStudyRTier.DataMember = "";
            this.grdRateStudyRTier.Location = new System.Drawing.Point(10, 64);
            this.grdRateStudyRTier.Name = "grdRateStudyRTier";
            this.grdRateStudyRTier.ParentElement = null;
            this.grdRateStudyRTier.Size = new System.Drawing.Size(361, 198);
            this.grdRateStudyRTier.TabIndex = 2;
            this.grdRateStudyRTier.Tag = "grdRateStudyTier";
            // 
            // tbgRateStudyBtns
            // 
            this.tbgRateStudyBtns.AddBtnCausesValidation = true;
            this.tbgRateStudyBtns.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgRateStudyBtns.AddBtnEnabled = true;
            this.tbgRateStudyBtns.AddBtnText = "";
            this.tbgRateStudyBtns.DeleteBtnCausesValidation = true;
            this.tbgRateStudyBtns.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgRateStudyBtns.DeleteBtnEnabled = true;
            this.tbgRateStudyBtns.DeleteBtnText = "";
            this.tbgRateStudyBtns.EditBtnCausesValidation = true;
            this.tbgRateStudyBtns.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgRateStudyBtns.EditBtnEnabled = true;
            this.tbgRateStudyBtns.EditBtnText = "";
            this.tbgRateStudyBtns.EditBtnVisible = true;
            this.tbgRateStudyBtns.IsAddPermissionApplicable = true;
            this.tbgRateStudyBtns.IsDeletePermissionApplicable = true;
            this.tbgRateStudyBtns.IsEditPermissionApplicable = true;
            this.tbgRateStudyBtns.Location = new System.Drawing.Point(130, 271);
            this.tbgRateStudyBtns.Name = "tbgRateStudyBtns";
            this.tbgRateStudyBtns.ParentElement = null;
            this.tbgRateStudyBtns.Size = new System.Drawing.Size(235, 23);
            this.tbgRateStudyBtns.TabIndex = 1;
            this.tbgRateStudyBtns.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.tbgRateStudyBtns.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.tbgUsageGroupingBtns_AddClicked);
            this.tbgRateStudyBtns.EditClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.tbgUsageGroupingBtns_EditClicked);
            this.tbgRateStudyBtns.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbgUsageGroupingBtns_DeleteClicked);
            // 
            // cboRateStudyStruct
            // 
            this.cboRateStudyStruct.AddBlankRow = false;
            this.cboRateStudyStruct.ComboBoxCausesValidation = true;
            this.cboRateStudyStruct.ComboBoxDataSource = null;
            this.cboRateStudyStruct.ComboBoxDescriptionMember = "";
            this.cboRateStudyStruct.ComboBoxDisplayMember = "";
            this.cboRateStudyStruct.ComboBoxEnabled = true;
            this.cboRateStudyStruct.ComboBoxItemHeight = 13;
            this.cboRateStudyStruct.ComboBoxMaxDropDownItems = 8;
            this.cboRateStudyStruct.ComboBoxMaxLength = 0;
            this.cboRateStudyStruct.ComboBoxSelectedIndex = -1;
            this.cboRateStudyStruct.ComboBoxSelectedItem = null;
            this.cboRateStudyStruct.ComboBoxSelectedText = "";
            this.cboRateStudyStruct.ComboBoxSelectedValue = null;
            this.cboRateStudyStruct.ComboBoxShowDescription = false;
            this.cboRateStudyStruct.ComboBoxSorted = false;
            this.cboRateStudyStruct.ComboBoxTabIndex = 2;
            this.cboRateStudyStruct.ComboBoxText = "";
            this.cboRateStudyStruct.ComboBoxValueMember = "";
            this.cboRateStudyStruct.ComboBoxWidth = 358;
            this.cboRateStudyStruct.IsRequired = false;
            this.cboRateStudyStruct.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.cboRateStudyStruct.LabelTabIndex = 0;
            this.cboRateStudyStruct.LabelText = "Choose study:";
            this.cboRateStudyStruct.LabelWidth = 74;
            this.cboRateStudyStruct.Location = new System.Drawing.Point(10, 20);
            this.cboRateStudyStruct.Name = "cboRateStudyStruct";
            this.cboRateStudyStruct.SelectedValue = null;
            this.cboRateStudyStruct.Size = new System.Drawing.Size(361, 37);
            this.cboRateStudyStruct.TabIndex = 0;
            this.cboRateStudyStruct.Tag = "RateStudyStruct";
            this.cboRateStudyStruct.ViewEnabled = false;
            this.cboRateStudyStruct.Load += new System.EventHandler(this.CboRateStudyStruct_Load);
            // 
            // chkBilledUsage
            // 
            this.chkBilledUsage.AutoSize = true;
            this.chkBilledUsage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBilledUsage.Location = new System.Drawing.Point(378, 83);
            this.chkBilledUsage.Name = "chkBilledUsage";
            this.chkBilledUsage.Size = new System.Drawing.Size(115, 18);
            this.chkBilledUsage.TabIndex = 210;
            this.chkBilledUsage.Tag = "chkBilledUsage";
            this.chkBilledUsage.Text = "Use actual usage";
            this.chkBilledUsage.UseVisualStyleBackColor = true;
            // 
            // RateStudy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 458);
            this.Controls.Add(this.chkBilledUsage);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.grpRateStudyTier);
            this.Name = "RateStudy";
            this.ReportID = "265";
            this.Text = "Rate Study Report";
            this.Controls.SetChildIndex(this.grpIncludeServices, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpRateStudyTier, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.chkBilledUsage, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpIncludeServices.ResumeLayout(false);
            this.grpIncludeServices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpRateStudyTier.ResumeLayout(false);
            this.grpRateStudyTier.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRateStudyRTier)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
