/*
 * Holds one entry rule: a credit and a debit GL account, a condition kept both as SQL text and as
 * natural language text, and a link back to its scenario. Each setter stores the value and
 * notifies only when it changes. Validation errors stay hidden until IsValidating is set. No
 * equality override is declared here.
 */
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.Contracts;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    public class GLEntryRuleViewModel : ViewModelBase
    {
        int _GLEntryRuleID;
        GLAccountViewModel _CreditGLAccount;
        GLAccountViewModel _DebitGLAccount;
        GLCodeScenarioViewModel _GLCodeScenario;
        string _SQLCondition;
        string _NaturalLanguageCondition;
        bool _IsValidating = false;
        byte[] _RowVersion;

        public int GLEntryRuleID
        {
            get => _GLEntryRuleID;
            set
            {
                if (_GLEntryRuleID == value)
                    return;
                _GLEntryRuleID = value;
                OnPropertyChanged(() => GLEntryRuleID);
            }
        }
        public GLAccountViewModel CreditGLAccount
        {
            get => _CreditGLAccount;
            set
            {
                if (_CreditGLAccount == value)
                    return;
                _CreditGLAccount = value;
                OnPropertyChanged(() => CreditGLAccount);
            }
        }
        public GLAccountViewModel DebitGLAccount
        {
            get => _DebitGLAccount;
            set
            {
                if (_DebitGLAccount == value)
                    return;
                _DebitGLAccount = value;
                OnPropertyChanged(() => DebitGLAccount);
            }
        }
        /// <summary>
        /// Back reference to the owning scenario, filled in by the scenario and code conversions
        /// after this rule is built. GLEntryRule.ToModel reads it, so it must be set before the
        /// rule is converted back.
        /// </summary>
        public GLCodeScenarioViewModel GLCodeScenario
        {
            get => _GLCodeScenario;
            set
            {
                if (_GLCodeScenario == value)
                    return;
                _GLCodeScenario = value;
                OnPropertyChanged(() => GLCodeScenario);
            }
        }
        public string SQLCondition
        {
            get => _SQLCondition;
            set
            {
                if (_SQLCondition == value)
                    return;
                _SQLCondition = value;
                OnPropertyChanged(() => SQLCondition);
            }
        }
        public string NaturalLanguageCondition
        {
            get => _NaturalLanguageCondition;
            set
            {
                if (_NaturalLanguageCondition == value)
                    return;
                _NaturalLanguageCondition = value;
                OnPropertyChanged(() => NaturalLanguageCondition);
            }
        }

        public byte[] RowVersion
        {
            get => _RowVersion;
            set
            {
                // Arrays compare by reference, so a new array with the same bytes still raises a
                // notification.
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
                // Re-raises every property so that bound fields ask the indexer again and pick up
                // or drop their errors.
                NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Returns no error for any column while validation is off.
                return (IsValidating ? base[columnName] : string.Empty);
            }
        }
        
        public override bool IsValid
        {
            get
            {
                // It passes the base result through whatever IsValidating is, so it is not hidden
                // the way the indexer is.
                return base.IsValid;
            }
        }
    }
}
