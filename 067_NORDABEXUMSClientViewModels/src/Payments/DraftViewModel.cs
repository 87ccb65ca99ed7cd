/*
 * Wraps a bank draft model for binding, exposing its type, account number and account name with
 * change checks, plus bank and billing address child view models built over the model's own
 * objects. Validation errors stay hidden until IsValidating is switched on.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class DraftViewModel : ViewModelBase<Draft>
    {
        #region Fields


        private bool _IsValidating;

        private BankViewModel _Bank;

        private Common.Information.AddressViewModel _BillingAddress;


        #endregion Fields


        #region Properties


        public BankViewModel Bank
        {
            get { return this._Bank; }
        }

        public Common.Information.AddressViewModel BillingAddress
        {
            get { return this._BillingAddress; }
        }

        public DraftType DraftType
        {
            get { return this.Model.DraftType; }
            set
            {
                if (this.Model.DraftType == value) return;
                this.Model.DraftType = value;
                this.OnPropertyChanged(() => this.DraftType);
            }
        }

        /// <summary>
        /// Required, with a 17-character limit; an 18-character entry is out of range, but it is
        /// only reported once IsValidating is true.
        /// </summary>
        [NordabexRequired("account number")]
        [NordabexStringLength(17, ClientExceptionName.E_FieldValInvalidLength, "Account number", "17")]
        public string AccountNo
        {
            get { return this.Model.AccountNo; }
            set
            {
                if (this.Model.AccountNo == value) return;
                this.Model.AccountNo = value;
                this.OnPropertyChanged(() => this.AccountNo);
            }
        }

        [NordabexRequired("check name")]
        [NordabexStringLength(100, ClientExceptionName.E_FieldValInvalidLength, "Check name", "100")]
        public string NameOnAccount
        {
            get { return this.Model.NameOnAccount; }
            set
            {
                if (this.Model.NameOnAccount == value) return;
                this.Model.NameOnAccount = value;
                this.OnPropertyChanged(() => this.NameOnAccount);
            }
        }

        /// <summary>
        /// While IsValidating is false, every column reports an empty string, meaning no error;
        /// afterwards the base indexer evaluates the attributes.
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
        /// Flipping the flag raises notifications for all properties, so bound fields re-query
        /// their errors straight away, in either direction.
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


        #endregion Properties


        #region ClassConstructors

        public DraftViewModel(Draft Draft)
            : base(Draft)
        {
            // A missing bank or address is replaced with an empty one, so the wrappers below
            // receive a model object to share.
            if (this.Model.Bank == null)

                this.Model.Bank = new Bank();

            if (this.Model.BillingAddress == null)

                this.Model.BillingAddress = new Address();

            // BankViewModel is built over Model.Bank itself, so edits through Bank land in this
            // draft's bank.
            this._Bank = new BankViewModel(this.Model.Bank);
            this._BillingAddress = new Common.Information.AddressViewModel(this.Model.BillingAddress);
        }

        #endregion ClassConstructors

    }
}
