/*
 * Wraps a TriggerTypeModel for data binding. Each property reads and writes straight through to
 * the wrapped model and raises a change notification, so edits land on the same model object that
 * Item exposes.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class TriggerTypeViewModel : ViewModelBase
    {
        #region Fields

        private readonly TriggerTypeModel _triggerTypeChanging;
        #endregion

        #region Constructors

        /// <summary>
        /// The model is kept by reference, so edits made through this wrapper change the caller's
        /// object.
        /// </summary>
        public TriggerTypeViewModel(TriggerTypeModel candidate)
        {
            _triggerTypeChanging = candidate;
        }

        #endregion

        #region Public Properties

        public TriggerTypeModel Item
        {
            get { return _triggerTypeChanging; }
        }

        /// <summary>
        /// These setters have no equality check, so every assignment raises a change notification,
        /// even when the value is unchanged.
        /// </summary>
        public int SpecialConditionTriggerID
        {
            get { return _triggerTypeChanging.SpecialConditionTriggerID; }
            set
            {
                _triggerTypeChanging.SpecialConditionTriggerID = value;
                OnPropertyChanged(() => SpecialConditionTriggerID);
            }
        }

        public int SpecialConditionTriggerTypeID
        {
            get { return _triggerTypeChanging.SpecialConditionTriggerTypeID; }
            set
            {
                _triggerTypeChanging.SpecialConditionTriggerTypeID = value;
                OnPropertyChanged(() => SpecialConditionTriggerTypeID);
            }
        }
        public string SpecialConditionTriggerTypeDesc
        {
            get { return _triggerTypeChanging.SpecialConditionTriggerTypeDesc; }
            set
            {
                _triggerTypeChanging.SpecialConditionTriggerTypeDesc = value;
                OnPropertyChanged(() => SpecialConditionTriggerTypeDesc);
            }
        }
        public bool IsChecked
        {
            get { return _triggerTypeChanging.IsChecked; }
            set
            {
                _triggerTypeChanging.IsChecked = value;
                OnPropertyChanged(() => IsChecked);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true only when SpecialConditionTriggerTypeID is above zero; for example, 0 gives
        /// false and 7 gives true.
        /// </summary>
        public bool ShouldBeDeleted()
        {
            return Item.SpecialConditionTriggerTypeID > 0;
        }

        #endregion
    }
}
