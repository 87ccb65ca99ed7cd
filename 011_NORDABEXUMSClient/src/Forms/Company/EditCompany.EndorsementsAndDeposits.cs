/*
 * Handles the endorsement and deposit settings of the company edit form. Two button handlers open
 * the endorsement editor as a modal dialog in create mode, then reload the matching combo and put
 * its previous selection back. Deposit settings move from the "CompanyDeposit" table to the
 * controls in DisplayCompanyDeposit and back in AddEditCompanyDeposit, and checkbox handlers
 * enable or disable the controls that depend on them. A change to the posting date range queues a
 * background job that shows a progress overlay on the UI thread, sends the range to the company
 * service, and puts back the stored dates if the call fails. A busy flag stops a second job from
 * starting and blocks the form from closing while one runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Reports;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using EndorsementType = NORDABEX.UMS.Shared.Models.EndtTypeID;
using RequestMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NordabexBaseEditForm
    {
        /// <summary>
        /// Creates a check endorsement: it opens the editor for the check type in create mode, then
        /// reloads the check endorsements and reselects the earlier item. Errors from the dialog
        /// are caught by the inner try, so the combo is reloaded even when the dialog fails.
        /// </summary>
        private void btnAddCheckEndorsement_Click(object sender, EventArgs e)
        {
            try
            {
                var endorsementDefinition = new EndorsementDefinitionViewModel(new EndorsementDefinition());
                var endorsementTypeMode = (int)EndorsementType.Check;
                // The ID is read from a new, empty definition before Export runs, and it is passed
                // to the editor's view model.
                var endorsementDefinitionID = endorsementDefinition.EndorsementDefinitionID;
                object selectedCheckEndorsement;
                try
                {
                    // Export runs before the view model and window are built. If it throws, the
                    // inner catch shows the message and the reload below still runs.
                    endorsementDefinition.Export();
                    using (var viewModel = new EditEndorsementViewModel(endorsementTypeMode, (int)RequestMode.Create, endorsementDefinitionID))
                    using (var window = new EditEndorsementWindow())
                    {
                        window.ViewModel = viewModel;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        window.OwnerForm = this;
                        // The WPF ShowDialog returns a nullable bool, so null and false both mean
                        // nothing was saved. Only true refreshes the form.
                        var endorsementSaved = window.ShowDialog();
                        if (endorsementSaved.HasValue && endorsementSaved.Value)
                        {
                            this.Refresh();
                        }

                        // The owner link is cleared before the using blocks dispose the window.
                        window.OwnerForm = null;
                    }
                }
                catch (FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The current selection is saved before the combo is filled again, so it can be
                // restored afterwards. A null selection is not restored.
                selectedCheckEndorsement = lcgCheckEndorsements.SelectedValue;
                GetCheckEndorsementsDetails();
                PopulateCheckEndorsementsCombo();
                if (selectedCheckEndorsement != null)
                {
                    lcgCheckEndorsements.SelectedValue = selectedCheckEndorsement;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same steps as the check handler, but uses the payment stub type and the
        /// payment stub combo.
        /// </summary>
        private void btnAddPaymentStubEndorsement_Click(object sender, EventArgs e)
        {
            try
            {
                var endorsementDefinition = new EndorsementDefinitionViewModel(new EndorsementDefinition());
                var endorsementTypeMode = (int)EndorsementType.PaymentStub;
                var endorsementDefinitionID = endorsementDefinition.EndorsementDefinitionID;

                object selectedPaymentStubEndorsement;
                try
                {
                    endorsementDefinition.Export();
                    using (var viewModel = new EditEndorsementViewModel(endorsementTypeMode, (int)RequestMode.Create, endorsementDefinitionID))
                    using (var window = new EditEndorsementWindow())
                    {
                        window.ViewModel = viewModel;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        window.OwnerForm = this;
                        var endorsementSaved = window.ShowDialog();
                        if (endorsementSaved.HasValue && endorsementSaved.Value)
                        {
                            this.Refresh();
                        }

                        window.OwnerForm = null;
                    }
                }
                catch (FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                selectedPaymentStubEndorsement = lcgPaymentStubEndorsements.SelectedValue;
                GetPaymentStubEndorsementsDetails();
                PopulatePaymentStubEndorsementsCombo();
                if (selectedPaymentStubEndorsement != null)
                {
                    lcgPaymentStubEndorsements.SelectedValue = selectedPaymentStubEndorsement;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns false without a lookup when the tax interface is not licensed, when the form is
        /// in edit mode, or when the company being edited is not the logged-in company. Otherwise
        /// it passes the CompanyDetails table, the force flag and the state, county and country
        /// lookup tables to the SDK. On success it copies GeoCode from the first row into the text
        /// box.
        /// </summary>
        private bool GeoCodeAddress(bool force)
        {
            if (!NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface) || FormMode == (int)RequestMode.Edit || intCompanyID != NORDABEXInit.CompanyID)
            {
                return false;
            }

            // The table is passed by ref, so the call may replace it. The text box then reads from
            // whatever table the local variable holds after the call.
            var dtbCompanyDetails = dsCompanyDetails.Tables["CompanyDetails"];
            var result = SdkClientUtils.GeoCodeAddress(
                NORDABEXInit.CompanyID,
                GeoCodeAddressEntity.Company,
                ref dtbCompanyDetails,
                force,
                dsCompanyInfo.Tables["State"],
                dsCompanyInfo.Tables["County"],
                dsCompanyInfo.Tables["Country"]);

            if (result)
            {
                ltgGeoCode.TextBoxText = dtbCompanyDetails.Rows[0].GetValue<string>("GeoCode");
            }

            return result;
        }

        /// <summary>
        /// Forces a lookup, and marks the form state as changed only when the lookup reports
        /// success.
        /// </summary>
        private void DetermineGeoCode(object sender, EventArgs e)
        {
            if (GeoCodeAddress(true))
            {
                NotifyStateChange();
            }
        }

        /// <summary>
        /// A change to the default account status counts as a change to the form's state.
        /// </summary>
        private void cmbDefaultAccountStatus_SelectedValueChanged(object sender, EventArgs e)
        {
            NotifyStateChange();
        }

        /// <summary>
        /// A change to the selected demographic item counts as a change to the form's state.
        /// </summary>
        private void lcgAccountBudgetsDemographicItemID_SelectedValueChanged(object sender, EventArgs e)
        {
            NotifyStateChange();
        }

        /// <summary>
        /// Loads the deposit settings from the first row of CompanyDeposit only. If the table is
        /// missing or empty, the controls keep their values, but both enable rules still run at the
        /// end.
        /// </summary>
        private void DisplayCompanyDeposit()
        {
            var dtbCompanyDeposit = dsCompanyDetails.Tables["CompanyDeposit"];
            if (dtbCompanyDeposit != null && dtbCompanyDeposit.Rows.Count > 0)
            {
                var dwrCompanyDeposit = dtbCompanyDeposit.Rows[0];
                // Boolean columns are converted from their string form, so "True" becomes a
                // checked box.
                chkAutoGenerateDepositNo.Checked = dwrCompanyDeposit["AutoGenerateDepositNo"] != null ? Convert.ToBoolean(dwrCompanyDeposit["AutoGenerateDepositNo"].ToString()) : false;
                txtNextDepositNo.Text = dwrCompanyDeposit["NextDepositNo"].ToString();
                chkEnableDepositArrangements.Checked = dwrCompanyDeposit["EnableDepositArrangements"] != null ? Convert.ToBoolean(dwrCompanyDeposit["EnableDepositArrangements"].ToString()) : false;
                txtMaxInstallments.Text = dwrCompanyDeposit["MaxInstallments"].ToString();

                // A DBNull limit clears the text instead of setting a value. Any other value must
                // be a decimal, because it is cast directly.
                if (dwrCompanyDeposit["MaxDepositHoldingPerCustomer"] != DBNull.Value)
                {
                    txtMaxDepositHoldingPerCustomer.Value = (decimal)dwrCompanyDeposit["MaxDepositHoldingPerCustomer"];
                }
                else
                {
                    txtMaxDepositHoldingPerCustomer.Text = string.Empty;
                }

                // This flag and _hasDeposits change only when their columns are not null.
                // Otherwise they keep their earlier values, and EnableDisableDisableDepositNumbers
                // reads _enableAutoGenerateDepositNo.
                if (dwrCompanyDeposit["EnableAutoGenerateDepositNo"] != null)
                {
                    _enableAutoGenerateDepositNo = Convert.ToBoolean(dwrCompanyDeposit["EnableAutoGenerateDepositNo"].ToString());
                }

                if (dwrCompanyDeposit["HasDeposits"] != null)
                {
                    _hasDeposits = Convert.ToBoolean(dwrCompanyDeposit["HasDeposits"].ToString());
                }
            }

            // Runs after loading so the enabled state of the controls matches the loaded flags.
            EnableDisableDisableDepositNumbers();
            EnableDisableDepositArrangements();
        }

        /// <summary>
        /// Writes the deposit controls into the single CompanyDeposit row. An empty table gets a
        /// new row with Mode "1" and the company ID. Otherwise the first row is edited between
        /// BeginEdit and EndEdit, with Mode "2".
        /// </summary>
        private void AddEditCompanyDeposit(DataTable dtbCompanyDeposit)
        {
            DataRow dwrCompanyDeposit = null;
            var blnAdd = false;
            if (dtbCompanyDeposit.Rows.Count == 0)
            {
                dwrCompanyDeposit = dtbCompanyDeposit.NewRow();
                dwrCompanyDeposit["Mode"] = "1";
                dwrCompanyDeposit["CompanyID"] = intCompanyID;
                blnAdd = true;
            }
            else
            {
                dwrCompanyDeposit = dtbCompanyDeposit.Rows[0];
                dwrCompanyDeposit.BeginEdit();
                dwrCompanyDeposit["Mode"] = "2";
            }

            dwrCompanyDeposit["AutoGenerateDepositNo"] = chkAutoGenerateDepositNo.Checked;
            dwrCompanyDeposit["NextDepositNo"] = txtNextDepositNo.Text;
            dwrCompanyDeposit["EnableDepositArrangements"] = chkEnableDepositArrangements.Checked;
            // An empty text box stores 1. Other text is parsed by Convert.ToByte, so "12" stores
            // 12, while text that is not a number or is above 255 throws.
            dwrCompanyDeposit["MaxInstallments"] = string.IsNullOrEmpty(txtMaxInstallments.Text) ? Convert.ToByte("1") : Convert.ToByte(txtMaxInstallments.Text);
            dwrCompanyDeposit["UserAltered"] = NORDABEXInit.UserIDNo;

            // Text that is only whitespace counts as empty and is stored as DBNull.
            if (string.IsNullOrWhiteSpace(txtMaxDepositHoldingPerCustomer.Text))
            {
                dwrCompanyDeposit["MaxDepositHoldingPerCustomer"] = DBNull.Value;
            }
            else
            {
                dwrCompanyDeposit["MaxDepositHoldingPerCustomer"] = txtMaxDepositHoldingPerCustomer.Value;
            }

            // A new row is added only after every field is set. For an existing row, EndEdit
            // commits the changes.
            if (blnAdd)
            {
                dtbCompanyDeposit.Rows.Add(dwrCompanyDeposit);
            }
            else
            {
                dwrCompanyDeposit.EndEdit();
            }
        }

        private void chkEnableDepositArrangements_CheckedChanged(
            object sender,
            EventArgs e)
        {
            EnableDisableDepositArrangements();
        }

        /// <summary>
        /// The installments field is enabled and required together, and only while arrangements are
        /// checked.
        /// </summary>
        private void EnableDisableDepositArrangements()
        {
            this.txtMaxInstallments.Enabled = this.chkEnableDepositArrangements.Checked;
            this.txtMaxInstallments.IsMandatory = this.chkEnableDepositArrangements.Checked;
        }

        private void chkAutoGenerateDepositNo_CheckedChanged(
            object sender,
            EventArgs e)
        {
            EnableDisableDisableDepositNumbers();
        }

        /// <summary>
        /// When the loaded flag allows automatic numbering, the group and the checkbox are enabled,
        /// and the next number can be edited only while the checkbox is checked. For example, with
        /// the flag true and the box unchecked, only txtNextDepositNo is disabled. When the flag is
        /// false, all three controls are disabled.
        /// </summary>
        private void EnableDisableDisableDepositNumbers()
        {
            if (_enableAutoGenerateDepositNo)
            {
                this.grpDepositNumber.EnableControl(_enableAutoGenerateDepositNo);
                this.chkAutoGenerateDepositNo.Enabled = _enableAutoGenerateDepositNo;
                this.txtNextDepositNo.Enabled = this.chkAutoGenerateDepositNo.Checked;
            }
            else
            {
                this.txtNextDepositNo.Enabled = _enableAutoGenerateDepositNo;
                this.chkAutoGenerateDepositNo.Enabled = _enableAutoGenerateDepositNo;
                this.grpDepositNumber.EnableControl(_enableAutoGenerateDepositNo);
            }
        }

        /// <summary>
        /// Filters counties by the state's displayed text, sorted by CountyAbv. A single quote in
        /// the text is doubled so the DataView filter parses. The row with CountyID -1 always
        /// passes the filter and becomes the selection.
        /// </summary>
        private void lcgStateID_ComboBoxSelectedValueChanged()
        {
            var dtvCounties = dsCompanyInfo.Tables["County"].DefaultView;
            dtvCounties.Sort = "CountyAbv ASC";
            dtvCounties.RowFilter = "StateAbv = '" + (lcgStateID.ComboBoxText ?? string.Empty).Replace("'", "''") + "' OR CountyID = -1";
            lcgCountyID.ComboBoxDataSource = dtvCounties;
            lcgCountyID.Bind(dtvCounties, "CountyAbv", "CountyID");
            lcgCountyID.ComboBoxSelectedValue = -1;
        }
        /// <summary>
        /// The last accepted date range. PostingDateRangeChanged compares the pickers with it, and
        /// the check writes it back into the pickers when it fails.
        /// </summary>
        private DateTime DateRangeInitial { get; set; }
        private DateTime DateRangeFinal { get; set; }
        /// <summary>
        /// Set by the background check and cleared in its finally block. The change handler, the
        /// check itself and OnClosing all read it.
        /// </summary>
        private bool IsBusyOnUnpostedTransactionsCheck { get; set; }

        /// <summary>
        /// Queues a check only when either picker differs from the stored range and no check is
        /// running.
        /// </summary>
        private void PostingDateRangeChanged(object sender, EventArgs e)
        {
            if (DateRangeInitial != ldpDateRangeInitial.DatePickerValue ||
                DateRangeFinal != ldpDateRangeFinal.DatePickerValue)
            {
                if (!IsBusyOnUnpostedTransactionsCheck)
                {
                    ThreadingHelper.QueueWork(() =>
                    {
                        CheckUnpostedTransactionsForPostingDateRange();
                    });
                }
            }
        }
        /// <summary>
        /// The flag is tested again here because the queued work runs later than the handler's own
        /// test.
        /// </summary>
        private void CheckUnpostedTransactionsForPostingDateRange()
        {
            if (IsBusyOnUnpostedTransactionsCheck)
            {
                return;
            }

            try
            {
                IsBusyOnUnpostedTransactionsCheck = true;

                // This method runs on a worker thread, so all UI work is marshalled with
                // SyncInvoke. The overlay is built only on the first call; later calls just show
                // it again.
                ThreadingHelper.SyncInvoke(()=> {
                    EnableControl(false);

                    if(_panel == null)
                    {
                        _progress = new Presentation.Controls.Common.CircularProgressBar();
                        _host = new Presentation.Forms.FormElementHost();
                        var label = new Label();
                        _panel = new Panel();
                        SuspendLayout();
                        _panel.SuspendLayout();
                        _host.SuspendLayout();

                        _host.Child = _progress;
                        _host.Location = new System.Drawing.Point(0, 0);
                        _host.Dock = DockStyle.Fill;

                        label.Text = "Checking for unposted transactions...";
                        label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        label.Height = 100;
                        label.Dock = DockStyle.Top;

                        _panel.Controls.Add(label);
                        _panel.Controls.Add(_host);

                        // Alpha 150 makes the overlay a see-through tint of the control color. It
                        // covers the client area at the size the form had when the overlay was
                        // built.
                        _panel.BackColor = System.Drawing.Color.FromArgb(150, System.Drawing.SystemColors.Control);
                        _panel.Size = ClientSize;
                        _panel.Location = new System.Drawing.Point(0, 0);
                        Controls.Add(_panel);
                        _panel.BringToFront();

                        _host.ResumeLayout(true);
                        _panel.ResumeLayout(true);
                        ResumeLayout(true);
                    }

                    _panel.Visible = true;
                });

                // The service call runs on the worker thread while the overlay blocks input. It
                // sends the company ID, both picker dates and the current user.
                WcfFactoryController.Invoke<ICompanyUtils>(c => c.SetCompanyPostDateRange(intCompanyID, ldpDateRangeInitial.DatePickerValue, ldpDateRangeFinal.DatePickerValue, NORDABEXInit.UserIDNo));
            }
            catch (FacadeException fe)
            {
                // On a service failure the message is shown, and the pickers are set back to the
                // stored range.
                ThreadingHelper.SyncInvoke(() =>
                {
                    MessageBox.Show(this, CustomMessage.Get(fe, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ldpDateRangeInitial.DatePickerValue = DateRangeInitial;
                    ldpDateRangeFinal.DatePickerValue = DateRangeFinal;
                });
            }
            catch (Exception ex)
            {
                // Any other error is handled the same way, using the general message text.
                ThreadingHelper.SyncInvoke(() =>
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ldpDateRangeInitial.DatePickerValue = DateRangeInitial;
                    ldpDateRangeFinal.DatePickerValue = DateRangeFinal;
                });
            }
            finally
            {
                // Hides the overlay, turns the controls back on, and then applies each enable rule
                // again after the blanket EnableControl(true).
                ThreadingHelper.SyncInvoke(() => {
                    _panel.Visible = false;
                    EnableControl(true);
                    EnableDisableDisableDepositNumbers();
                    EnableDisableWillAutomateReading();
                    EnableDisablePaymentArrangements();
                    EnableDisableDepositArrangements();
                    EnableDisableWillAutomateReading();
                    EnableDisableWillCalInterest();
                    AdjustDelinquecyTypesAtPaymentArrangement();
                });
                // The flag is cleared only after the UI is restored, so a new check or a close
                // cannot start before then.
                IsBusyOnUnpostedTransactionsCheck = false;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled while a check runs. The |= keeps any cancel that was already
            // set.
            e.Cancel |= IsBusyOnUnpostedTransactionsCheck;
            base.OnClosing(e);
        }
        public SDK.Common.ExternalInterfaces.CreditReview.CreditReviewProvider CreditReviewProvider { get; set; }

        /// <summary>
        /// Overrides the base reload with an empty body, so a reload request does nothing on this
        /// form.
        /// </summary>
        public override void ReloadForms()
        {
        }
    }
}
