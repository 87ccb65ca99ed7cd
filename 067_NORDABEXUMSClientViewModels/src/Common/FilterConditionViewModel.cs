/*
 * Holds one filter row: a chosen field, a wildcard type and a text value, with commands to clear
 * the value or ask the owner to delete the row. LockValue sets a value and locks it, after which
 * the public Value setter drops writes until Unlock; only the private ValueCore setter gets past
 * the lock. A new row starts with IsNew true, which keeps the delete command from running. The
 * delete command removes nothing itself and only raises RequestDeleteFilter for a listener.
 */
#region

using System;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class FilterConditionViewModel : ViewModelBase
    {
        #region Private Fields
        private FilterFieldInfo _FilterFieldInfo;
        private WildcardTypeInfo _WildcardTypeInfo;
        private string _Value;
        private bool _IsNew;
        private bool _IsLocked;

        private DelegateCommand _RequestDeleteFilterCommand ;
        private DelegateCommand _ClearValueCommand;
        #endregion

        #region Public Properties

        public FilterFieldInfo FilterFieldInfo
        {
            get { return _FilterFieldInfo; }
            set
            {
                if (_FilterFieldInfo == value)
                    return;

                _FilterFieldInfo = value;
                OnPropertyChanged(() => FilterFieldInfo);
            }
        }

        public WildcardTypeInfo WildcardType
        {
            get { return _WildcardTypeInfo; }
            set
            {
                if (_WildcardTypeInfo == value)
                    return;

                _WildcardTypeInfo = value;
                OnPropertyChanged(() => WildcardType);
            }
        }

        /// <summary>
        /// Writes while locked are dropped silently: with IsLocked true and Value "ABC", setting
        /// Value to "" leaves "ABC" and raises no notification.
        /// </summary>
        public string Value
        {
            get { return _Value; }
            set
            {
                if (IsLocked)
                    return;
                
                ValueCore = value;
            }
        }

        /// <summary>
        /// Write-only so that LockValue can skip the lock check; it still compares first and
        /// notifies under the public name Value.
        /// </summary>
        private string ValueCore
        {
            set
            {
                if (_Value == value)
                    return;

                _Value = value;
                OnPropertyChanged(() => Value);
            }
        }

        public bool IsNew
        {
            get { return _IsNew; }
            set
            {
                if (_IsNew == value)
                    return;

                _IsNew = value;
                OnPropertyChanged(() => IsNew);
            }
        }

        public bool IsLocked
        {
            get { return _IsLocked; }
            private set
            {
                if (_IsLocked == value)
                    return;

                _IsLocked = value;
                OnPropertyChanged(() => IsLocked);
            }
        }

        public ICommand RequestDeleteFilterCommand
        {
            get { return _RequestDeleteFilterCommand; }
        }

        public ICommand ClearValueCommand
        {
            get { return _ClearValueCommand; }
        }
        #endregion


        public event EventHandler RequestDeleteFilter;

        public FilterConditionViewModel()
        {
            _RequestDeleteFilterCommand = new DelegateCommand(DoRequestDeleteFilterCommand, CanDoRequestDeleteFilterCommand);

            _ClearValueCommand = new DelegateCommand(DoClearValueCommand, CanDoClearValueCommand);

            _IsNew = true;
        }

        private void DoRequestDeleteFilterCommand()
        {
            this.RaiseEvent(RequestDeleteFilter);
        }

        /// <summary>
        /// Rows still marked new cannot be deleted; IsNew has to be set to false before this
        /// returns true.
        /// </summary>
        private bool CanDoRequestDeleteFilterCommand()
        {
            return !IsNew;
        }

        private void DoClearValueCommand()
        {
            // The guard is checked again so the clear never goes through Value when the row is
            // locked or already empty.
            if (!CanDoClearValueCommand())
                return;

            this.Value = string.Empty;
        }

        private bool CanDoClearValueCommand()
        {
            return !IsLocked && string.IsNullOrEmpty(this.Value) == false;
        }

        /// <summary>
        /// Sets the specified value and locks it.
        /// </summary>
        /// <param name="Value"></param>
        public void LockValue(string Value)
        {
            // The lock is set before the value is written, so anything reacting to the Value
            // change already sees IsLocked true; the write goes through ValueCore because Value
            // would reject it once locked.
            IsLocked = true;

            ValueCore = Value;
        }

        /// <summary>
        /// Unlocks the value of the filter condition.
        /// </summary>
        public void Unlock()
        {
            // Unlocking keeps the current value; only the flag changes.
            if (IsLocked == false)
                return;

            IsLocked = false;
        }
    }
}
