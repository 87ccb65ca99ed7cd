/*
 * Drives the account control panel's toolbar, menus and load sequence. Clearing the loaded
 * customer and location can prompt to save pending edits first. It builds and applies location
 * templates, and loads the form along either a plain path or a wizard path. It maps keyboard
 * shortcuts and opens payment, transfer, final bill, bill process and miscellaneous fee dialogs,
 * most followed by a refresh. It also resizes the panel through `ACPSizeManager`, aliased here as
 * `Screen`. The handlers share `CustomerID`, `LocationID`, the account and location numbers,
 * `changedInfo`, and the preload flags that `PreLoadData` and `PopulateLocationTemplates` use
 * together.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.Client.Common.Forms.Location;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Location;
using NORDABEX.UMS.Client.Common.Windows.Customer;
using NORDABEX.UMS.Client.Common.Windows.Location;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Forms.Payments;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Screen = NORDABEX.UMS.Client.Common.Utils.ControlPanel.ACPSizeManager;

namespace NORDABEX.UMS.Client.Common
{
    public partial class ControlPanelBase : NordabexBaseEditForm, ITransferSearch, ICustomerSearch, ISearch
    {
        #region control events
        /// <summary>
        /// Returns true only when the panel was cleared. When the save button is enabled, the user
        /// is asked Yes/No/Cancel: Cancel aborts, No clears without saving, and Yes clears only
        /// after validation and `Save` both succeed.
        /// </summary>
        protected virtual bool OnClearClicked()
        {
            bool isProceed = true;

            if (tsbSave.Enabled == true)
            {
                DialogResult dr = System.Windows.Forms.MessageBox.Show(Properties.Resources.WouldYouLikeToSave, Properties.Resources.CustomerControlPanel, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr != DialogResult.Cancel)
                {
                    if (dr == DialogResult.Yes)
                    {
                        // `ValidateData` sets `IsValid` first; the extra `IsValidData` check can
                        // only turn a passing result into a failure, never the reverse.
                        ValidateData();
                        if (IsValid && !IsValidData())
                            IsValid = false;
                        if (IsValid)
                        {
                            Commit();
                            // A failed save keeps the form open and stops the clear, so the
                            // unsaved edits are kept.
                            if (Save() == false)
                            {
                                this.CloseForm = false;
                                isProceed = false;
                            }
                            else
                            {
                                // Marks the form result as OK after a successful save; the clear
                                // then goes ahead.
                                this.DialogResult = DialogResult.OK;
                            }
                        }
                        else
                        {
                            // Invalid data keeps the form open, puts focus back on a control and
                            // returns false at once, so nothing below runs and the edits stay on
                            // screen.
                            this.CloseForm = false;
                            this.SetControlFocus();
                            System.Windows.Forms.MessageBox.Show(this, ResourceHolder.GetMessage("123"), Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;

                        }
                    }
                }
                else
                {
                    // Cancel leaves both the data and the form untouched.
                    isProceed = false;
                }
            }

            if (isProceed)
            {
                // These actions need a loaded customer or location, so they are hidden while the
                // panel is empty.
                tsbPayment.Available = false;
                tsbMiscFee.Available = false;
                tsbScheduleFinal.Available = false;
                tsbTransfer.Available = false;
                tsbProcessBill.Available = false;
                // IDs and numbers are reset before `ReloadForms`, so it runs with no customer or
                // location selected.
                CustomerID = 0;
                LocationID = 0;
                AccountNumber = string.Empty;
                LocationNumber = string.Empty;
                ReloadForms();
                AccountTextBox.Text = string.Empty;
                LocationTextBox.Text = string.Empty;
                CurrentReadSequence = 0;
                // `CustomerMode` copies `LocationMode`, so both end up as 1.
                LocationMode = 1;
                CustomerMode = LocationMode;
                CustomerBasicInfoControl.ClearAccountInfo();
                Operation = ControlPanelOperation.CustomerLocation;

                AccountTextBox.IsEnabled = true;
                LocationTextBox.IsEnabled = true;

                // Reset after the text boxes were emptied above, so these flags end false whatever
                // those assignments triggered.
                blnAccountNumberTextChanged = false;
                blnLocationNumberTextChanged = false;
                AccountLookupHistory.SelectedItem = null;
                AccountTextBox.Focus();

                this.ClearImageRibbons();

                // Nothing is loaded now, so there is nothing to delete.
                tsmDeleteCustomer.Enabled = false;
                tsmDeleteLocation.Enabled = false;

            }


            return isProceed;
        }

        //move out
        private void tsmMoveOut_Click(object sender, EventArgs e)
        {
            // Each menu handler forwards to a virtual hook that is empty here; a derived panel can
            // override the hook to supply the behaviour.
            this.OnMoveOutClicked();
        }

        protected virtual void OnMoveOutClicked()
        {
        }

        //move in
        private void tsmMoveInCust_Click(object sender, EventArgs e)
        {
            this.OnMoveInClicked();
        }

        protected virtual void OnMoveInClicked()
        {
        }

        private void tsmCancelMoveIn_Click(object sender, EventArgs e)
        {
            this.OnCancelMoveInClicked();
        }

        protected virtual void OnCancelMoveInClicked()
        {
        }

        #endregion
        /// <summary>
        /// Sets `IsPreLoading` for the whole call and clears it in `finally`, even if a step
        /// throws; `PopulateLocationTemplates` reads that flag to load templates at most once
        /// during preloading.
        /// </summary>
        public override bool PreLoadData()
        {
            this.IsPreLoading = true;
            try
            {
                // Add rights come from the access helper first; `EnableControl` is then applied to
                // the same items, with the location one tied to `CanCreateLocation`.
                tsmAddCustomer.Enabled = NORDABEX.UMS.FWK.UI.AccessHelper.CanAdd(UMSActivity.frmAddCustomer);
                tsmAddLocation.Enabled = NORDABEX.UMS.FWK.UI.AccessHelper.CanAdd(UMSActivity.frmAddLocation);

                var canAdd = NORDABEXInit.CanCreateLocation;
                tsmAddLocation.EnableControl(canAdd);
                tsmAddCustomer.EnableControl(true);

                // Applying a template is only offered when locations may be created and templates
                // may be used to add locations.
                tsdApplyLocationTemplate.EnableControl(canAdd && SetupLocationTemplatesViewModel.CanAddLocationWithTemplate);

                // Runs while `IsPreLoading` is true, so the first preload marks the templates as
                // loaded and later preloads skip the remote call.
                this.PopulateLocationTemplates();

                // The base preload runs last, still inside the `try`, so the flag is reset after
                // it as well.
                return base.PreLoadData();
            }
            finally
            {
                this.IsPreLoading = false;
            }
        }

        /// <summary>
        /// Rebuilds the template dropdown from scratch. During preloading it returns early once
        /// templates were loaded before; calls from the manage and create handlers always rebuild.
        /// </summary>
        private void PopulateLocationTemplates()
        {
            if (this.IsPreLoading && this.HasPreloadedLocationTemplates)
                return;

            // Detaches the click handler from the old template items before the list is cleared,
            // so discarded items keep no subscription to this form.
            foreach (var item in tsdApplyLocationTemplate.DropDownItems)
            {
                if (item is LocationTemplateToolStripMenuItem)
                    ((ToolStripMenuItem)item).Click -= LocationTemplateToolStripMenuItem_Click;
            }
            tsdApplyLocationTemplate.DropDownItems.Clear();

            // Without view permission, the dropdown is hidden and left empty.
            if (!SetupLocationTemplatesViewModel.CanViewTemplates)
            {
                tsdApplyLocationTemplate.Available = false;
                return;
            }
            tsdApplyLocationTemplate.Available = true;

            // Fetches the templates for the current company through a remote call.
            var templates = RemoteObjects.Invoke((ILocation temp) => temp.ListLocationTemplates(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID));
            foreach (var item in templates)
            {
                // Each item carries its template; `LocationTemplateToolStripMenuItem_Click` reads
                // it back from the sender.
                var tsmiTemplate = new LocationTemplateToolStripMenuItem(item);
                tsmiTemplate.Click += LocationTemplateToolStripMenuItem_Click;
                tsdApplyLocationTemplate.DropDownItems.Add(tsmiTemplate);
            }

            // The separator is added only when templates exist. With 3 templates the list reads: 3
            // items, separator, Manage, then Create if allowed. With none it reads just Manage
            // (and Create).
            if (templates.Any())
                tsdApplyLocationTemplate.DropDownItems.Add(new ToolStripSeparator());

            // The Manage and Create items are reused menu items that are re-added after each
            // `Clear`; Create also needs add permission.
            tsdApplyLocationTemplate.DropDownItems.Add(tsmManageLocationTemplates);
            if (SetupLocationTemplatesViewModel.CanAddTemplates)
            {
                tsdApplyLocationTemplate.DropDownItems.Add(tsmCreateLocationTemplate);
            }

            // Only a preload marks the cache; rebuilds triggered by clicks leave the flag alone.
            if (this.IsPreLoading)
            {
                this.HasPreloadedLocationTemplates = true;
            }
        }

        /// <summary>
        /// Opens the template setup dialog and then rebuilds the dropdown, since templates may have
        /// been added, renamed or removed. A `FacadeException` shows its own message; any other
        /// exception is formatted by `CustomMessage` as a client error. The other handlers below
        /// follow the same pattern.
        /// </summary>
        private void tsmManageLocationTemplates_Click(object sender, EventArgs e)
        {
            try
            {
                SetupLocationTemplatesController.ShowDialog(this);

                this.PopulateLocationTemplates();
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Client),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a template from the currently loaded location. It does nothing when no location
        /// is loaded, because `LocationID` is 0.
        /// </summary>
        private void tsmCreateLocationTemplate_Click(object sender, EventArgs e)
        {
            var locationID = this.LocationID;
            if (locationID == 0)
                return;

            try
            {
                bool? dialogResult = null;
                using (var vm = new CreateLocationTemplateViewModel())
                {
                    vm.TemplatedLocationID = locationID;

                    vm.InitializeAsync();
                    using (var window = new CreateLocationTemplateWindow())
                    {
                        window.ViewModel = vm;
                        // The WPF window is owned by this WinForms panel while shown; `finally`
                        // clears the owner whether `ShowDialog` returns or throws.
                        window.OwnerForm = this;

                        try
                        {
                            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                            // The WPF dialog returns a nullable bool; only an explicit true counts
                            // as a confirmed save.
                            dialogResult = window.ShowDialog();
                        }
                        finally
                        {
                            window.OwnerForm = null;
                        }
                    }
                }

                // The menu is rebuilt only after a confirmed save; null or false leave it
                // unchanged.
                if (dialogResult.HasValue && dialogResult.Value)
                {
                    this.PopulateLocationTemplates();
                }
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Client),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LocationTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only template menu items carry a template, so any other sender is ignored.
            var item = sender as LocationTemplateToolStripMenuItem;
            if (item == null)
                return;

            try
            {
                var newLocationID = 0;
                var newLocationNo = string.Empty;
                var appliedTemplate = false;

                // Returns the new location's ID and number through `out` parameters. The panel
                // switches only when the call returns true and `appliedTemplate` is also true.
                if (NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI.UmsExtendedMethods.ShowApplyLocationTemplate(
                    item.Template, this, out newLocationID, out newLocationNo, out appliedTemplate) && appliedTemplate)
                {
                    // Records the account and location being replaced before they are cleared, so
                    // the change raised below carries the old values under these four keys.
                    this.changedInfo.Clear();
                    this.changedInfo.Add("OldAccountNo", AccountNumber);
                    this.changedInfo.Add("OldCustomerID", CustomerID.ToString());
                    this.changedInfo.Add("OldLocationNo", LocationNumber);
                    this.changedInfo.Add("OldLocationID", LocationID.ToString());

                    this.ClearAccountInfo();

                    this.ClearCustomerInfo();

                    this.ClearImageRibbons();

                    // The new location has no customer yet, so the customer ID and account number
                    // are blanked while the location fields take the new values.
                    CustomerID = 0;
                    AccountNumber = string.Empty;
                    AccountTextBox.Text = string.Empty;

                    LocationID = newLocationID;
                    LocationNumber = newLocationNo;
                    LocationTextBox.Text = newLocationNo;

                    CustomerMode = 0;

                    // Raised after the new location values are set; `Operation` and `LocationMode`
                    // are changed only after this call.
                    this.RaiseAccountOrLocationNumberChanged(ChangeType.LocationNumber, changedInfo);

                    this.Operation = ControlPanelOperation.Location;
                    LocationMode = 2;
                }
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Client),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Takes one of two paths. When not from the wizard, every section is cleared and loading
        /// ends at once. From the wizard, the preset IDs and numbers are shown, but only after the
        /// challenge questions pass.
        /// </summary>
        public override void FormLoad()
        {
            base.FormLoad();

            this.RequestCustomFormText();

            CurrentReadSequence = 0;

            // Reads the current user's setting that decides whether the panel defaults to the last
            // search.
            _defaultToLastSearch = ClientSettingsManager.Instance.GetDefaultToLastSearchOnACP(AccessManager.UserIDNo);

            if (!IsFromWizard)
            {
                this.ClearAccountInfo();
                this.ClearCustomerInfo();
                this.ClearLocationInfo();
                this.ClearImageRibbons();
                LocationTextBox.Text = string.Empty;
                AccountTextBox.Text = string.Empty;
                this.EndFormLoad();
                return;
            }
            else
            {
                //Ask password for location
                if (!this.AskChallengeQuestions(this.CustomerID))
                    return;

                LocationTextBox.Text = LocationNumber;
                AccountTextBox.Text = AccountNumber;

                this.PopulateBaseCustomerInfo();

                this.PopulateBaseLocationInfo();

                this.PopulateUtilityInfo();

                // Popup notes are loaded only when a location or a customer is actually set.
                if (this.LocationID > 0 || this.CustomerID > 0)
                {
                    this.LoadPopupNotes();
                }

                // `BeginInvoke` queues this block to run after `FormLoad` returns. The change is
                // raised first, then the text-changed flags are cleared so the values set during
                // load do not count as edits. Clearing `IsFromWizard` sends later loads down the
                // plain path.
                BeginInvoke(new Action(() =>
                {
                    this.RaiseAccountOrLocationNumberChanged(ChangeType.AccountNumber, changedInfo);

                    blnAccountNumberTextChanged = false;
                    blnLocationNumberTextChanged = false;

                    this.IsFromWizard = false;

                    this.EndFormLoad();
                }));

                return;
            }
        }

        /// <summary>
        /// Asks only when the feature is licensed, the company option is on and `customerID` is
        /// positive; otherwise it returns true. For example, customer 0 passes without a prompt.
        /// </summary>
        private bool AskChallengeQuestions(int customerID)
        {
            if (LicensingManager.Instance.IsChallengeQuestionsLicensed && CompanyOptions.Instance.UseChallengeQuestions && customerID > 0)
            {
                using (var window = new AskChallengeQuestionsWindow())
                {
                    window.OwnerForm = this;
                    window.DataContext = new AskChallengeQuestionsViewModel(customerID);

                    var result = window.ShowDialog();
                    // A closed or cancelled window returns false or null, and both fail the
                    // challenge.
                    if (result == true)
                        return true;
                    else
                        return false;
                }
            }
            else
                return true;
        }

        /// <summary>
        /// Re-enables both number boxes. When `CanCreateCustomerLocation` is false, it disables the
        /// add and template menus, whatever `PreLoadData` enabled.
        /// </summary>
        private void EndFormLoad()
        {
            LocationTextBox.IsEnabled = true;
            AccountTextBox.IsEnabled = true;

            if (!this.CanCreateCustomerLocation)
            {
                tsmAddCustomer.EnableControl(false);
                tsmAddLocation.EnableControl(false);
                tsdApplyLocationTemplate.EnableControl(false);
            }

            // The lookup history is cleared only on the first completed load; `HasLoadedOnce`
            // keeps later loads from clearing it.
            if (!HasLoadedOnce)
            {
                this.ClearAccountLookupHistory();

                HasLoadedOnce = true;
            }
        }

        /// <summary>
        /// Locks on the history object. `IsSettingAccountLookupHistoryItem` is true while the items
        /// are cleared and the filter reapplied, and `finally` resets it even if either call
        /// throws.
        /// </summary>
        private void ClearAccountLookupHistory()
        {
            lock (AccountLookupHistory)
            {
                this.IsSettingAccountLookupHistoryItem = true;
                try
                {
                    AccountLookupHistory.ClearItems();
                    AccountLookupHistory.ApplyFilter();
                }
                finally
                {
                    this.IsSettingAccountLookupHistoryItem = false;
                }
            }
        }

        /// <summary>
        /// The base handler always runs first. Each comparison is exact: Ctrl+Shift+F2 does not
        /// match the Ctrl+F2 test, and F6 with a modifier matches nothing. Only Ctrl+R reports the
        /// key as handled by returning true; the other shortcuts return the base result.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool value = base.ProcessCmdKey(ref msg, keyData);

            if (keyData == (Keys.F2 | Keys.Control))
            {
                this.OnCustomerSearchClicked();
                return value;
            }

            if (keyData == (Keys.F2 | Keys.Shift | Keys.Control))
            {
                this.OnLocationSearchClicked();
                return value;
            }

            if (keyData == Keys.F6)
            {
                this.AccountTextBox.Focus();
                return value;
            }

            if (keyData == Keys.F8)
            {
                this.LocationTextBox.Focus();
                return value;
            }

            if (keyData == (Keys.R | Keys.Control))
            {
                this.OnRefresh();
                return true;
            }

            return value;
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            this.OnRefresh();
        }

        /// <summary>
        /// Refreshes after the payment dialog closes, whatever the user did in it.
        /// </summary>
        private void tsbPayment_Click(object sender, EventArgs e)
        {
            try
            {
                NewPaymentController.ShowDialog(this, this.CustomerID, this.LocationID);
                this.OnRefresh();
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Client),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Does nothing unless both a customer and a location are loaded.
        /// </summary>
        private void tsbTransfer_Click(object sender, EventArgs e)
        {

            if (this.intCustomerID != 0 && this.intLocationID != 0)
            {
                // A result of 1 means the customer is on an arrangement. The user must confirm to
                // continue, and No ends the handler.
                if (RemoteObjects.Invoke((ICustomer obj) => obj.isCustomerOnArrangement(CustomerID, LocationID)) == 1)
                {
                    string message = Globalization.GetMessage(ClientExceptionName.OnArrangementConfimation);
                    if (MessageBox.Show(this, message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }

                // The transfer is blocked only when the first row's `CanTransfer` is false;
                // unposted transactions get an informational message, any other reason an error. A
                // null or empty table lets the transfer proceed.
                DataTable dt = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) => objCustomerUtils.CanTransferBalance(this.intCustomerID, this.intLocationID, 0, 0));
                if ((dt != null) && (dt.Rows.Count > 0) && (!(bool)dt.Rows[0]["CanTransfer"]))
                {
                    if ((bool)dt.Rows[0]["HasUnPosted"])
                    {
                        string message = Globalization.GetMessage(ClientExceptionName.CustomerHasUnpostedTransaction);
                        MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CannotTransferBalance), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    return;

                }

                // Opens the transfer dialog for the current customer and location, then refreshes
                // once it closes.
                using (TransferBalance frmtb = new TransferBalance())
                {
                    frmtb.OldCustomerID = intCustomerID;
                    frmtb.OldLocationID = intLocationID;
                    frmtb.IsFromTransferSearchForms = true;
                    frmtb.FormID = this.FormID;
                    frmtb.ShowDialog(this);

                }

                this.OnRefresh();
            }

        }

        private void tsbScheduleFinal_Click(object sender, EventArgs e)
        {

            try
            {
                // Here the arrangement check only informs the user; the final bill dialog opens
                // either way.
                if (RemoteObjects.Invoke((ICustomer obj) => obj.isCustomerOnArrangement(CustomerID, LocationID)) == 1)
                {
                    string message = Globalization.GetMessage(ClientExceptionName.OnArrangementFinalBill);
                    MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                using (var frm = new FinalBillForCustomerNameLocationAddress())
                {
                    frm.LocationID = LocationID;
                    frm.CustomerID = CustomerID;
                    frm.PropertyID = intPropertyID;
                    frm.AccountNo = AccountNumber;
                    frm.LocationNo = LocationNumber;
                    frm.FormMode = 1;
                    frm.ShowDialog(this);
                    // Refreshes inside the `using` block, after the dialog closes but before it is
                    // disposed.
                    this.OnRefresh();

                }
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Client),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbProcessBills_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the bill process dialog for the current account and location; unlike the
                // other actions, no refresh follows.
                using (var frm = new NORDABEX.UMS.Client.Forms.Billing.BillProcess(AccountNumber, LocationNumber))
                {
                    frm.CustomerID = this.CustomerID;
                    frm.LocationID = this.LocationID;
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.FormMode = 2;
                    frm.FormID = 152;
                    frm.FormParent = this;
                    frm.ShowDialog(this);
                }
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Client),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbMiscFee_Click(object sender, EventArgs e)
        {
            try
            {

                // Opens the fee editor with an empty `DataSet` as its data source, then refreshes
                // after it closes.
                using (var frm = new EditAMiscellaneousFee())
                {
                    frm.AccountNo = AccountNumber;
                    frm.LocationNo = LocationNumber;
                    frm.CustomerID = this.CustomerID;
                    frm.LocationID = this.LocationID;
                    frm.PropertyID = PropertyID;
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.FormMode = 1;
                    frm.DataSource = new DataSet();
                    frm.FormID = 175;
                    frm.FormParent = this;

                    frm.ShowDialog(this);
                }

                this.OnRefresh();
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Client),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        private void TsCommands_Paint(object sender, PaintEventArgs e)
        {
            // The arguments run left, top, right, bottom; only the top edge has width, so a single
            // 1-pixel solid black line is drawn along the top of the command strip.
            ControlPaint.DrawBorder(e.Graphics,
                this.tsCommands.ClientRectangle,
                Color.DarkGray,
                0,
                ButtonBorderStyle.None,
                Color.Black,
                1,
                ButtonBorderStyle.Solid,
                Color.DarkGray,
                0, ButtonBorderStyle.None,
                Color.DarkGray, 0, ButtonBorderStyle.None);
        }
        private void TsmDecreaseSize_Click(object sender, EventArgs e)
        {
            // `Screen` is the `ACPSizeManager` alias, not the Windows Forms screen class. Decrease
            // and Increase step from the current `ACPSize`, and only the fit-to-screen path passes
            // true as the second argument.
            ChangeACPSize(Screen.Decrease(this.ACPSize), false);
        }
        private void TsmIncreaseSize_Click(object sender, EventArgs e)
        {
            ChangeACPSize(Screen.Increase(this.ACPSize), false);
        }
        private void TsmFitToScreen_Click(object sender, EventArgs e)
        {
            ChangeACPSize(Screen.MaximizedACPSize, true);
        }
        /// <summary>
        /// Re-reads `_canEnableFitToScreen` whenever the maximized size changes.
        /// </summary>
        private void OnMaximizedSizeChanged(object sender, EventArgs e)
        {
            this.tsmFitToScreen.Enabled = this._canEnableFitToScreen;
        }

        /// <summary>
        /// The font, the tool strip font and the minimum window size all follow the current
        /// `ACPSize`, and the info card titles are updated to match.
        /// </summary>
        private void SetFontAndMinWindowSize()
        {
            Font = Screen.GetFont(this.ACPSize);
            this.tsCommands.Font = Screen.GetToolStripFont(this.ACPSize);
            MinimumSize = Screen.GetRecommendedWindowSize(this.ACPSize);

            this.SetInfoCardsTitleFontSize();
        }

        private void SetSizeChangeButtonsEnabled()
        {
            // Each button is enabled only while a further step in that direction exists.
            tsmIncrease.Enabled = Screen.CanIncrease(this.ACPSize);
            tsmDecrease.Enabled = Screen.CanDecrease(this.ACPSize);
            tsmFitToScreen.Enabled = this._canEnableFitToScreen;
        }

        private void SetInfoCardsTitleFontSize()
        {
            var titleFontSize = Screen.GetToolStripWPFFontSize(this.ACPSize);

            // Either card may not have been created yet; the null-conditional call simply skips
            // it.
            this._ControlPanelCustomerInfoCardControl?.OnTitleTextBlockFontSizeChanged(titleFontSize);
            this._ControlPanelLocationInfoCardControl?.OnTitleTextBlockFontSizeChanged(titleFontSize);
        }
    }
}
