/*
 * Lets the user pick billing and/or contact addresses on top of the inherited limit filters, then
 * runs a server-side batch address correction through IAddressingService. PreLoadData loads the
 * company's limit data, and OnProcessStart turns the checkbox choices into an
 * AddressCorrectionLimitOption and returns the process ID. When a batch run completes, the user
 * may view a report of corrections and errors and then accept the corrections. Accepting starts a
 * second process through PersistCorrections, whose result table is shown as another report. The
 * shared CorrectionMode property decides which completion routine handles each finished process,
 * so the mode must be set before each process is started.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Addressing;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.Cass;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CassAddressCorrection = NORDABEX.UMS.Shared.Models.ExternalInterfaces.Cass.AddressCorrection;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Used to launch an Address Correction process.
    /// </summary>
    public class AddressCorrection
        : BaseLimitOptions
    {
        /// <summary>
        /// Container that owns the group box and checkboxes created in InitializeComponent; Dispose
        /// releases it.
        /// </summary>
        private IContainer components = null;
            FWK.UI.GroupBox.NordabexGroupBox grpAddressToVerify;
            FWK.UI.Button.NordabexButtonBase btnProcess;
            FWK.UI.CheckBox.NordabexCheckBox chkBillingAddress;
            FWK.UI.CheckBox.NordabexCheckBox chkContactAddress;

        /// <summary>
        /// Routes OnProcessCompleted: PersistCorrections switches it to PersistCorrections, and
        /// PersistCorrectionCompleted switches it back to BatchCorrection.
        /// </summary>
        private AddressCorrectionMode CorrectionMode { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddressCorrection"/> class.
        /// </summary>
        public AddressCorrection()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Prepopulates the limits data.
        /// </summary>
        /// <returns>True if data was prepopulated correctly.</returns>
        public override bool PreLoadData()
        {
            try
            {
                //We load this form default in correction mode (ie: not in persist correction).
                this.CorrectionMode = AddressCorrectionMode.BatchCorrection;

                // Fetches the company-scoped limit option data over WCF and hands it to the base
                // form to fill its limit controls.
                DataSet ds = WcfFactoryController.Invoke<ICommonUtils, DataSet>(
                    cu => cu.PrePopulateLimitOptions(NORDABEXInit.CompanyID)
                );

                this.PreloadBaseLimitData(ds);

                this.UpgradeToProcessEx<IAddressingService>();
            }
            catch (Exception ex)
            {
                // Any failure while loading, including the WCF call, is shown to the user and
                // reported as a failed preload.
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.LoadData), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts the batch address correction process for the selected addresses.
        /// </summary>
        /// <returns>Process ID, or an empty ID when not in batch correction mode.</returns>
        protected override Guid OnProcessStart()
        {
            // Outside batch mode, such as while a persist run is active, no batch process is
            // started and Guid.Empty is returned.
            if (this.CorrectionMode != AddressCorrectionMode.BatchCorrection)
                return Guid.Empty;

            // The flags start at None and each checked box ORs in its value; with both boxes
            // checked the result is CustomerAddress | ContactAddress.
            AddressCorrectionLimitOption limits = new AddressCorrectionLimitOption
            {
                LimitsXml = base.GetLimitOptions(true).GetXml(),
                AddressesToInclude = AddressesToInclude.None
            };

            if (this.chkBillingAddress.Checked)
            {
                limits.AddressesToInclude |= AddressesToInclude.CustomerAddress;
            }

            if (this.chkContactAddress.Checked)
            {
                limits.AddressesToInclude |= AddressesToInclude.ContactAddress;
            }

            // The service returns the ID of the process it started, which becomes this method's
            // result.
            return WcfFactoryController.Invoke<IAddressingService, Guid>(a =>
                a.ProcessBatchCorrection(limits)
            );
        }

        /// <summary>
        /// Generates the persist correction process.
        /// </summary>
        /// <returns>Process ID.</returns>
        private Guid PersistCorrections(List<CassAddressCorrection> correctedAddresses)
        {
            // The mode is switched before the service call so that the completion of this process
            // reaches PersistCorrectionCompleted.
            this.CorrectionMode = AddressCorrectionMode.PersistCorrections;

            return WcfFactoryController.Invoke<IAddressingService, Guid>(a =>
                a.PersistCorrectedAddresses(correctedAddresses, NORDABEXInit.UserIDNo)
            );
        }

        /// <summary>
        /// Invokes the limits validation.
        /// </summary>
        /// <returns>True if valid data.</returns>
        public override bool IsValidData()
        {
            // Earlier error marks are cleared first so that a now-valid selection does not keep
            // stale errors.
            this.ClearError(this.chkBillingAddress);
            this.ClearError(this.chkContactAddress);

            // At least one address type is required; both boxes get the same message, and the base
            // validation runs only when this check passes.
            if (!this.chkBillingAddress.Checked && !this.chkContactAddress.Checked)
            {
                string errMsg = Globalization.GetMessage(Enumerations.ClientExceptionName.ClientNoAddressToCorrected);

                base.SetError(this.chkBillingAddress, errMsg);
                base.SetError(this.chkContactAddress, errMsg);
                return false;
            }

            return base.IsValidData();
        }

        /// <summary>
        /// Shows the results of the process and offers the print report options.
        /// </summary>
        /// <param name="status">The process called.</param>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            base.OnProcessCompleted(status);

            if (this.CorrectionMode == AddressCorrectionMode.BatchCorrection)
            {
                BatchCorrectionCompleted(status);
            }
            else
            {
                PersistCorrectionCompleted(status);
            }
        }

        /// <summary>
        /// Completion routine for the batch address verification process.
        /// </summary>
        /// <param name="status">The process status.</param>
        private void BatchCorrectionCompleted(ProcessStatus status)
        {
            // Corrected addresses come before errors in the combined sequence, so the report lists
            // them in that order.
            var result = status.Result as AddressCorrectionResult;
            var list = result.CorrectedAddresses.Concat(result.Errors);

            // When both lists are empty, nothing is reported and no persist step is offered.
            if (list != null && list.Any())
            {
                string msg = Globalization.GetMessage(Enumerations.ClientExceptionName.ClientPrintAddressCorrectionReport);

                DialogResult dr = MessageBox.Show(this, msg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dr == DialogResult.Yes)
                {
                    this.GenerateReport(list);
                }

                // When there are only errors, the report is offered but there is nothing to
                // accept, so the method stops here.
                if (!result.CorrectedAddresses.Any())
                    return;

                msg = Globalization.GetMessage(Enumerations.ClientExceptionName.ClientAcceptAddressCorrections);
                if (MessageBox.Show(this, msg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }

                // Starts a second process; when it finishes, OnProcessCompleted runs again with
                // the mode now set to PersistCorrections.
                base.StartProcessEx(() =>
                    this.PersistCorrections(result.CorrectedAddresses)
                );
            }
        }

        /// <summary>
        /// Generates address correction report.
        /// </summary>
        /// <param name="list">The list of address corrected.</param>
        private void GenerateReport(IEnumerable<CassAddressCorrection> list)
        {
            // The report form is created inside a using block, so it is disposed once
            // GenerateReport returns.
            using (FWK.UI.NordabexReportBaseForm nordabexRpt = new FWK.UI.NordabexReportBaseForm(true))
            {
                // The same data set is passed both as the data source and as the last argument.
                DataSet ds = CreateReportDataSource(list);

                nordabexRpt.ShowModal = true;
                nordabexRpt.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.View, ds,
                    Utilities.GetReportDocument(154, NORDABEXInit.CompanyID, 0), ds);
            }
        }

        /// <summary>
        /// Completion routine for the persist address correction process.
        /// </summary>
        /// <param name="status">The process status.</param>
        private void PersistCorrectionCompleted(ProcessStatus status)
        {
            // The mode is reset before the result is checked, so even an empty result leaves the
            // form ready for the next batch run.
            this.CorrectionMode = AddressCorrectionMode.BatchCorrection;

            // A missing or empty result table produces no report.
            DataTable dt = status.Result as DataTable;
            if (dt == null || dt.Rows.Count == 0)
                return;

            // The persist result table is wrapped in a new DataSet because the report call takes a
            // data set.
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);

            new FWK.UI.NordabexReportBaseForm().GenerateReport(
                FWK.UI.ControlEnumerations.ReportAction.View, ds,
                Utilities.GetReportDocument(79, NORDABEXInit.CompanyID, 0), ds);
        }

        /// <summary>
        /// Creates the data source for the address correction report.
        /// </summary>
        /// <param name="list">The address corrected list.</param>
        /// <returns>The report data set.</returns>
        private DataSet CreateReportDataSource(IEnumerable<CassAddressCorrection> list)
        {
            DataSet ds = new DataSet();
            DataTable table = new DataTable();
            // Five untyped columns hold the report fields; one row is added per correction, in the
            // input order.
            table.Columns.AddRange(new DataColumn[] {
                new DataColumn("CompanyID"),
                new DataColumn("AccountNo"),
                new DataColumn("LocationNo"),
                new DataColumn("Address"),
                new DataColumn("ErrorMessage")
            });

            // A single row variable is reused; each iteration assigns a fresh row from NewRow
            // before adding it.
            DataRow dr = null;

            list.Do(p =>
            {
                dr = table.NewRow();

                dr["CompanyID"] = p.CompanyID;
                dr["AccountNo"] = p.AccountNo;
                dr["LocationNo"] = p.LocationNo;
                // The address entity is flattened into one line of text for the report column.
                dr["Address"] = FormatAddress(p.Address);
                dr["ErrorMessage"] = p.Message;

                table.Rows.Add(dr);
            });

            ds.Tables.Add(table);
            // AcceptChanges marks the added rows as unchanged before the data set is handed to the
            // report.
            ds.AcceptChanges();

            return ds;
        }

        /// <summary>
        /// Format an address.
        /// </summary>
        /// <param name="adrs">The address entity.</param>
        /// <returns>Address formatted.</returns>
        private string FormatAddress(Address adrs)
        {
            // Fields are joined in this order and blank or whitespace-only parts are dropped; for
            // example, "12 Main St", "", "", "", "Springfield", "IL", "62701" gives "12 Main St
            // Springfield IL 62701".
            var fields = new string[] { adrs.Address1, adrs.Address2, adrs.Address3,
                adrs.Address4, adrs.City, adrs.State.StateAbv, adrs.ZIPCode };

            return String.Join(" ", fields.Where(v => !string.IsNullOrWhiteSpace(v)));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the address group to the inherited limit layout. It suspends the base group boxes'
        /// layout while doing so and makes btnProcess both the AcceptButton and the base form's
        /// ProcessButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpAddressToVerify = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkBillingAddress = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkContactAddress = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnProcess = new FWK.UI.Button.NordabexButtonBase();

            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpAddressToVerify.SuspendLayout();

            this.SuspendLayout();

            this.btnClose.TabIndex = 600;

            #region grpAddressToVerify

            this.grpAddressToVerify.Controls.Add(this.chkBillingAddress);
            this.grpAddressToVerify.Controls.Add(this.chkContactAddress);
            this.grpAddressToVerify.Controls.Add(this.btnProcess);
            this.grpAddressToVerify.FlatStyle = FlatStyle.System;
            this.grpAddressToVerify.Location = new System.Drawing.Point(368, 10);
            this.grpAddressToVerify.Name = "grpAddressToVerify";
            this.grpAddressToVerify.Size = new System.Drawing.Size(272, 103);
            this.grpAddressToVerify.TabIndex = 230;
            this.grpAddressToVerify.TabStop = false;
            this.grpAddressToVerify.Tag = "grpAddressToVerify";
            this.grpAddressToVerify.Text = "Select Address to Verify";
            // chkBillingAddress
            this.chkBillingAddress.FlatStyle = FlatStyle.System;
            this.chkBillingAddress.Location = new System.Drawing.Point(10, 20);
            this.chkBillingAddress.Name = "chkBillingAddress";
            this.chkBillingAddress.Size = new System.Drawing.Size(147, 15);
            this.chkBillingAddress.TabIndex = 250;
            this.chkBillingAddress.Tag = "chkBillingAddress";
            this.chkBillingAddress.Text = "Customer Billing Address";
            // chkContactAddress
            this.chkContactAddress.FlatStyle = FlatStyle.System;
            this.chkContactAddress.Location = new System.Drawing.Point(10, 45);
            this.chkContactAddress.Name = "chkContactAddress";
            this.chkContactAddress.Size = new System.Drawing.Size(147, 15);
            this.chkContactAddress.TabIndex = 350;
            this.chkContactAddress.Tag = "chkContactAddress";
            this.chkContactAddress.Text = "Contact Address";
            // btnProcess
            this.btnProcess.ActivityForm = UMSActivity.None;
            this.btnProcess.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnProcess.Image = null;
            this.btnProcess.Location = new System.Drawing.Point(98, 68);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.SelectNextWhenDisabled = true;
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 450;
            this.btnProcess.Tag = "btnProcess";
            this.btnProcess.Text = "P&rocess";

            #endregion

            #region AddressCorrection

            this.AcceptButton = this.btnProcess;
            this.ProcessButton = this.btnProcess;
            this.ClientSize = new System.Drawing.Size(696, 457);
            this.Controls.Add(this.grpAddressToVerify);
            this.Name = "AddressCorrection";
            this.Text = "Address Correction";

            #endregion

            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);

            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpAddressToVerify.ResumeLayout(false);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// The two kinds of process this form runs, used to pick the matching completion routine.
        /// </summary>
        private enum AddressCorrectionMode
        {
            BatchCorrection,
            PersistCorrections
        }
    }
}
