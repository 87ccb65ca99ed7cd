/*
 * Wraps a ChallengeQA model so a user can type an answer to a security question and see whether it
 * matches the stored answer. The stored answer is decrypted through TripleDesCryptography on each
 * read. DisplayAnswer shows that answer, masked for some answer types at low permission.
 * AnswerIsCorrect compares it with InputtedAnswer using rules chosen by answer type. IsValidating
 * decides whether the indexer reports validation errors at all.
 */
using System;
using System.Text.RegularExpressions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Customers
{
    public class ChallengeQAViewModel : ViewModelBase<ChallengeQA>
    {
        private bool _IsValidating;
        private string _InputtedAnswer;
        private TripleDesCryptography _Security;

        /// <summary>
        /// Decrypts Model.Answer anew on every access; the plain answer is never cached in a field.
        /// </summary>
        private string _CorrectAnswer { get { return _Security.Decrypt(Model.Answer); } }

        public string Question { get { return Model.Question.Question; } }
        public string DisplayAnswer
        {
            get
            {
                // Only callers whose permission for this activity is 1 or lower get the concealed
                // form, and only for the three answer types below; everyone else sees the full
                // decrypted answer.
                if (AccessManager.GetPermission(UMSActivity.ADV_CUSTOMER_VERIFY_SEE_FULL_SS_DOB) <= 1)
                {
                    if (Model.Question.Answer.Equals(SystemChallengeAnswerType.SystemSecurityNumber) ||
                        Model.Question.Answer.Equals(SystemChallengeAnswerType.DriversLicenseNumber) ||
                        Model.Question.Answer.Equals(SystemChallengeAnswerType.NumericalAnswer))
                    {
                        return _CorrectAnswer.ConcealText(4, '•');
                    }
                }
                
                return _CorrectAnswer;
            }
        }
        public string InputtedAnswer
        {
            get
            {
                return _InputtedAnswer;
            }
            set
            {
                _InputtedAnswer = value;

                OnPropertyChanged(() => InputtedAnswer);               
                // AnswerIsCorrect is derived from the inputted answer, so bindings must be told to
                // re-read it too.
                OnPropertyChanged(() => AnswerIsCorrect);
            }
        }
        public bool AnswerIsCorrect { get { return IsAproximateMatch(InputtedAnswer, _CorrectAnswer); } }

        public event EventHandler RequestFocus;

        public ChallengeQAViewModel(ChallengeQA challengeQA)
            : base(challengeQA)
        {
            _Security = new TripleDesCryptography();
        }
        
        public bool IsValidating
        {
            get
            {
                return _IsValidating;
            }
            set
            {
                if (_IsValidating == value)
                    return;

                _IsValidating = value;

                // Every error lookup depends on this flag through the indexer, so all properties
                // are re-announced.
                NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // While not validating, no column reports an error.
                if (!IsValidating)
                    return String.Empty;

                return base[columnName];
            }
        }

        public override bool IsValid
        {
            get
            {
                return base.IsValid;
            }
        }

        public void RaiseRequestFocus()
        {
            this.RaiseEvent(RequestFocus);
        }

        private bool IsAproximateMatch(string s1, string s2)
        {
            if (s1 == null || s2 == null)
                return false;

            s1 = s1.Trim();
            s2 = s2.Trim();

            DateTime d1, d2;

            // DOB answers compare as dates when both sides parse, so "1/2/1980" and "01/02/1980"
            // match; if either side fails to parse, the comparison falls through to the text rules
            // below.
            if ((Model.Question.Answer == SystemChallengeAnswerType.DOB) && DateTime.TryParse(s1, out d1) && DateTime.TryParse(s2, out d2))
            {
                return d1 == d2;
            }

            if (Model.Question.Answer == SystemChallengeAnswerType.HomePhoneAnswer)
            {
                // Home phone answers keep their punctuation and ignore only case and outer spaces,
                // so "555-1234" does not match "5551234".
                return s1.ToLower() == s2.ToLower();
            }

            // All other answers are lowered and then stripped of everything except ASCII letters
            // and digits, so "O'Brien " and "obrien" both become "obrien" and match.
            s1 = RemoveSpecialCharacters(s1.ToLower());
            s2 = RemoveSpecialCharacters(s2.ToLower());

            return s1 == s2;


        }

        public string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, "[^a-zA-Z0-9]+", "", RegexOptions.Compiled);
        }
    }
}
