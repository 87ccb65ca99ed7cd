/*
 * Extension methods build PaymentDetailsParameters from payment view models and turn
 * TranBalanceEntry rows into AccountPaymentPriority objects. The parameters copy the header values
 * (company, customer, location, date, amount, distribution, pay master) and an Accounts collection
 * that lists each customer/location pair involved. CreateParameters keeps only attached entries
 * and passes them to CreateParameter, which chooses one of them as the header customer.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public static class AccountPaymentEntryViewModelExtensions
    {
        /// <summary>
        /// Builds parameters for a single entry. Company, customer and location come from the entry
        /// itself, the pay master comes from its PayTranViewModel, and Accounts holds only this
        /// entry's own customer/location pair.
        /// </summary>
        public static PaymentDetailsParameters GetPaymentDetailParameters(this AccountPaymentEntryViewModel entryModel)
        {
            return new PaymentDetailsParameters()
            {
                CompanyID = entryModel.CompanyID,
                CustomerID = entryModel.CustomerID,
                LocationID = entryModel.LocationID,
                PaymentDate = entryModel.PaymentDate,
                PayMethodID = 0,
                PaymentAmount = entryModel.PaymentAmount,
                PayDistribution = entryModel.ServicesPayDistribution,
                PayMasterID = entryModel.PayTranViewModel.PayMasterID,
                Accounts = new[] { new Account() { CustomerID = entryModel.CustomerID, LocationID = entryModel.LocationID } }.ToModelCollection()
            };
        }

        public static PaymentDetailsParameters CreateParameters(this NewPaymentAccountEntriesViewModel paymentViewModel)
        {
            // Where is deferred, so CreateParameter enumerates this filtered query again on each
            // of its passes over the entries.
            var paymentEntries = paymentViewModel.CustomerPaymentEntries.Where(c => c.IsAttached);
            return CreateParameter(paymentViewModel.ActivePayment, paymentEntries);
        }

        /// <summary>
        /// Company comes from AccessManager rather than from an entry, and the amount, date,
        /// distribution and pay master come from the payment.
        /// </summary>
        public static PaymentDetailsParameters CreateParameter(this PaymentViewModel payment, IEnumerable<AccountPaymentEntryViewModel> entries)
        {
            // The header customer is the first entry flagged IsPaymentCustomerSource, or else the
            // first entry. For example, with entries A (not flagged) and B (flagged), B is used.
            // With neither flagged, A is used.
            AccountPaymentEntryViewModel paymentSourceEntry = entries.FirstOrDefault(p => p.IsPaymentCustomerSource);
            if (paymentSourceEntry == null)
                paymentSourceEntry = entries.FirstOrDefault();

            var accounts = entries.Select(a => new Account()
            {
                CustomerID = a.CustomerID,
                LocationID = a.LocationID
            });

            PaymentDetailsParameters paymentDetailsParameter = new PaymentDetailsParameters()
            {
                CompanyID = AccessManager.CompanyID,
                PayDistribution = payment.Distribution,
                PayMasterID = payment.PayMasterID,
                PaymentAmount = payment.PaymentAmount,
                PaymentDate = payment.PaymentDate,
                PayMethodID = 0,
                Accounts = accounts.ToModelCollection()
            };

            // With no entries, CustomerID and LocationID keep whatever the object initializer left
            // in them, and Accounts is an empty collection.
            if (paymentSourceEntry != null)
            {
                paymentDetailsParameter.CustomerID = paymentSourceEntry.CustomerID;
                // The header uses InitialLocationID, while each item in Accounts uses the entry's
                // LocationID, so the two can differ.
                paymentDetailsParameter.LocationID = paymentSourceEntry.InitialLocationID;
            }

            return paymentDetailsParameter;
        }

        /// <summary>
        /// Copies the entry's fields one to one, nesting CustomerID/LocationID into an Account and
        /// ServiceID/ServiceName into a Service.
        /// </summary>
        public static AccountPaymentPriority ToAccountPaymentPriority(this TranBalanceEntry entry)
        {
            return new AccountPaymentPriority()
            {
                Account = new Account()
                {
                    CustomerID = entry.CustomerID,
                    LocationID = entry.LocationID
                },
                Amount = entry.Amount,
                AppliedAmount = entry.AppliedAmount,
                Balance = entry.Balance,
                BillGroupID = entry.BillGroupID,
                CurrentDue = entry.CurrentDue,
                DateCreated = entry.DateCreated,
                PaymentOrder = entry.PaymentOrder,
                PayOffOrder = entry.PayOffOrder,
                Service = new Service()
                {
                    ServiceID = entry.ServiceID,
                    ServiceName = entry.ServiceName
                }
            };
        }
    }
}
