/*
 * An edit dialog for the provider configuration that binds the base URL, Windows-authentication
 * flag, externally-managed flag, credential-encryption flag and seed to ViewModel. ViewModel must
 * be assigned before the form loads because PreLoadData binds to it directly. ConfigureProvider
 * does this, then reads the edited object back after OK.
 */
using NORDABEX.UMS.DocStar.Shared;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Windows.Forms;

namespace NORDABEX.UMS.DocStar.Client.Forms
{
    public partial class DocStarConfigureForm : NordabexBaseEditForm
    {
        #region Properties

        public DocStarConfiguration ViewModel { get; set; }

        #endregion Properties

        public DocStarConfigureForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bindings are added before the base load so the controls show the view model's current
        /// values; the designer limits the seed box to 0–64.
        /// </summary>
        public override bool PreLoadData()
        {
            //base url
            ltgDocStarUrl.NordabexTextBox.DataBindings.Add(() => ltgDocStarUrl.NordabexTextBox.Text, ViewModel, () => ViewModel.BaseUrl);
            //use windows auth
            chkDocUseWinCred.DataBindings.Add(() => chkDocUseWinCred.Checked, ViewModel, () => ViewModel.UseWindowsAuth);
            //is externally managed
            chkManagedExternally.DataBindings.Add(() => chkManagedExternally.Checked, ViewModel, () => ViewModel.IsManagedExternally);
            //encrypt credentials
            chkObfuscateCredentials.DataBindings.Add(() => chkObfuscateCredentials.Checked, ViewModel, () => ViewModel.EncryptCredentials);
            //seed
            txtSeed.DataBindings.Add(() => txtSeed.Text, ViewModel, () => ViewModel.SeedValue);

            return base.PreLoadData();
        }

        /// <summary>
        /// Adds nothing of its own; saving and validation are left to the base edit form.
        /// </summary>
        protected override bool Save()
        {
            return base.Save();
        }
    }
}
