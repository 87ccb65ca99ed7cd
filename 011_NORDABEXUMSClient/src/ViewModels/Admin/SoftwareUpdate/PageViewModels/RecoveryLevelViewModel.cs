/*
 * Wraps a DatabaseRecoveryLevel so that its label resource key is a fixed label prefix joined to
 * the model's DeploymentDescriptor, for example that prefix followed by FullBackup_WithRestore.
 */
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Models;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
    class RecoveryLevelViewModel : ViewModelBase<DatabaseRecoveryLevel>
    {
        const string _resourceLabelBase = "SoftwareUpdates.AutomaticUpdates.Label.RecoveryLevel.";
        public RecoveryLevelViewModel(DatabaseRecoveryLevel model) : base(model)
        {

        }

        public string ResourceName { get { return _resourceLabelBase + this.Model.DeploymentDescriptor; } }
    }
}
