/*
 * Holds the shared state of the statement-configuration wizard. This state is a collection of
 * service configurations, one company statement configuration and a collection of custom fields.
 * The constructor creates all three, so pages can bind to them straight away. The form subscribes
 * to AccessManager.CompanyIDChanged when it is built and closes itself when the company changes.
 * OnDispose detaches that handler again.
 */
using System.Collections.ObjectModel;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels.ConfigureStatements;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;


namespace NORDABEX.UMS.Client.ViewModels.Wizards.ConfigureStatements
{

    public class ConfigureStatementsWizardFormViewModel : WizardFormViewModel
    {
       
        #region Global Variables
        private ObservableCollection<CompanyStatementServiceConfigViewModel> _Services;
        private CompanyStatementConfigViewModel _CompanyStatementConfig;
        private ObservableCollection<CompanyStatementCustomFieldsViewModel> _StatementCustomFields;
        #endregion

        #region Properties

        public ObservableCollection<CompanyStatementServiceConfigViewModel> Services
        {
            get
            {
                return _Services;
            }
            set
            {
                _Services = value;
            }
        }

        public CompanyStatementConfigViewModel CompanyStatementConfig
        {
            get
            {
                return this._CompanyStatementConfig;
            }
            set
            {
                // Assigns only when a different instance is given, and this setter raises no
                // property-change notification.
                if (this._CompanyStatementConfig != value)
                {
                    this._CompanyStatementConfig = value;
                }
            }
        }
        public ObservableCollection<CompanyStatementCustomFieldsViewModel> StatementCustomFields
        {
            get
            {
                return _StatementCustomFields;
            }
            set
            {
                _StatementCustomFields = value;
            }
        }


        #endregion
        
        #region Constructor and Desctructor
        public ConfigureStatementsWizardFormViewModel()
            : base()
        {

            this.FormText = ResourceHolder.GetString("ConfigureStatementsWizard_Title");
            // Subscribing here ties the form to the current company: switching company while the
            // wizard is open closes it through AccessManager_CompanyIDChanged.
            AccessManager.CompanyIDChanged += new System.EventHandler(AccessManager_CompanyIDChanged);


            base.UseActivePageFormText = true;

            _Services = new ObservableCollection<CompanyStatementServiceConfigViewModel>();
            // Starts from a blank configuration. TotalChargesCalc is empty, UserAltered and
            // PendingLateFeeType are new non-null objects, and DateAltered is default(DateTime),
            // which is DateTime.MinValue.
            CompanyStatementConfigViewModel model = new CompanyStatementConfigViewModel(new CompanyStatementConfig{ TotalChargesCalc = "", UserAltered = new User(), PendingLateFeeType = new SLIPType(), DateAltered = default(System.DateTime) });
            _CompanyStatementConfig = model;
            _StatementCustomFields = new ObservableCollection<CompanyStatementCustomFieldsViewModel>();
        }
        #endregion
        private void AccessManager_CompanyIDChanged(object sender, System.EventArgs e)
        {
            this.Close();
        }
        protected override void OnDispose()
        {
            base.OnDispose();
            // Removing with a new delegate instance still detaches the handler, because delegate
            // equality compares target and method. Without this, the event source would keep a
            // reference to the form and could call Close on it after disposal.
            AccessManager.CompanyIDChanged -= new System.EventHandler(AccessManager_CompanyIDChanged);
        }
    }
}
