/*
 * Shows the application setup form as a wizard with two pages, one for commands and one for
 * reports. Each page is backed by its own child view model that receives this form as its owner.
 * The constructor creates both children and registers them under their page types.
 * InitializeGroups then makes one remote call to IAdministration for prepopulation data and hands
 * the same result to both children, so both pages start from one snapshot. The page list is every
 * enum value except Unknown, and the wizard opens on Commands.
 */
using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    public class ApplicationSetupViewModel : FrameWizardFormViewModelBase<ApplicationSetupPageType>
    {
        private ApplicationSetupCommandsViewModel _ApplicationSetupCommandsViewModel;
        private ApplicationSetupReportsViewModel _ApplicationSetupReportsViewModel;

        public ApplicationSetupCommandsViewModel ApplicationSetupCommandsViewModel { get { return _ApplicationSetupCommandsViewModel; } }
        public ApplicationSetupReportsViewModel ApplicationSetupReportsViewModel { get { return _ApplicationSetupReportsViewModel; } }
        

        public ApplicationSetupViewModel()
        {
            _ApplicationSetupCommandsViewModel = new ApplicationSetupCommandsViewModel(this);
            _ApplicationSetupReportsViewModel = new ApplicationSetupReportsViewModel(this);
            

            RegisterGroup(ApplicationSetupPageType.Commands, _ApplicationSetupCommandsViewModel);
            RegisterGroup(ApplicationSetupPageType.Reports, _ApplicationSetupReportsViewModel);
        }

        

        protected override void InitializeGroups()
        {
            // One fetch feeds both pages. Both children are created in the constructor, so they
            // exist when this runs.
            var prepop = RemoteObjects.Invoke<IAdministration, ApplicationSetupPrepopulate>(r => r.ApplicationSetupPrepopulate());

            ApplicationSetupCommandsViewModel.Initialize(prepop);
            ApplicationSetupReportsViewModel.Initialize(prepop);
        }

        protected override ApplicationSetupPageType GetDefaultGroupType()
        {
            return ApplicationSetupPageType.Commands;
        }

        protected override IEnumerable<ApplicationSetupPageType> GetGroupTypes()
        {
            // Enum.GetValues returns the values sorted by their underlying numbers, so the pages
            // follow that order with Unknown removed.
            return Enum.GetValues(typeof(ApplicationSetupPageType))
                .Cast<ApplicationSetupPageType>()
                .Where(o => o != ApplicationSetupPageType.Unknown)
                .ToArray();
        }

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("ApplicationSetup");
        }
    }
}
