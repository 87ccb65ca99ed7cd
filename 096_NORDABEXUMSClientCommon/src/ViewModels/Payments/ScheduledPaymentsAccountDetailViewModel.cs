/*
 * Builds a sorted list of display rows for the accounts linked to scheduled payments. The caller
 * assigns UbPaymentAccounts and then calls LoadDisplayAccounts. That method fetches each account
 * by customer and location from the ICodeLibrary service, wraps it in a DisplayAccount, and
 * publishes the list sorted by account number, then location number. DisplayAccount flattens an
 * Account into four strings, including a one-line address.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public  class ScheduledPaymentsAccountDetailViewModel : FormViewModelBase
    {
        private List<UbPaymentAccount> _ubPaymentAccounts;
        private List<DisplayAccount> _accounts;
        private bool _isLoading;

        private string _dialogTitle = "Scheduled Payments Account Detail";

        public ScheduledPaymentsAccountDetailViewModel()
        {
            _accounts = new List<DisplayAccount>();
        }

        public List<UbPaymentAccount> UbPaymentAccounts
        {
            get { return _ubPaymentAccounts; }
            set {
                _ubPaymentAccounts = value;
                OnPropertyChanged(() => UbPaymentAccounts);
                // DisplayAccounts is announced as well, though its contents only change when
                // LoadDisplayAccounts runs.
                OnPropertyChanged(() => DisplayAccounts);
            }
        }

        public List<DisplayAccount> DisplayAccounts
        {
            get { return _accounts; }
            set
            {
                _accounts = value;
                OnPropertyChanged(() => DisplayAccounts);
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                OnPropertyChanged(() => IsLoading);
            }
        }

        internal void LoadDisplayAccounts()
        {
            // A null or empty source returns at once, leaving DisplayAccounts and IsLoading as
            // they were.
            if (UbPaymentAccounts == null || !UbPaymentAccounts.Any())
                return;
            try
            {
                IsLoading = true;
                List<DisplayAccount> accounts = new List<DisplayAccount>();
                foreach (var item in UbPaymentAccounts)
                {
                    // This makes one service call per payment account, and accounts the service
                    // returns as null are left out of the list.
                    var account = WcfFactoryController.Invoke<ICodeLibrary, Shared.Models.Account>(c => c.FetchAccountByCustomerLocation(item.CustomerID, item.LocationID));
                    if (account != null)
                    {
                        var displayAccount = new DisplayAccount(account);
                        accounts.Add(displayAccount);
                    }
                }
                // The numbers are sorted as strings, so for example "10" comes before "9".
                DisplayAccounts = accounts.OrderBy(a => a.AccountNo).ThenBy(a => a.LocationNo).ToList();
            }
            catch(Exception e)
            {
                // Any failure while fetching is published and reported to the user, and the dialog
                // is asked to close with a false result. Partial results are discarded because
                // DisplayAccounts is assigned only after the loop finishes.
                Publisher.Publish(e);
                this.ShowMessageBox("There was an unexpected problem while loading account details.", _dialogTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                RaiseRequestClose(false);
            }
            finally
            {
                IsLoading = false;
            }
        }
    }

    public class DisplayAccount
    {
        public DisplayAccount(Account account)
        {
            AccountNo = account.Customer.AccountNo;
            LocationNo = account.Location.LocationNo;
            CustomerName = account.Customer.CustomerName;
            LocationAddress = FormatLocationAddress(account.Location.Address);
        }

        public string AccountNo { get; set; }
        public string LocationNo { get; set; }
        public string CustomerName { get; set; }
        public string LocationAddress { get; set; }

        /// <summary>
        /// Joins street number, street name, suffix and ZIP with single spaces, skipping an empty
        /// number, suffix or ZIP. For example, 12, Main, St and 12345 give "12 Main St 12345". With
        /// no ZIP, the result ends in a trailing space.
        /// </summary>
        private string FormatLocationAddress(LocationAddress addr)
        {
            StringBuilder strAddress = new StringBuilder();
            if (addr.StreetNo != null && addr.StreetNo.ToString().Length>0)
                strAddress.Append(addr.StreetNo + " ");
            if (addr.StreetSuffix != null && addr.StreetSuffix.ToString().Length > 0)
            {
                strAddress.Append(addr.StreetName + " ");
                strAddress.Append(addr.StreetSuffix + " ");
            }
            else
                strAddress.Append(addr.StreetName + " ");

            if (addr.ZIPCode != null && addr.ZIPCode.ToString().Length > 0)
                strAddress.Append(addr.ZIPCode);

            return strAddress.ToString();
        }
    }
}
