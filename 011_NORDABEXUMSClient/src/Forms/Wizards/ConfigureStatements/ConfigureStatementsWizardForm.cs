using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls.Wizards.ConfigureStatements;
using NORDABEX.UMS.Client.ELDATO;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Wizards.ConfigureStatements;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;

namespace NORDABEX.UMS.Client.Forms.Wizards.ConfigureStatements
{
    /// <summary>
    /// Controller to load the Wizard to Add a Configure Statements.
    /// </summary>
    public class ConfigureStatementsController : IFormInstanceController<ConfigureStatementsWizardForm>
    {
        /// <summary>
        /// Loads the Wizard To process Configure Statements
        /// </summary>
        /// <param name="FormActivityID">The FormActivityID</param>
        public static void Show(UMSActivity FormActivityID)
        {
            // When there is no main window the call quietly does nothing, so the wizard never
            // opens and no error is shown.
            ICUSIMDI Mdi = AccessManager.CUSIMDI;
            if (Mdi == null) return;
            Mdi.ShowFormEx(new ConfigureStatementsController(), FormActivityID);
        }

        /// <summary>
        /// Creates an Instance of the Wizard Form.
        /// </summary>
        /// <returns>The Wizard To Configure Statements</returns>
        private static ConfigureStatementsWizardForm Create()
        {
            try
            {
                // Company and user come from the signed-in session at creation time, so a wizard
                // opened before a login change keeps the old values.
                var ViewModel = new ConfigureStatementsWizardFormViewModel
                {
                    CompanyID = NORDABEXInit.CompanyID,
                    UserID = NORDABEXInit.UserIDNo
                };
                // Pages are shown in the order they are added here; each view model type must also
                // be registered in RegisterPageControlTypesCore or it has no control to display.
                ViewModel.PageModels.Add(new ConfigureStatementsStartPageViewModel());
                ViewModel.PageModels.Add(new ConfigureStatementsConfigCalcPageViewModel());
                ViewModel.PageModels.Add(new ConfigureStatementsEndPageViewModel());

                var Form = new ConfigureStatementsWizardForm();
                // The handler is attached before the view model is set so that teardown is wired
                // even if anything later in this block throws.
                Form.FormClosed += Form_Closed;
                Form.ViewModel = ViewModel;

                return Form;
            }
            catch (FacadeException ex)
            {
                // Facade errors get their own message text; every other exception is reported as a
                // form error. Either way the user sees a message box under the main window.
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex),
                    ResourceHolder.GetString("ConfigureStatementsWizard_Title"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.Form),
                    ResourceHolder.GetString("ConfigureStatementsWizard_Title"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

            }
            // Returning null after a caught error tells the caller no form was built.
            return null;
        }

        /// <summary>
        /// Clean up and tear down the instance.
        /// </summary>
        /// <param name="sender">The Widnow.</param>
        /// <param name="e">The Closed Event Arguments.</param>
        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            var Form = sender as ConfigureStatementsWizardForm;
            // The handler is only ever attached to this form type, so any other sender means it
            // was wired by mistake.
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");
            try
            {
                // Unhooking first keeps a static handler from holding the form alive after it
                // closes.
                Form.FormClosed -= Form_Closed;
                // Only a user close disposes here; closes for other reasons leave the form and
                // view model to whoever closed them.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // The view model is read before Dispose, because the form can no longer be
                    // relied on afterward.
                    var ViewModel = Form.ViewModel;
                    Form.Dispose();
                    if (ViewModel != null) ViewModel.Dispose();
                }
            }
            catch
            {
                // ignored
            }
        }

        #region Private Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureStatementsController"/> class.
        /// </summary>
        private ConfigureStatementsController() { }
        #endregion

        #region IFormInstanceController<ConfigureStatementsWizardForm> Members
        /// <summary>
        /// Creates an Instance of the Wizard Form.
        /// </summary>
        public ConfigureStatementsWizardForm CreateInstance()
        {
            return Create();
        }
        /// <summary>
        /// Gets the Custom Name of the created forms.
        /// </summary>
        public string CustomName
        {
            // The title doubles as the name the main window uses for the created form.
            get { return ResourceHolder.GetString("ConfigureStatementsWizard_Title"); }
        }
        #endregion

    }
    /// <summary>
    /// Class to Create the Configure Statements Wizard.
    /// </summary>
    public class ConfigureStatementsWizardForm : WizardForm
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureStatementsWizardForm"/> class.
        /// </summary>
        public ConfigureStatementsWizardForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Create the Form Control
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            ClientSize = new Size(710, 475);
            Name = "ConfigureStatementsWizardForm";
            ResumeLayout(false);
            Tag = "ConfigureStatementsWizard";
        }
        /// <summary>
        /// RegistersaPageControlTypesCore.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            // Each pair maps a page view model type to the control that shows it; a model added in
            // Create without an entry here has no page to display.
            return new List<KeyValuePair<Type, Type>>
            {
                new KeyValuePair<Type, Type>( typeof( ConfigureStatementsStartPageViewModel ), typeof( ConfigureStatementsStartPage ) ),
                new KeyValuePair<Type, Type>( typeof( ConfigureStatementsConfigCalcPageViewModel ), typeof( ConfigureStatementsConfigCalcPage ) ),
                new KeyValuePair<Type, Type>( typeof( ConfigureStatementsEndPageViewModel ), typeof( ConfigureStatementsEndPage ) )
            };
        }
    }
}
