/*
 * Holds a collection of IvrTech configuration view models alongside a user list, and rolls the
 * change and error state of every configuration up into one object. Each aggregate member checks
 * the base view model first and then the configurations, so a change or error in any child makes
 * the master report it. Settings pushed downward, such as the validation switch, reset and
 * refresh, are applied to the base and then to each child. The user list takes no part in any of
 * these aggregates.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels;
using Nordabex.Ums.Ams.IvrTech.Shared;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Data;
using System.Linq;

namespace Nordabex.Ums.Ams.IvrTech.Client.ViewModels
{
    public class IvrTechConfigurationMasterViewModel : ViewModelBase
    {
        private IvrTechConfigurationViewModelCollection _configs;
        private NORDABEX.UMS.Client.ViewModels.Collections.DeepObservableCollection<NORDABEX.UMS.Client.ViewModels.Common.UserViewModel> _users;

        public IvrTechConfigurationMasterViewModel(IvrTechConfigurationViewModelCollection configs,
            NORDABEX.UMS.Client.ViewModels.Collections.DeepObservableCollection<NORDABEX.UMS.Client.ViewModels.Common.UserViewModel> users)
        {
            _configs = configs;
            _users = users;
        }

        /// <summary>
        /// Builds from plain models: each configuration is wrapped by the collection's constructor
        /// and each User in a UserViewModel, then the first constructor stores both; neither
        /// argument may be null, since both are enumerated with Select.
        /// </summary>
        public IvrTechConfigurationMasterViewModel(NORDABEX.UMS.Shared.Models.ModelCollection<IvrTechConfiguration> configs,
            NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.User> users) : this(new IvrTechConfigurationViewModelCollection(configs),
            new NORDABEX.UMS.Client.ViewModels.Collections.DeepObservableCollection<NORDABEX.UMS.Client.ViewModels.Common.UserViewModel>(users.Select(p => new NORDABEX.UMS.Client.ViewModels.Common.UserViewModel(p))))
        {
        }

        public IvrTechConfigurationViewModelCollection Configurations
        {
            get
            {
                return _configs;
            }
            set
            {
                // Reference comparison, so assigning the same collection instance raises no
                // notification.
                if (_configs != value)
                {
                    _configs = value;
                    OnPropertyChanged(() => Configurations);
                }
            }
        }

        public NORDABEX.UMS.Client.ViewModels.Collections.DeepObservableCollection<NORDABEX.UMS.Client.ViewModels.Common.UserViewModel> Users
        {
            get
            {
                return _users;
            }
            set
            {
                if (_users != value)
                {
                    _users = value;
                    OnPropertyChanged(() => Users);
                }
            }
        }

        public override bool HasChanges
        {
            get
            {
                if (base.HasChanges) { return true; }
                // Any stops at the first changed child, and Configurations must be non-null here.
                return Configurations.Any(p => p.HasChanges);
            }
        }

        public override bool HasErrors
        {
            get
            {
                if (base.HasErrors) { return true; }
                // Same order as HasChanges: base errors first, then any child that reports errors.
                return Configurations.Any(p => p.HasErrors);
            }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get { return base.IsDataAnnotationValidationEnabled; }
            set
            {
                // The master and all current children end up with the same setting, but
                // configurations added to the collection afterwards are not updated by this
                // setter.
                base.IsDataAnnotationValidationEnabled = value;
                Configurations.Do(p => p.IsDataAnnotationValidationEnabled = value);
            }
        }

        public override void ResetHasChanges()
        {
            // Clearing only the base would leave HasChanges true while any child still had
            // changes, so each child is reset too.
            base.ResetHasChanges();
            Configurations.Do(p => p.ResetHasChanges());
        }

        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
            // Refreshes bindings on the master first and then on every child configuration.
            Configurations.Do(p => p.NotifyAllPropertiesChanged());
        }
    }
}
