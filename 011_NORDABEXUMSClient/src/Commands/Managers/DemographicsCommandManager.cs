/*
 * Supplies the two demographic setup menu commands and is exported through MEF as an
 * IUmsCommandManager. Each property hands its menu entry a command that opens the matching setup
 * form under an activity.
 */
using System.ComponentModel.Composition;
using System.Windows.Input;
using NORDABEX.UMS.Client.Commands;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.RUBS;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;


namespace NORDABEX.UMS.Client.Commands.Managers {
    [Export(typeof(IUmsCommandManager))]
    public class DemographicsCommandManager : CommandManagerBase {
        readonly StandardFormMenuDelegateCommand<SetupDemographic> _SetupDemographicCommand;
        readonly StandardFormMenuDelegateCommand<SetupDemographicItem> _SetupDemographicItemCommand;

        public DemographicsCommandManager() {
            // Both commands use the same RUBSDemographicList activity, so one activity governs
            // access to both the demographic form and the demographic item form.
            _SetupDemographicCommand = new StandardFormMenuDelegateCommand<SetupDemographic>(UMSActivity.RUBSDemographicList);
            _SetupDemographicItemCommand = new StandardFormMenuDelegateCommand<SetupDemographicItem>(UMSActivity.RUBSDemographicList);
        }

        [MenuItemEntryType(MenuItemEntryType.SetupDemographic)]
        public ICommand SetupDemographicCommand { get { return _SetupDemographicCommand; } }

        [MenuItemEntryType(MenuItemEntryType.SetupDemographicItem)]
        public ICommand SetupDemographicItemCommand { get { return _SetupDemographicItemCommand; } }
    }
}
