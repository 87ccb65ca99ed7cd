/*
 * Wraps an electronic check payment, passing check number and amount through to the model while
 * holding the transaction ID, authorization code and reference in fields of its own that the model
 * does not receive. Account details come from a DraftViewModel over the model's AccountDetails
 * draft, created empty when missing. Error reporting is suppressed until IsValidating is set.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class ECheckPaymentViewModel : ViewModelBase<ECheckPayment>
    {
        #region Fields


        private bool _IsValidating;

        /// <summary>
        /// Held only here; this class writes none of these three strings to the ECheckPayment
        /// model.
        /// </summary>
        private string _TransactionID;

        private string _AuthorizationCode;

        private string _Reference;

        private DraftViewModel _AccountDetails;


        #endregion Fields


        #region Properties


        public DraftViewModel AccountDetails
        {
            get { return this._AccountDetails; }
        }

        public string AuthorizationCode
        {
            get { return this._AuthorizationCode; }
            set
            {
                if (this._AuthorizationCode == value) return;
                this._AuthorizationCode = value;
                this.OnPropertyChanged(() => this.AuthorizationCode);

            }
        }

        public string Reference
        {
            get { return this._Reference; }
            set
            {
                if (this._Reference == value) return;
                this._Reference = value;
                this.OnPropertyChanged(() => this.Reference);
            }
        }

        /// <summary>
        /// CheckNo has a 10-character cap but, unlike AccountNo on the draft, no Required
        /// attribute.
        /// </summary>
        [NordabexStringLength(10, ClientExceptionName.E_FieldValInvalidLength, "Check number", "10")]
        public string CheckNo
        {
            get { return this.Model.CheckNo; }
            set
            {
                if (this.Model.CheckNo == value) return;
                this.Model.CheckNo = value;
                this.OnPropertyChanged(() => this.CheckNo);
            }
        }

        public decimal Amount
        {
            get { return this.Model.Amount; }
            set
            {
                if (this.Model.Amount == value) return;
                this.Model.Amount = value;
                this.OnPropertyChanged(() => this.Amount);
            }
        }

        /// <summary>
        /// Returns no error for any column until IsValidating is true, then defers to the base
        /// attribute checks.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!this.IsValidating) return String.Empty;
                return base[columnName];
            }
        }

        /// <summary>
        /// Affects only this payment's errors; the nested DraftViewModel has its own IsValidating
        /// flag, which must be set separately for the account fields to report errors.
        /// </summary>
        public bool IsValidating
        {
            get { return this._IsValidating; }
            set
            {
                if (this._IsValidating != value)
                {
                    this._IsValidating = value;
                    this.NotifyAllPropertiesChanged();
                }
            }
        }

        public string TransactionID
        {
            get { return this._TransactionID; }
            set
            {
                if (this._TransactionID != value)
                {
                    this._TransactionID = value;
                    // Unlike the other setters, a new transaction ID re-announces every property
                    // rather than just itself.
                    this.NotifyAllPropertiesChanged();
                }
            }
        }


        #endregion Properties


        #region ClassConstructors

        public ECheckPaymentViewModel(ECheckPayment ECheckPayment)
            : base(ECheckPayment)
        {
            // Ensures a draft exists so AccountDetails is never built over null.
            if (this.Model.AccountDetails == null)

                this.Model.AccountDetails = new Draft();

            this._AccountDetails = new DraftViewModel(this.Model.AccountDetails);
        }
        #endregion ClassConstructors
    }
}
