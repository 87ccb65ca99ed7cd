/*
 * Holds one accounting scenario: its ID, its scenario text, and two flags marking it as charge
 * related or deposit related. Setters notify only when the value changes, and validation messages
 * stay hidden until IsValidating is set. Two instances are equal when their GLScenarioID values
 * match, and that ID is also what GLCodeScenarioViewModel compares.
 */
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    public class GLScenarioViewModel : ViewModelBase, IEquatable<GLScenarioViewModel>
    {
        bool _IsChargeRelated;
        bool _IsDepositRelated;
        int _GLScenarioID;
        string _Scenario;
        /// <summary>
        /// Starts false, so the indexer returns no errors for a new instance.
        /// </summary>
        bool _IsValidating = false;

        public int GLScenarioID
        {
            get => _GLScenarioID;
            set
            {
                if (_GLScenarioID == value)
                    return;
                _GLScenarioID = value;
                OnPropertyChanged(() => GLScenarioID);
            }
        }
        public bool IsChargeRelated
        {
            get => _IsChargeRelated;
            set
            {
                if (_IsChargeRelated == value)
                    return;
                _IsChargeRelated = value;
                OnPropertyChanged(() => IsChargeRelated);
            }
        }
        public bool IsDepositRelated
        {
            get => _IsDepositRelated;
            set
            {
                if (_IsDepositRelated == value)
                    return;
                _IsDepositRelated = value;
                OnPropertyChanged(() => IsDepositRelated);
            }
        }
        public string Scenario
        {
            get => _Scenario;
            set
            {
                if (_Scenario == value)
                    return;
                _Scenario = value;
                OnPropertyChanged(() => Scenario);
            }
        }

        public bool IsValidating
        {
            get => _IsValidating;
            set
            {
                if (_IsValidating == value)
                    return;
                _IsValidating = value;
                // Re-raises every property notification so that bindings query the indexer again.
                NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // An empty string is read by IDataErrorInfo consumers as no error.
                return (IsValidating ? base[columnName] : string.Empty);
            }
        }
        
        public override bool IsValid
        {
            get
            {
                return base.IsValid;
            }
        }

        /// <summary>
        /// A null argument is not equal.
        /// </summary>
        public bool Equals(GLScenarioViewModel other)
        {
            if (other == null)
                return false;
            // Only the ID is compared, so two scenarios with ID 5 but different Scenario text or
            // flags are equal.
            if (this.GLScenarioID == other.GLScenarioID)
                return true;
            return false;
        }
    }
}
