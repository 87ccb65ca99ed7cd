/*
 * Opens the import payments wizard for lockbox processing through the MDI shell and cleans it up
 * when the user closes it. Show hands a new controller to the shell, and the shell's
 * CreateInstance call leads to Create. Create builds the view model with nine page models in a
 * fixed order and attaches Form_Closed. Form_Closed disposes the form and its view model, but only
 * when the user closed the form.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;

namespace NORDABEX.UMS.Client.Forms.Wizards.ImportPayments
{
    /// <summary>
    /// Controller to Load a Wizard to Import Lockbox
    /// </summary>
    public class ImportLockBoxController : IFormInstanceController<ImportPaymentsWizardForm>
    {
        /// <summary>
        /// Loads the Wizard To Process a Import Lockbox
        /// </summary>
        /// <param name="FormActivityID">The FormActivityID</param>
        public static void Show( UMSActivity FormActivityID )
        {
            // Without an MDI shell there is nowhere to host the wizard, so the call returns
            // without doing anything and shows no error.
            ICUSIMDI Mdi = AccessManager.CUSIMDI;
            if( Mdi == null )
                return;
            // The shell receives the controller rather than a form, so the form is built only when
            // the shell calls CreateInstance; FormActivityID is passed through unchanged.
            Mdi.ShowFormEx( new ImportLockBoxController(), FormActivityID );
        }

        /// <summary>
        /// Creates an Instance of the Wizard Form.
        /// </summary>
        /// <returns>The Wizard To Import a Lockbox</returns>
        private static ImportPaymentsWizardForm Create()
        {
            try
            {
                // The view model is typed as the base WizardFormViewModel, so only base members
                // such as CompanyID, UserID and PageModels are set here.
                WizardFormViewModel ViewModel = new ImportPaymentsFormViewModel();
                ViewModel.CompanyID = NORDABEXInit.CompanyID;
                ViewModel.UserID = NORDABEXInit.UserIDNo;
                // Nine page models are added in a fixed order: start, validation, batch entry,
                // limit options, draft setup, draft processing, credit card preview, credit card
                // processing, then update. This list is what the form receives through its
                // ViewModel.
                ViewModel.PageModels.Add( new ImportPaymentsStartPageViewModel() );
                ViewModel.PageModels.Add( new ImportPaymentsValidationPageViewModel() );
                ViewModel.PageModels.Add( new ImportPaymentsBatchEntryViewModel2() );
                ViewModel.PageModels.Add( new ImportPaymentsAutoPaymentLimitOptionsPageViewModel() );
                ViewModel.PageModels.Add( new ImportPaymentsAutoPaymentSetupDraftPageViewModel() );
                ViewModel.PageModels.Add( new ImportPaymentsAutoPaymentProcessDraftPageViewModel() );
                ViewModel.PageModels.Add( new ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel() );
                ViewModel.PageModels.Add( new ImportPaymentsAutoPaymentProcessCreditCardPageViewModel() );
                ViewModel.PageModels.Add( new ImportPaymentsUpdatePageViewModel() );

                var Form = new ImportPaymentsWizardForm();
                // The handler is static, so this controller keeps no reference to the form, and
                // Form_Closed removes this subscription itself.
                Form.FormClosed += Form_Closed;
                Form.ViewModel = ViewModel;

                return Form;
            }
            catch( FacadeException ex )
            {
                // Any failure while building the form is reported in a message box owned by the
                // MDI shell and titled from the PaymentWizard_Title resource. Facade errors get
                // their own message text, and other exceptions are formatted as form errors.
                MessageBox.Show( AccessManager.CUSIMDI, CustomMessage.Get( ex ),
                        ResourceHolder.GetString( "PaymentWizard_Title" ), MessageBoxButtons.OK,
                        MessageBoxIcon.Error );
            }
            catch( Exception ex )
            {
                MessageBox.Show( AccessManager.CUSIMDI, CustomMessage.Get( ex, ErrorType.Form ),
                                    ResourceHolder.GetString( "PaymentWizard_Title" ), MessageBoxButtons.OK,
                                    MessageBoxIcon.Error );
            }
            // This line is reached only after an exception has been shown, so CreateInstance then
            // returns null instead of a partly built form.
            return null;
        }

        /// <summary>
        /// Clean up and tear down the instance.
        /// </summary>
        /// <param name="sender">The Widnow.</param>
        /// <param name="e">The Closed Event Arguments.</param>
        private static void Form_Closed( object sender, FormClosedEventArgs e )
        {
            var Form = sender as ImportPaymentsWizardForm;
            // The check sits outside the try block, so a sender of the wrong type throws to the
            // caller instead of being swallowed.
            if( Form == null ) throw new ArgumentException( "Type mismatch", "sender" );
            try
            {
                // The handler is removed first, so a later close notification for the same form
                // does not run this teardown again.
                Form.FormClosed -= Form_Closed;
                // Only a close started by the user disposes anything; for any other close reason
                // this handler leaves the form and its view model undisposed.
                if( e.CloseReason == CloseReason.UserClosing )
                {
                    // The view model reference is read before Form.Dispose so that it can still be
                    // disposed afterwards; a null view model is skipped.
                    var ViewModel = Form.ViewModel;
                    Form.Dispose();
                    if( ViewModel != null ) ViewModel.Dispose();
                }
            }
            catch
            {
                // ignored
            }

        }



        #region IFormInstanceController<ImportPaymentsWizardForm> Members
        /// <summary>
        /// Creates an Instance of the Wizard Form.
        /// </summary>
        public ImportPaymentsWizardForm CreateInstance()
        {
            return Create();
        }
        /// <summary>
        /// Gets the Custom Name of the created forms.
        /// </summary>
        public string CustomName
        {
            // Unlike ConfigureStatementsController, which returns a resource title, this
            // controller supplies no custom name.
            get { return null; }
        }
        #endregion

        #region Private Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportLockBoxController"/> class.
        /// </summary>
        private ImportLockBoxController()
        {
        }
        #endregion





    }
}
