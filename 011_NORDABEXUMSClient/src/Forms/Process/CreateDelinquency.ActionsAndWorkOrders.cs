/*
 * Builds and drives the delinquency-creation options form: it assembles the shared DataSet `ds`
 * from a fresh limit-options set plus one table per form option, and it shows or hides controls to
 * suit the chosen action and delinquency type. The action handler sets `enmExportType`, which
 * `ProcessAMS` later passes to the AMS provider, so the AMS export depends on the action chosen
 * before it runs. The days-past-due box and the due-date picker are kept consistent by two helpers
 * that compute one from the other against the transaction date. Buttons validate first, then open
 * the shutoff work-order dialog or the miscellaneous transactions wizard with the options
 * serialized to XML. `ViewPostingTotalsReport` fetches report data remotely using the current
 * session ID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using NORDABEX.UMS.Client.Common;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.Controllers.MiscellaneousTransactions;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models.Delinquency;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Process
{
    using ReportingServices = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;

    public partial class CreateDelinquency : BaseLimitOptions
    {
        #region Private Nordabex Methods

        #region GetPurchasingCompany
        /// <summary>
        /// Adds the purchasing-company table to `ds` only when it holds at least one row, and
        /// clears `Error`. With a null or empty table it tells the user, calls
        /// `EnableDisableServicesList`, and sets `Error` so the caller can stop. It only checks
        /// what is already in `dtbPurchasingCompanyInfo` and does not load it.
        /// </summary>
        private void GetPurchasingCompany()
        {
            if (this.dtbPurchasingCompanyInfo != null &&
               this.dtbPurchasingCompanyInfo.Rows.Count > 0)
            {
                // The table is added as it stands. A DataTable can belong to only one DataSet at a
                // time.
                this.ds.Tables.Add(this.dtbPurchasingCompanyInfo);
                this.Error = false;
            }
            else
            {
                // The message box is modal, so the services list is updated and `Error` is set
                // only after the user closes it.
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ERROR_NO_PURCHASING_CO_INFO), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.EnableDisableServicesList();
                this.Error = true;
            }
        }
        #endregion GetPurchasingCompany

        #region Form Constructor Load Methods
        /// <summary>
        /// Rebuilds `ds` for a calculation run. Each `Get...` call refreshes its `dtb...` field,
        /// and that table is then added to the new set. `GetBankruptSettings` and
        /// `GetDelinquencyInfo` are followed by no `Add` here, because they either add their own
        /// table or add none.
        /// </summary>
        private void GetCalculateData()
        {
            // Clearing the old set first detaches its member tables. A DataTable can belong to
            // only one DataSet, so re-adding the same `dtb...` tables to the new set would
            // otherwise throw.
            this.ds.Tables.Clear();
            // `ds` is replaced by the set that `GetLimitOptions` returns, so everything added
            // below sits next to the limit-option tables.
            this.ds = this.GetLimitOptions(true);

            this.GetDelinquencyType();
            this.ds.Tables.Add(this.dtbDelinquencyType);

            //fill bankrupt or non-bankrupt
            this.GetBankruptSettings();

            this.GetTranDate();
            this.ds.Tables.Add(this.dtbTranDate);

            this.GetDueDate();
            this.ds.Tables.Add(this.dtbDueDate);

            this.GetDisconnectDate();
            this.ds.Tables.Add(this.dtbDisconnectDate);

            this.GetPastDueDays();
            this.ds.Tables.Add(this.dtbDaysPastDue);

            this.GetUnPosted();
            this.ds.Tables.Add(this.dtbIncludeUnPosted);

            this.GetAccountStatusFilter();
            this.ds.Tables.Add(this.dtbAccountStatusFilter);

            // Adds a table that depends on the delinquency type, or adds nothing, so no `Add`
            // follows.
            this.GetDelinquencyInfo();

            this.GetAction();
            this.ds.Tables.Add(this.dtbAction);

            //User
            this.dtbUserAltered.Rows.Clear();
            // The user table is emptied and then refilled, so it holds exactly one row with the
            // current user's ID however many times this runs.
            DataRow rwUserAltered = this.dtbUserAltered.NewRow();
            rwUserAltered["UserAltered"] = NORDABEXInit.UserIDNo;
            this.dtbUserAltered.Rows.Add(rwUserAltered);
            this.ds.Tables.Add(this.dtbUserAltered);

            //SessionID
            this.ds.Tables.Add(this.dtbSessionID);
        }

        /// <summary>
        /// Picks the extra table from the selected delinquency type. A type with no case adds
        /// nothing. For `PurchasingCoToDelinquent` the result depends on `GetPurchasingCompany`,
        /// which may set `Error` instead of adding a table. A delinquency type must be selected,
        /// because calling `ToString` on a null value throws.
        /// </summary>
        private void GetDelinquencyInfo()
        {
            switch (Convert.ToInt32(this.lcgDelinquency.ComboBoxSelectedValue.ToString()))
            {
                case (int)CreateDelinquencyType.FormalNotice:
                    //Work order data
                    this.ds.Tables.Add(this.dtbCreateWorkOrder);
                    break;

                case (int)CreateDelinquencyType.MinimumPastDue:
                    this.GetMinBalance();
                    this.ds.Tables.Add(this.dtbMinBalanceDue);
                    break;

                case (int)CreateDelinquencyType.PurchasingCoToDelinquent:
                    this.GetPurchasingCompany();
                    break;
            }
        }
        #endregion Form Constructor Load Methods

        #region Days Past Due Methods
        /// <summary>
        /// Days past due is the transaction date minus the due date, with the fractional part
        /// dropped by the int cast. A due date nine days and six hours before the transaction date
        /// gives 9. A due date after the transaction date gives a negative count, for example -2.5
        /// days becomes -2. Any error is shown to the user rather than rethrown.
        /// </summary>
        private void ChangeDaysPastDue()
        {
            try
            {
                TimeSpan tmsPastDue = this.ldpTranDate.DatePickerValue.Subtract(this.ldpDueDate.DatePickerValue);
                this.ltgDaysPastDue.TextBoxText = ((int)tmsPastDue.TotalDays).ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The inverse of `ChangeDaysPastDue`: the due date becomes the transaction date minus the
        /// number of days typed. For example, entering 30 puts the due date thirty days earlier,
        /// and a negative number puts it after the transaction date. An empty box falls back to
        /// recomputing the days from the two dates. Non-numeric text makes `Convert.ToInt32` throw,
        /// and that is shown in the catch below.
        /// </summary>
        private void ChangeDueDate()
        {
            try
            {
                if (this.ltgDaysPastDue.TextBoxText != "")
                {
                    TimeSpan tmsPastDue = new TimeSpan(Convert.ToInt32(this.ltgDaysPastDue.TextBoxText.ToString()), 0, 0, 0, 0);
                    this.ldpDueDate.DatePickerValue = this.ldpTranDate.DatePickerValue.Subtract(tmsPastDue);
                }
                else
                {
                    this.ChangeDaysPastDue();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Days Past Due Methods

        #region Event Handlers

        #region togglePostAndCreateFields
        /// <summary>
        /// The misc-statement due date is enabled and required exactly while the
        /// create-misc-statement box is checked.
        /// </summary>
        private void togglePostAndCreateFields()
        {
            this.ldpMiscStatementDueDate.EnableControl(this.chkCreateMiscStatement.Checked);
            this.ldpMiscStatementDueDate.IsMandatory = this.chkCreateMiscStatement.Checked;

            if (this.chkCreateMiscStatement.Checked) 
            {
                // While the date is in use it is compared with the transaction date. Setting
                // `CompareWith` to null when unchecked removes the comparison, so the disabled
                // field takes no part in it.
                this.ldpMiscStatementDueDate.CompareWith = this.ldpTranDate;
            }
            else
            {
                this.ldpMiscStatementDueDate.CompareWith = null;
            }
        }
        #endregion togglePostAndCreateFields

        #region lcgAction_SelectedValueChanged

        /// <summary>
        /// Reconfigures the option controls for the selected action and delinquency type. It
        /// returns at once while `blnActionComboBinding` is set, which keeps it from running while
        /// the combo is being bound, and also when no delinquency type is chosen. An action value
        /// with no case only hides the AMS type combo. Every other control keeps its previous
        /// state, and the shared steps after the switch still run.
        /// </summary>
        private void lcgAction_ComboBoxSelectedValueChanged()
        {
            if (this.blnActionComboBinding)
            {
                return;
            }

            if (this.lcgDelinquency.ComboBoxSelectedValue == null)
            {
                return;
            }

            int intdelinquencyType = Convert.ToInt32(this.lcgDelinquency.ComboBoxSelectedValue);
            // Hidden up front, so the AMS type combo shows only in the cases that set it again
            // below.
            this.lcgAMSTypeID.Visible = false;
            // An action must be selected, because calling `ToString` on a null value throws.
            switch (Convert.ToInt32(this.lcgAction.ComboBoxSelectedValue.ToString()))
            {
                case (int)DueAction.ReportOnly:
                    // For report-only, the disconnect date is shown for every delinquency type
                    // except purchasing company to delinquent, minimum past due and purchasing
                    // company to owner.
                    this.ldpDisconnectDate.Visible = (intdelinquencyType != (int)CreateDelinquencyType.PurchasingCoToDelinquent &&
                                                    intdelinquencyType != (int)CreateDelinquencyType.MinimumPastDue &&
                                                    intdelinquencyType != (int)CreateDelinquencyType.PurchasingCoToOwner);
                    this.ldpDisconnectDate.EnableControl(this.ldpDisconnectDate.Visible);
                    this.lcgSorting.EnableControl(false);
                    this.chkIncludeWaivedFee.Visible = false;
                    // Compares the string forms of the values, which gives the same result as
                    // testing `intdelinquencyType`. Only this type shows the exclude-bankrupts box
                    // and the services group. For other types those two controls keep their
                    // previous visibility.
                    if (this.lcgDelinquency.ComboBoxSelectedValue.ToString() == ((int)CreateDelinquencyType.PurchasingCoToDelinquent).ToString())
                    {
                        this.chkExcludeBankrupts.Visible = true;
                        this.grpServices.Visible = true;
                    }
                    this.chkExcludeBankrupts.EnableControl(true);
                    this.chkIncludeSuppressed.Visible = false;
                    this.chkIncludeSuppressed.EnableControl(false);
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);
                    this.grpPosted.Visible = false;
                    this.grpPostAndCreate.Visible = false;
                    break;

                case (int)DueAction.PreDelinquency:
                    this.ldpDisconnectDate.EnableControl(false);
                    this.ldpDisconnectDate.Visible = false;
                    this.lcgSorting.EnableControl(false);
                    this.chkIncludeWaivedFee.Visible = false;
                    this.chkExcludeBankrupts.Visible = false;
                    this.chkIncludeSuppressed.Visible = false;
                    this.chkIncludeSuppressed.EnableControl(false);
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);
                    this.grpPosted.Visible = false;
                    this.grpPostAndCreate.Visible = false;
                    this.grpServices.Visible = false;
                    break;

                case (int)DueAction.MinimumPastDue:
                    this.ldpDisconnectDate.EnableControl(false);
                    this.ldpDisconnectDate.Visible = false;
                    this.lcgSorting.EnableControl(false);
                    this.chkIncludeWaivedFee.Visible = false;
                    this.chkExcludeBankrupts.Visible = false;
                    this.chkIncludeSuppressed.Visible = false;
                    this.chkIncludeSuppressed.EnableControl(false);
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);
                    this.grpPosted.Visible = false;
                    // The post-and-create group is offered here only when
                    // `AllowMiscStatementPostAndCreate` holds. That requires both permissions, the
                    // company option, and one of its four delinquency types.
                    this.grpPostAndCreate.Visible = this.AllowMiscStatementPostAndCreate;
                    this.grpServices.Visible = false;
                    break;

                // Create, export and print share one setup. Their export type is promise-to-pay,
                // and `ProcessAMS` passes this on. The AMS type combo appears only when the AMS
                // interface is licensed and the type is formal notice.
                case (int)DueAction.Create:
                case (int)DueAction.Export:
                case (int)DueAction.Print:
                    this.ldpDisconnectDate.Visible = false;
                    this.ldpDisconnectDate.EnableControl(this.ldpDisconnectDate.Visible);
                    this.lcgAMSTypeID.Visible = (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface) && intdelinquencyType == (int)CreateDelinquencyType.FormalNotice);
                    this.enmExportType = AMSExportType.PromiseToPay;
                    this.lcgSorting.EnableControl(true);
                    this.chkIncludeWaivedFee.Visible = false;
                    this.chkExcludeBankrupts.Visible = false;
                    this.chkIncludeSuppressed.Visible = false;
                    this.chkIncludeSuppressed.EnableControl(false);
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);
                    this.grpPosted.Visible = false;
                    this.grpPostAndCreate.Visible = false;
                    this.grpServices.Visible = false;
                    break;

                // Same layout as create/export/print, except that the export type sent to the AMS
                // provider is shutoff.
                case (int)DueAction.Shutoff:
                    this.ldpDisconnectDate.Visible = false;
                    this.ldpDisconnectDate.EnableControl(this.ldpDisconnectDate.Visible);
                    this.lcgAMSTypeID.Visible = (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface) && intdelinquencyType == (int)CreateDelinquencyType.FormalNotice);
                    this.enmExportType = AMSExportType.Shutoff;
                    this.lcgSorting.EnableControl(true);
                    this.chkIncludeWaivedFee.Visible = false;
                    this.chkExcludeBankrupts.Visible = false;
                    this.chkIncludeSuppressed.Visible = false;
                    this.chkIncludeSuppressed.EnableControl(false);
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);
                    this.grpPosted.Visible = false;
                    this.grpPostAndCreate.Visible = false;
                    this.grpServices.Visible = false;
                    break;

                case (int)DueAction.Disconnect:
                case (int)DueAction.DisconnectExport:
                case (int)DueAction.DisconnectPrint:
                    // The disconnect date appears only for formal notice. The AMS type combo is
                    // tied to that same visibility, so it also needs both the license and formal
                    // notice.
                    this.ldpDisconnectDate.Visible = (intdelinquencyType == (int)CreateDelinquencyType.FormalNotice);
                    this.ldpDisconnectDate.EnableControl(this.ldpDisconnectDate.Visible);
                    this.lcgAMSTypeID.Visible = (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface) && this.ldpDisconnectDate.Visible);
                    this.enmExportType = AMSExportType.Disconnect;
                    this.lcgSorting.EnableControl(true);
                    this.chkIncludeWaivedFee.Visible = false;
                    this.chkIncludeWaivedFee.EnableControl(true);
                    this.chkExcludeBankrupts.Visible = false;
                    this.chkIncludeSuppressed.Visible = false;
                    this.grpPosted.Visible = false;
                    this.chkIncludeSuppressed.EnableControl(false);
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);
                    this.grpPostAndCreate.Visible = false;
                    this.grpServices.Visible = false;
                    break;

                // Fee calculation shows the disconnect date only for purchasing company to
                // delinquent. It shows the include-suppressed box but enables it only when the
                // company allows bill suppression, which matches `ReloadForms`.
                case (int)DueAction.CalculateFees:
                    this.ldpDisconnectDate.Visible = (intdelinquencyType == (int)CreateDelinquencyType.PurchasingCoToDelinquent);
                    this.ldpDisconnectDate.EnableControl(this.ldpDisconnectDate.Visible);
                    this.lcgAMSTypeID.Visible = (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface) && intdelinquencyType == (int)CreateDelinquencyType.FormalNotice);
                    this.enmExportType = AMSExportType.Fees;
                    this.lcgSorting.EnableControl(true);
                    this.chkIncludeWaivedFee.Visible = true;
                    this.chkIncludeWaivedFee.EnableControl(true);
                    this.chkExcludeBankrupts.Visible = false;
                    this.chkIncludeSuppressed.Visible = true;
                    this.grpPosted.Visible = false;
                    this.grpPostAndCreate.Visible = false;
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);
                    if (NORDABEXInit.WillAllowBillSuppression)
                    {
                        this.chkIncludeSuppressed.EnableControl(true);
                    }
                    else
                    {
                        this.chkIncludeSuppressed.EnableControl(false);
                    }
                    this.grpServices.Visible = false;
                    break;

                case (int)DueAction.UpdateDaysPastDue:
                    this.ldpDisconnectDate.EnableControl(false);
                    this.ldpDisconnectDate.Visible = false;
                    this.lcgSorting.EnableControl(false);
                    this.chkIncludeWaivedFee.Visible = false;
                    this.chkExcludeBankrupts.Visible = false;
                    this.chkIncludeSuppressed.Visible = false;
                    this.grpPosted.Visible = false;
                    this.chkIncludeSuppressed.EnableControl(false);
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);
                    this.grpPostAndCreate.Visible = false;
                    this.grpServices.Visible = false;
                    break;

                // The only action that shows the pre-calculated box. It leaves the sorting combo
                // and the disconnect-date enabled state as they were, and hides the disconnect
                // date without disabling it.
                case (int)DueAction.EvaluateBillingHolds:
                    this.chkIncludeWaivedFee.Visible = false;
                    this.chkExcludeBankrupts.Visible = false;
                    this.chkIncludeSuppressed.Visible = false;
                    this.chkPreCalculated.Visible = true;
                    this.chkPreCalculated.EnableControl(true);
                    this.ldpDisconnectDate.Visible = false;
                    this.grpPosted.Visible = false;
                    this.grpPostAndCreate.Visible = false;
                    this.grpServices.Visible = false;
                    break;

                // Same setup as `CalculateFees`, except that it leaves `enmExportType` unchanged
                // and keeps the AMS type combo hidden.
                case (int)DueAction.NewCalculateFees:
                    this.ldpDisconnectDate.Visible = intdelinquencyType == (int)CreateDelinquencyType.PurchasingCoToDelinquent;
                    this.ldpDisconnectDate.EnableControl(this.ldpDisconnectDate.Visible);
                    this.lcgSorting.EnableControl(true);
                    this.chkIncludeWaivedFee.Visible = true;
                    this.chkIncludeWaivedFee.EnableControl(true);
                    this.chkExcludeBankrupts.Visible = false;
                    this.chkIncludeSuppressed.Visible = true;
                    this.grpPosted.Visible = false;
                    this.grpPostAndCreate.Visible = false;
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);

                    if (NORDABEXInit.WillAllowBillSuppression)
                    {
                        this.chkIncludeSuppressed.EnableControl(true);
                    }
                    else
                    {
                        this.chkIncludeSuppressed.EnableControl(false);
                    }
                    this.grpServices.Visible = false;
                    break;

                // Shows the posted group. It leaves the sorting combo and the waived-fee, bankrupt
                // and suppressed boxes in whatever state the previous action left them.
                case (int)DueAction.ReportPosted:
                    this.grpPosted.Visible = true;
                    this.ldpDisconnectDate.Visible = intdelinquencyType == (int)CreateDelinquencyType.PurchasingCoToDelinquent;
                    this.ldpDisconnectDate.EnableControl(this.ldpDisconnectDate.Visible);
                    this.chkPreCalculated.Visible = false;
                    this.chkPreCalculated.EnableControl(false);
                    this.grpPostAndCreate.Visible = false;
                    this.grpServices.Visible = false;
                    break;
            }

            // After every case, the disconnect date is required and compared with the transaction
            // date only while it is visible. This keeps a hidden date from blocking validation.
            this.ldpDisconnectDate.IsMandatory = this.ldpDisconnectDate.Visible;
            this.ldpDisconnectDate.CompareWith = this.ldpDisconnectDate.Visible ? this.ldpTranDate : null;

            /* MiscStatment property resets */
            this.chkCreateMiscStatement.Checked = false;
            // The create-misc-statement box has just been unchecked. `togglePostAndCreateFields`
            // therefore leaves the misc-statement due date disabled, not required, and without a
            // comparison on every action change.
            this.ldpMiscStatementDueDate.EnableControl(false);
            this.togglePostAndCreateFields();

            // For unpaid promises to pay and purchasing company to owner, the disconnect-date
            // control is relabelled with the due-date resource. Otherwise its label comes from the
            // resource key stored in the control's `Tag`, which must then be non-null.
            if (intdelinquencyType == (int)CreateDelinquencyType.UnpaidPromisesToPay ||
                intdelinquencyType == (int)CreateDelinquencyType.PurchasingCoToOwner)
            {
                this.ldpDisconnectDate.LabelText = ResourceHolder.GetString("lblDueDateLabel");
            }
            else
            {
                this.ldpDisconnectDate.LabelText = ResourceHolder.GetString(this.ldpDisconnectDate.Tag.ToString());
            }
        }
        #endregion lcgAction_SelectedValueChanged

        #region GetWorkOrderDates
        /// <summary>
        /// This method create the tblWorkOrder:
        /// * DateIssuedFrom   = ldpTranDate,
        /// * DateIssuedThrough= ldpTranDate + 1 day
        /// </summary>
        private void GetWorkOrderDates()
        {
            // Each call builds a new table object, and the field then refers to it instead of any
            // earlier one.
            this.dtbWorkOderDate = new DataTable("tblWorkOrder");
            this.dtbWorkOderDate.Columns.Add("DateIssuedFrom", typeof(DateTime));
            this.dtbWorkOderDate.Columns.Add("DateIssuedThrough", typeof(DateTime));
            this.dtbWorkOderDate.Clear();

            DataRow rwWorkOrder = this.dtbWorkOderDate.NewRow();
            rwWorkOrder["DateIssuedFrom"] = this.ldpTranDate.DatePickerValue;
            // The upper bound is exactly one day after the lower bound and keeps the picker's time
            // part. A transaction date at midnight therefore covers that whole day up to the next
            // midnight.
            rwWorkOrder["DateIssuedThrough"] = this.ldpTranDate.DatePickerValue.AddDays(1);
            this.dtbWorkOderDate.Rows.Add(rwWorkOrder);
        }
        #endregion GetWorkOrderDates

        #region btnCreateWorkOrder_Click
        /// <summary>
        /// Opens the shutoff work-order dialog after the form validates. Both `IsValid` from
        /// `ValidateData` and `IsValidData` must be true. A zero permission result for creating
        /// work orders from shutoffs skips the dialog without any message.
        /// </summary>
        private void btnCreateWorkOrder_Click(object sender, EventArgs e)
        {
            //Ignore messages
            this.ValidateData();

            if (this.IsValid && this.IsValidData())
            {
                DataSet dsyOptions = this.GetLimitOptions(true);
                this.intShutoff = AccessManager.GetPermission((int)UMSActivity.CREATE_WORK_ORDERS_BASED_ON_SHUTOFFS);
                if (this.intShutoff != 0)
                {
                    //6.2 Create Shutoff Work Orders based on Selection
                    //Create work orders based on shutoff options selected
                    var frmWorkOrder = new CreateWorkOrdersFromShutoffs();
                    // The same limit options go in as XML twice and as a DataSet copy.
                    // `DataSet.Copy` duplicates structure and data, so changes made by the dialog
                    // do not reach this form's options.
                    frmWorkOrder.LimitOption = dsyOptions.GetXml();
                    frmWorkOrder.TranDate = this.ldpTranDate.DatePickerValue;
                    frmWorkOrder.Limit = dsyOptions.GetXml();
                    frmWorkOrder.LimitOptionFromDelinquency = dsyOptions.Copy();
                    frmWorkOrder.FormMode = NORDABEXUserControls.WORKORDERMODE.FORMEDNOTICE_WORKORDER;
                    // Modal with this form as owner, so the handler returns only after the dialog
                    // closes.
                    frmWorkOrder.ShowDialog(this);
                }
            }
        }
        #endregion btnCreateWorkOrder_Click

        #region btnCreateMiscFees_Click
        /// <summary>
        /// Opens the miscellaneous transactions wizard with values preset from the form. After
        /// validation, `GetPostData` runs first and `WillProcess` is turned off. The preset values
        /// are the XML of the form's `ds` field, so they reflect whatever `GetPostData` left in it.
        /// Facade errors show their own message, and other exceptions are formatted through
        /// `CustomMessage.Get`.
        /// </summary>
        private void btnCreateMiscFees_Click(object sender, EventArgs e)
        {
            //Ignore messages
            this.ValidateData();

            if (this.IsValid && this.IsValidData())
            {
                DataSet dsyOptions = this.GetLimitOptions(true);

                try
                {
                    this.GetPostData();

                    this.WillProcess = false;

                    var limitOptions = dsyOptions.GetXml();

                    var preSetValues = ds.GetXml();
                    MiscellaneousTransactionWizardController.ShowDialog(UMSActivity.MISCELLANEOUS_TRANSACTIONS, true, preSetValues);
                }
                catch (FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion btnCreateMiscFees_Click

        #region ViewPostingTotalsReport
        /// <summary>
        /// Shows the posting-totals report for the current session. The local `ds` hides the form's
        /// field of the same name, so building the report parameters leaves the calculation set
        /// untouched. The parameters are the limit options plus a `tblTranMaster` table with one
        /// row holding `intSession`.
        /// </summary>
        private void ViewPostingTotalsReport()
        {
            int intReportTypeID = (int)ReportingServices.CreateDelinquencyPostingTotals;

            DataSet ds = this.GetLimitOptions(true);

            DataTable dtbReport = new DataTable("tblTranMaster");
            dtbReport.Columns.Add("SessionID");
            DataRow rwReport = dtbReport.NewRow();
            rwReport["SessionID"] = this.intSession;
            dtbReport.Rows.Add(rwReport);

            ds.Tables.Add(dtbReport);

            DataTable dtbReportList = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportTypeID));
            if (dtbReportList.Rows.Count > 0)
            {
                int intQueryID = (int)dtbReportList.Rows[0]["ReportQueryID"];
            }

            // A new report form is created on each call, and its `SetParameters` event is routed
            // to `SetParams`.
            this.objReportBase = new NordabexReportBaseForm(true);
            NordabexReportBaseForm.SetObjectParams objSetParams = new NordabexReportBaseForm.SetObjectParams(this.SetParams);
            this.objReportBase.SetParameters += objSetParams;

            this.objReportBase.Text = this.lcgDelinquency.ComboBoxText;

            var report = Utilities.GetReportDocument((int)ReportingServices.CreateDelinquencyPostingTotals, NORDABEXInit.CompanyID, (int)ControlEnumerations.ReportSourceType.External);

            // When no report document is found, nothing is shown and no message is given.
            if ((report != null))
            {
                // The data is fetched remotely by report type and company, with the parameter set
                // as XML and `Utilities.ReportQueryID`. The parameter set is also handed to
                // `GenerateReport`.
                DataSet dsyReport = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData((int)ReportingServices.CreateDelinquencyPostingTotals, NORDABEXInit.CompanyID, ds.GetXml(), Utilities.ReportQueryID));

                this.objReportBase.GenerateReport(ControlEnumerations.ReportAction.View, dsyReport, report, ds);
            }
        }
        #endregion ViewPostingTotalsReport

        #region ProcessAMS
        /// <summary>
        /// Sends the current options to the AMS provider for the selected AMS type and the export
        /// type chosen by the action handler. It returns false when no AMS type row is selected,
        /// when no provider exists for it, or after showing an exception. It returns true once the
        /// provider call completes, even when the provider reports errors.
        /// </summary>
        private bool ProcessAMS()
        {
            try
            {
                var selectedItem = this.lcgAMSTypeID.ComboBoxSelectedItem as System.Data.DataRowView;
                if (selectedItem == null)
                {
                    return false;
                }

                // `Enum.Parse` accepts either the member name or its numeric value as text, so the
                // ID column is converted via `ToString`. An unknown value throws and ends in the
                // general catch.
                var enumResult = (AMSType)Enum.Parse(typeof(AMSType), selectedItem["AMSTypeID"].ToString());

                var provider = AmsClientManager.Instance.GetProvider(enumResult);

                if (provider == null)
                {
                    return false;
                }

                // Refreshes `dtbSortOption` so the table added below matches the current sorting
                // choice.
                GetSort();

                DataSet dsyLimit = this.GetLimitOptions(true);

                dsyLimit.Tables.Add(this.dtbSortOption);

                var param = dsyLimit.GetXml();

                //Create calculation values
                var xmlDocument = new XmlDocument();
                // `GetXml` puts every table row under one root element named after the DataSet.
                // The nodes below are appended to that root, beside the table rows.
                xmlDocument.LoadXml(param);

                //Adding new values below
                XmlNode node = xmlDocument.CreateElement("ChargeDueBefore");
                // Dates are written with `DateTime.ToString()`, so their text follows the current
                // culture's format.
                node.InnerXml = this.ldpDueDate.DatePickerValue.ToString();
                xmlDocument.DocumentElement.AppendChild(node);

                node = xmlDocument.CreateElement("TranMasterDate");
                node.InnerXml = this.ldpTranDate.DatePickerValue.ToString();
                xmlDocument.DocumentElement.AppendChild(node);

                node = xmlDocument.CreateElement("DisconnectDate");
                // The disconnect date is sent even when its picker is hidden. In that case it
                // carries whatever value the picker holds.
                node.InnerXml = this.ldpDisconnectDate.DatePickerValue.ToString();
                xmlDocument.DocumentElement.AppendChild(node);

                node = xmlDocument.CreateElement("IncludeUnposted");
                // `bool.ToString()` gives "True" or "False".
                node.InnerXml = this.chkIncludeUnPostedPayments.Checked.ToString();
                xmlDocument.DocumentElement.AppendChild(node);

                var amsErrors = provider.ProcessAMS(this, xmlDocument.OuterXml, enumResult, enmExportType, false);

                // A null error list counts as no errors, because `?.` turns the comparison false.
                if (amsErrors?.Count > 0)
                {
                    Utilities.GenerateAmsErrorReport(amsErrors, Owner);
                }

                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion ProcessAMS

        #region chkFilterByAccountStatus
        /// <summary>
        /// The account-status list is usable only while the filter box is checked, and is
        /// re-enabled or disabled on each change.
        /// </summary>
        private void chkFilterByAccountStatus_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkFilterByAccountStatus.Checked)
                this.clbAccountStatus.Enabled = true;
            else
                this.clbAccountStatus.Enabled = false;
        }
        #endregion chkFilterByAccountStatus

        #region ReloadForms
        public override void ReloadForms()
        {
            // As in the action handler, the box is usable only when the company allows bill
            // suppression. It is unchecked in both cases.
            if (!NORDABEXInit.WillAllowBillSuppression)
            {
                this.chkIncludeSuppressed.Checked = false;
                this.chkIncludeSuppressed.Enabled = false;
            }
            else
            {
                this.chkIncludeSuppressed.Checked = false;
                this.chkIncludeSuppressed.Enabled = true;
            }
        }
        #endregion ReloadForms

        #region GetHost
        /// <summary>
        /// Builds a sizable 800 by 400 host window around a new review-transactions control, titled
        /// with the form's `DisplayName` and without an icon. It returns the window without showing
        /// it, so the caller decides how to display it.
        /// </summary>
        private NordabexBaseElementHostForm GetHost()
        {
            NordabexBaseElementHostForm host = new NordabexBaseElementHostForm(new Client.Controls.Transactions.ReviewTransactionsControl(), false);
            host.FormBorderStyle = FormBorderStyle.Sizable;
            host.Text = this.DisplayName;
            host.Size = new Size(800, 400);
            host.ShowIcon = false;

            return host;
        }
        #endregion GetHost

        #endregion Event Handlers

        #endregion Private Nordabex Methods

        #region Properties

        #region AllowMiscStatementPostAndCreate

        /// <summary>
        /// Recomputed on every read. It needs the `CanDelete` right on both the single-post and
        /// batch miscellaneous activities, the company's `AllowMiscStmtPostCreate` option, and a
        /// delinquency type among the four listed. With no type selected, `Convert.ToInt32(null)`
        /// returns 0, and that 0 is then compared with the four types.
        /// </summary>
        private bool AllowMiscStatementPostAndCreate
        {
            get
            {
                int deliquencyType = Convert.ToInt32(this.lcgDelinquency.ComboBoxSelectedValue);
                return AccessHelper.CanDelete(UMSActivity.POST_MISCELLANEOUS_SINGLE_TRANSACTIONS)
                    && AccessHelper.CanDelete(UMSActivity.PROCESS_MISCELLANEOUS_BATCH_TRANSACTIONS)
                    && CompanyOptions.Instance.AllowMiscStmtPostCreate &&
                    (
                        deliquencyType == (int)CreateDelinquencyType.DelinquentNotReceivedDemands ||
                        deliquencyType == (int)CreateDelinquencyType.DelinquentNotReceivedFinalDemands ||
                        deliquencyType == (int)CreateDelinquencyType.FormalNotice ||
                        deliquencyType == (int)CreateDelinquencyType.UnpaidPromisesToPay
                    );
            }
        }

        #endregion AllowMiscStatementPostAndCreate

        #region IsMiscStatementPostAndCreate

        /// <summary>
        /// True only when post-and-create is allowed and the create-misc-statement box is checked.
        /// The action handler unchecks that box on every action change, so the user must check it
        /// again after switching actions.
        /// </summary>
        private bool IsMiscStatementPostAndCreate
        {
            get
            {
                return this.AllowMiscStatementPostAndCreate && this.chkCreateMiscStatement.Checked;
            }
        }

        #endregion IsMiscStatementPostAndCreate
        
        #endregion Properties
    }
}
