/*
 * Drives the first page of the route change wizard, where the user chooses between combining and
 * splitting routes with one of two buttons. Each button command stores the chosen mode on the
 * wizard's FormModel and allows moving on. Activation withdraws that permission again, so a mode
 * must be picked each time the page is shown. The help link is read from remote settings and is
 * null when those settings or the entry are missing.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Settings;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages
{
    public class WelcomePageViewModel : WizardPageViewModel<RouteChangeWizard>
    {
        #region Private Members
        private bool _canMoveNext;
        #endregion

        #region Public Properties
        public ICommand CombineButtonCommand { get; private set; }
        public ICommand SplitButtonCommand { get; private set; }

        public string HelpLink { get; private set; }
        #endregion

        #region Constructor
        public WelcomePageViewModel()
        {
            Name = Globalization.GetMessage(ClientMessageName.RouteChangeWizardPageWelcomeHeader);
            Description = Globalization.GetMessage(ClientMessageName.RouteChangeWizardPageWelcomeDescription);

            CombineButtonCommand = new DelegateCommand(() => { SelectWizardMode(RouteChangeWizardMode.Combine); });
            SplitButtonCommand = new DelegateCommand(() => { SelectWizardMode(RouteChangeWizardMode.Split); });

            HelpLink = RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.RouteChangeWizardUri;
        }
        #endregion

        #region Overriden Methods
        protected override bool GetCanCancelCore() { return true; }
        protected override bool GetCanFinishCore() { return false; }
        protected override bool GetCanMoveBackCore() { return false; }
        protected override bool GetCanMoveNextCore() { return _canMoveNext; }
        /// <summary>
        /// The Next and Finish buttons are both hidden on this page.
        /// </summary>
        protected override PageVisibilityOverride GetShowNextButtonOverride() { return PageVisibilityOverride.Hidden; }
        protected override PageVisibilityOverride GetShowFinishButtonOverride() { return PageVisibilityOverride.Hidden; }
        /// <summary>
        /// Resetting here means a mode chosen on an earlier visit does not carry over.
        /// </summary>
        protected override void OnActivated(NORDABEX.UMS.Client.ViewModels.Wizards.MoveDirection Direction) { _canMoveNext = false; }
        protected override void OnDeactivated(NORDABEX.UMS.Client.ViewModels.Wizards.MoveDirection Direction) { }
        protected override bool ValidateMoveBackCore() { return false; }
        /// <summary>
        /// Moving on also requires at least one route in FormModel.RouteVMs.
        /// </summary>
        protected override bool ValidateMoveNextCore() { return _canMoveNext && FormModel.RouteVMs.Any(); }
        #endregion

        #region Private Methods
        private void SelectWizardMode(RouteChangeWizardMode wizardMode)
        {
            // Undefined never permits moving on; both commands pass a defined mode.
            _canMoveNext = wizardMode != RouteChangeWizardMode.Undefined;
            FormModel.WizardMode = wizardMode;
        }
        #endregion
    }
}
