/*
 * Builds and validates the communication-preference choices for a customer in an account wizard,
 * enabling or disabling each communication type depending on whether the customer has an email
 * address, a phone number and the needed licences. ReInitialize is the entry point: for the same
 * person with a loaded view model it only re-applies enablement, and otherwise it runs Initialize.
 * Initialize loads stored preferences through the base class for a positive PersonID, or builds
 * defaults from cached report and company data. The contact flags must be set before Initialize or
 * UpdateCommunicationPreferences runs, because GetCanEnableForCommunicationType reads them.
 * PersistCore saves nothing.
 */
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Notifications;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UmsModel = NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controllers.Wizards.AccountWizard
{
    using Common = NORDABEX.UMS.Client.Common;

    public class CommunicationPreferencesAccountWizardController : CommunicationPreferenceController
    {
        /// <summary>
        /// Set by ReInitialize; they drive enablement in GetCanEnableForCommunicationType and the
        /// missing-contact checks in IsValid.
        /// </summary>
        private bool _hasEmail;
        private bool _hasPhone;
        private bool _modelHasErrors;
        /// <summary>
        /// Once true, IsExistingCustomerPreferencesChanged reports no change; a full
        /// reinitialization for a different person resets it.
        /// </summary>
        private bool _hasConsentedChange;
        /// <summary>
        /// Filled by InitializeCaches and reused by later Initialize calls that have no PersonID;
        /// this one holds only the company entries that are selected or mandatory, as a deferred
        /// filter.
        /// </summary>
        private IEnumerable<UmsModel.Common.CommunicationPreference> _companyPreferences;
        private IEnumerable<UmsModel.Common.CommunicationPreference> _allPreferences;
        private IEnumerable<UmsModel.Common.CommunicationPreferenceType> _allTypes;
        /// <summary>
        /// Snapshot of the preferences as loaded for an existing person, compared with the live
        /// view model to detect edits.
        /// </summary>
        private List<UmsModel.Common.CommunicationPreference> _existingCustomerPreferences;

        public bool HideProcessButtons
            => true;

        public bool ModelHasErrors
        {
            get
            { return _modelHasErrors; }
            // An unchanged true value still notifies the view model, so required-activity state is
            // refreshed on every recheck; only a real change raises PropertyChanged.
            private set
            {
                if (_modelHasErrors == value)
                {
                    if (_modelHasErrors)
                        ViewModel?.NotifyRequiredActivityChanged();
                    return;
                }

                _modelHasErrors = value;
                OnPropertyChanged(nameof(ModelHasErrors));
                ViewModel?.NotifyRequiredActivityChanged();
            }
        }

        /// <summary>
        /// A personID of 0 sends Initialize down the default-preferences path; the person type is
        /// always Customer.
        /// </summary>
        public CommunicationPreferencesAccountWizardController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int personID = 0)
            : base(uView, uMsgSvc, uErrSvc, personID, (int)CommunicationPreferenceSetupPersonType.Customer)
        {
            _existingCustomerPreferences = new List<UmsModel.Common.CommunicationPreference>();
        }


        /// <summary>
        /// Message and error dialogs raised later, such as the load failure in Initialize, go
        /// through services bound to this owner form.
        /// </summary>
        public void SetFormForServices(System.Windows.Forms.Form owner)
        {
            ErrorService = new UmsErrorService(owner);
            MessageService = new UmsMessageService(owner);
        }

        /// <summary>
        /// For example, if person 5 is loaded and this is called again for 5 with hasEmail false,
        /// nothing is reloaded, but email preferences become disabled and deselected. For a
        /// different person, consent is cleared and everything reloads.
        /// </summary>
        public bool ReInitialize(int personId, bool hasEmail, bool hasPhone)
        {
            bool isSuccessful = false;
            if (PersonID == personId && ViewModel != null)
            {
                if (_hasEmail != hasEmail || _hasPhone != hasPhone)
                {
                    _hasEmail = hasEmail;
                    _hasPhone = hasPhone;

                    UpdateCommunicationPreferences();
                }

                isSuccessful = true;
            }
            else
            {
                PersonID = personId;
                _hasEmail = hasEmail;
                _hasPhone = hasPhone;
                _hasConsentedChange = false;

                isSuccessful = Initialize();
            }

            if (isSuccessful)
                ModelHasErrors = !string.IsNullOrWhiteSpace(ViewModel[nameof(ViewModel.Collection)]);

            return isSuccessful;
        }

        /// <summary>
        /// Returns false with empty errors when nothing is loaded. When the customer has both
        /// contacts, only the collection errors matter.
        /// </summary>
        public bool IsValid(out string errors)
        {
            if (ViewModel == null)
            {
                errors = string.Empty;
                return false;
            }

            errors = ViewModel[nameof(ViewModel.Collection)];
            if (_hasEmail && _hasPhone)
                return string.IsNullOrWhiteSpace(errors);

            StringBuilder errorBuilder = new StringBuilder();

            // Mandatory preferences count even though they are disabled, so a company-mandated
            // email preference for a customer without email still produces the missing-email
            // message.
            bool hasCommunicationStandardTypeSelected = ViewModel.CommunicationPreferences.Any(preference =>
                (preference.IsSelected || preference.IsMandatory) && preference.Type.CommunicationTypeID == (int)CommunicationType.Email);

            bool hasCommunicationTextAndVoiceTypesSelected = ViewModel.CommunicationPreferences.Any(preference =>
                (preference.IsSelected || preference.IsMandatory) && (preference.Type.CommunicationTypeID == (int)CommunicationType.SMS || preference.Type.CommunicationTypeID == (int)CommunicationType.PhoneCall));

            if (!_hasEmail && hasCommunicationStandardTypeSelected)
            {
                errorBuilder.AppendLine(Globalization.GetMessage(ClientExceptionName.NotificationCustomerIsMissingEmail));
            }

            if (!_hasPhone && hasCommunicationTextAndVoiceTypesSelected)
            {
                errorBuilder.AppendLine(Globalization.GetMessage(ClientExceptionName.NotificationCustomerIsMissingPhone));
            }

            if (!string.IsNullOrWhiteSpace(errors))
            {
                errorBuilder.AppendLine(errors);
            }

            errors = errorBuilder.ToString();
            return string.IsNullOrWhiteSpace(errors);
        }

        /// <summary>
        /// Returns false for a person who is not saved yet, after consent was given, or when there
        /// is nothing to compare.
        /// </summary>
        public bool IsExistingCustomerPreferencesChanged()
        {
            if (PersonID <= 0 || _hasConsentedChange || ViewModel?.CommunicationPreferences?.Any() != true || !_existingCustomerPreferences.Any())
                return false;

            return ViewModel.CommunicationPreferences
                .Any(preference =>
                {
                    // Matches on activity and type; a live preference with no snapshot entry gives
                    // null, which never equals a bool, so it counts as changed.
                    bool? isPreferenceSelected = _existingCustomerPreferences.FirstOrDefault(existingPreference =>
                    existingPreference.Activity.CommunicationActivityID == preference.Activity.CommunicationActivityID &&
                    existingPreference.Type.CommunicationTypeID == preference.Type.CommunicationTypeID)?.IsSelected;

                    return isPreferenceSelected != preference.IsSelected;
                });
        }

        public void SetConsentForPreferencesChange(bool consent)
        {
            // Consent is ignored for a person with no PersonID, for whom change detection always
            // returns false.
            if (PersonID <= 0)
                return;

            _hasConsentedChange = consent;
        }

        public void DetachViewModelEventHandlers()
        {
            if (ViewModel?.CommunicationPreferences == null)
                return;

            ViewModel.CommunicationPreferences.ItemChanged -= CommunicationPreferencesItemChanged;
        }

        public void AttachViewModelEventHandlers()
        {
            if (ViewModel?.CommunicationPreferences == null)
                return;

            // Removing first keeps repeated calls from subscribing the handler twice.
            ViewModel.CommunicationPreferences.ItemChanged -= CommunicationPreferencesItemChanged;
            ViewModel.CommunicationPreferences.ItemChanged += CommunicationPreferencesItemChanged;
        }

        public override bool Initialize()
        {
            // Unsubscribes from the old collection before the view model is dropped; callers
            // attach again through AttachViewModelEventHandlers.
            DetachViewModelEventHandlers();
            ViewModel = null;
            bool isSuccessful = false;

            try
            {
                if (PersonID > 0)
                {
                    _existingCustomerPreferences.Clear();
                    isSuccessful = base.Initialize();
                    if (isSuccessful)
                    {
                        // The snapshot is taken before UpdateCommunicationPreferences changes
                        // enabled and selected flags, so it reflects the stored state.
                        _existingCustomerPreferences.AddRange(ViewModel.CommunicationPreferences
                            .Select(preference => preference.ToModel()));
                    }
                }
                else
                {
                    if (!InitializeCaches())
                    {
                        // Returns before the post-load steps, leaving ViewModel null.
                        return false;
                    }

                    var defaultPreferences = _allPreferences.Select(p => CommunicationPreferenceViewModel.FromModel(p));
                    
                    ViewModel = new SetupCommunicationPreferenceViewModel(new CommunicationPreferenceViewModelCollection(defaultPreferences), CommunicationPreferenceSetupPersonType.Customer)
                    {
                        CommunicationTypes = new CommunicationPreferenceTypeViewModelCollection(_allTypes.Select(p => NORDABEX.UMS.Client.ViewModels.StatefulViewModelBase<UmsModel.Common.CommunicationPreferenceType, CommunicationPreferenceTypeViewModel>.FromModel(p, true)))
                    };

                    isSuccessful = true;
                }
            }
            catch (Exception ex)
            {
                // Any load failure leaves no view model, publishes the exception and shows a
                // localized error.
                ViewModel = null;
                isSuccessful = false;
                Publisher.Publish(ex);
                MessageService.ShowError(Globalization.GetMessage(ClientExceptionName.CouldNotLoadCommunicationPreferences));
            }

            if (isSuccessful)
            {
                // Enablement is applied first; ResetHasChanges then runs last, so the loaded state
                // and these automatic adjustments are not reported as user changes.
                UpdateCommunicationPreferences();

                ValidationEnabled = true;
                View.DataContext = this;
                ResetHasChanges();
            }

            return isSuccessful;
        }

        #region Event Handlers
        /// <summary>
        /// Only changes to Informational or Notifications preferences trigger a recheck.
        /// </summary>
        private void CommunicationPreferencesItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            var changedPreference = e.ChangedItem as CommunicationPreferenceViewModel;
            if (changedPreference?.Activity?.CommunicationActivityID == (int)CommunicationActivity.Informational
                || changedPreference?.Activity?.CommunicationActivityID == (int)CommunicationActivity.Notifications)
            {
                // The handler is detached while ModelHasErrors updates, so item changes raised
                // during the recheck do not re-enter it.
                ViewModel.CommunicationPreferences.ItemChanged -= CommunicationPreferencesItemChanged;
                ModelHasErrors = !string.IsNullOrWhiteSpace(ViewModel[nameof(ViewModel.Collection)]);
                ViewModel.CommunicationPreferences.ItemChanged += CommunicationPreferencesItemChanged;
            }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Reports success without saving anything.
        /// </summary>
        protected override bool PersistCore()
        {
            return true;
        }

        #endregion

        #region Private helper methods

        private void UpdateCommunicationPreferences()
        {
            if (ViewModel?.CommunicationPreferences?.Any() == true)
            {
                // Runs once for each value of CommunicationType; types not handled in
                // GetCanEnableForCommunicationType stay enabled.
                foreach (CommunicationType communicationType in Enum.GetValues(typeof(CommunicationType)))
                {
                    SetEnabledForCommunicationType(communicationType, GetCanEnableForCommunicationType(communicationType));
                }
            }
        }

        /// <summary>
        /// SMS needs a saved person, an SMS licence, an SMS subscription on the view model and a
        /// phone; a phone call needs an IVR licence and a phone; email needs only an email address.
        /// </summary>
        private bool GetCanEnableForCommunicationType(CommunicationType communicationType)
        {
            switch (communicationType)
            {
                case CommunicationType.Email:
                    return _hasEmail;
                case CommunicationType.PhoneCall:
                    return IsIvrLicensed && _hasPhone;
                case CommunicationType.SMS:
                    return PersonID > 0 && IsSmsLicensed && ViewModel?.IsPersonSMSSubscribed == true && _hasPhone;
                default:
                    return true;
            }
        }

        private void SetEnabledForCommunicationType(CommunicationType communicationType, bool isEnabled)
        {
            // Nothing is touched unless at least one preference of this type has a different
            // IsEnabled value.
            if (ViewModel?.CommunicationPreferences?.Any(p => p.Type.CommunicationTypeID == (int)communicationType && p.IsEnabled != isEnabled) == true)
            {
                var preferences = ViewModel.CommunicationPreferences
                    .Where(p => p.Type.CommunicationTypeID == (int)communicationType);

                foreach (var preference in preferences)
                {
                    // Mandatory preferences stay disabled but selected. For example, with
                    // isEnabled false, a selected optional preference becomes disabled and
                    // unselected; when enabled again, it stays unselected.
                    preference.IsEnabled = !preference.IsMandatory & isEnabled;
                    preference.IsSelected = preference.IsMandatory || preference.IsEnabled && preference.IsSelected;
                }
            }
        }

        /// <summary>
        /// Returns at once when all three caches are present; otherwise it fetches again.
        /// </summary>
        private bool InitializeCaches()
        {
            if (_allPreferences?.Any() == true && _allTypes?.Any() == true && _companyPreferences != null)
                return true;

            // Prepopulated report data for the current company and user; empty results keep
            // earlier cached values.
            NORDABEX.UMS.Shared.Models.Reports.CommunicationPreferencesReportPrepopulate reportPrepopulationData = RemoteObjects
                .Invoke<NORDABEX.UMS.Interfaces.IReport, NORDABEX.UMS.Shared.Models.Reports.CommunicationPreferencesReportPrepopulate>(r => r.GetCommunicationPreferencesReportPrepopulate(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID, NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo));

            if (reportPrepopulationData?.CommunicationPreferences?.Any() == true)
                _allPreferences = reportPrepopulationData.CommunicationPreferences;

            if (reportPrepopulationData?.CommunicationPreferenceTypes?.Any() == true)
                _allTypes = reportPrepopulationData.CommunicationPreferenceTypes;

            // Company-level preferences are reduced to those the company selected or made
            // mandatory.
            _companyPreferences = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, UmsModel.ModelCollection<UmsModel.Common.CommunicationPreference>>(objCommonUtils =>
                  objCommonUtils.GetCommunicationPreferences(Common.NORDABEXInit.CompanyID, (int)CommunicationPreferenceSetupPersonType.Company))?.Where(preference =>
                  preference.IsSelected || preference.IsMandatory);

            if (_allPreferences?.Any() == true)
            {
                if (_companyPreferences?.Any() == true)
                {
                    foreach (var companyPreference in _companyPreferences)
                    {
                        // Matches on activity and type. Changes are made to the cached objects
                        // themselves, so they carry into later Initialize calls.
                        var matchedPreference = _allPreferences.FirstOrDefault(p =>
                               companyPreference.Activity.CommunicationActivityID == p.Activity.CommunicationActivityID && companyPreference.Type.CommunicationTypeID == p.Type.CommunicationTypeID);

                        if (matchedPreference != null)
                        {
                            // A company-mandatory preference becomes mandatory, disabled and
                            // selected; otherwise it stays enabled and is selected if the company
                            // selected it.
                            matchedPreference.IsMandatory = companyPreference.IsMandatory;
                            matchedPreference.IsEnabled = !companyPreference.IsMandatory;
                            matchedPreference.IsSelected = companyPreference.IsMandatory || companyPreference.IsSelected;
                        }
                    }
                }

                // Mail preferences for Informational and Notifications are always preselected,
                // after the company overrides.
                foreach (var preference in _allPreferences.Where(p => p.Type.CommunicationTypeID == (int)CommunicationType.Mail &&
                    (p.Activity.CommunicationActivityID == (int)CommunicationActivity.Informational || p.Activity.CommunicationActivityID == (int)CommunicationActivity.Notifications)))
                {
                    preference.IsSelected = true;
                }
            }

            // Succeeds only when preferences and types are non-empty and company preferences were
            // obtained, even if that set is empty.
            return _allPreferences?.Any() == true && _allTypes?.Any() == true && _companyPreferences != null;
        }
        #endregion

    }
}
