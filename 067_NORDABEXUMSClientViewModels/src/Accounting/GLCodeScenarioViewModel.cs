/*
 * Holds one scenario attached to a GL code, together with its entry rules and a link back to the
 * owning code view model. Setters notify only when the value changes. Any change inside the
 * entry-rule collection, whether to the list or to an item, is surfaced as a HasChanges
 * notification on this scenario. Validation errors stay hidden until IsValidating is set, and
 * equality goes by the wrapped scenario's ID.
 */
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    public class GLCodeScenarioViewModel : ViewModelBase, IEquatable<GLCodeScenarioViewModel>
    {
        bool _IsValidating = false;
        int _GLCodeScenarioID;
        GLScenarioViewModel _GLScenario;
        /// <summary>
        /// Back reference to the owning code. The conversions in Extensions set it after the
        /// scenario is built, not while building it.
        /// </summary>
        AdvancedAccountingGLCodeViewModel _GLCode;
        bool _DoNotProcess;
        DeepObservableCollection<GLEntryRuleViewModel> _GLEntryRules;
        byte[] _RowVersion;

        public int GLCodeScenarioID
        {
            get => _GLCodeScenarioID;
            set
            {
                if (_GLCodeScenarioID == value)
                    return;
                _GLCodeScenarioID = value;
                OnPropertyChanged(() => GLCodeScenarioID);
            }
        }

        public AdvancedAccountingGLCodeViewModel GLCode
        {
            get => _GLCode;
            set
            {
                if (_GLCode == value)
                    return;
                _GLCode = value;
                OnPropertyChanged(() => GLCode);
            }
        }

        public GLScenarioViewModel GLScenario
        {
            get => _GLScenario;
            set
            {
                if (_GLScenario == value)
                    return;
                _GLScenario = value;
                OnPropertyChanged(() => GLScenario);
            }
        }
        public bool DoNotProcess
        {
            get => _DoNotProcess;
            set
            {
                if (_DoNotProcess == value)
                    return;
                _DoNotProcess = value;
                OnPropertyChanged(() => DoNotProcess);
                // DoProcess is derived from this flag, so its bindings must be notified as well;
                // setting DoNotProcess to true makes DoProcess false.
                OnPropertyChanged(() => DoProcess);
            }
        }
        public bool DoProcess => !DoNotProcess;
        
        public DeepObservableCollection<GLEntryRuleViewModel> GLEntryRules
        {
            get => _GLEntryRules;
            set
            {
                if (_GLEntryRules == value)
                    return;
                _GLEntryRules = value;
                // A null collection is stored without any subscription.
                if(_GLEntryRules != null)
                {
                    // Removing the handler before adding it leaves exactly one handler, even if
                    // this collection instance was subscribed before, so each change raises
                    // HasChanges only once.
                    _GLEntryRules.CollectionOrItemChanged -= _GLEntryRules_ItemChanged;
                    _GLEntryRules.CollectionOrItemChanged += _GLEntryRules_ItemChanged;
                }
                OnPropertyChanged(() => GLEntryRules);
            }
        }
        /// <summary>
        /// Raises only the HasChanges notification. The collection itself has not been replaced, so
        /// GLEntryRules is not announced again.
        /// </summary>
        private void _GLEntryRules_ItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            OnPropertyChanged(() => HasChanges);
        }
        public byte[] RowVersion
        {
            get => _RowVersion;
            set
            {
                if (_RowVersion == value)
                    return;
                _RowVersion = value;
                OnPropertyChanged(() => RowVersion);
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
                // Re-raises every property notification so that bound fields query the indexer
                // again.
                NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // An empty string tells IDataErrorInfo consumers there is no error, so every
                // column appears valid while validation is off.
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
        /// Scenarios are equal by the wrapped GLScenarioID alone; when GLScenario is not set on
        /// both sides, only the same instance is equal.
        /// </summary>
        public bool Equals(GLCodeScenarioViewModel other)
        {
            if (ReferenceEquals(this, other))
                return true;
            if (other == null || this.GLScenario == null || other.GLScenario == null)
                return false;
            if (this.GLScenario.GLScenarioID == other.GLScenario.GLScenarioID)
                return true;
            return false;
        }
    }
}
