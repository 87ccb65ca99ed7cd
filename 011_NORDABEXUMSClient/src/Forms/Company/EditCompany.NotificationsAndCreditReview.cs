/*
 * Builds and runs the company editor's notification, communication, credit review and arrangement
 * warning controls. Two checked lists, for shut-off and auto-pay sign-up emails, are filled with
 * active users who have an email address and then checked from the users the server already stores
 * for the company under type 1 or type 2. On save, each list is compared with a fresh server copy
 * so that only additions and removals are sent. The Credit Review tab is built only under a valid
 * license. Choosing a provider there enables Configure when that provider reports it can be
 * configured. Failures are shown in message boxes, with FacadeException text shown as is and other
 * errors passed through CustomMessage.Get.
 */
#region File Namespace and using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
#endregion
namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NordabexBaseEditForm
    {
		#region UMS Constructors Region

		#endregion
		#region UMS Properties Region

		#endregion
        #region Custom Region

        /// <summary>
        /// Set up the box containing the Users list
        /// </summary>
        private void SetupUserNotificationForShutOffGroupBox()
        {
            // The shut-off box sits at y 40 and the auto-pay box at y 190, so the two stack in the
            // same parent without overlapping.
            grpUserShutOffNotification = new NordabexGroupBox();
            grpUserShutOffNotification.Name = "grpUserShutOffNotification";
            grpUserShutOffNotification.Tag = "grpUserShutOffNotification";
            grpUserShutOffNotification.Text = "Users to notify:";
            grpUserShutOffNotification.Location = new System.Drawing.Point(10, 40);
            grpUserShutOffNotification.Size = new System.Drawing.Size(540, 120);


            lstUserEmailForShutOff = new NordabexCheckedListBox();
            lstUserEmailForShutOff.CheckMember = null;
            lstUserEmailForShutOff.CheckOnClick = true;
            lstUserEmailForShutOff.Name = "lstUserEmailForShutOff";
            lstUserEmailForShutOff.Location = new System.Drawing.Point(10, 20);
            lstUserEmailForShutOff.Size = new System.Drawing.Size(520, 100);
            // Each list makes its own GetUsersFromServer call, so the two lists never share a
            // collection.
            lstUserEmailForShutOff.DataSource = GetUsersFromServer();
            // Items stay User objects and only show UserID; the populate and save methods cast
            // items back to User and match on UserIDNo.
            lstUserEmailForShutOff.DisplayMember = "UserID";
            lstUserEmailForShutOff.ValueMember = "UserIDNo";
            // Enabled is copied once from the checkbox's state at the time this runs.
            lstUserEmailForShutOff.Enabled = chkIsEmailOnShutOffPayment.Checked;

            grpUserShutOffNotification.Controls.Add(lstUserEmailForShutOff);
        }

        /// <summary>
        /// Builds the auto-pay sign-up box the same way as the shut-off box, bound to
        /// chkIsEmailOnAutoPaySignUp instead.
        /// </summary>
        private void SetupUserNotificationForAutoPaySignUpGroupBox()
        {
            grpUserAutoPaySignUpNotification = new NordabexGroupBox();
            grpUserAutoPaySignUpNotification.Name = "grpUserAutoPaySignUpNotification";
            grpUserAutoPaySignUpNotification.Tag = "grpUserAutoPaySignUpNotification";
            grpUserAutoPaySignUpNotification.Text = "Users to notify:";
            grpUserAutoPaySignUpNotification.Location = new System.Drawing.Point(10, 190);
            grpUserAutoPaySignUpNotification.Size = new System.Drawing.Size(540, 120);


            lstUserEmailForAutopay = new NordabexCheckedListBox();
            lstUserEmailForAutopay.CheckMember = null;
            lstUserEmailForAutopay.CheckOnClick = true;
            lstUserEmailForAutopay.Name = "lstUserEmailForAutopay";
            lstUserEmailForAutopay.Location = new System.Drawing.Point(10, 20);
            lstUserEmailForAutopay.Size = new System.Drawing.Size(520, 100);
            lstUserEmailForAutopay.DataSource = GetUsersFromServer();
            lstUserEmailForAutopay.DisplayMember = "UserID";
            lstUserEmailForAutopay.ValueMember = "UserIDNo";
            lstUserEmailForAutopay.Enabled = chkIsEmailOnAutoPaySignUp.Checked;

            grpUserAutoPaySignUpNotification.Controls.Add(lstUserEmailForAutopay);
        }

        private IEnumerable<User> GetUsersFromServer()
        {
            var users = WcfFactoryController.Invoke<IAdministration, ModelCollection<User>>(administration => administration.ListActiveUmsUsers());

            // Users with a null or empty email are dropped, though whitespace-only addresses pass.
            // ToList gives the list controls a concrete IList, which WinForms DataSource needs.
            return users.Where(u => u.UserEmail != null && u.UserEmail != string.Empty).ToList();
        }

        private void PopulateUserShutOffNotificationList()
        {
            // Type 1 is the same value SaveUserShutOffNotification uses, so loading and saving
            // read the same stored set.
            var users = WcfFactoryController.Invoke<ICompany, ModelCollection<User>>(company => company.GetNotifiedUsers(intCompanyID, 1));

            // If the list is null, Items.Count yields null and the comparison is false, so the
            // loop is skipped; the setup method must run first for anything to be checked.
            for (var i = 0; i < lstUserEmailForShutOff?.Items.Count; i++)
            {
                var userIDNo = (lstUserEmailForShutOff.Items[i] as User).UserIDNo;
                // Matching is by UserIDNo, not by reference, because the server returns new User
                // objects that never equal the list's items.
                var exists = users.Any(u => u.UserIDNo == userIDNo);
                // Every item is set, including unchecking users not stored, so the list ends up
                // matching the server exactly.
                lstUserEmailForShutOff.SetItemChecked(i, exists);
            }
        }

        private void PopulateUserAutopaySignupNotificationList()
        {
            var users = WcfFactoryController.Invoke<ICompany, ModelCollection<User>>(company => company.GetNotifiedUsers(intCompanyID, 2));

            for (var i = 0; i < lstUserEmailForAutopay?.Items.Count; i++)
            {
                var userIDNo = (lstUserEmailForAutopay.Items[i] as User).UserIDNo;
                var exists = users.Any(u => u.UserIDNo == userIDNo);
                lstUserEmailForAutopay.SetItemChecked(i, exists);
            }
        }

        private void SaveUserShutOffNotification()
        {
            // An unchecked or absent option checkbox skips the save entirely, leaving the stored
            // user set unchanged.
            if (chkIsEmailOnShutOffPayment == null || !chkIsEmailOnShutOffPayment.Checked)
                return;
            try
            {
                // The stored set is fetched again at save time, so the diff is taken against the
                // server's current state rather than what was loaded.
                var onlineNotifiedUsers = WcfFactoryController.Invoke<ICompany, ModelCollection<User>>(company => company.GetNotifiedUsers(intCompanyID, 1));
                var notifiedRecords = GetNotifiedUsers(onlineNotifiedUsers, lstUserEmailForShutOff);
                var unnotifiedRecords = GetUnnotifiedUsers(onlineNotifiedUsers, lstUserEmailForShutOff);
                // Example: the server has A and B, and the list has B and C checked. C is sent as
                // notified and A as unnotified; B is not sent.
                WcfFactoryController.Invoke<ICompany>(company => company.SaveUserNotification(intCompanyID, notifiedRecords, unnotifiedRecords, AccessManager.User, 1));
            }
            catch (FacadeException ex)
            {
                // FacadeException text is shown directly; any other exception goes through
                // CustomMessage.Get.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SaveUserAutoPaySignUpNotification()
        {
            if (chkIsEmailOnAutoPaySignUp == null || !chkIsEmailOnAutoPaySignUp.Checked)
                return;
            try
            {
                // Same diff-and-save sequence as the shut-off save, using type 2 and the auto-pay
                // list.
                var onlineNotifiedUsers = WcfFactoryController.Invoke<ICompany, ModelCollection<User>>(company => company.GetNotifiedUsers(intCompanyID, 2));
                var notifiedRecords = GetNotifiedUsers(onlineNotifiedUsers, lstUserEmailForAutopay);
                var unnotifiedRecords = GetUnnotifiedUsers(onlineNotifiedUsers, lstUserEmailForAutopay);
                WcfFactoryController.Invoke<ICompany>(company => company.SaveUserNotification(intCompanyID, notifiedRecords, unnotifiedRecords, AccessManager.User, 2));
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
        /// Returns the checked list items whose UserIDNo is missing from the server set, so only
        /// new subscriptions are sent.
        /// </summary>
        private ModelCollection<User> GetNotifiedUsers(ModelCollection<User> original, NordabexCheckedListBox lstUsers)
        {
            ModelCollection<User> results = new ModelCollection<User>();

            foreach (User user in lstUsers.CheckedItems)
            {
                if (!original.Any(u => u.UserIDNo == user.UserIDNo))
                    results.Add(user);
            }

            return results;
        }

        /// <summary>
        /// Returns list items that are unchecked but present in the server set. Stored users who no
        /// longer appear in the list, for example because they have no email, are in neither result
        /// and stay stored.
        /// </summary>
        private ModelCollection<User> GetUnnotifiedUsers(ModelCollection<User> original, NordabexCheckedListBox lstUsers)
        {
            ModelCollection<User> results = new ModelCollection<User>();

            foreach (User user in lstUsers.Items)
            {
                // Checked state is tested with CheckedItems.Contains on the list's own item
                // objects, so reference identity is correct here.
                if (lstUsers.CheckedItems.Contains(user))
                    continue;

                if (original.Any(u => u.UserIDNo == user.UserIDNo))
                    results.Add(user);
            }

            return results;
        }

        private void SetupCustomerNotification()
        {
            // Both buttons must exist before SetupCommPrefMessageTemplate and
            // SetupCommPrefDefaults run, because those methods only set properties on these
            // fields.
            btnSetupCommPrefMessageTemplates = new Button();
            btnSetupCommPrefDefaults = new Button();
            grpCommunicationOptions = new NordabexGroupBox();

            //===== grpCommunicationOptions
            grpCommunicationOptions.Name = "grpCommunicationOptions";
            grpCommunicationOptions.Tag = "grpCommunicationOptions";
            grpCommunicationOptions.Text = "Customer Communication Options";
            grpCommunicationOptions.Size = new System.Drawing.Size(564, 60);
            grpCommunicationOptions.Location = new System.Drawing.Point(10, 375);
                    //===== Controls in grpCommunicationOptions
                    SetupCommPrefMessageTemplate();
                    SetupCommPrefDefaults();
            //Add the controls
            grpCommunicationOptions.Controls.Add(btnSetupCommPrefMessageTemplates);
            grpCommunicationOptions.Controls.Add(btnSetupCommPrefDefaults);
        }

        /// <summary>
        /// Set up the Communication Preference Message Template & it's event handler (Click)
        /// </summary>
        private void SetupCommPrefMessageTemplate()
        {
            // btnSetupCommPrefMessageTemplates
            btnSetupCommPrefMessageTemplates.Name = "btnSetupCommPrefMessageTemplates";
            btnSetupCommPrefMessageTemplates.Tag = "btnSetupCommPrefMessageTemplates";
            btnSetupCommPrefMessageTemplates.Text = "Communication Message Templates";
            btnSetupCommPrefMessageTemplates.Size = new System.Drawing.Size(200, 23);
            btnSetupCommPrefMessageTemplates.Location = new System.Drawing.Point(10, 25);
            // The handler is attached here, so calling this setup twice on the same button would
            // run the click handler twice.
            btnSetupCommPrefMessageTemplates.Click += new System.EventHandler(btnSetupCommPrefMessageTemplates_Click);
        }

        /// <summary>
        /// Set up the Communication Preference Defaults & it's event handler (Click)
        /// </summary>
        private void SetupCommPrefDefaults()
        {
            // btnSetupCommPrefDefaults
            btnSetupCommPrefDefaults.Name = "btnSetupCommPrefDefaults";
            btnSetupCommPrefDefaults.Tag = "btnSetupCommPrefDefaults";
            btnSetupCommPrefDefaults.Text = "Communication Preferences";
            btnSetupCommPrefDefaults.Size = new System.Drawing.Size(150, 23);
            btnSetupCommPrefDefaults.Location = new System.Drawing.Point(225, 25);
            btnSetupCommPrefDefaults.Click += new System.EventHandler(btnSetupCommPrefDefaults_Click);
        }

        private void btnSetupCommPrefDefaults_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog is opened against the form's Owner with this company's id; any
                // failure is reported here instead of escaping the click.
                CompanyCommunicationPreferenceController.Show(Owner, intCompanyID, 3);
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

        #region Credit Review Custom Region

        /// <summary>
        /// Sets up the controls for the Credit Review Tab Page
        /// </summary>
        private void PopulateCreditReviewInterface()
        {
            // Without a current, unexpired license the method returns before any control is
            // created, so none of the credit review fields are assigned by this call.
            if (!NORDABEXInit.CreditReviewLicense.IsLicensed || NORDABEXInit.CreditReviewLicense.IsExpired)
                return;

            // Setup the tpgCreditReview
            tpgCreditReview = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage();

            // Setup the grpCreditReview
            grpCreditReview = new NordabexGroupBox();

            // setup the lcgCreditReviewProviderID
            lcgCreditReviewProviderID = new NordabexLblComboGrp();

            // Setup the configure button
            btnConfigureCreditReview = new NordabexButtonBase();

            //===== btnConfigureCreditReview
            btnConfigureCreditReview.Name = "btnConfigureCreditReview";
            btnConfigureCreditReview.Tag = "btnConfigureCreditReview";
            btnConfigureCreditReview.Text = "Configure";
            btnConfigureCreditReview.Size = new System.Drawing.Size(100, 23);
            btnConfigureCreditReview.Location = new System.Drawing.Point(454, 34);
            btnConfigureCreditReview.Click += this.btnConfigure_Click;

            //===== lcgCreditReviewProviderID
            lcgCreditReviewProviderID.Name = "lcgCreditReviewProviderID";
            lcgCreditReviewProviderID.Tag = "lcgCreditReviewProviderID";
            lcgCreditReviewProviderID.Size = new System.Drawing.Size(434, 37);
            lcgCreditReviewProviderID.ComboBoxWidth = 434;
            lcgCreditReviewProviderID.Location = new System.Drawing.Point(10, 20);
            // The selection handler is wired before the provider data source is assigned at the
            // end, so selection changes raised by binding also reach it.
            lcgCreditReviewProviderID.ComboBoxSelectedIndexChanged += LcgCreditReviewProviderIDOnComboBoxSelectedIndexChanged;

            //===== grpCreditReview
            grpCreditReview.Name = "grpCreditReview";
            grpCreditReview.Tag = "grpCreditReview";
            grpCreditReview.Size = new System.Drawing.Size(564, 67);
            grpCreditReview.Location = new System.Drawing.Point(10, 20);

            //Add the controls
            grpCreditReview.Controls.Add(this.btnConfigureCreditReview);
            grpCreditReview.Controls.Add(lcgCreditReviewProviderID);

            tpgCreditReview.Controls.Add(grpCreditReview);

            tpgCreditReview.Name = "tpgCreditReview";
            tpgCreditReview.Tag = "tpgCreditReview";

            // The finished page is added to tabEditCompany only after its group box holds both the
            // button and the provider combo.
            tabEditCompany.Controls.Add(tpgCreditReview);

            // Populate the Credit Review Providers combo
            lcgCreditReviewProviderID.ComboBoxDisplayMember = "CreditReviewProvider";
            lcgCreditReviewProviderID.ComboBoxValueMember = "CreditReviewProviderID";
            // Display and value members are set before the data source, so the combo binds to the
            // named columns of the returned DataTable.
            lcgCreditReviewProviderID.ComboBoxDataSource = WcfFactoryController.Invoke<IExternalInterfaceUtils, DataTable>(utils => utils.ListCreditReviewProviders(null, null));
        }

        private void LcgCreditReviewProviderIDOnComboBoxSelectedIndexChanged()
        {
            // A null selected value casts to a null int?, which GetProviderFromId receives as is.
            CreditReviewProvider = CreditReviewHelper.GetProviderFromId((int?)lcgCreditReviewProviderID.ComboBoxSelectedValue);
            // Configure is enabled only for a real provider whose capabilities include
            // ProviderConfigurable. If the client manager has no provider, the capabilities fall
            // back to 0 and the button stays disabled.
            btnConfigureCreditReview.Enabled = CreditReviewProvider != CreditReviewProvider.None &&
                                               CreditReviewHelper.HasCapability(CreditReviewClientManager.Instance.GetProvider(CreditReviewProvider)?.GetProviderCapabilities() ?? 0,
                                                                                CreditReviewProviderCapabilities.ProviderConfigurable);
        }

        /// <summary>
        /// Handle clicking the Configure button
        /// </summary>
        private void btnConfigure_Click(object sender, System.EventArgs e)
        {
            // The same provider checks as the selection handler are repeated, so a click with no
            // usable provider does nothing.
            if (CreditReviewProvider == CreditReviewProvider.None)
                return;

            var clientProvider = CreditReviewClientManager.Instance.GetProvider(CreditReviewProvider);
            if (clientProvider == null)
                return;

            // FormMode 1 passes null in place of the company id; in every other mode intCompanyID
            // is passed. The returned configuration is kept in objCreditReviewConfiguration for
            // later use by the form.
            objCreditReviewConfiguration = clientProvider.ConfigureApplication(this, (int)lcgCreditReviewProviderID.ComboBoxSelectedValue, FormMode != 1 ? (int?)intCompanyID : null);
            if (objCreditReviewConfiguration != null) //If config object is null, the user cancelled so do nothing
                NotifyStateChange();
        }

        #endregion

        void btnSetupCommPrefMessageTemplates_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Opens the message template dialog against the form's Owner with 0 and this
                // company's id, reporting errors in a message box like the other handlers.
                CommunicationPreferenceMessageTemplateController.Show(this.Owner, 0, intCompanyID);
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
        #endregion

        #region Arrangement Warning Grid Events

        /// <summary>
        /// Deletes the warning whose WarningNo matches the first selected grid row. If no row is
        /// selected, indexing Rows[0] throws, and the general handler below shows the error.
        /// </summary>
        void grdArrangementWarnings_DeleteClick()
        {
            try
            {
                // Set the state of the row to deleted or remove it if it's new.
                dtbArrangementWarning = (DataTable)grdArrangementWarnings.DataSource;
                // Work is done on a copy of the bound table, and the grid is rebound to a new copy
                // only after the removal.
                DataTable dtb = dtbArrangementWarning.Copy();

                // In FormMode 2, a row whose ArrangementWarningID is not "0" is already stored, so
                // it is recorded as deleted instead of simply dropped.
                if (FormMode == 2 && grdArrangementWarnings.GetSelectedRows().Rows[0]["ArrangementWarningID"].ToString() != "0")
                {
                    // The scan runs backwards so RemoveAt cannot shift rows not yet visited, and
                    // it stops after the first WarningNo match.
                    for (int i = dtb.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dtb.Rows[i]["WarningNo"].ToString() == grdArrangementWarnings.GetSelectedRows().Rows[0]["WarningNo"].ToString())
                        {
                            // If there is no deleted-rows table, the stored row is removed from
                            // the grid without being recorded anywhere.
                            if (dtbDeletedArrangementWarnings != null)
                            {
                                // Mode is set to 3 on the copy's row before ImportRow, so the row
                                // placed in the deleted table carries that mode.
                                dtb.Rows[i]["Mode"] = 3;
                                dtbDeletedArrangementWarnings.ImportRow(dtb.Rows[i]);
                            }

                            dtb.Rows.RemoveAt(i);
                            grdArrangementWarnings.NotifyStateChange();
                            break;
                        }
                    }
                }

                else
                {
                    // New rows, and any row outside FormMode 2, are just removed, since there is
                    // nothing stored to track.
                    for (int i = dtb.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dtb.Rows[i]["WarningNo"].ToString() == grdArrangementWarnings.GetSelectedRows().Rows[0]["WarningNo"].ToString())
                        {
                            dtb.Rows.RemoveAt(i);
                            grdArrangementWarnings.NotifyStateChange();
                            break;
                        }
                    }
                }

                // Copy keeps the table's TableName, which the dataset lookup below depends on.
                dtbArrangementWarning = dtb.Copy();
                grdArrangementWarnings.DataSource = dtbArrangementWarning;

                // The dataset's ArrangementWarnings table is removed and the new copy added, so
                // the dataset and the grid hold the same table after a delete.
                if (dsCompanyDetails != null && dsCompanyDetails.Tables.Contains("ArrangementWarnings"))
                {
                    dsCompanyDetails.Tables.Remove("ArrangementWarnings");
                    dsCompanyDetails.Tables.Add(dtbArrangementWarning);
                }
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

        #endregion
        #region Custom Method Region

        #endregion

        #region UMS Methods Region

        #endregion

        #region Custom Events Region

        #endregion
    }
}
