/*
 * Wraps an InstallationHistory model through the generic view model base and adds two bindable
 * links: the installation before a change and the installation after it. Each link raises changing
 * and changed notifications only when a different object is assigned.
 */
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InstallationHistoryViewModel : ViewModelBase<InstallationHistory>
    {
        /// <summary>
        /// The model goes only to the base constructor. Both installation links start as null until
        /// they are assigned.
        /// </summary>
        public InstallationHistoryViewModel(InstallationHistory model) : base(model)
        {
        }

        private InstallationViewModel originalInstallation;
        public InstallationViewModel OriginalInstallation
        {
            get => originalInstallation;
            set
            {
                if (originalInstallation != value)
                {
                    this.OnPropertyChanging(() => OriginalInstallation);
                    originalInstallation = value;
                    this.OnPropertyChanged(() => OriginalInstallation);
                }
            }
        }
        private InstallationViewModel newInstallation;
        public InstallationViewModel NewInstallation
        {
            get => newInstallation;
            set
            {
                if (newInstallation != value)
                {
                    this.OnPropertyChanging(() => NewInstallation);
                    newInstallation = value;
                    this.OnPropertyChanged(() => NewInstallation);
                }
            }
        }
    }
}
