/*
 * Loads and saves which users get emails on payment shut-off and on autopay sign-up, fills the
 * endorsement, gateway and relay-credential combos, stores the chosen interface, toggles the
 * e-bill controls and keeps the service rate override tables held in form fields. For
 * notifications, the Populate methods tick the list-box users the server reports as notified. The
 * Save methods re-read that server list, split the list box into additions and removals with
 * GetNotifiedUsers and GetUnnotifiedUsers, and send both. GetPaymentStubEndorsementsDetails must
 * run before PopulatePaymentStubEndorsementsCombo, because the latter binds the
 * dtbPaymentStubEndorsements table the former builds. GetServiceRates lazily loads
 * dtbServiceRateOverrides, which GetOverriddenRates later prunes into deletion tables.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DataExchange;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Settings;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels;
using Nordabex.Providers.Payments.LormeRex;
using NORDABEX.UMS.Client.ClientValidator;

#endregion

namespace NORDABEX.UMS.Client.Forms.Property
{
    public partial class EditProperty : NordabexBaseEditForm
    {
        #region Private Methods

        /// <summary>
        /// Makes the shut-off list box mirror stored state: each item (which must be a User) is
        /// checked when its UserIDNo is in the server's notified list and unchecked otherwise. A
        /// null list box skips the loop, because comparing i with a null count is false.
        /// </summary>
        private void PopulateUserShutOffNotificationList()
        {
            ModelCollection<User> lstNotifiedUsers = WcfFactoryController.Invoke<IProperty, ModelCollection<User>>(p => p.GetNotifiedUsers(intCompanyID, (int)AppNoticationSetting.OnPaymentShutOff));
            for (int i = 0; i < lstUserEmailForShutOff?.Items.Count; i++)
            {
                int intUserIDNo = ((User)lstUserEmailForShutOff.Items[i]).UserIDNo;
                var blnFound = lstNotifiedUsers.Any(u => u.UserIDNo == intUserIDNo);
                lstUserEmailForShutOff.SetItemChecked(i, blnFound);
            }
        }

        /// <summary>
        /// Same as the shut-off version but for the autopay sign-up setting and list box; a null
        /// list box likewise skips the loop.
        /// </summary>
        private void PopulateUserAutopaySignupNotificationList()
        {
            ModelCollection<User> lstNotifiedUsers = WcfFactoryController.Invoke<IProperty, ModelCollection<User>>(p => p.GetNotifiedUsers(intCompanyID, (int)AppNoticationSetting.OnAutoPaySignUp));
            for (int i = 0; i < lstUserEmailForAutopay?.Items.Count; i++)
            {
                int intUserIDNo = ((User)lstUserEmailForAutopay.Items[i]).UserIDNo;
                var blnFound = lstNotifiedUsers.Any(u => u.UserIDNo == intUserIDNo);
                lstUserEmailForAutopay.SetItemChecked(i, blnFound);
            }
        }

        /// <summary>
        /// Asks the administration service for active users and keeps only those with a non-empty
        /// email, returning a materialized list.
        /// </summary>
        private IEnumerable<User> GetUsersFromServer()
        {
            ModelCollection<User> usersCollection = RemoteObjects.Invoke<IAdministration, ModelCollection<User>>(a => a.ListActiveUmsUsers());
            return usersCollection.Where(u => !string.IsNullOrEmpty(u.UserEmail)).ToList();
        }

        /// <summary>
        /// Sends nothing unless the shut-off email checkbox exists and is checked, so with the
        /// option off this method leaves the stored recipients as they are.
        /// </summary>
        private void SaveUserShutOffNotification()
        {
            if (chkIsEmailOnShutOffPayment != null && chkIsEmailOnShutOffPayment.Checked)
            {
                try
                {
                    // Re-reads the currently stored recipients so the add/remove split below is
                    // computed against the server, not against what was loaded when the form
                    // opened.
                    ModelCollection<User> users = WcfFactoryController.Invoke<IProperty, ModelCollection<User>>(p =>
                                                                   p.GetNotifiedUsers(intCompanyID, (int)AppNoticationSetting.OnPaymentShutOff));
                    // Example: server holds users 1 and 2, the box lists 1, 2 and 3 with 2 and 3
                    // checked; additions are {3} and removals are {1}, while 2 is sent in neither
                    // set.
                    ModelCollection<User> notifiedRecords = GetNotifiedUsers(users, lstUserEmailForShutOff);
                    ModelCollection<User> unnotifiedRecords = GetUnnotifiedUsers(users, lstUserEmailForShutOff);
                    WcfFactoryController.Invoke<IProperty>(p =>
                                                                   p.SaveUserNotification(intCompanyID,
                                                                                          notifiedRecords,
                                                                                          unnotifiedRecords,
                                                                                          AccessManager.User,
                                                                                          (int)AppNoticationSetting.OnPaymentShutOff));
                }
                catch (FacadeException ex)
                {
                    // Service-layer errors show their own message; any other exception is mapped
                    // through CustomMessage. Neither is rethrown, so the caller carries on after
                    // the box closes.
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Default), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Mirrors SaveUserShutOffNotification for the autopay sign-up checkbox, list box and
        /// setting value.
        /// </summary>
        private void SaveUserAutoPaySignUpNotification()
        {
            if (chkIsEmailOnAutoPaySignUp != null && chkIsEmailOnAutoPaySignUp.Checked)
            {
                try
                {
                    ModelCollection<User> users = WcfFactoryController.Invoke<IProperty, ModelCollection<User>>(p =>
                                                                    p.GetNotifiedUsers(intCompanyID, (int)AppNoticationSetting.OnAutoPaySignUp));
                    // Additions are checked users not yet stored; removals are unchecked users
                    // that are stored.
                    ModelCollection<User> notifiedRecords = GetNotifiedUsers(users, lstUserEmailForAutopay);
                    ModelCollection<User> unnotifiedRecords = GetUnnotifiedUsers(users, lstUserEmailForAutopay);
                    WcfFactoryController.Invoke<IProperty>(p =>
                                                                   p.SaveUserNotification(intCompanyID,
                                                                                          notifiedRecords,
                                                                                          unnotifiedRecords,
                                                                                          AccessManager.User,
                                                                                          (int)AppNoticationSetting.OnAutoPaySignUp));
                }
                catch (FacadeException ex)
                {
                    // As in the shut-off save, errors are shown to the user and swallowed.
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Default), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns checked users whose UserIDNo is not in original, i.e. only new recipients; users
        /// already stored are left out even if checked.
        /// </summary>
        private ModelCollection<User> GetNotifiedUsers(ModelCollection<User> original, NordabexCheckedListBox lstUsers)
        {
            ModelCollection<User> notifiedRecords = new ModelCollection<User>();

            foreach (User user in lstUsers.CheckedItems)
            {
                if (!original.Any(u => u.UserIDNo == user.UserIDNo)) notifiedRecords.Add(user);
            }

            return notifiedRecords;
        }

        /// <summary>
        /// Returns users in the list box that are unchecked but present in original by UserIDNo.
        /// Stored users who do not appear in the list box at all are never returned, so they are
        /// not removed.
        /// </summary>
        private ModelCollection<User> GetUnnotifiedUsers(ModelCollection<User> original, NordabexCheckedListBox lstUsers)
        {
            ModelCollection<User> unnotifiedRecords = new ModelCollection<User>();

            foreach (User user in lstUsers.Items)
            {
                if (!lstUsers.CheckedItems.Contains(user) && original.Any(u => u.UserIDNo == user.UserIDNo))
                    unnotifiedRecords.Add(user);
            }

            return unnotifiedRecords;
        }

        /// <summary>
        /// Builds the communication options group box and its template button in code and wires the
        /// button's Click handler. Only the button is added to the group box here; placing the
        /// group box on the form is left to the caller.
        /// </summary>
        private void SetupMessageTemplate()
        {
            this.btnSetupCommPrefMessageTemplates = new System.Windows.Forms.Button();
            // 
            // grpCommunicationOptions
            // 
            this.grpCommunicationOptions = new NordabexGroupBox();
            this.grpCommunicationOptions.Name = "grpCommunicationOptions";
            this.grpCommunicationOptions.Tag = "grpCommunicationOptions";
            this.grpCommunicationOptions.Text = "Customer Communication Options";
            this.grpCommunicationOptions.Size = new System.Drawing.Size(564, 60);
            this.grpCommunicationOptions.Location = new System.Drawing.Point(10, 375);
            // 
            // btnSetupCommPrefMessageTemplates
            // 
            this.btnSetupCommPrefMessageTemplates.Name = "btnSetupCommPrefMessageTemplates";
            this.btnSetupCommPrefMessageTemplates.Tag = "btnSetupCommPrefMessageTemplates";
            this.btnSetupCommPrefMessageTemplates.Text = "Communication Message Templates";
            this.btnSetupCommPrefMessageTemplates.Size = new System.Drawing.Size(200, 23);
            this.btnSetupCommPrefMessageTemplates.Location = new System.Drawing.Point(10, 25);
            this.btnSetupCommPrefMessageTemplates.Click += new System.EventHandler(this.btnSetupCommPrefMessageTemplates_Click);
            // Add Controls to groupbox
            this.grpCommunicationOptions.Controls.Add(this.btnSetupCommPrefMessageTemplates);
        }

        /// <summary>
        /// Fetches payment-type endorsement definitions and copies them into
        /// dtbPaymentStubEndorsements with ID and name columns, also setting the endtTypeID field
        /// to Payment.
        /// </summary>
        private void GetPaymentStubEndorsementsDetails()
        {
            dtbPaymentStubEndorsements = new DataTable();
            endtTypeID = EndtTypeID.Payment;
            ModelCollection<EndorsementDefinition> endorsementDefinitions = RemoteObjects.Invoke<IAdministration, ModelCollection<EndorsementDefinition>>(objAdmin =>
                objAdmin.ListEndorsementDefinitions(endtTypeID));

            // Replaces the table created at the top of the method, so the earlier instance is
            // never used.
            dtbPaymentStubEndorsements = new DataTable("EndorsementDefinition");
            dtbPaymentStubEndorsements.Columns.Add("EndorsementDefinitionID", typeof(int));
            dtbPaymentStubEndorsements.Columns.Add("EndorsementDefinitionName", typeof(string));


            foreach (EndorsementDefinition endorsementDefinition in endorsementDefinitions)
            {
                dtbPaymentStubEndorsements.Rows.Add(endorsementDefinition.EndorsementDefinitionID, endorsementDefinition.EndorsementDefinitionName);
            }

            // Each pass sets the combo's SelectedValue, overwriting the previous pass, so the last
            // row's ID is what remains selected.
            if (dtbPaymentStubEndorsements != null && dtbPaymentStubEndorsements.Rows.Count > 0)
            {
                foreach (DataRow drEndorsement in dtbPaymentStubEndorsements.Rows)
                {
                    lcgPaymentStubEndorsements.NordabexCombo.SelectedValue = drEndorsement["EndorsementDefinitionID"];
                }
            }
        }

        /// <summary>
        /// Binds the endorsement table built by GetPaymentStubEndorsementsDetails with a blank
        /// first row, then selects the property's stored payment endorsement.
        /// </summary>
        private void PopulatePaymentStubEndorsementsCombo()
        {
            lcgPaymentStubEndorsements.AddBlankRow = true;
            lcgPaymentStubEndorsements.Bind(dtbPaymentStubEndorsements, "EndorsementDefinitionName", "EndorsementDefinitionID");
            var detailCommunityEndorsement = new CommunityEndorsement();
            detailCommunityEndorsement.EndorsementType = new EndorsementType();
            detailCommunityEndorsement.EndorsementDefinition = new EndorsementDefinition();
            // The objects assigned above are replaced by the server's result; the code then reads
            // EndorsementDefinition from that result.
            detailCommunityEndorsement = RemoteObjects.Invoke<IAdministration, CommunityEndorsement>(objAdmin =>
                objAdmin.GetCommunityEndorsement(intPropertyID, (int)EndtTypeID.Payment));
            // Only a positive definition ID is selected; 0 leaves the combo on its blank row.
            if (detailCommunityEndorsement.EndorsementDefinition.EndorsementDefinitionID > 0)
            {
                lcgPaymentStubEndorsements.ComboBoxSelectedValue = detailCommunityEndorsement.EndorsementDefinition.EndorsementDefinitionID;
            }
        }

        /// <summary>
        /// Sends the selected export type for the property along with the Version_No bytes of the
        /// first stored interface row, or null bytes when no row is stored.
        /// </summary>
        private void PersistInterfaceDetails()
        {
            int ExportTypeID = 0;
            byte[] VersionNo = null;

            if (dtbPropertyInterfaceData.Rows.Count > 0 && dtbPropertyInterfaceData.Rows[0]["Version_No"] != null)
            {
                VersionNo = (byte[])dtbPropertyInterfaceData.Rows[0]["Version_No"];
            }

            // A blank selection becomes -1, otherwise the combo value is parsed as an int.
            if ((lcgInterface.NordabexCombo.SelectedValue ?? string.Empty).ToString() != string.Empty)
            {
                ExportTypeID = int.Parse(lcgInterface.NordabexCombo.SelectedValue.ToString());
            }
            else
            {
                ExportTypeID = -1;
            }
            // Example: stored ExportTypeID 3 and a blank selection gives -1 ≠ 3, so the user is
            // asked to confirm. Answering No returns without saving. With no stored row there is
            // no prompt.
            if ((dtbPropertyInterfaceData.Rows.Count != 0) && (ExportTypeID != (Convert.ToInt32(dtbPropertyInterfaceData.Rows[0]["ExportTypeID"]))))
            {
                if (MessageBox.Show(this, Globalization.GetMessage("MSG_CONFIRM_INTERFACE_CHANGE"), "Interface Change",
                                 MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            RemoteObjects.Invoke<IPropertyManagement>(objPropertyManagement =>
                   objPropertyManagement.PropMgmtInterfacePersist(intPropertyID, ExportTypeID, VersionNo));

        }

        /// <summary>
        /// Loads the property pre-population DataSet and binds its "GateWay" and "GateWayEcheck"
        /// tables to the card and e-check gateway combos. Each combo shows GWName, uses GateWayID
        /// as the value and also carries MODE. The local intCompanyID here comes from
        /// NORDABEXInit.CompanyID and hides the form field of the same name used by the
        /// notification methods.
        /// </summary>
        private void PopulateCombo()
        {
            int intCompanyID = NORDABEXInit.CompanyID;
            dsPropertyAddressInfo = RemoteObjects.Invoke<IPropertyUtils, DataSet>(objPropertyUtils => objPropertyUtils.PrePopulateProperty(intCompanyID));

            dtbGateWayCredit = dsPropertyAddressInfo.Tables["GateWay"];
            lcgCreditCardGateway.AddBlankRow = true;
            lcgCreditCardGateway.Bind(dtbGateWayCredit, "GWName", "GateWayID", "MODE");

            // Index -1 leaves the gateway combos with nothing selected after binding.
            lcgCreditCardGateway.ComboBoxSelectedIndex = -1;

            dtbGateWayEcheck = dsPropertyAddressInfo.Tables["GateWayEcheck"];
            lcgECheckGateway.AddBlankRow = true;
            lcgECheckGateway.Bind(dtbGateWayEcheck, "GWName", "GateWayID", "MODE");
            lcgECheckGateway.ComboBoxSelectedIndex = -1;


            // Relay credentials come back as a model collection, so they are copied into a
            // two-column DataTable because the combo's Bind takes a DataTable.
            ModelCollection<RelayClientCredentials> relayClientCredentials = RemoteObjects.Invoke<IAdministration, ModelCollection<RelayClientCredentials>>(
                objAdmin => objAdmin.ListAllRelayClientCredentials());

            DataTable dtbRelayClientCredentials = new DataTable();
            dtbRelayClientCredentials.Columns.Add("RelayClientCredentialsID", typeof(int));
            dtbRelayClientCredentials.Columns.Add("UserName", typeof(string));
            foreach (RelayClientCredentials credential in relayClientCredentials)
            {
                dtbRelayClientCredentials.Rows.Add(credential.RelayClientCredentialsID, credential.UserName);
            }
            lcgRelayClientCredentials.AddBlankRow = true;
            lcgRelayClientCredentials.Bind(dtbRelayClientCredentials, "UserName", "RelayClientCredentialsID");
            lcgRelayClientCredentials.ComboBoxSelectedIndex = -1;
        }

        /// <summary>
        /// While save is enabled, billing info and billing history are disabled. Variances is
        /// enabled only when save is disabled and the service grid has at least one row.
        /// </summary>
        private void btnSave_EnabledChanged(object sender, EventArgs e)
        {
            btnBillingInfo.EnableControl(!btnSave.Enabled);
            btnBillingHistory.EnableControl(!btnSave.Enabled);
            btnVariances.EnableControl(!btnSave.Enabled && grdServiceSel.Count > 0);
        }

        /// <summary>
        /// Opens billing history modally for the current property and disposes it when the dialog
        /// closes.
        /// </summary>
        private void btnBillingHistory_Click(object sender, EventArgs e)
        {
            using (PropertyBillingHistory objPropBilHist = new PropertyBillingHistory() { PropertyID = intPropertyID })
                objPropBilHist.ShowDialog(this);
        }

        #endregion

        /// <summary>
        /// When the global upper-case setting is on, forces upper case on the address, city, code,
        /// name, street, zip and contact fields. When it is off, it leaves their casing unchanged
        /// rather than resetting it.
        /// </summary>
        private void DisplayTextUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                txtAddress1.CharacterCasing = CharacterCasing.Upper;
                txtAddress2.CharacterCasing = CharacterCasing.Upper;
                ltgCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgPropertyCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgPropertyName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgStreetName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgZip.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgContactName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// The e-bill type combo is shown, enabled and mandatory only when override is checked. The
        /// password type combo follows only when override is checked and the type value is 2. That
        /// combined flag is the return value.
        /// </summary>
        private bool SetEBillStatus()
        {
            bool isOverride = chkIsOverrideEbill.Checked;
            lcgEBillTypeID.EnableControl(isOverride);
            lcgEBillTypeID.Visible = isOverride;
            lcgEBillTypeID.IsMandatory = isOverride;

            if (lcgEBillTypeID.ComboBoxSelectedValue == null)
            {
                isOverride = false;
            }
            else
            {
                // Example: override checked with type 1 gives false and hides the password combo;
                // type 2 gives true. The value must be a boxed int for this cast to succeed.
                isOverride = isOverride && ((int)lcgEBillTypeID.ComboBoxSelectedValue == 2);
            }

            lcgEBillPasswordTypeID.EnableControl(isOverride);
            lcgEBillPasswordTypeID.IsMandatory = isOverride;
            lcgEBillPasswordTypeID.Visible = isOverride;

            return isOverride;
        }

        /// <summary>
        /// Copies every DataRow held in arlDeletedRates into dtbDeletedServiceRateRecs, skipping
        /// entries of any other type, and returns that table. The table is not cleared here, so
        /// each call appends the copies again.
        /// </summary>
        private DataTable GetDeletedRates()
        {
            if (arlDeletedRates != null && arlDeletedRates.Count > 0)
            {
                for (int i = 0; i <= arlDeletedRates.Count - 1; i++)
                {
                    if (arlDeletedRates[i].GetType() == typeof(DataRow))
                    {
                        DataRow drow = (DataRow)arlDeletedRates[i];
                        DataRow rowRates = dtbDeletedServiceRateRecs.NewRow();
                        rowRates.ItemArray = drow.ItemArray;
                        dtbDeletedServiceRateRecs.Rows.Add(rowRates);
                    }
                }
            }
            return dtbDeletedServiceRateRecs;
        }

        /// <summary>
        /// Strips rows with CodeIdentifier 0 from dtbServiceRateOverrides and returns the table.
        /// Rows with a positive CommunityRateOverrideId are first copied to
        /// dtbDeletedOverriddenRateRecs and arlDeletedOverriddenRates, both created on first need.
        /// The selection repeats per service-rate row, but after the first pass removes the
        /// matches, later passes find none. If dtbServiceRates is empty, nothing is removed.
        /// </summary>
        private DataTable GetOverriddenRates(string strFilter)
        {
            foreach (DataRow drServRates in dtbServiceRates.Rows)
            {
                int intRateId = Convert.ToInt32(drServRates[RATEID]);

                DataRow[] arrOverriddenRates = dtbServiceRateOverrides.Select("CodeIdentifier = 0 ");
                if (arrOverriddenRates != null && arrOverriddenRates.Length != 0)
                {
                    for (int i = 0; i <= arrOverriddenRates.Length - 1; i++)
                    {
                        if (dtbDeletedOverriddenRateRecs == null)
                        {
                            dtbDeletedOverriddenRateRecs = dtbServiceRateOverrides.Clone();
                        }

                        if (arlDeletedOverriddenRates == null)
                        {
                            arlDeletedOverriddenRates = new ArrayList();
                        }

                        if (dtbServiceRateOverrides.Columns.Contains("CommunityRateOverrideId") && Convert.ToInt32(arrOverriddenRates[i]["CommunityRateOverrideId"]) > 0)
                        {
                            DataRow drOverriddenRate = dtbDeletedOverriddenRateRecs.NewRow();
                            drOverriddenRate.ItemArray = arrOverriddenRates[i].ItemArray;
                            arlDeletedOverriddenRates.Add(drOverriddenRate);
                            dtbDeletedOverriddenRateRecs.Rows.Add(drOverriddenRate);
                            // Accepting changes marks the copied row Unchanged in the deletion
                            // table.
                            dtbDeletedOverriddenRateRecs.AcceptChanges();
                        }
                        // Rows.Remove drops the row from the table outright rather than marking it
                        // Deleted.
                        dtbServiceRateOverrides.Rows.Remove(arrOverriddenRates[i]);
                    }

                    dtbServiceRateOverrides.AcceptChanges();
                }
            }

            return dtbServiceRateOverrides;
        }

        /// <summary>
        /// Returns a view of the overrides filtered to the selected service and rate, loading the
        /// override table from the server once and naming it RateOverride. The save-enabled state
        /// captured first is written back to IsDirty, the OK button and btnSave whenever both ids
        /// are positive, so the work in between does not change that state.
        /// </summary>
        private DataView GetServiceRates()
        {
            bool blnSaveEnabled = btnSave.Enabled;
            if (dtbServiceRateOverrides == null)
            {
                dtbServiceRateOverrides = RemoteObjects.Invoke<IProperty, DataTable>(objProperty => objProperty.GetCommunityOverridenCodes(intPropertyID));
                dtbServiceRateOverrides.TableName = "RateOverride";
            }

            int intServiceId = 0;
            int intRateId = 0;

            // Service id comes from the first selected grid row and rate id from the selected list
            // item; either stays 0 when nothing is selected.
            if (dtbService != null && dtbService.Rows.Count > 0)
            {
                if (grdServiceSel.GetSelectedRows() != null && grdServiceSel.GetSelectedRows().Rows.Count > 0)
                {
                    intServiceId = Convert.ToInt32(grdServiceSel.GetSelectedRows().Rows[0]["ServiceId"]);
                }
            }

            if (lstRates.SelectedItem != null)
            {
                intRateId = Convert.ToInt32(((DataRowView)lstRates.SelectedItem)[RATEID]);
            }

            // Both ids must be positive; otherwise no rows are added and the filter below uses 0
            // for the missing id.
            if (intRateId > 0 && intServiceId > 0)
            {

                // Example: service 5 and rate 7 give the filter "ServiceID = 5  AND RateId = 7".
                dtbServiceRateOverrides.DefaultView.RowFilter = "ServiceID = " + intServiceId + "  AND RateId = " + intRateId + "";
                if (dtbServiceRateOverrides.DefaultView.Count > 0)
                {
                    if (FormMode == EditFormMode.EDIT)
                    {
                        // Existing overrides for this pair go through AddOverriddenRate only in
                        // edit mode.
                        AddOverriddenRate(intServiceId, intRateId);
                    }

                    IsDirty = blnSaveEnabled;

                    DataView dvwOverriddenRates = dtbServiceRateOverrides.DefaultView;
                    ocgOKCancel.OKBtnEnabled = blnSaveEnabled;
                    btnSave.Enabled = blnSaveEnabled;
                }
                else
                {
                    // No overrides exist for the pair, so one row is seeded for each of the first
                    // four code override types; dtbCodeOverrideTypes must hold at least four rows.
                    DataRow drw = dtbServiceRateOverrides.NewRow();
                    drw[CODEOVERRIDETYPEID] = dtbCodeOverrideTypes.Rows[0][CODEOVERRIDETYPEID];
                    drw[SERVICEID] = intServiceId;
                    drw[RATEID] = intRateId;
                    dtbServiceRateOverrides.Rows.Add(drw);

                    drw = dtbServiceRateOverrides.NewRow();
                    drw[CODEOVERRIDETYPEID] = dtbCodeOverrideTypes.Rows[1][CODEOVERRIDETYPEID];
                    drw[SERVICEID] = intServiceId;
                    drw[RATEID] = intRateId;
                    dtbServiceRateOverrides.Rows.Add(drw);

                    drw = dtbServiceRateOverrides.NewRow();
                    drw[CODEOVERRIDETYPEID] = dtbCodeOverrideTypes.Rows[2][CODEOVERRIDETYPEID];
                    drw[SERVICEID] = intServiceId;
                    drw[RATEID] = intRateId;
                    dtbServiceRateOverrides.Rows.Add(drw);

                    drw = dtbServiceRateOverrides.NewRow();
                    drw[CODEOVERRIDETYPEID] = dtbCodeOverrideTypes.Rows[3][CODEOVERRIDETYPEID];
                    drw[SERVICEID] = intServiceId;
                    drw[RATEID] = intRateId;
                    dtbServiceRateOverrides.Rows.Add(drw);
                    IsDirty = blnSaveEnabled;
                    ocgOKCancel.OKBtnEnabled = blnSaveEnabled;
                    btnSave.Enabled = blnSaveEnabled;
                }
            }

            // The filter is reapplied for every path, so the returned view always matches the
            // current selection.
            dtbServiceRateOverrides.DefaultView.RowFilter = "ServiceID = " + intServiceId + "  AND RateId = " + intRateId + "";
            DataView dvw = dtbServiceRateOverrides.DefaultView;
            // AllowNew false keeps bound controls from adding rows to the view.
            dvw.AllowNew = false;
            return dvw;
        }
    }
}
