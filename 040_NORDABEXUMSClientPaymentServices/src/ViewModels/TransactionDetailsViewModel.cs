/*
 * Wraps one DashboardTransactionDto for a read-only detail view and turns its fields into display
 * strings. Amounts are shown as currency and statuses through resource text, and the source
 * details shown depend on whether the source is a bank account or a card. Metadata is copied once
 * in the constructor, while every other property reads the transaction each time it is accessed.
 */
using NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using Nordabex.Extensions;
using NORDABEX.UMS.SDK.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using Nordabex.Providers.Payments.Core.Dtos;
using Resource = NORDABEX.UMS.Client.PaymentServicesDashboard.Properties.Resources;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    public class TransactionDetailsViewModel : ViewModelBase
    {
        #region Properties

        private readonly DashboardTransactionDto _transaction;
        public DashboardTransactionDto Transaction => _transaction;

        private readonly Dictionary<string, string> _metadata;
        public Dictionary<string, string> Metadata => _metadata;
        /// <summary>
        /// The constructor never leaves Metadata null, so this is false only when there are no
        /// entries.
        /// </summary>
        public bool HasMetadata => Metadata?.Any() == true;

        #region Properties Exposed For UI Tie Ins

        public string Id => Transaction.Id;

        /// <summary>
        /// Uses the current culture's currency format, e.g. 1234.5 shows as $1,234.50 under en-US.
        /// </summary>
        public string Amount => Transaction.Amount.ToString("C");

        public string Date => $"{Transaction.Created.ToShortDateString()} {Transaction.Created.ToLongTimeString()}";

        /// <summary>
        /// Looks up Status_&lt;status&gt;, e.g. Status_succeeded; when there is no such resource,
        /// the raw status is shown.
        /// </summary>
        public string Status => Resource.ResourceManager.GetString($"Status_{Transaction.Status}") ?? Transaction.Status;

        public string Description => Transaction.Description;

        /// <summary>
        /// The card-only properties below return null for bank accounts and the bank-only ones
        /// return null for cards, so rows that do not apply get no value.
        /// </summary>
        public string SourceMethod => (Transaction.Source.IsBankAccount ? Resource.BankAccount : Resource.Card) ?? string.Empty;

        public string SourceId => Transaction.Source.Id;

        public string SourceName => Transaction.Source.Name;

        public string SourceLast4Type => (Transaction.Source.IsBankAccount ? Resource.AccountNumber : Resource.CardNumber); 

        /// <summary>
        /// Puts the resource ellipsis text in front of the last four digits.
        /// </summary>
        public string SourceLast4 => $"{Resource.Ellipsis}{Transaction.Source.Last4}";

        public string SourceFingerprint => Transaction.Source.Fingerprint;

        public string SourceExpires => Transaction.Source.IsBankAccount ? null : $"{Transaction.Source.ExpMonth} / {Transaction.Source.ExpYear}";

        // Stripe keeps the brand and the object type as two separate strings, so both are combined for the displayed card type.
        public string SourceCardType => Transaction.Source.IsBankAccount ? null : $"{Transaction.Source.Brand.ToTitleCase()} {Transaction.Source.ObjectType}";
        
        /// <summary>
        /// Joins all parts without checks, so missing parts leave extra spaces and a lone comma.
        /// </summary>
        public string SourceAddress => $"{Transaction.Source.Address} {Transaction.Source.City}, {Transaction.Source.State} {Transaction.Source.PostalCode}";

        public string SourceRoutingNumber => Transaction.Source.IsBankAccount ? Transaction.Source.RoutingNumber : null;

        public string SourceBankName => Transaction.Source.IsBankAccount ? Transaction.Source.BankName : null;

        public string SourceCountry => Transaction.Source.Country;

        /// <summary>
        /// For cards, each check flag maps to the Passed or Failed text; bank accounts have no
        /// checks and give null.
        /// </summary>
        public string SourceCvcCheck => Transaction.Source.IsBankAccount ? null : Transaction.Source.CvcCheck ? Resource.Passed : Resource.Failed;

        public string SourceStreetCheck => Transaction.Source.IsBankAccount ? null : Transaction.Source.StreetCheck ? Resource.Passed : Resource.Failed;

        public string SourceZipCheck => Transaction.Source.IsBankAccount ? null : Transaction.Source.ZipCheck ? Resource.Passed : Resource.Failed;

        #endregion

        #endregion

        #region Constructors

        public TransactionDetailsViewModel(DashboardTransactionDto transaction)
        {
            _transaction = transaction;
            // Copies the metadata in key order into a new dictionary; null metadata becomes an
            // empty dictionary.
            _metadata = _transaction.Metadata?.OrderBy(metadata => metadata.Key)
                .ToDictionary(metadata => metadata.Key, metadata => metadata.Value) ?? new Dictionary<string, string>();

            ResetHasChanges();
        }

        #endregion
    }
}
