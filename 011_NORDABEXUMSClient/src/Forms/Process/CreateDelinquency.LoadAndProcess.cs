/*
 * Runs the delinquency-processing screen: it sets up its controls, adapts them to the chosen
 * delinquency type, and sends the chosen action to remote process services. PreLoadData and
 * FormLoad fill the combos, lists and dates, then call the change handlers directly so that
 * control visibility matches the first selections. The delinquency selection decides which buttons
 * and options appear, and it filters the shared dtbActionCombo table so only the allowed actions
 * remain. Process reads the action and delinquency values and merges the account-status filter
 * into the shared ds DataSet. It then applies, opens a review, previews a report, posts, or sends
 * notices. Its finally block logs the DataSet XML in the background and empties ds for the next
 * run.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Forms.Process;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Client.Controllers;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;

#endregion

namespace NORDABEX.UMS.Client.Forms.Process
{
    public partial class CreateDelinquency : BaseLimitOptions
    {
        /// <summary>
        /// When focus leaves the minimum past balance box, the entry is redisplayed in the decimal
        /// text box's formatted form.
        /// </summary>
        private void ltgMinPastBalance_TextBoxLeave()
        {
            ((DecimalTextBox) ltgMinPastBalance.NordabexTextBox).Format();
        }

        private void chkAddServiceFilter_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableServicesList();
        }

        /// <summary>
        /// The service checklist is shown and enabled only while the service filter box is checked.
        /// Process also calls this to bring the list back after a failed Apply.
        /// </summary>
        private void EnableDisableServicesList()
        {
            clbServices.Visible = chkAddServiceFilter.Checked;
            clbServices.Enabled = chkAddServiceFilter.Checked;
        }

        public override bool PreLoadData()
        {
            try
            {
                // Limit options for the current company come from the remote ICommonUtils call and
                // go to the base class before the form's own combos and services are filled.
                base.PreloadBaseLimitData(
                    RemoteObjects.Invoke<ICommonUtils, DataSet>(obj => obj.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                PrePopulateCombo();
                PrePopulateServices();
                ((DecimalTextBox) ltgMinPastBalance.NordabexTextBox).Value = 0;
                // Both handlers are called directly so the dependent controls match the initial
                // selections without a user change. The delinquency handler also applies the
                // action filter and resets the action to 1.
                lcgAction_ComboBoxSelectedValueChanged();
                lcgDelinquency_ComboBoxSelectedIndexChanged();
                lcgAMSTypeID.Visible = false;

                // The services group is hidden here even though the delinquency handler has just
                // set it. That handler shows it again when selection 5 is chosen.
                grpServices.Visible = false;
                EnableDisableServicesList();

                return true;
            }
            catch (FacadeException ex)
            {
                // FacadeException messages are shown as they are, while other exceptions go
                // through CustomMessage.Get. Either way, false tells the caller that loading
                // failed.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public override void FormLoad()
        {
            // The transaction, due and disconnect dates all start at today. Later changes to the
            // first two call ChangeDaysPastDue.
            ldpTranDate.DatePickerValue = DateTime.Today;
            ldpDueDate.DatePickerValue = DateTime.Today;
            ldpDisconnectDate.DatePickerValue = DateTime.Today;


            // The status table is kept in dtbAccountStatus and bound with AccountStatus as the
            // text and AccountStatusID as the value.
            dtbAccountStatus =
                RemoteObjects.Invoke<ICodeLibrary, DataTable>(obj => obj.ListAccountStatusesAsTable());
            clbAccountStatus.DataSource = dtbAccountStatus;
            clbAccountStatus.DisplayMember = "AccountStatus";
            clbAccountStatus.ValueMember = "AccountStatusID";

            chkFilterByAccountStatus.Checked = false;
            // The handler is called directly with null EventArgs so that controls tied to the
            // status filter take the unchecked state. The handler therefore must not read its
            // EventArgs.
            chkFilterByAccountStatus_CheckedChanged(this, null);


            chkPreCalculated.Checked = true;
            chkPreCalculated.Enabled = true;

            // Suppressed bills start excluded in both branches. The box can be changed only when
            // the company allows bill suppression.
            if (!NORDABEXInit.WillAllowBillSuppression)
            {
                chkIncludeSuppressed.Checked = false;
                chkIncludeSuppressed.Enabled = false;
            }
            else
            {
                chkIncludeSuppressed.Checked = false;
                chkIncludeSuppressed.Enabled = true;
            }

            // CreateTables runs after every control has its starting value.
            CreateTables();
        }

        private void lcgDelinquency_ComboBoxSelectedIndexChanged()
        {
            // The filter stays empty if the selection matches no case, and an empty RowFilter
            // shows every action row.
            var filter = string.Empty;
            // For delinquency types 1, 2, 3 and 5, the level returned for permission 445 decides
            // whether action 14 stays listed. A level of 7 or more keeps it.
            var userSecurity = AccessManager.GetPermission(445);

            // Each case sets the visibility of the same group of controls and builds a RowFilter
            // that lists the CONST_VAL values to hide from the action combo.
            switch (lcgDelinquency.ComboBoxSelectedValue.ToString())
            {
                case "1":
                    ldpDisconnectDate.Visible = true;
                    btnCreateWorkOrder.Visible = false;
                    btnCreateMiscFees.Visible = false;
                    chkIncludeUnPostedPayments.Visible = true;
                    ltgMinPastBalance.Visible = false;
                    btnCollection.Visible = false;
                    chkExcludeBankrupts.Visible = false;
                    grpServices.Visible = false;

                    // For example, a level of 8 hides actions 10, 11 and 12, while a level of 5
                    // also hides 14.
                    if (userSecurity >= 7)
                        filter = "CONST_VAL NOT IN ('10','11','12')";
                    else
                        filter = "CONST_VAL NOT IN ('10','11','12','14')";

                    break;
                case "2":
                    ldpDisconnectDate.Visible = true;
                    btnCreateWorkOrder.Visible = false;
                    btnCreateMiscFees.Visible = false;
                    chkIncludeUnPostedPayments.Visible = true;
                    ltgMinPastBalance.Visible = false;
                    btnCollection.Visible = false;
                    chkExcludeBankrupts.Visible = false;
                    grpServices.Visible = false;

                    if (userSecurity >= 7)
                        filter = "CONST_VAL NOT IN ('10','11','12')";
                    else
                        filter = "CONST_VAL NOT IN ('10','11','12','14')";
                    break;
                case "3":
                    var woServiceProvider = false;
                    // With the work-order license, the create work order button depends on what
                    // the company's active provider can do. Without the license, the button is
                    // always offered.
                    if (NORDABEXInit.IsLicensed(NORDABEXInit.WorkOrderInterfaceLicense))
                    {
                        // The active provider for the company is fetched over WCF, and its client
                        // manager entry reports a capabilities bit set.
                        var provider = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke(
                            (IWorkOrderService w) =>
                                (WorkOrderProvider<object>) w.GetActiveProviderForCompany(AccessManager.CompanyID));
                        InterfaceCapabilities capabilities = ServiceOrderClientManager.Instance
                            .GetProvider(provider)
                            .GetInterfaceCapabilities();
                        // Each flag is tested by masking. A provider with ExportMode but without
                        // CreateServiceOrder still passes, because either bit alone is enough.
                        if ((capabilities & InterfaceCapabilities.CreateServiceOrder) ==
                            InterfaceCapabilities.CreateServiceOrder ||
                            (capabilities & InterfaceCapabilities.ExportMode) == InterfaceCapabilities.ExportMode)
                        {
                            woServiceProvider = true;
                        }
                    }
                    else
                    {
                        woServiceProvider = true;
                    }

                    ldpDisconnectDate.Visible = true;
                    btnCreateWorkOrder.Visible = woServiceProvider;
                    btnCreateWorkOrder.Enabled = woServiceProvider;
                    btnCreateMiscFees.Visible = true;
                    btnCreateMiscFees.Enabled = true;
                    chkIncludeUnPostedPayments.Visible = true;
                    ltgMinPastBalance.Visible = false;
                    btnCollection.Visible = false;
                    chkExcludeBankrupts.Visible = false;
                    grpServices.Visible = false;

                    // At a high enough level, the empty filter leaves every action row visible for
                    // this type.
                    if (userSecurity >= 7)
                        filter = string.Empty;
                    else
                        filter = "CONST_VAL NOT IN ('14')";
                    break;
                case "4":
                    ldpDisconnectDate.Visible = false;
                    btnCreateWorkOrder.Visible = false;
                    btnCreateMiscFees.Visible = false;
                    chkIncludeUnPostedPayments.Visible = false;
                    ltgMinPastBalance.Visible = true;
                    btnCollection.Visible = false;
                    chkExcludeBankrupts.Visible = false;
                    grpServices.Visible = false;

                    if (userSecurity >= 7)
                        filter = "CONST_VAL NOT IN ('8','9','10','11','12','13','14')";
                    else
                        filter = "CONST_VAL NOT IN ('8','9','10','11','12','13','14')";
                    break;
                case "5":
                    ldpDisconnectDate.Visible = false;
                    btnCreateWorkOrder.Visible = false;
                    btnCreateMiscFees.Visible = false;
                    chkIncludeUnPostedPayments.Visible = false;
                    ltgMinPastBalance.Visible = false;
                    btnCollection.Visible = true;
                    btnCollection.Enabled = true;
                    chkExcludeBankrupts.Visible = true;
                    grpServices.Visible = true;

                    // Collection shows the purchasing-company button, the bankrupt exclusion and
                    // the services group, which no other type shows.
                    if (userSecurity >= 7)
                        filter = "CONST_VAL NOT IN ('9','10','11','12','13','15')";
                    else
                        filter = "CONST_VAL NOT IN ('9','10','11','12','13','14','15')";
                    break;
                case "6":
                    ldpDisconnectDate.Visible = true;
                    btnCreateWorkOrder.Visible = false;
                    btnCreateMiscFees.Visible = false;
                    chkIncludeUnPostedPayments.Visible = true;
                    ltgMinPastBalance.Visible = false;
                    btnCollection.Visible = false;
                    chkExcludeBankrupts.Visible = false;
                    grpServices.Visible = false;

                    if (userSecurity >= 7)
                        filter = "CONST_VAL NOT IN ('9','10','11','12','14')";
                    else
                        filter = "CONST_VAL NOT IN ('9','10','11','12','14')";

                    break;

                case "7":

                    ldpDisconnectDate.Visible = false;
                    btnCreateWorkOrder.Visible = false;
                    btnCreateMiscFees.Visible = false;
                    chkIncludeUnPostedPayments.Visible = false;
                    ltgMinPastBalance.Visible = false;
                    btnCollection.Visible = false;
                    chkExcludeBankrupts.Visible = false;
                    grpServices.Visible = false;

                    // Type 7 hides actions 7 through 15, whatever the permission level.
                    filter = "CONST_VAL NOT IN ('7','8','9','10','11','12','13','14','15')";
                    break;
            }

            // dtbActionCombo can be null before the combo is populated. In that case the filter is
            // simply not applied.
            if (dtbActionCombo != null)
                dtbActionCombo.DefaultView.RowFilter = filter;

            // Action 1 appears in none of the filter lists, so it remains selectable after any
            // delinquency change. Resetting to it replaces a selection that the new filter may
            // have hidden.
            lcgAction.ComboBoxSelectedValue = 1.ToString();

            // The disconnect date is enabled exactly when it is visible.
            ldpDisconnectDate.EnableControl(ldpDisconnectDate.Visible);
        }

        private void AddPreviewNoticeAction()
        {
            // Rows.Find matches on dtbActionCombo's primary key, looked up as a decimal. The row
            // is added only when absent, so repeated calls add no duplicates.
            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(8)) == null)
            {
                var newRow = dtbActionCombo.NewRow();
                newRow["CONST_NAME"] = "Preview Notice";
                newRow["CONST_VAL"] = 8;

                dtbActionCombo.Rows.Add(newRow);
                // AcceptChanges marks the new row as unchanged, so the table carries no pending
                // additions.
                dtbActionCombo.AcceptChanges();
            }
        }

        private void AddShutOffOptions()
        {
            // Rows 10, 11 and 12 are each checked separately, so a partly present set is completed
            // without duplicating the rows that exist.
            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(10)) == null)
            {
                var newRow = dtbActionCombo.NewRow();
                newRow["CONST_NAME"] = "Preview PreCalculated Shutoff Detail";
                newRow["CONST_VAL"] = 10;

                dtbActionCombo.Rows.Add(newRow);
                dtbActionCombo.AcceptChanges();
            }

            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(11)) == null)
            {
                var newRow = dtbActionCombo.NewRow();
                newRow["CONST_NAME"] = "Preview PreCalculated Shutoff Condensed";
                newRow["CONST_VAL"] = 11;

                dtbActionCombo.Rows.Add(newRow);
                dtbActionCombo.AcceptChanges();
            }

            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(12)) == null)
            {
                var newRow = dtbActionCombo.NewRow();
                newRow["CONST_NAME"] = "Preview PreCalculated Shutoff Summary";
                newRow["CONST_VAL"] = 12;

                dtbActionCombo.Rows.Add(newRow);
                dtbActionCombo.AcceptChanges();
            }
        }

        private void AddCompareDelinquencyAction()
        {
            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(9)) == null)
            {
                var newRow = dtbActionCombo.NewRow();
                newRow["CONST_NAME"] = "Compare Delinquency Register & Export";
                newRow["CONST_VAL"] = 9;

                dtbActionCombo.Rows.Add(newRow);
                dtbActionCombo.AcceptChanges();
            }
        }

        private void RemovePreviewNoticeAction()
        {
            // Removal is looked up again by key. It does nothing when the table is null or the row
            // is missing, so calling it twice is harmless.
            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(8)) != null)
            {
                dtbActionCombo.Rows.Remove(dtbActionCombo.Rows.Find(Convert.ToDecimal(8)));
                dtbActionCombo.AcceptChanges();
            }
        }

        private void RemoveCompareDelinquencyAction()
        {
            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(9)) != null)
            {
                dtbActionCombo.Rows.Remove(dtbActionCombo.Rows.Find(Convert.ToDecimal(9)));
                dtbActionCombo.AcceptChanges();
            }
        }

        private void RemoveShutoffOption()
        {
            // Each of the three rows is removed on its own check, so a partly present set is still
            // cleared.
            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(10)) != null)
            {
                dtbActionCombo.Rows.Remove(dtbActionCombo.Rows.Find(Convert.ToDecimal(10)));
                dtbActionCombo.AcceptChanges();
            }

            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(11)) != null)
            {
                dtbActionCombo.Rows.Remove(dtbActionCombo.Rows.Find(Convert.ToDecimal(11)));
                dtbActionCombo.AcceptChanges();
            }

            if (dtbActionCombo != null && dtbActionCombo.Rows.Find(Convert.ToDecimal(12)) != null)
            {
                dtbActionCombo.Rows.Remove(dtbActionCombo.Rows.Find(Convert.ToDecimal(12)));
                dtbActionCombo.AcceptChanges();
            }
        }

        private void btnCollection_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so PurchasingCompanyInfo is read only after it closes. The
            // value is kept until a successful Apply sets it back to null.
            var purchasingCompany = new PurchasingCompany();
            purchasingCompany.ShowDialog(this);
            dtbPurchasingCompanyInfo = purchasingCompany.PurchasingCompanyInfo;
        }

        private void ldpTranDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            // Changing either the transaction date or the due date recomputes days past due.
            // Leaving the days box recomputes the due date, so the two stay in step in both
            // directions.
            ChangeDaysPastDue();
        }

        private void ldpDueDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            ChangeDaysPastDue();
        }

        private void ltgDaysPastDue_Leave(object sender, EventArgs e)
        {
            ChangeDueDate();
        }

        private void chkCreateMiscStatement_CheckChanged(object sender, EventArgs e)
        {
            togglePostAndCreateFields();
        }

        protected override int GetTotalRecords(int processID)
        {
            try
            {
                // The remote count is requested with 0 as its first argument and the given process
                // id.
                var result =
                    RemoteObjects.Invoke<IProcess, int>(obj => obj.TotalRecords(0, processID));

                // A zero count re-enables the work-order and fee buttons for type 3, or the
                // collection button for type 5, so the user can act again.
                if (result == 0)
                {
                    if (lcgDelinquency.ComboBoxSelectedValue.ToString() == "3")
                    {
                        btnCreateWorkOrder.Enabled = true;
                        btnCreateMiscFees.Enabled = true;
                    }
                    else if (lcgDelinquency.ComboBoxSelectedValue.ToString() == "5")
                    {
                        btnCollection.Enabled = true;
                    }
                }

                return result;
            }
            catch (FacadeException ex)
            {
                // On failure, the message is shown and 0 is returned. To the caller, a failure
                // looks like an empty result, but the buttons are not re-enabled.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return 0;
        }

        protected override int QueryStatus(int processID)
        {
            try
            {
                // Errors are reported the same way as in GetTotalRecords, and the method then
                // falls through to return 0.
                var result =
                    RemoteObjects.Invoke<IProcess, int>(obj => obj.QueryStatus(0, processID));
                return result;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return 0;
        }

        public override int Process()
        {
            try
            {
                #region Load from AMS and return

                // The AMS path is taken only when the AMS interface is licensed, its combo is
                // visible and a positive type is selected. When ProcessAMS returns false, the
                // normal actions below run instead.
                if (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface) && lcgAMSTypeID.Visible &&
                    lcgAMSTypeID.ComboBoxSelectedValue != null &&
                    Convert.ToInt32(lcgAMSTypeID.ComboBoxSelectedValue) > 0)
                    if (ProcessAMS())
                    {
                        WillProcess = false;
                        return 0;
                    }

                #endregion

                // Both combo values are parsed as integers. A non-numeric value throws and ends in
                // the catch below.
                var action = Convert.ToInt32(lcgAction.ComboBoxSelectedValue.ToString());
                var delinquency = Convert.ToInt32(lcgDelinquency.ComboBoxSelectedValue.ToString());

                #region Assign user security to account status and load datatable & dataset.

                // ds.Clear in the finally block empties rows but keeps tables. Removing the table
                // left by an earlier run lets the fresh filter table be added without a
                // duplicate-name error.
                GetAccountStatusFilter();
                if (ds.Tables.Contains("tblAccountStatus"))
                    ds.Tables.Remove("tblAccountStatus");

                ds.Tables.Add(dtbAccountStatusFilter);

                #endregion

                // Actions 1 and 2 return inside this switch, and every other action falls through
                // to the second switch.
                switch (action)
                {
                    case 1: // Apply

                        #region Action is Applied

                        List<int> selectedServices;
                        // Error is reset before GetCalculateData, so the check below sees only a
                        // value set during this call.
                        Error = false;
                        GetCalculateData();
                        // The buttons and service list are locked while the apply runs, and each
                        // failure path below unlocks them again.
                        btnCreateWorkOrder.Enabled = false;
                        btnCreateMiscFees.Enabled = false;
                        clbServices.Enabled = false;
                        if (!Error)
                        {
                            //if closing rule, get services user selected in the AddServices parameter. 
                            if (lcgDelinquency.ComboBoxSelectedValue.ToString() == "5")
                            {
                                // For example, with type 5, the service filter checked and no
                                // service ticked, the error is set and nothing is sent to the
                                // server.
                                if (chkAddServiceFilter.Checked && clbServices.CheckedItems.Count == 0)
                                {
                                    SetError(clbServices,
                                        Globalization.GetMessage(ClientExceptionName.ErrorSelectServiceForm));
                                    WillProcess = false;

                                    btnCreateWorkOrder.Enabled = true;
                                    btnCreateMiscFees.Enabled = true;
                                    btnCollection.Enabled = true;
                                    clbServices.Enabled = true;
                                    return 0;
                                }

                                selectedServices = GetSelectedServices();
                            }
                            else
                            {
                                // For every type other than 5, a null service list goes to the
                                // server.
                                selectedServices = null;
                            }

                            // WillProcess is set before the remote call so that the base form
                            // treats this run as a started process.
                            WillProcess = true;

                            // The server receives the service list, the ds XML (which now includes
                            // the account-status filter), the delinquency type, the three dates
                            // and four option flags.
                            var result = RemoteObjects.Invoke<IProcess, int>(
                                obj => obj.CreateDelinquency(selectedServices, ds.GetXml(), Convert.ToInt32(lcgDelinquency.ComboBoxSelectedValue.ToString()), (DateTime) ldpDueDate.DatePickerValue, (DateTime) ldpTranDate.DatePickerValue,
                                                             (DateTime) ldpDisconnectDate.DatePickerValue, chkIncludeUnPostedPayments.Checked, chkIncludeSuppressed.Checked,
                                                             chkExcludeBankrupts.Checked, chkPreCalculated.Checked));
                            // Purchasing-company details chosen through the collection dialog
                            // apply to one successful run only.
                            dtbPurchasingCompanyInfo = null;
                            return result;
                        }

                        // When GetCalculateData reports an error, the run is abandoned and the
                        // controls are unlocked.
                        WillProcess = false;
                        btnCreateWorkOrder.Enabled = true;
                        btnCreateMiscFees.Enabled = true;
                        btnCollection.Enabled = true;
                        EnableDisableServicesList();
                        return 0;

                        #endregion

                    case 2: // Review

                        #region Action is Reviewed

                        // Review collects the posting data into ds and opens the review window
                        // instead of running a process.
                        GetPostData();
                        WillProcess = false;

                        var xActionID = -1;
                        // The review action id is derived from the delinquency type. For example,
                        // type 3 gives 4 and type 5 gives 16, and any unlisted type keeps -1.
                        if (delinquency == 1 || delinquency == 2)
                            xActionID = delinquency;
                        else if (delinquency == 3)
                            xActionID = 4;
                        else if (delinquency == 4)
                            xActionID = 15;
                        else if (delinquency == 5)
                            xActionID = 16;
                        else if (delinquency == 6)
                            xActionID = 100033;
                        else if (delinquency == 7)
                            xActionID = 32;
                        ReviewTransactionsProcessController.Show(ds.GetXml(), xActionID);
                        return 0;

                    #endregion
                }

                switch (action)
                {
                    case 3:

                        #region Preview Register - Detail

                        // Several action numbers share a report view. Actions 3, 7, 10 and 14 give
                        // Detail, 5 and 11 give Summary, 6 and 12 give Simple, and 8, 9 and 13
                        // give AllReports.
                        PrepareReport(ReportView.Detail);
                        return 0;

                    #endregion
                    case 5:

                        #region Preview Register - Summary

                        PrepareReport(ReportView.Summary);
                        return 0;

                    #endregion
                    case 6:

                        #region Preview Register - Simple

                        PrepareReport(ReportView.Simple);
                        return 0;
                    #endregion

                    case 4: // Post and Create

                        #region Action is Posted and Created

                        // disable buttons so user doesnt click multiple times.
                        btnCreateWorkOrder.Enabled = false;
                        // The buttons stay disabled here. Only the catch below re-enables them if
                        // posting fails.
                        btnCreateMiscFees.Enabled = false;
                        btnCollection.Enabled = false;
                        WillProcess = true;
                        if (!IsMiscStatementPostAndCreate)
                        {
                            // The limit model is built before the process starts, and the lambda
                            // captures it.
                            var ltLimitOptions = GetPostDataModel();

                            // In both branches, UpgradeToProcessEx is called before
                            // StartProcessEx.
                            UpgradeToProcessEx<IProcess>();

                            // Start the process
                            StartProcessEx(() => RemoteObjects.Invoke<IProcess, Guid>(p => p.PostTransactions(ltLimitOptions)));
                        }
                        else
                        {
                            // This flag for the company picks both the confirmation text and
                            // whether the communication report list is loaded.
                            enableAutomaticCustomerCommunication =
                                RemoteObjects.Invoke<IAMSService, bool>(
                                    ams =>
                                        ams.GetAutomaticCommActivity(NORDABEXInit.CompanyID, 1));

                            string strMsgPostCreateComm = string.Empty;
                            if (enableAutomaticCustomerCommunication)
                            {
                                strMsgPostCreateComm = ResourceHolder.GetMessage("MSG_CONFIRM_POST_CREATE_COMM");
                            }
                            else
                            {
                                strMsgPostCreateComm = Globalization.GetMessage(ClientExceptionName.MsgConfirmPostCreate);
                            }

                            if (
                                MessageBox.Show(this, strMsgPostCreateComm, Text, MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Information) == DialogResult.Yes)
                            {
                                // statementReportListSelection is set only when automatic
                                // communication is on. Otherwise it keeps whatever value it
                                // already held.
                                if (enableAutomaticCustomerCommunication)
                                    statementReportListSelection = ReportingUtils.GetReportList(
                                        ReportTypeEnum.MiscFeesStatementComm, ReportView.AllReports);

                                UpgradeToProcessEx<IProcess>();

                                // Start the process
                                StartProcessEx(() => RemoteObjects.Invoke(
                                    (IProcess process) => process.PostAndCreateStatements(GetBillingLimits())));
                            }
                        }

                        // The method returns 0 whether or not the user confirmed. When the user
                        // answers No, no process is started.
                        return 0;

                    #endregion
                    case 7:

                        #region Review Register - Detail
                        PrepareReport(ReportView.Detail);
                        return 0;

                    #endregion
                    case 8:

                        #region Preview Notice

                        PrepareReport(ReportView.AllReports);
                        return 0;

                    #endregion
                    case 13:  

                        #region Preview Notice

                        PrepareReport(ReportView.AllReports);
                        return 0;

                    #endregion

                    case 9:

                        #region Review                                                                                                  

                        PrepareReport(ReportView.AllReports);
                        return 0;

                    #endregion
                    case 10:

                        #region Shutoff

                        PrepareReport(ReportView.Detail);
                        return 0;

                    #endregion
                    case 11:

                        #region Shutoff

                        PrepareReport(ReportView.Summary);
                        return 0;

                    #endregion
                    case 12:

                        #region Shutoff

                        PrepareReport(ReportView.Simple);
                        return 0;

                    #endregion
                    case 14:

                        #region Preview Notice

                        PrepareReport(ReportView.Detail);
                        return 0;

                    #endregion
                    case 15:

                        #region Send Notice

                        // Sending notices passes the delinquency type rather than reading it again
                        // from the combo.
                        SendDelinquencyCommunication(delinquency);
                        return 0;

                    #endregion
                }

                // An action that neither switch handles does nothing.
                return 0;
            }
            catch (Exception ex)
            {
                // Any failure re-enables the three action buttons and shows the raw exception
                // message. Unlike the other methods, this catch does not handle FacadeException
                // separately.
                btnCreateWorkOrder.Enabled = true;
                btnCreateMiscFees.Enabled = true;
                btnCollection.Enabled = true;
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The XML is captured before ds.Clear, because the background log runs later and
                // would otherwise see an empty set. This block runs on every exit, including the
                // early returns, so each call is logged.
                string LookupXml = ds.GetXml();
                // Logging runs on a thread-pool thread so the form does not wait for the remote
                // call.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        RemoteObjects.Invoke<IAdministration>(obj => obj.LogProcessDelinquency(NORDABEXInit.UserIDNo,
                            LogAction.CreateDelinquency, NORDABEXInit.MachineName, LookupXml));
                    }
                    catch (Exception ex)
                    {
                        // A logging failure off the UI thread is published rather than shown, so
                        // it never reaches the user.
                        Publisher.Publish(ex);
                    }
                });

                // Clearing ds removes every row but keeps the tables, which is why the next call
                // removes tblAccountStatus before adding it again.
                ds.Clear();
            }

            // Every path through the try block returns, so this line is reached only after the
            // catch has handled an exception.
            return 0;
        }
    }
}
