/*
 * Edits a person's communication preferences as one list. The preference view models are shown
 * through a ListCollectionView grouped by activity description. Change, error, reset, notification
 * and validation-switch calls on this object are passed on to each preference. Validation runs
 * only for the person-management setup type. It then requires a selected Statement preference and
 * a selected Delinquency preference, unless ShowMandatory is set. Every constructor chain builds
 * the grouped view and resets change tracking, and a given person type is applied after that
 * reset.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Data;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class SetupCommunicationPreferenceViewModel : ViewModelBase
    {
        /// <summary>
        /// These values are compared with CommunicationActivityID to find the two activities that
        /// validation requires a selection for.
        /// </summary>
        public enum RequiredActivityID
        {
            Statement = 1,
            Delinquency = 2
        }

        private CommunicationPreferenceViewModelCollection _communicationPreferences;
        private CommunicationPreferenceTypeViewModelCollection _communicationTypes;
        private ListCollectionView _collection;

        /// <summary>
        /// Collection is built from the list passed here. Assigning CommunicationPreferences later
        /// does not rebuild the view.
        /// </summary>
        public SetupCommunicationPreferenceViewModel(CommunicationPreferenceViewModelCollection list)
        {
            CommunicationPreferences = list;
            Collection = new ListCollectionView(CommunicationPreferences);
            // Grouping follows the path Activity.CommunicationActivityDesc on each preference,
            // giving one group per distinct description.
            Collection.GroupDescriptions.Add(new PropertyGroupDescription("Activity.CommunicationActivityDesc"));
            // Resetting here makes the freshly loaded list count as unchanged.
            ResetHasChanges();
        }

        public SetupCommunicationPreferenceViewModel(CommunicationPreferenceViewModelCollection list,
            CommunicationPreferenceSetupPersonType personType) : this(list)
        {
            // PersonType is set first because the IsDataAnnotationValidationEnabled setter reads
            // it.
            PersonType = personType;
            // Any other person type assigns false here, and the setter applies the same type check
            // again.
            IsDataAnnotationValidationEnabled = PersonType ==
                                                CommunicationPreferenceSetupPersonType.PersonManagementPreferences;
        }

        public SetupCommunicationPreferenceViewModel(IEnumerable<CommunicationPreferenceViewModel> list)
            : this(new CommunicationPreferenceViewModelCollection(list))
        {
        }

        #region Read/Write Properties
        public CommunicationPreferenceViewModelCollection CommunicationPreferences
        {
            get { return _communicationPreferences; }
            set
            {
                if (_communicationPreferences != value)
                {
                    _communicationPreferences = value;
                    OnPropertyChanged("CommunicationPreferences");
                }
            }
        }

        public bool IsPersonSMSSubscribed { get; set; }

        #endregion

        #region Read-Only Properties

        public bool ShowMandatory
        {
            get { return _showMandatory; }
            set
            {
                if (_showMandatory != value)
                {
                    _showMandatory = value;
                    OnPropertyChanged("ShowMandatory");
                }
            }
        }

        public override bool HasChanges
        {
            get
            {
                if (base.HasChanges)
                    return true;
                // A single preference with changes marks the whole setup as changed.
                return this.CommunicationPreferences.Any(p => p.HasChanges);
            }
        }

        public override bool HasErrors
        {
            get
            {
                if (base.HasErrors)
                    return true;
                return this.CommunicationPreferences.Any(p => p.HasErrors);
            }
        }
        #endregion

        #region Functions
        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            // The null-conditional call skips the loop when no list has been assigned.
            this.CommunicationPreferences?.ForEach(p => p.ResetHasChanges());
        }

        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
            this.CommunicationPreferences?.ForEach(p => p.NotifyAllPropertiesChanged());
        }

        public void NotifyRequiredActivityChanged()
        {
            // Only preferences whose activity id is 1 (Statement) or 2 (Delinquency) re-raise all
            // their properties.
            this.CommunicationPreferences?.Where(preference =>
                    preference.Activity.CommunicationActivityID == (int) RequiredActivityID.Statement ||
                    preference.Activity.CommunicationActivityID == (int) RequiredActivityID.Delinquency)
                .ForEach(preference => preference.NotifyAllPropertiesChanged());
        }
        #endregion

        #region Validations

        public override bool IsDataAnnotationValidationEnabled
        {
            get { return base.IsDataAnnotationValidationEnabled; }
            set
            {
                // This object's own flag needs both a true value and the person-management type.
                // For example, true with any other type stores false. The preferences still
                // receive the raw value whatever the type.
                base.IsDataAnnotationValidationEnabled = value &&
                                                         PersonType ==
                                                         CommunicationPreferenceSetupPersonType
                                                             .PersonManagementPreferences;
                this.CommunicationPreferences?.ForEach(p => p.IsDataAnnotationValidationEnabled = value);
            }
        }

        public CommunicationPreferenceSetupPersonType PersonType
        {
            get { return _personType; }
            set
            {
                if (_personType != value)
                {
                    _personType = value;
                    OnPropertyChanged("PersonType");
                }
            }
        }

        public override string this[string columnName]
        {
            get { return this.IsValidCommunicationPrefernces(columnName); }
        }

        private string IsValidCommunicationPrefernces(string columnName)
        {
            // With validation off, null is returned and the base result is skipped.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            StringBuilder sb = new StringBuilder();
            bool checkAll = string.IsNullOrEmpty(columnName);
            string inheritedResult = base[columnName];
            // The base result is added only when non-empty, so a clean base adds no blank line.
            if (!string.IsNullOrEmpty(inheritedResult))
                sb.AppendInNewLine(inheritedResult);

            // Both required-activity checks run for the Collection column or for a full check.
            if (checkAll || columnName.Equals("Collection"))
            {
                // This passes when any selected preference has the Statement activity id, or when
                // ShowMandatory is true. For example, with ShowMandatory false and the only
                // Statement preference unselected, the message is added.
                if (!(CommunicationPreferences.Any(
                          p =>
                              p.Activity.CommunicationActivityID == (int) RequiredActivityID.Statement &&
                              p.IsSelected) || ShowMandatory))
                {
                    sb.AppendInNewLine(Globalization.GetMessage(ClientExceptionName.user_interaction_0015));
                }

                // The same rule is applied to Delinquency, with the same message text.
                if (!(CommunicationPreferences.Any(
                          p =>
                              p.Activity.CommunicationActivityID == (int)RequiredActivityID.Delinquency &&
                              p.IsSelected) || ShowMandatory))
                {
                    sb.AppendInNewLine(Globalization.GetMessage(ClientExceptionName.user_interaction_0015));
                }
            }

            // While validation is on, an empty string means valid, and null is returned only when
            // validation is off.
            var result = sb.ToString();
            return result;
        }
        #endregion

        #region Private Variables

        public CommunicationPreferenceTypeViewModelCollection CommunicationTypes
        {
            get { return _communicationTypes; }
            set
            {
                if (_communicationTypes != value)
                {
                    _communicationTypes = value;
                    OnPropertyChanged("CommunicationTypes");
                }
            }
        }

        /// <summary>
        /// The grouped view bound by the screen is replaced only through this setter.
        /// </summary>
        public ListCollectionView Collection
        {
            get { return _collection; }
            set
            {
                if (_collection != value)
                {
                    _collection = value;
                    OnPropertyChanged("Collection");
                }
            }
        }

        private bool _showMandatory;
        private CommunicationPreferenceSetupPersonType _personType;
        #endregion

    }
}
