/*
 * Backs a wizard page where the user chooses which customer groups to contact, one or more
 * channels (email, robocall, SMS) and a from/to date range. The group setters keep IncludeAll
 * apart from the individual group flags: turning IncludeAll on clears every group through
 * ToggleCustomersToIncludeFlags, and turning any group on clears IncludeAll. The indexer returns
 * no errors until ValidateMoveNextCore sets IsValidated, which re-notifies every property so the
 * view re-reads the errors. Back goes to the limit-options page, whose base limit options are read
 * through PreviousViewModel, and Next goes to the review page.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.FWK.UI;
using ControlExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard
{
    public class CustomerContactWizardOptionsPageViewModel : WizardPageViewModel
    {
        #region Fields:
        /// <summary>
        /// Starts false and is switched on by ValidateMoveNextCore; nothing in this class sets it
        /// back to false, so once the user has pressed Next, errors keep showing as values change.
        /// </summary>
        private bool _isValidated;

        private bool _includeActive;
        private bool _includeInActive;
        private bool _includeCurrent;
        private bool _includeWaiting;
        private bool _includeFinal;
        private bool _includeAll;
        private bool _includeNew;
        private bool _includeBankrupt;
        private bool _includeEBillCustomer;
        /// <summary>
        /// The two duplicate flags do not count toward HasCustomersToInclude and do not interact
        /// with IncludeAll.
        /// </summary>
        private bool _includeDuplicateForOwner;
        private bool _includeDuplicatesForContacts;

        private bool _isEmail;
        private bool _isRoboCall;
        private bool _isSMS;

        /// <summary>
        /// Written only by the channel setters when a channel turns on, so it holds the most
        /// recently enabled channel. For example, with Email on, turning SMS on sets it to SMS;
        /// turning SMS off again leaves it as SMS.
        /// </summary>
        private CommunicationType _communicationType;
        private DateTime _fromDate;
        private DateTime _toDate;
        #endregion Fields:

        #region Properties:

        #region WizardPageViewModel Properties:
        public CustomerContactWizardLimitOptionsPageViewModel PreviousViewModel
        {
            // The as cast yields null when there is no previous page or it is of another type.
            get { return base.PreviousViewModel as CustomerContactWizardLimitOptionsPageViewModel; }
        }

        public BaseLimitOptionsViewModel BaseLimitOptions
        {
            get 
            {
                // Returns null instead of throwing, so bindings can read this before the previous
                // page is linked.
                if (this.PreviousViewModel == null)
                    return null;

                return this.PreviousViewModel.BaseLimitOptionsViewModel;
            }
        }
        #endregion WizardPageViewModel Properties:

        #region Validation:
        /// <summary>
        /// Called with a property name for one field, or with null or empty for the whole page, in
        /// which case all three rules run. Errors from the base indexer come first and each message
        /// is appended with no separator, so two failures give one concatenated string.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                // Don't validate the control until after the user has clicked Next.
                if (!this.IsValidated)
                    return string.Empty;

                // Add each error to the StringBuilder, and return as string
                StringBuilder result = new StringBuilder(base[columnName]);

                if (string.IsNullOrEmpty(columnName) || columnName == nameof(HasCustomersToInclude))
                {
                    if (!this.HasCustomersToInclude)
                        result.Append(Globalization.GetMessage(ClientExceptionName.NoCustomersSelectedForSending));
                }

                // Only a strictly later FromDate fails, so equal dates pass; both start as today,
                // so the page starts valid. For example, FromDate the 5th and ToDate the 3rd
                // reports the error under both FromDate and ToDate.
                if (string.IsNullOrEmpty(columnName) || columnName == nameof(FromDate) || columnName == nameof(ToDate))
                {
                    if (this.FromDate > this.ToDate)
                        result.Append(Globalization.GetMessage(ClientExceptionName.ToDateMustBeGreaterThanFromDate));
                }

                if (string.IsNullOrEmpty(columnName) || columnName == nameof(this.HasCommunicationType))
                {
                    if (!this.HasCommunicationType)
                        result.Append(ResourceHolder.GetMessage(ControlExceptionName.CommunicationTypeMustBeSelected));
                }
                return result.ToString();
            }
        }
        #endregion Validation:

        #region Properties for Validation and Binding:
        public bool IsValidated
        {
            get { return _isValidated; }
            set
            {
                if (_isValidated != value)
                {
                    _isValidated = value;
                    // Raising change for every property makes the view query the indexer again for
                    // each binding, so errors appear the moment validation is switched on.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        public bool IncludeActive
        {
            get { return _includeActive; }
            set
            {
                if (_includeActive != value)
                {
                    _includeActive = value;
                    OnPropertyChanged(() => this.IncludeActive);

                    // Checked after the assignment, so IncludeAll is cleared only when this flag
                    // has just turned on. Clearing IncludeAll does not clear the groups, because
                    // ToggleCustomersToIncludeFlags runs only when IncludeAll turns on.
                    if (_includeAll && _includeActive)
                        this.IncludeAll = false;

                    // Raised so the binding on HasCustomersToInclude, and its validation message,
                    // refresh after any group changes.
                    OnPropertyChanged(() => this.HasCustomersToInclude);
                }
            }
        }
        public bool IncludeInActive
        {
            get { return _includeInActive; }
            set
            {
                if (_includeInActive != value)
                {
                    _includeInActive = value;
                    OnPropertyChanged(() => this.IncludeInActive);

                    if (_includeAll && _includeInActive)
                        this.IncludeAll = false;

                    OnPropertyChanged(() => this.HasCustomersToInclude);
                }
            }
        }
        public bool IncludeWaiting
        {
            get { return _includeWaiting; }
            set
            {
                if (_includeWaiting != value)
                {
                    _includeWaiting = value;
                    OnPropertyChanged(() => this.IncludeWaiting);

                    if (_includeAll && _includeWaiting)
                        this.IncludeAll = false;

                    OnPropertyChanged(() => this.HasCustomersToInclude);
                }
            }
        }
        public bool IncludeCurrent
        {
            get { return _includeCurrent; }
            set
            {
                if (_includeCurrent != value)
                {
                    _includeCurrent = value;
                    OnPropertyChanged(() => this.IncludeCurrent);

                    if (_includeAll && _includeCurrent)
                        this.IncludeAll = false;

                    OnPropertyChanged(() => this.HasCustomersToInclude);
                }
            }
        }
        public bool IncludeFinal
        {
            get { return _includeFinal; }
            set
            {
                if (_includeFinal != value)
                {
                    _includeFinal = value;
                    OnPropertyChanged(() => this.IncludeFinal);

                    if (_includeAll && _includeFinal)
                        this.IncludeAll = false;

                    OnPropertyChanged(() => this.HasCustomersToInclude);
                }
            }
        }
        /// <summary>
        /// Turning this on clears all eight group flags; turning it off restores none of them,
        /// which leaves HasCustomersToInclude false until a group is chosen.
        /// </summary>
        public bool IncludeAll
        {
            get { return _includeAll; }
            set
            {
                if (_includeAll != value)
                {
                    // Assigned before the flags are cleared. Each group setter, when given false,
                    // sees its own flag off and so never calls back into IncludeAll.
                    _includeAll = value;

                    if (_includeAll)
                        ToggleCustomersToIncludeFlags(false);

                    OnPropertyChanged(() => this.IncludeAll);
                    OnPropertyChanged(() => this.HasCustomersToInclude);
                }
            }
        }
        public bool IncludeNew
        {
            get { return _includeNew; }
            set
            {
                if (_includeNew != value)
                {
                    _includeNew = value;
                    OnPropertyChanged(() => this.IncludeNew);
                    // Both date properties are re-notified so their bindings, and the date-order
                    // check on them, are read again when this flag changes.
                    OnPropertyChanged(() => this.FromDate);
                    OnPropertyChanged(() => this.ToDate);


                    if (_includeAll && _includeNew)
                        this.IncludeAll = false;

                    OnPropertyChanged(() => this.HasCustomersToInclude);
                }
            }
        }

        public bool IncludeBankrupt
        {
            get { return _includeBankrupt; }
            set
            {
                if (_includeBankrupt != value)
                {
                    _includeBankrupt = value;
                    OnPropertyChanged(() => this.IncludeBankrupt);

                    if (_includeAll && _includeBankrupt)
                        this.IncludeAll = false;

                    OnPropertyChanged(() => this.HasCustomersToInclude);
                }
            }
        }
        public bool IncludeEBillCustomer
        {
            get { return _includeEBillCustomer; }
            set
            {
                if (_includeEBillCustomer != value)
                {
                    _includeEBillCustomer = value;
                    OnPropertyChanged(() => this.IncludeEBillCustomer);

                    if (_includeAll && _includeEBillCustomer)
                        this.IncludeAll = false;

                    OnPropertyChanged(() => this.HasCustomersToInclude);
                }
            }
        }
        /// <summary>
        /// Only raises its own change; it has no effect on IncludeAll or on validation.
        /// </summary>
        public bool IncludeDuplicateForOwner
        {
            get { return _includeDuplicateForOwner; }
            set
            {
                if (_includeDuplicateForOwner != value)
                {
                    _includeDuplicateForOwner = value;
                    OnPropertyChanged(() => this.IncludeDuplicateForOwner);
                }
            }
        }
        public bool IncludeDuplicatesForContacts
        {
            get { return _includeDuplicatesForContacts; }
            set
            {
                if (_includeDuplicatesForContacts != value)
                {
                    _includeDuplicatesForContacts = value;
                    OnPropertyChanged(() => this.IncludeDuplicatesForContacts);
                }
            }
        }

        public CommunicationType CommunicationType
        {
            get { return _communicationType; }
            set
            {
                if (_communicationType != value)
                {
                    _communicationType = value;
                    OnPropertyChanged(() => this.CommunicationType);
                }
            }
        }

        public bool IsEmail
        {
            get { return _isEmail; }
            set
            {
                if (_isEmail != value)
                {
                    _isEmail = value;

                    // Only turning a channel on updates CommunicationType; turning it off leaves
                    // the type and the other channel flags as they are, so several channels can be
                    // on at once.
                    if (_isEmail)
                        this.CommunicationType = CommunicationType.Email;

                    OnPropertyChanged(() => this.IsEmail);
                    OnPropertyChanged(() => this.HasCommunicationType);
                }
            }
        }
        public bool IsRoboCall
        {
            get { return _isRoboCall; }
            set
            {
                if (_isRoboCall != value)
                {
                    _isRoboCall = value;

                    if (_isRoboCall)
                        this.CommunicationType = CommunicationType.Robocall;

                    OnPropertyChanged(() => this.IsRoboCall);
                    OnPropertyChanged(() => this.HasCommunicationType);
                }
            }
        }
        public bool IsSMS
        {
            get { return _isSMS; }
            set
            {
                if (_isSMS != value)
                {
                    _isSMS = value;

                    if (_isSMS)
                        this.CommunicationType = CommunicationType.SMS;

                    OnPropertyChanged(() => this.IsSMS);
                    OnPropertyChanged(() => this.HasCommunicationType);
                }
            }
        }

        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                if (_fromDate != value)
                {
                    _fromDate = value;
                    // The other date is notified as well, because the date-order error belongs to
                    // both fields and must clear or appear on each when either one moves.
                    OnPropertyChanged(() => this.FromDate);
                    OnPropertyChanged(() => this.ToDate);
                }
            }
        }
        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                if (_toDate != value)
                {
                    _toDate = value;
                    OnPropertyChanged(() => this.ToDate);
                    OnPropertyChanged(() => this.FromDate);
                }
            }
        }
        #endregion Properties for Validation and Binding:

        #region Helper Properties:
        /// <summary>
        /// Includes IncludeAll, so selecting only IncludeAll satisfies the rule even though every
        /// individual group is false. The duplicate flags are not counted.
        /// </summary>
        public bool HasCustomersToInclude
        {
            get
            {
                return this.IncludeActive
                    || this.IncludeInActive
                    || this.IncludeWaiting
                    || this.IncludeCurrent
                    || this.IncludeFinal
                    || this.IncludeAll
                    || this.IncludeNew
                    || this.IncludeBankrupt
                    || this.IncludeEBillCustomer;
            }
        }
        /// <summary>
        /// True when at least one channel flag is on, whatever CommunicationType currently holds.
        /// </summary>
        public bool HasCommunicationType
        {
            get { return this.IsEmail || this.IsRoboCall || this.IsSMS; }
        }

        /// <summary>
        /// Read from the licensing singleton on every get; no change notification is raised for it
        /// here, so a binding sees the value from the time it last read it.
        /// </summary>
        public bool IsIvrLicensed
        {
            get { return LicensingManager.Instance.IsAMSInterfaceLicensed; }
        }
        public bool IsSmsLicensed
        {
            get { return LicensingManager.Instance.IsMobileMessagingServiceLicensed; }
        }

        /// <summary>
        /// True when any of the waiting, current or final groups is selected.
        /// </summary>
        public bool HasUtilityStatus
        {
            get { return this.IncludeWaiting || this.IncludeCurrent || this.IncludeFinal; }
        }
        #endregion Helper Properties:

        #endregion Properties:

        #region Constructors:
        /// <summary>
        /// The backing fields are set directly rather than through the setters, so construction
        /// raises no notifications and runs none of the IncludeAll logic. With Current and Email
        /// preselected and both dates today, all three validation rules pass on first display.
        /// </summary>
        public CustomerContactWizardOptionsPageViewModel()
        {
            this.Name = ResourceHolder.GetString("CustomerContactWizard_Title");
            this.Description = ResourceHolder.GetString("CustomerContactWizard_OptionsPage_Description");

            _isValidated = false;

            _includeActive = false;
            _includeInActive = false;
            _includeWaiting = false;
            _includeCurrent = true;
            _includeFinal = false;
            _includeAll = false;
            _includeNew = false;
            _includeBankrupt = false;
            _includeEBillCustomer = false;
            _includeDuplicateForOwner = false;
            _includeDuplicatesForContacts = false;

            _isEmail = true;
            _isRoboCall = false;
            _isSMS = false;

            _communicationType = CommunicationType.Email;
            _fromDate = DateTime.Today;
            _toDate = DateTime.Today;
        }
        #endregion Constructors:

        #region Methods:
        /// <summary>
        /// Touches the eight group flags but not IncludeAll or the two duplicate flags. Each
        /// assignment goes through the property setter, so each one raises its own change
        /// notifications.
        /// </summary>
        private void ToggleCustomersToIncludeFlags(bool value)
        {
            this.IncludeActive = value;
            this.IncludeInActive = value;
            this.IncludeWaiting = value;
            this.IncludeFinal = value;
            this.IncludeCurrent = value;
            this.IncludeNew = value;
            this.IncludeBankrupt = value;
            this.IncludeEBillCustomer = value;
        }
        #endregion Methods:

        #region WizardPageViewModel Methods:
        /// <summary>
        /// Next is always enabled; the real gate is ValidateMoveNextCore, which can still refuse
        /// the move.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return true;
        }
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }
        /// <summary>
        /// Finish stays disabled on this page because the review page comes after it.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return false;
        }
        protected override bool GetCanCancelCore()
        {
            return true;
        }


        /// <summary>
        /// Every direction is a no-op; the page keeps its selections when it is re-entered from
        /// either side.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.None:
                    break;
                case MoveDirection.MoveNext:
                    break;
                case MoveDirection.MoveBack:
                    break;
            }
        }
        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.None:
                    break;
                case MoveDirection.MoveNext:
                    break;
                case MoveDirection.MoveBack:
                    break;
            }
        }

        /// <summary>
        /// IsValidated must be switched on before IsValid is read, because until then the indexer
        /// returns an empty string for every column and no error could be reported.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            // Start validation
            this.IsValidated = true;

            // Check if the page is valid
            if (!this.IsValid)
                return false;

            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Returns a type rather than an instance; the review page model follows this page.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            return typeof(CustomerContactWizardReviewPageViewModel);
        }
        /// <summary>
        /// Back leads to the limit-options page, the same type that PreviousViewModel casts to.
        /// </summary>
        protected override Type GetBackPageModelCore()
        {
            return typeof(CustomerContactWizardLimitOptionsPageViewModel);
        }
        #endregion WizardPageViewModel Methods:
    }
}
