/*
 * Maps payment records returned by the Stripe-based LormeRex provider into the core payment DTOs,
 * and holds the client constants and capability flags for that provider. Each conversion is a
 * stateless extension method that copies fields across, converting minor-unit amounts to major
 * units by dividing by 100 and Unix timestamps to DateTime. ToDto uses TryGetMetadata to read
 * charge metadata, and ToProviderTokenDetail uses ConvertCardType to normalize card brands. The
 * only shared state is the constant strings and the capability set.
 */
using System;
using System.Collections.Generic;
using Nordabex.Extensions;
using Nordabex.Providers.Payments.LormeRex.Dtos;
using Nordabex.Providers.Payments.LormeRex.Models;
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.Core.Dtos;
using Newtonsoft.Json;
using System.Linq;
using Nordabex.Providers.Payments.LormeRex.Extensions;
using Nordabex.Providers.Payments.LormeRex.Enumerations;

namespace Nordabex.Providers.Payments.LormeRex
{
    public static class LormeRexUtils
    {

        #region Client Values

        public const string Name = "LormeRex";
        public const string StripeScriptV3 = "https://js.stripe.com/v3/";
        public const string PartialViewName = "_Stripe";
        /// <summary>
        /// Plain path segments with no leading or trailing slash, so whatever combines them must
        /// add the separators.
        /// </summary>
        public const string VendorApiPath = "api/v0/lormerex";
        public const string PaymentProcessPath = "process-stripe-payment";
        public const string CreateWalletToken = "create-wallet-token";
        public const string CreateCustomerTokenOnly = "create-customer-token";
        public const string StripeWalletPayment = "StripeWalletPayment";

        /// <summary>
        /// The flags are OR-ed into a single value, so code testing for a capability must mask it,
        /// for example with HasFlag. IgnoresVoid and IgnoresCapture sit in the same set as the Has
        /// flags.
        /// </summary>
        internal static PaymentProviderCapabilities LormeRexCapabilities =
            PaymentProviderCapabilities.HasPostPayments
          | PaymentProviderCapabilities.HasVault
          | PaymentProviderCapabilities.HasViewTransaction
          | PaymentProviderCapabilities.HasReporting
          | PaymentProviderCapabilities.HasBankVaults
          | PaymentProviderCapabilities.HasConvenienceFees
          | PaymentProviderCapabilities.HasRefunds
          | PaymentProviderCapabilities.HasDisputes
          | PaymentProviderCapabilities.HasTransactionErrorMessageInResponse
          | PaymentProviderCapabilities.HasCheckProcessing
          | PaymentProviderCapabilities.IgnoresVoid
          | PaymentProviderCapabilities.IgnoresCapture;

        #endregion

        #region Conversion Methods

        /// <summary>
        /// Success depends only on failure_code: a null or empty code counts as success, whatever
        /// status says. Result uses outcome.type and falls back to status when outcome or its type
        /// is null. The same id fills AuthCode, Reference and TransactionId, and the whole result
        /// is serialized into Response.
        /// </summary>
        public static PaymentAuthorizationResult ToPaymentAuthorizationResult(this StripePaymentResult result, bool testMode)
            => new PaymentAuthorizationResult
            {
                AuthCode = result.id,
                ErrorMessage = result.failure_message,
                Reference = result.id,
                Result = result.outcome?.type ?? result.status,
                Success = string.IsNullOrEmpty(result.failure_code),
                Response = JsonConvert.SerializeObject(result),
                TestMode = testMode,
                TransactionId = result.id
            };

        /// <summary>
        /// Replaces every underscore, so "bank_account" becomes "bank-account". A null string
        /// throws, because Replace is called on it directly.
        /// </summary>
        internal static string Dashify(this string replaceUnderscore) => replaceUnderscore.Replace("_", "-");

        /// <summary>
        /// ExpiryDate is the last day of the expiry month: the first of the month, plus one month,
        /// minus one day. Month 4 gives the 30th, and month 12 rolls into January then back to
        /// December 31. A month outside 1–12 makes the DateTime constructor throw. CardType stays
        /// null when brand is null.
        /// </summary>
        internal static ProviderTokenDetail ToProviderTokenDetail(this StripeTokenInfo token) => new ProviderTokenDetail
        {
            CardType = token.brand?.ConvertCardType(),
            Last4 = token.last4,
            ExpiryDate = new DateTime(token.exp_year, token.exp_month, 1).AddMonths(1).AddDays(-1)
        };

