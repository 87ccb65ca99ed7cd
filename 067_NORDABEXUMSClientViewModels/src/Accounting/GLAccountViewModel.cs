/*
 * Wraps a general ledger account for editing. Each setter stores the new value and raises a change
 * notification only when the value differs. Validation messages stay hidden until IsValidating is
 * switched on. Two instances count as equal when their GLAccountID values match.
 */
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    public class GLAccountViewModel : ViewModelBase, IEquatable<GLAccountViewModel>
    {
        /// <summary>
        /// Off by default, so the error indexer reports no errors until validation is turned on.
        /// </summary>
        bool _IsValidating = false;
        int _GLAccountID;
        byte[] _RowVersion;
        int _CompanyID;
        string _GLAccountNo;
        string _Description;
        bool _IsActive;

        public int CompanyID
        {
            get => _CompanyID;
            set
            {
                if (_CompanyID == value)
                    return;
                _CompanyID = value;
                OnPropertyChanged(() => CompanyID);
            }
        }

        public byte[] RowVersion
        {
            get => _RowVersion;
            set
            {
                // Byte arrays compare by reference, so assigning a new array with the same bytes
                // still raises a notification.
                if (_RowVersion == value)
                    return;
                _RowVersion = value;
                OnPropertyChanged(() => RowVersion);
            }
        }

        public int GLAccountID
        {
            get => _GLAccountID;
            set
            {
                if (_GLAccountID == value)
                    return;
                _GLAccountID = value;
                OnPropertyChanged(() => GLAccountID);
            }
        }

        public string GLAccountNo
        {
            get => _GLAccountNo;
            set
            {
                if (_GLAccountNo == value)
                    return;
                _GLAccountNo = value;
                OnPropertyChanged(() => GLAccountNo);
            }
        }

        public string Description
        {
            get => _Description;
            set
            {
                if (_Description == value)
                    return;
                _Description = value;
                OnPropertyChanged(() => Description);
            }
        }

        public bool IsActive
        {
            get => _IsActive;
            set
            {
                if (_IsActive == value)
                    return;
                _IsActive = value;
                OnPropertyChanged(() => IsActive);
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
                // Re-raises every property's notification so that bound fields ask the indexer
                // again and show or hide their errors under the new setting.
                NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // An empty string means no error to IDataErrorInfo consumers, so every column
                // appears valid while IsValidating is false.
                return (IsValidating ? base[columnName] : string.Empty);
            }
        }
        
        public override bool IsValid
        {
            get
            {
                // Unlike the indexer, this is not gated by IsValidating; it passes the base result
                // through either way.
                return base.IsValid;
            }
        }
        public override bool Equals(object obj)
        {
            if (obj is GLAccountViewModel)
            {
                GLAccountViewModel vm = obj as GLAccountViewModel;
                if (this.GLAccountID == vm.GLAccountID)
                    return true;
            }
            // Any other type, or an account with a different ID, falls back to the base
            // comparison.
            return base.Equals(obj);
        }
        public bool Equals(GLAccountViewModel other)
        {
            if (other == null)
                return false;
            if (this.GLAccountID == other.GLAccountID)
                return true;
            return false;
        }
        public override int GetHashCode()
        {
            // Accounts with a non-zero ID hash by that ID, so saved accounts that compare equal
            // share a hash. An account with ID 0 uses the base hash instead.
            if (this.GLAccountID != 0)
                return this.GLAccountID.GetHashCode();
            else
                return base.GetHashCode();
        }
    }
}
