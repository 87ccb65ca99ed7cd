/*
 * Exposes the per-service statement options of a CompanyStatementServiceConfig model as bindable
 * properties, and validates them column by column through an overridden string indexer. Most
 * options form a pair of a boolean switch and a count. Setting the switch also raises a
 * notification for its count, so anything bound to the count re-reads it. The indexer hands off to
 * ValidateData. ValidateData puts the base class's errors for the column first, then adds range
 * checks that apply only while the matching switch is on.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;

namespace NORDABEX.UMS.Client.ViewModels.ConfigureStatements
{
    public class CompanyStatementServiceConfigViewModel : ViewModelBase<CompanyStatementServiceConfig>
    {
        #region Properties
        public string Service
        {
            get { return Model.Service; }
            set { Model.Service = value; OnPropertyChanged(() => Service); }
        }
        public int SortOrder
        {
            get { return Model.SortOrder; }
            set { Model.SortOrder = value; OnPropertyChanged(() => SortOrder); }
        }
        /// <summary>
        /// MeterCount and RegisterCount are both checked only while IsMetered is true, so toggling
        /// it notifies both counts so their state can be re-read.
        /// </summary>
        public bool IsMetered
        {
            get { return Model.IsMetered; }
            set { Model.IsMetered = value; OnPropertyChanged(() => IsMetered); OnPropertyChanged(() => MeterCount); OnPropertyChanged(() => RegisterCount); }
        }
        /// <summary>
        /// The setters from Service through MultiFixedCount write and notify unconditionally, even
        /// when the value is unchanged.
        /// </summary>
        public int MeterCount
        {
            get { return Model.MeterCount; }
            set { Model.MeterCount = value; OnPropertyChanged(() => MeterCount); }
        }
        public bool IncludeUsageHistory
        {
            get { return Model.IncludeUsageHistory; }
            set { Model.IncludeUsageHistory = value; OnPropertyChanged(() => IncludeUsageHistory); OnPropertyChanged(() => UsageHistoryPeriodCount); }
        }
        public int UsageHistoryPeriodCount
        {
            get { return Model.UsageHistoryPeriodCount; }
            set { Model.UsageHistoryPeriodCount = value; OnPropertyChanged(() => UsageHistoryPeriodCount); }
        }
        public bool IsMultiFixed
        {
            get { return Model.IsMultiFixed; }
            set { Model.IsMultiFixed = value; OnPropertyChanged(() => IsMultiFixed); OnPropertyChanged(() => MultiFixedCount); }
        }
        public int MultiFixedCount
        {
            get { return Model.MultiFixedCount; }
            set { Model.MultiFixedCount = value; OnPropertyChanged(() => MultiFixedCount); }
        }
        /// <summary>
        /// From here on, every setter compares with the current value and skips the write and all
        /// notifications when they are equal.
        /// </summary>
        public bool HasTiers
        {
            get { return Model.HasTiers; }
            set { if(Model.HasTiers != value) { Model.HasTiers = value; OnPropertyChanged(() => HasTiers); OnPropertyChanged(() => TierCount); } }
        }
        public int TierCount
        {
            get { return Model.TierCount; }
            set { if(Model.TierCount != value) { Model.TierCount = value; OnPropertyChanged(() => TierCount); } }
        }
        /// <summary>
        /// This and the other byte counts below cannot be negative, so their lower check in
        /// ValidateData only ever catches 0.
        /// </summary>
        public byte RegisterCount
        {
            get { return Model.RegisterCount; }
            set { if (Model.RegisterCount != value) { Model.RegisterCount = value; OnPropertyChanged(() => RegisterCount); } }
        }
        public bool HasSupplementalTiers
        {
            get { return Model.HasSupplementalTiers; }
            set { if (Model.HasSupplementalTiers != value) { Model.HasSupplementalTiers = value; OnPropertyChanged(() => HasSupplementalTiers); OnPropertyChanged(() => SupplementalTierCount); } }
        }
        public byte SupplementalTierCount
        {
            get { return Model.SupplementalTierCount; }
            set { if (Model.SupplementalTierCount != value) { Model.SupplementalTierCount = value; OnPropertyChanged(() => SupplementalTierCount); } }
        }
        public bool HasServiceDependentBaseTiers
        {
            get { return Model.HasServiceDependentBaseTiers; }
            set { if (Model.HasServiceDependentBaseTiers != value) { Model.HasServiceDependentBaseTiers = value; OnPropertyChanged(() => HasServiceDependentBaseTiers); OnPropertyChanged(() => ServiceDependentBaseTierCount); } }
        }
        public byte ServiceDependentBaseTierCount
        {
            get { return Model.ServiceDependentBaseTierCount; }
            set { if (Model.ServiceDependentBaseTierCount != value) { Model.ServiceDependentBaseTierCount = value; OnPropertyChanged(() => ServiceDependentBaseTierCount); } }
        }
        public bool HasContractCount
        {
            get { return Model.HasContractCount; }
            set { if (Model.HasContractCount != value) { Model.HasContractCount = value; OnPropertyChanged(() => HasContractCount); OnPropertyChanged(() => ContractCount); } }
        }
        public byte ContractCount
        {
            get { return Model.ContractCount; }
            set { if (Model.ContractCount != value) { Model.ContractCount = value; OnPropertyChanged(() => ContractCount); } }
        }
        #endregion
        /// <summary>
        /// The model is handed to the base class; all the properties reach it through Model.
        /// </summary>
        public CompanyStatementServiceConfigViewModel(CompanyStatementServiceConfig CompanyStatementServiceConfig) : base(CompanyStatementServiceConfig)
        {

        }

        /// <summary>
        /// Per-column error text: a non-empty result means the named column currently fails at
        /// least one rule.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }

        /// <summary>
        /// Returns null when validation is disabled, an empty string when every applicable check
        /// passes, and otherwise the collected messages.
        /// </summary>
        private string ValidateData(string columnName)
        {
            // With validation switched off, nothing runs, not even the base checks, and the result
            // is null rather than empty.
            if (!IsDataAnnotationValidationEnabled)
            {
                return null;
            }

            // A null or empty column name selects every block below at once, giving the combined
            // errors for the whole object. Because invalidEntry is tested first in each condition,
            // columnName.Equals is never called on null.
            var invalidEntry = string.IsNullOrEmpty(columnName);
            // Whatever the base indexer reports for this column is placed ahead of this class's
            // own messages.
            string _baseError = base[columnName];

            // Each failed check adds one message through AppendInNewLine, in the order of the
            // blocks below.
            var error = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(_baseError))
            {
                error.AppendInNewLine(_baseError);
            }

            // A block runs when its own column is asked for or when all columns are. For example,
            // with IsMetered false and MeterCount 0 there is no error, while IsMetered true with
            // MeterCount 100 adds the meter message.
            if (invalidEntry || columnName.Equals("MeterCount"))
            {
                if (IsMetered == true)
                {
                    if (MeterCount <= 0 || MeterCount > 99)
                    {
                        error.AppendInNewLine("Meter count should be between 1 and 99.");
                    }
                }
            }

            if (invalidEntry || columnName.Equals("RegisterCount"))
            {
                if (IsMetered == true)
                {
                    // RegisterCount is a byte, so <= 0 matches only 0; the accepted span is still
                    // 1 to 99, as for the int counts.
                    if (RegisterCount <= 0 || RegisterCount > 99)
                    {
                        error.AppendInNewLine("Register count should be between 1 and 99.");
                    }
                }
            }

            if (invalidEntry || columnName.Equals("UsageHistoryPeriodCount"))
            {
                if (IncludeUsageHistory == true)
                {
                    // A count left at 0 becomes an error as soon as IncludeUsageHistory is
                    // switched on, even though the count itself was not edited.
                    if (UsageHistoryPeriodCount <= 0 || UsageHistoryPeriodCount > 99)
                    {
                        error.AppendInNewLine("Usage History Period count should be between 1 and 99.");
                    }
                }
            }

            if (invalidEntry || columnName.Equals("MultiFixedCount"))
            {
                if (IsMultiFixed == true)
                {
                    if (MultiFixedCount <= 0 || MultiFixedCount > 99)
                    {
                        error.AppendInNewLine("Multi Fixed count should be between 1 and 99.");
                    }
                }
            }

            if (invalidEntry || columnName.Equals("TierCount"))
            {
                if (HasTiers == true)
                {
                    // With HasTiers true, a TierCount of 0 or 100 fails and any value from 1 to 99
                    // passes.
                    if (TierCount <= 0 || TierCount > 99)
                    {
                        error.AppendInNewLine("Tier count should be between 1 and 99.");
                    }
                }
            }

            if (invalidEntry || columnName.Equals("SupplementalTierCount"))
            {
                if (HasSupplementalTiers == true)
                {
                    if (SupplementalTierCount <= 0 || SupplementalTierCount > 99)
                    {
                        error.AppendInNewLine("Supplemental Tier count should be between 1 and 99.");
                    }
                }
            }

            if (invalidEntry || columnName.Equals("ServiceDependentBaseTierCount"))
            {
                if (HasServiceDependentBaseTiers == true)
                {
                    if (ServiceDependentBaseTierCount <= 0 || ServiceDependentBaseTierCount > 99)
                    {
                        error.AppendInNewLine("Service Dependent Base Tier count should be between 1 and 99.");
                    }
                }
            }

            if (invalidEntry || columnName.Equals("ContractCount"))
            {
                // ContractCount is a byte; values from 100 to 255 are what the upper bound
                // rejects.
                if (HasContractCount == true)
                {
                    if (ContractCount <= 0 || ContractCount > 99)
                    {
                        error.AppendInNewLine("Contract count should be between 1 and 99.");
                    }
                }
            }
            // When nothing failed, the builder is empty and an empty string is returned, unlike
            // the null from the disabled path.
            return error.ToString();
        }
    }
}
