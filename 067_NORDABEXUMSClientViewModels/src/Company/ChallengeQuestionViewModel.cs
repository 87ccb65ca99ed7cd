/*
 * Wraps a ChallengeQuestion model for editing and validation. Every property setter writes
 * straight to the model and raises a change notification, even when the value is unchanged.
 * Validation errors stay hidden until IsValidating is switched on: before then the indexer returns
 * an empty string. Flipping the flag re-notifies all properties, so bound controls ask for their
 * errors again.
 */
using System;
using NORDABEX.UMS.FWK;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class ChallengeQuestionViewModel : ViewModelBase<ChallengeQuestion>
    {
        
        /// <summary>
        /// Starts false, so a freshly shown question reports no validation errors until the flag is
        /// set.
        /// </summary>
        bool _IsValidating;

        public Int32 ChallengeQuestionID
        {
            get { return Model.ChallengeQuestionID; }
            set
            {
                Model.ChallengeQuestionID = value;
                OnPropertyChanged<Int32>(() => ChallengeQuestionID);
            }
        }
        [NordabexRequired("question")]
        [NordabexStringLength(100, NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.Generic
            , new string[] { "question", "100" }
            )]
        public String Question
        {
            get { return Model.Question; }
            set
            {
                Model.Question = value;
                OnPropertyChanged<String>(() => Question);
            }
        }

        public Int32 SortOrder
        {
            get { return Model.SortOrder; }
            set
            {
                Model.SortOrder = value;
                OnPropertyChanged<Int32>(() => SortOrder);
            }
        }

        [NordabexRequired("answer")]
        public ChallengeAnswer Answer
        {
            get { return Model.Answer; }
            set
            {
                Model.Answer = value;
                OnPropertyChanged<ChallengeAnswer>(() => Answer);
            }
        }

        public Int32 CompanyID
        {
            get { return Model.CompanyID; }
            set
            {
                Model.CompanyID = value;
                OnPropertyChanged<Int32>(() => CompanyID);
            }
        }

        public Boolean IsNew
        {
            // True when the ID is zero or negative, or when the model's RowVersion is empty.
            // Because of the short-circuit, RowVersion is not read at all when the ID is, for
            // example, 0.
            get { return ChallengeQuestionID <= 0 || Model.RowVersion.Length == 0; }
        }

        public ChallengeQuestionViewModel(ChallengeQuestion ChallengeQuestion)
            : base(ChallengeQuestion)
        { }

        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                // Returning early on an unchanged value avoids a needless refresh of every
                // binding.
                if (_IsValidating == value)
                    return;
                _IsValidating = value;
                NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                if (!IsValidating)
                {
                    return (string.Empty);
                }

                return (base[columnName]);
            }
        }

        /// <summary>
        /// Returns the base result as it is; unlike the indexer, it does not check IsValidating.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return (base.IsValid);
            }
        }
    }
}
