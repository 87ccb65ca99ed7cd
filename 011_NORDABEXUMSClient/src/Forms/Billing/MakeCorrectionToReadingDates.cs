/*
 * A Windows Forms screen where the user picks limit options on the base form, ticks whether to
 * replace the prior reading date, the current reading date or both, and sends one XML request to a
 * remote correction process. PreLoadData loads the limit option data and caches the company ID.
 * FormLoad builds two in-memory tables and sets both pickers to today. Each checkbox enables its
 * own date picker. Process packs the limits, the chosen dates and the user into one DataSet and
 * submits its XML. Totals, status and error records are then read back by process ID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    /// <summary>
    /// This form allows the user to make a correction to the prior or current reading dates
    /// or both depending on his wish.
    /// </summary>
    public class MakeCorrectionToReadingDates : BaseLimitOptions
    {
        NordabexButtonBase btnProcess;
        NordabexCheckBox chkChangeCurrentdt;
        NordabexCheckBox chkChangePriordt;
        private IContainer components;
        private int intCompanyId;

        /// <summary>
        /// Read once when the form is constructed, not on each Process run.
        /// </summary>
        private readonly int intUserId = NORDABEXInit.UserIDNo;
        /// <summary>
        /// Created only in CreateTables, so GetDetails and ClearTables depend on FormLoad having
        /// run first.
        /// </summary>
        DataTable dtbDates;
        DataTable dtbUser;
        NordabexLblDatePickerControl dtpNewCurrentDate;
        NordabexLblDatePickerControl dtpNewPriorDate;
        NordabexLabel lblCurrentMeterReadDateChangeMsg;

        /// <summary>
        /// Constructor
        /// </summary>
        public MakeCorrectionToReadingDates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            btnProcess = new NordabexButtonBase();
            dtpNewCurrentDate = new NordabexLblDatePickerControl();
            chkChangeCurrentdt = new NordabexCheckBox(components);
            chkChangePriordt = new NordabexCheckBox(components);
            dtpNewPriorDate = new NordabexLblDatePickerControl();
            lblCurrentMeterReadDateChangeMsg = new NordabexLabel(components);
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchCommunities.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();
            eprValidate.BeginInit();
            SuspendLayout();

            ocgOKCancel.CancelBtnVisible = true;

            btnClose.TabIndex = 260;

            // btnProcess
            btnProcess.Location = new System.Drawing.Point(465, 347);
            btnProcess.Name = "btnProcess";
            btnProcess.ParentElement = null;
            btnProcess.Size = new System.Drawing.Size(129, 23);
            btnProcess.TabIndex = 250;
            btnProcess.Tag = "btnProcess";
            btnProcess.Text = "Process";
            // dtpNewCurrentDate
            dtpNewCurrentDate.DatePickerEnabled = false;
            dtpNewCurrentDate.DatePickerFormat = DateTimePickerFormat.Short;
            dtpNewCurrentDate.DatePickerValue = new DateTime(2003, 10, 9, 0, 0, 0, 0);
            dtpNewCurrentDate.LabelText = "New current date:";
            dtpNewCurrentDate.Location = new System.Drawing.Point(465, 202);
            dtpNewCurrentDate.Name = "dtpNewCurrentDate";
            dtpNewCurrentDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            dtpNewCurrentDate.Size = new System.Drawing.Size(129, 36);
            dtpNewCurrentDate.TabIndex = 240;
            dtpNewCurrentDate.TabStop = false;
            dtpNewCurrentDate.Tag = "dtpNewCurrentDate";
            // chkChangeCurrentdt
            chkChangeCurrentdt.AutoSize = true;
            chkChangeCurrentdt.FlatStyle = FlatStyle.System;
            chkChangeCurrentdt.Location = new System.Drawing.Point(465, 178);
            chkChangeCurrentdt.Name = "chkChangeCurrentdt";
            chkChangeCurrentdt.Size = new System.Drawing.Size(129, 18);
            chkChangeCurrentdt.TabIndex = 230;
            chkChangeCurrentdt.Tag = "chkChangeCurrentdt";
            chkChangeCurrentdt.Text = "Change current date";
            chkChangeCurrentdt.UseVisualStyleBackColor = false;
            chkChangeCurrentdt.CheckedChanged += chkChangeCurrentdt_CheckedChanged;
            // chkChangePriordt
            chkChangePriordt.AutoSize = true;
            chkChangePriordt.FlatStyle = FlatStyle.System;
            chkChangePriordt.Location = new System.Drawing.Point(465, 78);
            chkChangePriordt.Name = "chkChangePriordt";
            chkChangePriordt.Size = new System.Drawing.Size(116, 18);
            chkChangePriordt.TabIndex = 210;
            chkChangePriordt.Tag = "chkChangePriordt";
            chkChangePriordt.Text = "Change prior date";
            chkChangePriordt.UseVisualStyleBackColor = false;
            chkChangePriordt.CheckedChanged += chkChangePriordt_CheckedChanged;
            // dtpNewPriorDate
            dtpNewPriorDate.DatePickerEnabled = false;
            dtpNewPriorDate.DatePickerFormat = DateTimePickerFormat.Short;
            dtpNewPriorDate.DatePickerValue = new DateTime(2003, 10, 9, 0, 0, 0, 0);
            dtpNewPriorDate.LabelText = "New prior date:";
            dtpNewPriorDate.Location = new System.Drawing.Point(465, 102);
            dtpNewPriorDate.Name = "dtpNewPriorDate";
            dtpNewPriorDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            dtpNewPriorDate.Size = new System.Drawing.Size(129, 36);
            dtpNewPriorDate.TabIndex = 220;
            dtpNewPriorDate.TabStop = false;
            dtpNewPriorDate.Tag = "dtpNewPriorDate";
            // lblCurrentMeterReadDateChangeMsg
            lblCurrentMeterReadDateChangeMsg.IsLabelFromResource = true;
            lblCurrentMeterReadDateChangeMsg.Location = new System.Drawing.Point(405, 255);
            lblCurrentMeterReadDateChangeMsg.Name = "lblCurrentMeterReadDateChangeMsg";
            lblCurrentMeterReadDateChangeMsg.Size = new System.Drawing.Size(264, 13);
            lblCurrentMeterReadDateChangeMsg.TabIndex = 261;
            lblCurrentMeterReadDateChangeMsg.Tag = "lblCurrentMeterReadDateChangeMsg";
            lblCurrentMeterReadDateChangeMsg.Text = "If no unbilled reading exists, no change will take place.";

            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(696, 458);
            Controls.Add(lblCurrentMeterReadDateChangeMsg);
            Controls.Add(btnProcess);
            Controls.Add(dtpNewCurrentDate);
            Controls.Add(chkChangeCurrentdt);
            Controls.Add(chkChangePriordt);
            Controls.Add(dtpNewPriorDate);
            Name = "MakeCorrectionToReadingDates";
            ProcessButton = btnProcess;
            Text = "Make Correction To Reading Dates";
            Controls.SetChildIndex(btnClear, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(pbrProcess, 0);
            Controls.SetChildIndex(dtpNewPriorDate, 0);
            Controls.SetChildIndex(chkChangePriordt, 0);
            Controls.SetChildIndex(grpLimitDetails, 0);
            Controls.SetChildIndex(chkChangeCurrentdt, 0);
            Controls.SetChildIndex(grpCodeFilters, 0);
            Controls.SetChildIndex(dtpNewCurrentDate, 0);
            Controls.SetChildIndex(btnProcess, 0);
            Controls.SetChildIndex(lblCurrentMeterReadDateChangeMsg, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchCommunities.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            eprValidate.EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public override bool PreLoadData()
        {
            // Cached here for the user row built in GetDetails, so Process depends on PreLoadData
            // having run.
            intCompanyId = NORDABEXInit.CompanyID;

            DataSet dsLimits = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommon =>
                                                                           objCommon.PrePopulateLimitOptions(
                                                                               NORDABEXInit.CompanyID));

            PreloadBaseLimitData(dsLimits);
            return true;
        }

        public override void FormLoad()
        {
            // Rebuilds both tables from scratch, dropping any earlier rows and columns.
            CreateTables();
            dtpNewPriorDate.DatePickerValue = DateTime.Today;
            dtpNewCurrentDate.DatePickerValue = DateTime.Today;
            // Both checkboxes start unchecked, so this call leaves the Process button disabled
            // until a date is chosen.
            NotifyStateChange();
        }

        private void CreateTables()
        {
            dtbDates = new DataTable("Date");
            dtbDates.Columns.Add("PrevDate", typeof (DateTime));
            dtbDates.Columns.Add("CurrentDate", typeof (DateTime));

            dtbUser = new DataTable("User");
            dtbUser.Columns.Add("UserId", typeof (int));
            dtbUser.Columns.Add("CompanyID", typeof (int));
        }

        private void ClearTables()
        {
            dtbDates.Clear();
            dtbUser.Clear();
        }

        private void GetDetails()
        {
            // Emptying the tables first keeps rows from an earlier run out of the next request.
            ClearTables();
            // Each chosen date gets its own row, so with both boxes ticked the table holds two
            // rows: one with only PrevDate set and one with only CurrentDate set, the other column
            // DBNull. With neither ticked it holds no rows.
            if (chkChangePriordt.Checked)
            {
                DataRow drD = dtbDates.NewRow();
                drD["PrevDate"] = dtpNewPriorDate.DatePickerValue;
                dtbDates.Rows.Add(drD);
            }

            if (chkChangeCurrentdt.Checked)
            {
                DataRow drC = dtbDates.NewRow();
                drC["CurrentDate"] = dtpNewCurrentDate.DatePickerValue;
                dtbDates.Rows.Add(drC);
            }

            // The user table always ends up with exactly one row.
            DataRow drU = dtbUser.NewRow();
            drU["UserId"] = intUserId;
            drU["CompanyID"] = intCompanyId;
            dtbUser.Rows.Add(drU);
        }

        private void chkChangePriordt_CheckedChanged(object sender, EventArgs e)
        {
            dtpNewPriorDate.DatePickerEnabled = chkChangePriordt.Checked;
        }

        private void chkChangeCurrentdt_CheckedChanged(object sender, EventArgs e)
        {
            dtpNewCurrentDate.DatePickerEnabled = chkChangeCurrentdt.Checked;
        }

        public override void NotifyStateChange()
        {
            // The base class decides on enabling only when at least one date is chosen; otherwise
            // the Process button is forced off.
            if (chkChangePriordt.Checked || chkChangeCurrentdt.Checked)
            {
                base.NotifyStateChange();
            }
            else
            {
                btnProcess.Enabled = false;
            }
        }

        public override int Process()
        {
            Commit();
            // The limit options become a DataSet named "Where", which names the root element of
            // the XML built below.
            var dsWhere = GetLimitOptions(true);
            dsWhere.DataSetName = "Where";
            GetDetails();
            // Copies are added because a DataTable can belong to only one DataSet; adding the
            // field tables themselves would make a second Process run throw, since they would
            // still belong to the first run's DataSet.
            dsWhere.Tables.Add(dtbDates.Copy());
            dsWhere.Tables.Add(dtbUser.Copy());

            string strXML = "";
            // GetXml leaves out DBNull columns, so each date row writes only the date that was
            // set.
            strXML = dsWhere.GetXml();

            // The int from ProcessMakeMeterReadCorrection is returned unchanged.
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessMakeMeterReadCorrection(strXML));
        }

        protected override int GetTotalRecords(int processID)
        {
            // Looks up the record total for the given process ID through IProcess.
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
        }

        protected override int QueryStatus(int processID)
        {
            // Looks up the status of the given process ID through IProcess.
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
        }

        protected override void OnProcessComplete(int processID)
        {
            try
            {
                var objError = RemoteObjects.Invoke<IProcess, DataTable>(objProcess =>
                                                                         objProcess.GetProcessErrorRecords(
                                                                             NORDABEXInit.SessionID, processID));
                // The error report is shown only when the returned table is non-null and has rows.
                if (objError != null && objError.Rows.Count > 0)
                {
                    var frmErrors = new ProcessErrorReport
                    {
                        ErrorRecords = objError
                    };
                    frmErrors.ShowDialog(this);
                }
                // Sets each picker's enabled state to match its checkbox again, as the
                // CheckedChanged handlers do.
                if (chkChangePriordt.Checked)
                {
                    dtpNewPriorDate.DatePickerEnabled = true;
                }
                else
                {
                    dtpNewPriorDate.DatePickerEnabled = false;
                }
                if (chkChangeCurrentdt.Checked)
                {
                    dtpNewCurrentDate.DatePickerEnabled = true;
                }
                else
                {
                    dtpNewCurrentDate.DatePickerEnabled = false;
                }
            }
            catch (FacadeException ex)
            {
                // Facade errors show their own message; any other exception is formatted as
                // critical through CustomMessage.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Critical), Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        public override bool IsValidData()
        {
            bool bolValid = true;

            // When the base checks fail, the method returns at once, so none of the date checks
            // below run or set errors.
            if (!base.IsValidData())
            {
                bolValid = false;
                return bolValid;
            }

            // Runs only when both dates are chosen, and the comparison is strict. For example, a
            // new prior date of the 10th with a new current date of the 9th flags the prior
            // picker, while equal dates pass.
            if (chkChangeCurrentdt.Checked && chkChangePriordt.Checked &&
                dtpNewCurrentDate.DatePickerValue < dtpNewPriorDate.DatePickerValue)
            {
                bolValid = false;
                // The Before message is filled with the two label texts, with their colons
                // removed.
                string message = Globalization.GetMessage(ComparisonMessages.Before.ToString());
                message = CustomMessage.Get(message,
                                            dtpNewPriorDate.LabelText.Replace(":", ""),
                                            dtpNewCurrentDate.LabelText.Replace(":", ""));
                SetError(dtpNewPriorDate, message);
            }
            // Today itself is allowed; only a date after today fails. The three checks run
            // independently, so more than one error can be set in a single call.
            if (chkChangeCurrentdt.Checked && dtpNewCurrentDate.DatePickerValue > DateTime.Today)
            {
                bolValid = false;
                string message = Globalization.GetMessage(ComparisonMessages.Before.ToString());
                message = CustomMessage.Get(message,
                                            dtpNewCurrentDate.LabelText.Replace(":", ""),
                                            "Today\'s Date");
                SetError(dtpNewCurrentDate, message);
            }
            // Applies the same not-after-today rule to the prior date when that box is ticked.
            if (chkChangePriordt.Checked && dtpNewPriorDate.DatePickerValue > DateTime.Today)
            {
                bolValid = false;
                string message = Globalization.GetMessage(ComparisonMessages.Before.ToString());
                message = CustomMessage.Get(message,
                                            dtpNewPriorDate.LabelText.Replace(":", ""),
                                            "Today\'s Date");
                SetError(dtpNewPriorDate, message);
            }

            return bolValid;
        }
    }
}
