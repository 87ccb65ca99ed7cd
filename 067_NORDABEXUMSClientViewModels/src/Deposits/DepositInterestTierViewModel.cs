/*
 * Wraps one deposit interest tier for client binding: its ID, owning deposit, interest percent and
 * effective date. The setters write through to the model only when the value changes. The indexer
 * sends column validation to ValidateData, which puts the base class message together with a range
 * rule on InterestPercent.
 */
#region References

using System;
using System.Text;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Deposits;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    [Serializable]
    public class DepositInterestTierViewModel : ViewModelBase<DepositInterestTier>
    {
        #region Constructors

        public DepositInterestTierViewModel(DepositInterestTier model) : base(model) { }

        #endregion

        #region Properties

        public int DepositInterestTierID
        {
            get { return Model.DepositInterestTierID; }
            set
            {
                if (Model.DepositInterestTierID != value)
                {
                    Model.DepositInterestTierID = value;
                    OnPropertyChanged(() => DepositInterestTierID);
                }
            }
        }

        public int DepositID
        {
            get { return Model.DepositID; }
            set
            {
                if (Model.DepositID != value)
                {
                    Model.DepositID = value;
                    OnPropertyChanged(() => DepositID);
                }
            }
        }

        public decimal InterestPercent
        {
            get { return Model.InterestPercent; }
            set
            {
                if (Model.InterestPercent != value)
                {
                    Model.InterestPercent = value;
                    OnPropertyChanged(() => InterestPercent);
                }
            }
        }

        public DateTime EffectiveDate
        {
            get { return Model.EffectiveDate; }
            set
            {
                if (Model.EffectiveDate != value)
                {
                    Model.EffectiveDate = value;
                    OnPropertyChanged(() => EffectiveDate);
                }
            }
        }

        #endregion

        #region Data Validation and Error Handling

        public override string this[string columnName]
        {
            get { return ValidateData(columnName); }
        }

        /// <summary>
        /// Returns null when data-annotation validation is off. Otherwise it returns a string that
        /// is empty when the data is valid, with the base message first and then the percent rule,
        /// each added through AppendInNewLine.
        /// </summary>
        private string ValidateData(string columnName)
        {
            if (!IsDataAnnotationValidationEnabled) return null;

            // A null or empty column name means validate every column. This also keeps
            // columnName.Equals from being called on null further down.
            var allColumns = string.IsNullOrEmpty(columnName);
            var msg = base[columnName];
            var sb = new StringBuilder();

            if (!string.IsNullOrEmpty(msg)) sb.AppendInNewLine(msg);

            // The bounds are inclusive: 0 and 100 pass, while -0.5 or 100.01 add the message.
            if (allColumns || columnName.Equals("InterestPercent"))
                if (InterestPercent < 0 || InterestPercent > 100)
                    sb.AppendInNewLine("Interest percent should be between 0 and 100");

            return sb.ToString();
        }
        #endregion
    }
}
