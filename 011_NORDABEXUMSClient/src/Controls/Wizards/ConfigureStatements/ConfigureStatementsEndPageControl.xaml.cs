/*
 * Code-behind for the final configure-statements wizard page. It holds a list of company statement
 * custom fields and an Edited flag, and it reaches its owning wizard form through a typed
 * property.
 */
using NORDABEX.UMS.Client.Forms.Wizards.ConfigureStatements;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Wizards.ConfigureStatements
{
    /// <summary>
    /// Interaction logic for ConfigureStatementsEndPageControl.xaml
    /// </summary>
    public partial class ConfigureStatementsEndPageControl : NordabexUserControl
    {
        public List<CompanyStatementCustomFields> CustomFields { get; set; }

        public bool Edited = false;

        /// <summary>
        /// Because of the 'as' cast, this is null when OwnerForm is null or is not a
        /// ConfigureStatementsWizardForm.
        /// </summary>
        private ConfigureStatementsWizardForm ParentForm
        {
            get
            {
                return this.OwnerForm as ConfigureStatementsWizardForm;
            }
        }

        public ConfigureStatementsEndPageControl()
        {
            // Set before InitializeComponent, so CustomFields is an empty list rather than null
            // from the moment the control exists.
            this.CustomFields = new List<CompanyStatementCustomFields>();
            this.InitializeComponent();
        }

        private void StartPage_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext;
        }
    }
}