        /// <summary>
        /// Copies caller and location identity onto the wallet item, with ProviderReference
        /// becoming the token. Configuration is dereferenced for GatewayID, so it must not be null.
        /// </summary>
        internal static StripeWalletItem ToStripeWalletItem(this ProviderTokenPaymentParameter param)
            => new StripeWalletItem
            {
                companyId = param.CompanyId,
                locationId = param.LocationId,
                locationNo = param.LocationNumber,
                customerId = param.CustomerId,
                customerNo = param.AccountNumber,
                gatewayId = param.Configuration.GatewayID,
                token = param.ProviderReference,
                emailAddress = param.EmailAddress
            };




        /// <summary>
        /// The holder name joins first and last name with a space and trims it, so a missing part
        /// leaves only the other. Two nulls give an empty string. Country and currency come from
        /// the account, not from the check parameters.
        /// </summary>
        internal static BankToken ToBankToken(this StripeAccount account, ElectronicCheckParameter p) =>
            new BankToken
            {
                stripe_account_id = account.id,
                bank_account = new BankDetails
                {
                    account_holder_name = (p.FirstName + " " + p.LastName).Trim(),
                    account_number = p.AccountNo,
                    country = account.country,
                    currency = account.default_currency,
                    routing_number = p.RoutingNo
                }
            };

        /// <summary>
        /// Returns null for a null dispute, but charge, evidence, evidence_details and
        /// charge.metadata are read without checks and must be present. Amounts are minor units, so
        /// 1250 becomes 12.50. customerId and locationId default to 0 when the metadata key is
        /// missing, and throw a FormatException when the value is not numeric.
        /// </summary>
        internal static DisputedTransactionDto ToDispute(this Dispute dispute)
        {
            if (dispute == null) return null;

            // The check flags are true only for the exact value "pass", so "fail", "unchecked" or
            // null all give false. CustomerName prefers the source name, then the bank account
            // holder name.
            return new DisputedTransactionDto
            {
                Amount = dispute.amount / 100.0M, Id = dispute.id,
                TransactionId = dispute.charge.id,
                TransactionDate = ((int)dispute.charge.created).ToDate(),
                DueDate = dispute.evidence_details.due_by.ToDate(),
                DisputeDate = dispute.created.ToDate(),
                CustomerId = int.Parse(dispute.charge.TryGetMetadata("customerId") ?? "0"),
                CustomerNo = dispute.charge.TryGetMetadata("accountNumber"),
                CustomerName = dispute.charge.source?.name ?? dispute.charge.source?.account_holder_name,
                LocationId = int.Parse(dispute.charge.TryGetMetadata("locationId") ?? "0"),
                LocationNo = dispute.charge.TryGetMetadata("locationNumber"),
                Invoice = dispute.charge.TryGetMetadata("invoice"),
                Reason = dispute.reason,
                Status = dispute.status,
                Created = dispute.created,
                Currency = dispute.currency,
                Charge = new DashboardTransactionDto
                {
                    Amount = (double)dispute.charge.amount / 100d,
                    Created = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(dispute.charge.created),
                    Currency = dispute.charge.currency,
                    Description = dispute.charge.description,
                    Id = dispute.charge.id,
                    Metadata = dispute.charge.metadata.ToList(),
                    Status = dispute.charge.status,
                    Source = dispute.charge.source == null ? null : new TransactionSourceDto
                    {
                        Address = dispute.charge.source.address_line1,
                        BankName = dispute.charge.source.bank_name,
                        Brand = dispute.charge.source.brand,
                        City = dispute.charge.source.address_city,
                        Country = dispute.charge.source.country,
                        CvcCheck = dispute.charge.source.cvc_check == "pass",
                        ExpMonth = dispute.charge.source.exp_month,
                        ExpYear = dispute.charge.source.exp_year,
                        Fingerprint = dispute.charge.source.fingerprint,
                        Funding = dispute.charge.source.funding,
                        Id = dispute.charge.source.id,
                        Last4 = dispute.charge.source.last4,
                        Name = dispute.charge.source.name,
                        ObjectType = dispute.charge.source.@object,
                        PostalCode = dispute.charge.source.address_zip,
                        RoutingNumber = dispute.charge.source.routing_number,
                        State = dispute.charge.source.address_state,
                        StreetCheck = dispute.charge.source.address_line1_check == "pass",
                        ZipCheck = dispute.charge.source.address_zip_check == "pass",
                        IsBankAccount = dispute.charge.source.@object == "bank_account"
                    }
                },
                Evidence = new DisputeEvidenceDto
                {
                    AccessActivityLog = dispute.evidence.access_activity_log,
                    BillingAddress = dispute.evidence.billing_address,
                    CustomerEmailAddress = dispute.evidence.customer_email_address,
                    CustomerName = dispute.evidence.customer_name,
                    CustomerPurchaseIP = dispute.evidence.customer_purchase_ip,
                    UncategorizeText = dispute.evidence.uncategorized_text,
                    CustomerCommunication = dispute.evidence.customer_communication,
                    UncategorizedFile = dispute.evidence.uncategorized_file
                },                
                EvidenceDetails = new DisputeEvidenceDetailsDto
                {
                    DueBy = dispute.evidence_details.due_by,
                    HasEvidence = dispute.evidence_details.has_evidence,
                    PastDue = dispute.evidence_details.past_due,
                    SubmissionCount = dispute.evidence_details.submission_count
                }
            };
        }

