/*
 * Main view model for the client bootstrapper. It creates a single ClientInstallViewModel on first
 * access and exposes InstallUms and ClientBitness, which are stored as bundle string variables
 * named after each property.
 */
using Nordabex.Ums.Deployment.Shared.ViewModels;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Nordabex.Ums.Deployment.Client.ViewModels
{
    public class ClientMainViewModel : MainViewModel
    {
        private ClientInstallViewModel _clientInstallViewModel;

        public ClientMainViewModel()
            : base()
        {
        }

        public ClientMainViewModel(Display? display)
            : base(display)
        {
        }

        public override InstallationViewModel InstallationViewModel
        {
            get
            {
                // Created once and reused, so detection and planning events and the UI all share
                // the same selection state.
                if (_clientInstallViewModel == null)
                {
                    _clientInstallViewModel = new ClientInstallViewModel(this);
                }
                return _clientInstallViewModel;
            }
        }

        public string InstallUms
        {
            get
            {
                return GetStringVariable(nameof(InstallUms));
            }
            set
            {
                // The value is stored as a string, and ClientInstallViewModel writes only
                // bool.TrueString here.
                SetStringVariable(nameof(InstallUms), value);
                OnPropertyChanged(nameof(InstallUms));
            }
        }

        public string ClientBitness
        {
            get
            {
                return GetStringVariable(nameof(ClientBitness));
            }
            set
            {
                // Receives an architecture key such as "UMSx64" from
                // ClientInstallViewModel.SelectedArchitecture.
                SetStringVariable(nameof(ClientBitness), value);
                OnPropertyChanged(nameof(ClientBitness));
            }
        }
    }
}
