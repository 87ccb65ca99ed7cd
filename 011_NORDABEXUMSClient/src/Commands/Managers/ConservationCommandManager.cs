/*
 * Supplies the two water-conservation menu commands, one for setting up allocation types and one
 * for calculating conservation allocations. The class is exported through MEF as an
 * IUmsCommandManager so that menu building can discover it. Each command opens its own form under
 * its own activity. Both commands share a single license check, which passes only when the manager
 * reports water conservation as licensed.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Commands;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Forms.WaterConservation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Commands.Managers {
    [Export(typeof (IUmsCommandManager))]
    public class ConservationCommandManager : CommandManagerBase {
        readonly StandardFormMenuDelegateCommand<SetupAllocationType> _SetupConservationCommand;
        readonly StandardFormMenuDelegateCommand<CalculateConservationAllocations> _CalculateConservationCommand;
                
        public ConservationCommandManager(){
            _SetupConservationCommand = new StandardFormMenuDelegateCommand<SetupAllocationType>(UMSActivity.SetupConservationAllocations);
            _SetupConservationCommand.VerifyLicense += Conservation_VerifyLicense;

            // Only the calculation command passes an explicit ReadWrite permission; the setup
            // command uses the constructor overload that takes just the activity.
            _CalculateConservationCommand = new StandardFormMenuDelegateCommand<CalculateConservationAllocations>(UMSActivity.CalculateConservationAllocations, AccessPermission.ReadWrite);
            _CalculateConservationCommand.VerifyLicense += Conservation_VerifyLicense;

        }

        
        [MenuItemEntryType(MenuItemEntryType.SetupConservation)]
        public ICommand SetupConservationCommand { get { return _SetupConservationCommand; } }

       
        [MenuItemEntryType(MenuItemEntryType.CalculateConservation)]
        public ICommand CalculateConservationCommand { get { return _CalculateConservationCommand; } }

        /// <summary>
        /// Both commands' VerifyLicense events use this handler, so they pass or fail the check
        /// together. It sets e.IsValid from the license flag on the manager carried in the event
        /// args.
        /// </summary>
        void Conservation_VerifyLicense(object sender, VerifyLicenseEventArgs e) {
            e.IsValid = e.Manager.IsWaterConservationLicensed;
        }        
        
    }
}