        /// <summary>
        /// Overload for the response DTO, whose charge is a bare identifier copied into Charge.Id.
        /// TransactionId, the customer and location fields, and the charge details stay unset here.
        /// </summary>
        internal static DisputedTransactionDto ToDispute(this StripeDisputeResponseDto dispute)
        {
            if (dispute == null) return null;

            return new DisputedTransactionDto
            {
                Amount = dispute.amount / 100.0M,
                Id = dispute.id,                
                DueDate = dispute.evidence_details.due_by.ToDate(),
                DisputeDate = dispute.created.ToDate(),                
                Reason = dispute.reason,
                Status = dispute.status,
                Created = dispute.created,
                Currency = dispute.currency,
                Charge = new DashboardTransactionDto
                {
                    Id = dispute.charge                    
                },
                Evidence = new DisputeEvidenceDto
                {
                    AccessActivityLog = dispute.evidence.access_activity_log,
                    BillingAddress = dispute.evidence.billing_address,
                    CustomerEmailAddress = dispute.evidence.customer_email_address,
                    CustomerName = dispute.evidence.customer_name,
                    CustomerPurchaseIP = dispute.evidence.customer_purchase_ip,
                    UncategorizeText = dispute.evidence.uncategorized_text,
                    CustomerCommunication = dispute.evidence.customer_communication,
                    UncategorizedFile = dispute.evidence.uncategorized_file
                },
                EvidenceDetails = new DisputeEvidenceDetailsDto
                {
                    DueBy = dispute.evidence_details.due_by,
                    HasEvidence = dispute.evidence_details.has_evidence,
                    PastDue = dispute.evidence_details.past_due,
                    SubmissionCount = dispute.evidence_details.submission_count
                }
            };
        }

        /// <summary>
        /// Null input gives null. Size is narrowed to long with an explicit cast.
        /// </summary>
        internal static DisputeDocumentDto ToDisputeDocument(this DocumentDto document)
        {
            if (document == null) return null;
            
            return new DisputeDocumentDto
            {
                Name = document.name,
                Contents = document.contents,
                Size = (long)document.size,
                Type = document.type
            };
        }

