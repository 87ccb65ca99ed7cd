/*
 * Runs the relay server page of the payment setup wizard around an EditRelayServerViewModel that
 * is created and started on every activation. Next runs the editor's OKCommand, and only a close
 * with a true result stores the editor's company credentials on PaymentSetupWizardGatewayViewModel
 * and calls RaiseRequestNext. The editor's IsRefreshing and IsSaving flags gate the page:
 * refreshing blocks Next, and saving blocks Next, Back, Restart and closing the form. The
 * EditRelayServerViewModel setter attaches, detaches and disposes editors.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.WPFs;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGEditRelayServerViewModel : PSWGPageViewModelBase
    {
        private EditRelayServerViewModel _EditRelayServerViewModel = null;
        public EditRelayServerViewModel EditRelayServerViewModel
        {
            get
            {
                return _EditRelayServerViewModel;
            }
            // A replaced editor is detached and disposed before the new one is attached, and all
            // navigation commands are re-evaluated because each of them reads the current editor.
            private set
            {
                if (_EditRelayServerViewModel == value)
                    return;

                if (_EditRelayServerViewModel != null)
                    DetachEditViewModel(_EditRelayServerViewModel);

                _EditRelayServerViewModel = value;

                if (_EditRelayServerViewModel != null)
                    AttachEditViewModel(_EditRelayServerViewModel);

                OnPropertyChanged(() => EditRelayServerViewModel);
                RaiseAllNavigationCanExecuteChanged();
            }
        }

        /// <summary>
        /// IsRefreshing affects only Next, while IsSaving affects Next, Back and Restart, so each
        /// flag re-raises only the commands that read it.
        /// </summary>
        private void EditViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(EditRelayServerViewModel.IsRefreshing):
                    RaiseNextCanExecuteChanged();
                    break;
                case nameof(EditRelayServerViewModel.IsSaving):
                    RaiseAllNavigationCanExecuteChanged();
                    break;
            }
        }

        /// <summary>
        /// On a true result the credentials are stored before RaiseRequestNext; a false or null
        /// result leaves the page and the stored credentials unchanged.
        /// </summary>
        private void EditViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            var viewModel = sender as EditRelayServerViewModel;
            if (viewModel == null)
                return;

            if (e.DialogResult.HasValue && e.DialogResult.Value)
            {
                PaymentSetupWizardGatewayViewModel.RelayCompanyCredentials = viewModel.CompanyCredentials.Model;

                RaiseRequestNext();
            }
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();

            RaiseAllNavigationCanExecuteChanged();
        }

        /// <summary>
        /// Every activation, including a return via Back, creates and starts a new editor;
        /// assigning it through the setter disposes the previous one. InitializeAsync is not
        /// awaited, and IsInitializing guards navigation meanwhile.
        /// </summary>
        protected override void OnPageActivated(GatewayPageType previousPageType)
        {
            var editRelayServerViewModel = new EditRelayServerViewModel();

            editRelayServerViewModel.InitializeAsync();

            EditRelayServerViewModel = editRelayServerViewModel;

            base.OnPageActivated(previousPageType);
        }

        protected override GatewayPageType GetNextPageTypeCore()
        {
            return GatewayPageType.ChooseRelayCompanies;
        }

        /// <summary>
        /// Back goes to ChooseConfigureRelayServer when a relay is already configured, otherwise to
        /// ChooseGatewayType.
        /// </summary>
        protected override GatewayPageType GetBackPageTypeCore()
        {
            if (PaymentSetupWizardGatewayViewModel.IsRelayConfigured == true)
                return GatewayPageType.ChooseConfigureRelayServer;
            else
                return GatewayPageType.ChooseGatewayType;
        }

        protected override void DoNextCommandCore()
        {
            var viewModel = EditRelayServerViewModel;
            if (viewModel == null)
                return;

            viewModel.OKCommand.Execute();
        }

        /// <summary>
        /// Next needs a finished initialization, an editor, and an editor that is neither
        /// refreshing nor saving.
        /// </summary>
        protected override bool GetCanDoNextCommandCore()
        {
            if (IsInitializing == true)
                return false;

            var viewModel = EditRelayServerViewModel;
            if (viewModel == null)
                return false;

            if (viewModel.IsRefreshing == true)
                return false;

            if (viewModel.IsSaving == true)
                return false;

            return true;
        }

        /// <summary>
        /// Back is allowed with no editor; once one exists, only an active save blocks it.
        /// </summary>
        protected override bool GetCanDoBackCommandCore()
        {
            if (IsInitializing == true)
                return false;

            var editRelayServerViewModel = EditRelayServerViewModel;
            if (editRelayServerViewModel == null)
                return true;

            return editRelayServerViewModel.IsSaving == false;
        }

        /// <summary>
        /// Restart follows the same rule as Back.
        /// </summary>
        protected override bool GetCanDoRestartCommandCore()
        {
            if (IsInitializing == true)
                return false;

            var editRelayServerViewModel = EditRelayServerViewModel;
            if (editRelayServerViewModel == null)
                return true;

            return editRelayServerViewModel.IsSaving == false;
        }

        protected override Visibility GetNextButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override Visibility GetBackButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override Visibility GetRestartButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        /// <summary>
        /// Cancels closing the form while the editor is saving.
        /// </summary>
        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            var viewModel = EditRelayServerViewModel;
            if (viewModel != null)
            {
                if (viewModel.IsSaving == true)
                    e.Cancel = true;
            }

            base.OnFormClosed(sender, e);
        }

        private void AttachEditViewModel(EditRelayServerViewModel editViewModel)
        {
            if (editViewModel == null)
                throw new System.ArgumentNullException(nameof(editViewModel));

            editViewModel.PropertyChanged += EditViewModel_PropertyChanged;
            editViewModel.RequestClose += EditViewModel_RequestClose;
        }

        /// <summary>
        /// Unsubscribes both handlers and disposes the editor, so a replaced editor must not be
        /// reused.
        /// </summary>
        private void DetachEditViewModel(EditRelayServerViewModel editViewModel)
        {
            if (editViewModel == null)
                throw new System.ArgumentNullException(nameof(editViewModel));

            editViewModel.PropertyChanged -= EditViewModel_PropertyChanged;
            editViewModel.RequestClose -= EditViewModel_RequestClose;

            editViewModel.Dispose();
        }

        protected override string GetDescriptionCore()
        {
            return ResourceHolder.GetString(@"PaymentSetupWizard.EditRelayServer.Description");
        }

        /// <summary>
        /// Clearing through the setter detaches and disposes the editor before the base disposal.
        /// </summary>
        protected override void OnDispose()
        {
            EditRelayServerViewModel = null;

            base.OnDispose();
        }
    }
}
