using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Forms.Admin;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerContactWizard
{
    /// <summary>
    /// Controller handed to the MDI parent, which calls CreateInstance to build the form. The
    /// properties carry the account-screen values through to Create.
    /// </summary>
    public class CustomerContactWizardController : IFormInstanceController<CustomerContactWizardForm>
    {
        public bool IsLaunchedFromACP { get; set; }
        public int CustomerID { get; set; }
        public int LocationID { get; set; }
        public string EmailAddress { get; set; }
        public string AccountNo { get; set; }
        public string LocationNo { get; set; }
        public int PersonTypeID { get; set; }
        public string CustomerName { get; set; }
        public string Subject { get; set; }
        public string MessageBody { get; set; }
        public AttachmentModel Attachment { get; set; }

        public string CustomName
        {
            get { return null; } //no special identifier needed. This will always be a single instance form.
        }

        /// <summary>
        /// Show method that launches from Tools > Utilities > Email podcast.
        /// </summary>
        /// <param name="FormActivityID"></param>
        public static void Show(UMSActivity FormActivityID)
        {
            // Without the MDI parent there is nowhere to host the wizard, so nothing is shown and
            // no mail check is made.
            if (AccessManager.CUSIMDI == null) return;
            // Check if mail settings exist
            var mailSettings = RemoteObjects.Invoke((Interfaces.IAdministration objAdministration) => objAdministration.GetActiveMailSettings());
            // The wizard is not opened at all when no active mail settings come back; the user
            // gets an explanation instead.
            if (mailSettings == null)
            {
                HelpUserWithNoMailSettings();
                return;
            }

            AccessManager.CUSIMDI.ShowFormEx<CustomerContactWizardForm>(new CustomerContactWizardController(), FormActivityID);
        }

        /// <summary>
        /// This Show launches when coming in from an ACP screen email or podcast button, and passes and shows with values for Email and Podcast options page.
        /// </summary>
        /// <param name="formActivityID"></param>
        /// <param name="isLaunchedFromACP"></param>
        /// <param name="customerID"></param>
        /// <param name="locationID"></param>
        /// <param name="emailAddress"></param>
        /// <param name="accountNo"></param>
        /// <param name="locationNo"></param>
        /// <param name="personTypeID"></param>
        /// <param name="customerName"></param>
        /// <param name="subject"></param>
        /// <param name="messagebody"></param>
        /// <param name="attachment"></param>
        public static void Show(UMSActivity formActivityID = UMSActivity.Unknown, bool isLaunchedFromACP = false, Int32 customerID = 0, Int32 locationID = 0, string emailAddress = "", string accountNo = "", string locationNo = "", Int32 personTypeID = 0, string customerName = "", string subject = "", string messagebody = "", AttachmentModel attachment = null)
        {
            // Same guards as the other overload; the mail-settings check runs before any
            // account-screen values are used.
            if (AccessManager.CUSIMDI == null) return;
            // Check if mail settings exist
            var mailSettings = RemoteObjects.Invoke((Interfaces.IAdministration objAdministration) => objAdministration.GetActiveMailSettings());
            if (mailSettings == null)
            {
                HelpUserWithNoMailSettings();
                return;
            }

            //Launches from ACP, set path accordingly to handle accordingly.
            AccessManager.CUSIMDI.ShowFormEx<CustomerContactWizardForm>(new CustomerContactWizardController(isLaunchedFromACP, customerID, locationID, emailAddress, accountNo, locationNo, personTypeID, customerName, subject, messagebody, attachment), formActivityID);
        }

        /// <summary>
        /// Admins get a Yes/No prompt and can open mail server setup on Yes; everyone else gets an
        /// OK-only error. Either way the wizard stays closed, and the wizard does not reopen after
        /// setup.
        /// </summary>
        private static void HelpUserWithNoMailSettings()
        {
            if (AccessManager.IsAdmin) //allow admin to create the mail settings
            {
                if (MessageBox.Show(null, Globalization.GetMessage(ClientExceptionName.NoMailSettingError_Admin), "Customer Contact Wizard", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    SetupMailServerController.Show(UMSActivity.Unknown);
            }
            else
            {
                MessageBox.Show(null, Globalization.GetMessage(ClientExceptionName.NoMailSettingError_NotAdmin), "Customer Contact Wizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the form and its page models in wizard order. Returns null after showing an error
        /// box if building fails, so callers must handle a null form.
        /// </summary>
        public static CustomerContactWizardForm Create(bool isLaunchedFromACP, Int32 customerID, Int32 locationID, string emailAddress, string accountNo, string locationNo, Int32 personTypeID, string customerName, string subject, string messagebody, AttachmentModel attachment = null)
        {
            try
            {
                var viewModel = new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardFormViewModel
                {
                    CompanyID = AccessManager.CompanyID,
                    UserID = AccessManager.UserIDNo
                };

                // ------------------------
                // Generate wizard models based on whether this was launched from an ACP or not.
                // ------------------------
                if (isLaunchedFromACP)
                {
                    //These are the two pages needed, AND they should be populated from the ACP fields...purposely not adding the other pages to set the models, to be (1) easier to catch bugs
                    //and (2) requirements might later change and want us to add additional models that won't need to be re-coded in many places to implement.
                    viewModel.PageModels.Add(new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardComposeEmailPageViewModel(isLaunchedFromACP, customerID, locationID, emailAddress, accountNo, locationNo, personTypeID, customerName, subject, messagebody, attachment)); 
                    // From an account screen only the compose-email and results pages exist, and
                    // the email page is seeded with the passed account values.
                    viewModel.PageModels.Add(new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardResultsPageViewModel());
                }
                else
                {
                    //AMS 147500: Adding additional model to be right after the options model because we don't want an infinite number of people type models being loaded, so that it
                    // can still be expanded without any further coding changes.
                    viewModel.PageModels.Add(new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardLimitOptionsPageViewModel());
                    // Limit options must stay ahead of options. The page list order is the order
                    // the wizard walks.
                    viewModel.PageModels.Add(new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardOptionsPageViewModel());

                    viewModel.PageModels.Add(new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardReviewPageViewModel());

                    // The compose pages come after review, one per contact method, and the results
                    // page is always last in both paths.
                    viewModel.PageModels.Add(new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardComposeEmailPageViewModel(false));
                    viewModel.PageModels.Add(new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardComposeRobocallPageViewModel());
                    viewModel.PageModels.Add(new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardComposeSMSPageViewModel());

                    viewModel.PageModels.Add(new ViewModels.Wizards.CustomerContactWizard.CustomerContactWizardResultsPageViewModel());
                }

                var form = new CustomerContactWizardForm();
                // Subscribed before returning so every closed form gets unhooked and disposed.
                form.FormClosed += Form_Closed;
                form.ViewModel = viewModel;

                return form;
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex), ResourceHolder.GetString("CustomerContactWizard_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.Database), ResourceHolder.GetString("CustomerContactWizard_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached only after one of the error boxes above has been shown.
            return null;
        }

        /// <summary>
        /// Unhooks itself before disposing so the handler holds no reference to the closed form.
        /// Any failure during dispose is swallowed. A sender of any other type throws instead.
        /// </summary>
        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            var form = sender as CustomerContactWizardForm;
            if (form == null)
                throw new ArgumentException("Type mismatch", "sender");
            try
            {
                form.FormClosed -= Form_Closed;
                form.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Used by the bulk path; the account fields keep their defaults (0 and null).
        /// </summary>
        private CustomerContactWizardController()
        {
            IsLaunchedFromACP = false;
        }

        private CustomerContactWizardController(bool isLaunchedFromACP, Int32 customerID, Int32 locationID, string emailAddress, string accountNo, string locationNo, Int32 personTypeID, string customerName, string subject, string messagebody, AttachmentModel attachment = null)
        {
            IsLaunchedFromACP = isLaunchedFromACP;
            CustomerID = customerID;
            LocationID = locationID;
            EmailAddress = emailAddress;
            AccountNo = accountNo;
            LocationNo = locationNo;
            PersonTypeID = personTypeID;
            CustomerName = customerName;
            Subject = subject;
            MessageBody = messagebody;
            Attachment = attachment;
        }

        /// <summary>
        /// Passes the stored account values back into Create, so the account-screen path keeps its
        /// prefilled email page.
        /// </summary>
        public CustomerContactWizardForm CreateInstance()
        {
            return Create(IsLaunchedFromACP, CustomerID, LocationID, EmailAddress, AccountNo, LocationNo, PersonTypeID, CustomerName, Subject, MessageBody, Attachment);
        }
    }
}
