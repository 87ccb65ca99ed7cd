/*
 * Wraps a company portal configuration model for editing and exposes its registration option and
 * configuration fields as view models. A new registration choice is written back into the model,
 * and change tracking covers both the model and every field.
 */
using NORDABEX.UMS.Shared.Models.Portal;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Portal
{
    [Serializable()]
    public class CompanyPortalConfigurationViewModel : ViewModelBase<CompanyPortalConfiguration>
    {
        private PortalRegistrationOptionViewModel _selectedRegistration;
        private PortalConfigurationFieldCollection _configurationFields;

        public CompanyPortalConfigurationViewModel(CompanyPortalConfiguration model)
            : base(model)
        {
            _selectedRegistration = new PortalRegistrationOptionViewModel(Model.RegistrationOption);
            _configurationFields = new PortalConfigurationFieldCollection(Model.Configuration.ConfigFields);

            // A CYLAVELConfigID of zero means a configuration not yet saved; every binding is told to
            // read the new values.
            if (Model.Configuration.CYLAVELConfigID == 0)
                NotifyAllPropertiesChanged();
        }

        public PortalRegistrationOptionViewModel SelectedRegistration
        {
            get { return _selectedRegistration; }
            set
            {
                // Options are matched by PortalRegistrationOptionID, not by reference, so picking
                // another instance with the same ID changes nothing.
                if (_selectedRegistration.PortalRegistrationOptionID != value.PortalRegistrationOptionID)
                {
                    _selectedRegistration = value;
                    // Keeps Model in step with the selection before bindings are notified.
                    Model.RegistrationOption = value.Model;
                    OnPropertyChanged(() => SelectedRegistration);
                }
            }
        }

        public PortalConfigurationFieldCollection ConfigurationFields
        {
            get { return _configurationFields; }
            set
            {
                if (_configurationFields != value)
                {
                    _configurationFields = value;
                    OnPropertyChanged(() => ConfigurationFields);
                }
            }
        }

        public override bool HasChanges
        {
            get
            {
                if (base.HasChanges)
                    return true;

                // A single edited field makes the whole configuration count as changed, even when
                // the base reports none.
                return ConfigurationFields.Any(a => a.HasChanges);
            }
        }

        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            // Clears the field flags too; otherwise HasChanges would stay true after a reset.
            ConfigurationFields.Do(a => a.ResetHasChanges());
        }

        public bool CanEdit
        {
            get
            {
                // Permission levels compare as integers, so any level at or above Edit allows
                // editing.
                return FWK.UI.AccessManager.GetPermission(FWK.UI.UMSActivity.CYLAVELConfigAcitivity) >= (int)FWK.UI.AccessPermission.Edit;
            }
        }

    }

}