        /// <summary>
        /// Builds the payout header from the payout and its optional destination bank account, then
        /// appends one row per transaction. isEstimate only decides whether refunded transactions
        /// get their status rewritten. The transactions collection is enumerated without a null
        /// check.
        /// </summary>
        internal static PayoutDetailsDto ToDto(this StripePayout payout, string accountId, bool isEstimate = false)
        {
            var dto = new PayoutDetailsDto
            {
                Amount = payout.amount / 100.00M,
                ArrivalDate = DateTimeHelper.FromUnixDate(payout.arrival_date),
                BankAccountHolderName = payout.destination?.account_holder_name,
                BankAccountLast4 = payout.destination?.last4,
                BankFingerprint = payout.destination?.fingerprint,
                BankId = payout.destination?.id,
                BankName = payout.destination?.bank_name,
                BankRoutingNumber = payout.destination?.routing_number,
                Created = DateTimeHelper.FromUnixDate(payout.created),
                Currency = payout.currency,
                Description = payout.description,
                FailureCode = payout.failure_code,
                FailureMessage = payout.failure_message,
                Id = payout.id,
                Method = payout.method,
                Status = payout.status,
                Type = payout.type,
                SourceType = payout.source_type,
                IsAutomatic = payout.automatic,
                BankCurrency = payout.destination?.currency,
                BankCountry = payout.destination?.country,
                AccountId = accountId,
                PayoutTransactions = new List<PayoutTransactionDto>()
            };

            foreach (var transaction in payout.transactions)
            {
                var amount = transaction.amount / 100.00M;
                var net = transaction.net / 100.00M;
                // Prefers amount_refunded when it is positive and otherwise sums the individual
                // refunds. For example, refunds of 500 and 250 give 7.50. This path goes through
                // double before becoming decimal, and refunds must be non-null when
                // amount_refunded is zero or less.
                var refAmt = (transaction.amount_refunded > 0) ? Convert.ToDecimal(transaction.amount_refunded / 100.00) : Convert.ToDecimal(transaction.refunds.Sum(a => a.amount / 100.00));
                // Negated so a refund shows as a negative amount, for example -7.50.
                var refund = ((-1.0m) * refAmt);

                // Fee is net minus gross, so it comes out negative: amount 10000 and net 9680 give
                // Fee -3.20 and Total 96.80. IsTurnKey is true unless accountType equals
                // "traditional" ignoring case. A missing key also counts as turnkey.
                var txn = new PayoutTransactionDto
                {
                    Amount = amount,
                    Date = DateTimeHelper.FromUnixDate(transaction.created),
                    Description = transaction.description,
                    Fee = net - amount,
                    Id = transaction.id,
                    Total = net,
                    RefundAmount = refund,
                    Type = transaction.tran_type,
                    Status = transaction.status,
                    AccountNumber = transaction.TryGetMetadata("accountNumber"),
                    IsTurnKey = transaction.TryGetMetadata("accountType")?.ToLower() != "traditional",
                    CustomerId = transaction.TryGetMetadata("customerId"),
                    LocationNumber = transaction.TryGetMetadata("locationNumber"),
                    LocationId = transaction.TryGetMetadata("locationId"),
                    Invoice = transaction.TryGetMetadata("invoice"),
                    Source = transaction.source?.@object,
                    CustomerName = transaction.source?.name
                };
                
                // Short-circuit evaluation means refunds is only scanned when amount_refunded is
                // not positive. A failed bank-account transaction with refunds is reported as
                // returned; any other refunded transaction is reported as refunded.
                if (!isEstimate && (transaction.amount_refunded > 0 || transaction.refunds.Any(r => r.amount > 0)))
                {
                    if (transaction.status == TranStatus.failed && transaction.source?.@object == "bank_account")
                    {
                        txn.Status = TranStatus.returned;
                    }
                    else
                    {
                        txn.Status = TranStatus.refunded;
                    }
                }
                dto.PayoutTransactions.Add(txn); 
            }

            return dto;
        }
        /// <summary>
        /// Returns null when the record, its metadata or the key is absent. TryGetValue leaves
        /// value at its default on a miss.
        /// </summary>
        internal static string TryGetMetadata(this StripePayoutHistory dto, string key)
        {
            string value = null;
            dto?.metadata?.TryGetValue(key, out value);
            return value;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Matching ignores case through ToLowerInvariant, so "AMEX" and "a" both give
        /// "AmericanExpress". Unlisted brands give "Unknown". A null input throws, which is why
        /// ToProviderTokenDetail calls this through a null-conditional.
        /// </summary>
        internal static string ConvertCardType(this string cardType)
        {
            switch (cardType.ToLowerInvariant())
            {
                case "americanexpress":
                case "amex":
                case "a":
                    return "AmericanExpress";
                case "visa":
                case "v":
                    return "Visa";
                case "mastercard":
                case "master":
                case "m":
                    return "MasterCard";
                case "discover":
                case "ds":
                case "d":
                    return "Discover";
                default:
                    return "Unknown";
            }
        }

        #endregion
    }
}
