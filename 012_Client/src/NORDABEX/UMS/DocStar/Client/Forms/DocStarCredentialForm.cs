/*
 * A small dialog that collects a user name and password into a credential view model. The caller
 * may supply ViewModel or leave it null; PreLoadData then creates an empty credential. After the
 * dialog returns OK, the caller reads ViewModel to get the values the user entered.
 */
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.DocStar.Client.Forms
{
    public partial class DocStarCredentialForm : NordabexBaseEditForm
    {
        #region Properties

        public DocMgmtProviderCredential ViewModel { get; set; }

        #endregion Properties

        #region Methods

        public DocStarCredentialForm()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Ensures a credential object exists before binding, so the bindings never target null.
        /// </summary>
        public override bool PreLoadData()
        {
            if (ViewModel == null)
            {
                ViewModel = new DocMgmtProviderCredential();
            }

            ltgUserName.NordabexTextBox.DataBindings.Add(() => ltgUserName.NordabexTextBox.Text, ViewModel, () => ViewModel.UserName);
            ltgPassword.NordabexTextBox.DataBindings.Add(() => ltgPassword.NordabexTextBox.Text, ViewModel, () => ViewModel.Password);

            return base.PreLoadData();
        }

        /// <summary>
        /// Focus starts in the user name box. Enter and Escape are mapped to the OK and Cancel
        /// buttons before the base load runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            ltgUserName.NordabexTextBox.Focus();
            this.AcceptButton = ocgOKCancel.NordabexOKBtn;
            this.CancelButton = ocgOKCancel.NordabexCancelBtn;

            base.OnLoad(e);
        }

        /// <summary>
        /// Only delegates to the base form's save.
        /// </summary>
        protected override bool Save()
        {
            return base.Save();
        }
        #endregion Methods   
    }
}
