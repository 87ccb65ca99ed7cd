/*
 * Backs a dialog for choosing one account among several linked to a single payment method detail.
 * The constructor fetches the matching account payments through IAdministration and wraps each one
 * as an AccountPaymentViewModel. It loads them into a filterable list in one deferred batch and
 * then applies the filter. The selection lives in that list, and this class re-raises its changes.
 * On OK it copies the chosen account id into SelectedAccountID, which stays 0 unless OK completes,
 * and closes with a true result.
 */
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    public class SelectAccountPaymentViewModel : FormViewModelBase
    {
        private readonly object DisplayAccountPaymentsLock = new object();

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;
        private readonly BindingListFilterConditionsViewModel<AccountPaymentViewModel> _AccountPayments;
        private AccountPaymentViewModel _SelectedAccountPayment;

        public int SelectedAccountID { get; private set; }
        public long SelectedPayMethodDetailID { get; private set; }

        public BindingListFilterConditionsViewModel<AccountPaymentViewModel> AccountPayments => _AccountPayments;
       

        /// <summary>
        /// The getter reads the list's own selection, so it reflects choices made in the list even
        /// when this setter is not used. The backing field only decides whether the setter raises a
        /// change notification.
        /// </summary>
        public AccountPaymentViewModel SelectedAccountPayment
        {
            get { return AccountPayments.SelectedItem; }
            set
            {
                if (_SelectedAccountPayment != value)
                {
                    _SelectedAccountPayment = value;
                    OnPropertyChanged(() => SelectedAccountPayment);
                }
                // The value is pushed into the list even when the field already held it, which
                // keeps the two in step.
                AccountPayments.SelectedItem = value;
            }
        }
       
        public ICommand OKCommand { get { return _OKCommand; } }
        public ICommand CloseCommand { get { return _CloseCommand; } }

        public SelectAccountPaymentViewModel(long payMethodDetailID)
        {
            SelectedPayMethodDetailID = payMethodDetailID;
            // 0 means no account has been chosen yet. Only DoSelectAccount changes it.
            SelectedAccountID = 0;

            //Accounts
            _AccountPayments = new BindingListFilterConditionsViewModel<AccountPaymentViewModel>();

            

            var selectAccountPaymentPaymenets = RemoteObjects.Invoke<IAdministration, ModelCollection<AccountPayment>>(x => x.FetchMultipleAccountsOnePaymentInfo(SelectedPayMethodDetailID));


            var displayPayments = selectAccountPaymentPaymenets.Select(g => new AccountPaymentViewModel(g));
            // The additions happen inside a DeferUpdate scope that ends with the using block.
            // ApplyFilter then builds the shown items from AllItems.
            using (_AccountPayments.DeferUpdate()) { _AccountPayments.AllItems.AddRange(displayPayments); }
            _AccountPayments.ApplyFilter();
            // The handler is subscribed after loading, and later selection changes in the list are
            // re-announced as SelectedAccountPayment.
            _AccountPayments.SelectedItemChanged += AccountPayments_SelectedItemChanged;
            
                        
            _OKCommand = new DelegateCommand(DoSelectAccount, CanSelectAccount);
            _CloseCommand = new DelegateCommand(DoClose, CanClose);
        }

        private void AccountPayments_SelectedItemChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedAccountPayment);         
        }

        private void DoSelectAccount()
        {
            if (!CanSelectAccount())
                return;

            // CanSelectAccount blocks when nothing is selected, so SelectedAccountPayment is set here.
            SelectedAccountID = SelectedAccountPayment.AccountID;
            // A true result marks a confirmed choice, unlike DoClose, which closes with false.
            RaiseRequestClose(true);
        }
        private bool CanSelectAccount()
        {
            return SelectedAccountPayment != null;
        }

        private void DoClose()
        {
            if (!CanClose())
                return;

            RaiseRequestClose(false);
        }
        private bool CanClose()
        {
            return true;
        }
    }
}
