/*
 * Wraps a software update history record and builds the resource key for its operation label.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
    internal class HistoryViewModel : ViewModelBase<SoftwareUpdateHistory>
    {
        private const string _resourceLabelBase = "SoftwareUpdates.UpdateHistory.Label.";

        public HistoryViewModel(SoftwareUpdateHistory model) : base(model)
        {
        }

        /// <summary>
        /// The key is the fixed prefix plus the Operation's text, for example
        /// "SoftwareUpdates.UpdateHistory.Label.Install" when Operation is Install.
        /// </summary>
        public string OperationResourceName => _resourceLabelBase + Model.Operation;
    }
}
