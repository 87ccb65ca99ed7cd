/*
 * Shows one account payment as read-only values. Each getter reads straight from the model passed
 * to the constructor on every access. The view model keeps no copy of its own, so later changes to
 * that model show through.
 */
using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class AccountPaymentViewModel : ViewModelBase<AccountPayment>
    {
        #region Constructors

        public AccountPaymentViewModel(AccountPayment AccountPayment)
            : base(AccountPayment)
        {
        }

        #region Properties
        public string AccountNo
        {
            get { return this.Model.AccountNo; }
        }

        public String LocationNo
        {
            get { return this.Model.LocationNo; }
            
        }

        public String CustomerName
        {
            get { return this.Model.CustomerName; }
        }

        public Decimal PaymentAmount
        {
            get { return this.Model.PaymentAmount; }
        }

        public int AccountID
        {
            get { return this.Model.AccountID; }
        }

        #endregion
        #endregion
    }
}
