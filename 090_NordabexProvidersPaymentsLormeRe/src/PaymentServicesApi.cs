/*
 * Provides a typed client for a remote payments REST service, covering accounts, identity
 * documents, bank tokens, charges, refunds, disputes, payouts, customers and terminal readers.
 * Each method builds a relative path template with braced placeholders and a dictionary whose keys
 * match those placeholders. It passes both, plus any request body, to the inherited GetAsync,
 * PostAsync, PutAsync, PatchAsync or DeleteAsync helpers and returns the typed response. The
 * constructor fixes the base address and adds a token header, and every later call runs on that
 * setup. GetPayoutDetailsAsync is the only method that calls another method of this class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Nordabex.Extensions;
using Nordabex.Extensions.Http;
using Nordabex.Providers.Payments.LormeRex.Dtos;
using Nordabex.Providers.Payments.LormeRex.Enumerations;
using Nordabex.Providers.Payments.LormeRex.Models;
using Nordabex.Providers.Payments.Core.Dtos;
using Newtonsoft.Json;

namespace Nordabex.Providers.Payments.LormeRex
{
    /// <summary>
    /// Keeps no fields of its own. An instance is tied to the single base address and API token
    /// given to its constructor, so a different endpoint or token needs a new instance.
    /// </summary>
    public class PaymentServicesApi : RestApiHttpClient
    {
        /// <summary>
        /// Runs before the base constructor so that the base class only ever receives the
        /// normalized address.
        /// </summary>
        private static string EnsureValidUrl(string baseUrl)
        {
            // A null, empty or whitespace-only base fails here, before any HTTP setup happens.
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                throw new ArgumentNullException(nameof(baseUrl));
            }
            // The whole address is lowercased, path included. After the trailing slash is
            // stripped, a base already ending in "/API/" ends in "/api" and passes the next check
            // unchanged.
            var url = baseUrl.ToLowerInvariant().RemoveTrailingSlash();
            // A base ending elsewhere gets "/api" appended, so both the bare host form and the
            // form with "/api" produce the same root for every relative path below.
            if (!url.EndsWith("/api"))
            {
                url += "/api";
            }
            return url;
        }

        public PaymentServicesApi(string baseUrl, string apiToken) : base(EnsureValidUrl(baseUrl))
        {
            // The header is added once per instance, so every later call made through the
            // inherited helpers can carry the same token.
            Headers.Add("x-nordabex-api-token", apiToken);
        }

        public async Task<AccountDetailsDto> RegisterAccountAsync(AccountRegistrationDto accountDetails)
        {
            // The registration payload is posted as the body and the created account comes back as
            // the response type.
            return await PostAsync<AccountRegistrationDto, AccountDetailsDto>("/accounts/register", accountDetails);
        }

        public async Task UpdateAccountAsync(AccountUpdateDto account)
        {
            // The response is read as an untyped object and discarded, so callers only learn
            // whether the call completed.
            await PutAsync<AccountUpdateDto, object>("/accounts/update", account);
        }

        /// <summary>
        /// Takes no arguments and binds to a fixed path. A call written as ListAccountsAsync() with
        /// no arguments resolves to this overload rather than the params overload further down.
        /// </summary>
        public async Task<List<AccountDetailsDto>> ListAccountsAsync()
        {
            return await GetAsync<List<AccountDetailsDto>>("/accounts");
        }

        public async Task<StripeAccountDto> GetStripeAccountAsync(string accountId)
        {
            // The account id is substituted into the {accountId} placeholder rather than
            // concatenated into the path.
            return await GetAsync<StripeAccountDto>("/accounts/stripe/{accountId}",
                new Dictionary<string, string>()
                {
                    { "accountId", accountId }
                });
        }

        /// <summary>
        /// The target account is read from the document itself, not passed separately, so
        /// document.stripe_account_id must be set before calling. With the default side the query
        /// ends in "side=" with an empty value.
        /// </summary>
        public async Task<DocumentDto> UploadDocumentAsync(DocumentDto document, string side = "")
        {
            return await PostAsync<DocumentDto, DocumentDto>("/accounts/stripe/{accountId}/documents?side={side}",
                document, new Dictionary<string, string>()
                {
                    { "accountId", document.stripe_account_id },
                    { "side", side }
                });
        }

        public async Task<List<DocumentDto>> GetDocumentsAsync(string accountId, string purpose = null)
        {
            // The purpose filter is optional, so the path starts without a query string and gets
            // one only if a purpose is supplied.
            var url = "/accounts/stripe/{accountId}/documents";
            var query = new Dictionary<string, string>
            {
                { "accountId", accountId }
            };
            // Both null and empty purpose skip the filter. Appending the placeholder and adding
            // its value happen together, so the template and the dictionary stay in step.
            if (!string.IsNullOrEmpty(purpose))
            {
                url += "?purpose={purpose}";
                query.Add("purpose", purpose);
            }

            return await GetAsync<List<DocumentDto>>(url, query);
        }

        public async Task<DocumentDto> GetDocumentAsync(string accountId, string fileId)
        {
            // The dictionary keys here use the stripe_ prefix and must match the placeholder names
            // in the template below exactly.
            var query = new Dictionary<string, string>
            {
                { "stripe_account_id", accountId },
                { "stripe_file_id", fileId }
            };

            var url = "/accounts/stripe/{stripe_account_id}/documents/{stripe_file_id}";
            return await GetAsync<DocumentDto>(url, query);
        }

        public async Task<ExternalAccountDto> AddExternalAccountAsync(ExternalAccountDto account)
        {
            // As with document uploads, the account id comes from the payload's stripe_account_id
            // field.
            var res = await PostAsync<ExternalAccountDto, ExternalAccountDto>(
                "/accounts/stripe/{accountId}/external-accounts", account,
                new Dictionary<string, string>
                {
                    { "accountId", account.stripe_account_id }
                });
            return res;
        }

        public async Task<BankTokenDto> CreateBankTokenAsync(BankTokenDto bankAccount)
        {
            // Posts the bank details and returns the resulting token record, which
            // VerifyBankAccountAsync and DeleteBankAccountAsync later address by customer id and
            // token.
            return await PostAsync<BankTokenDto, BankTokenDto>("/tokens", bankAccount);
        }

        public async Task<BankTokenDto> VerifyBankAccountAsync(BankVerificationDto verification)
        {
            // The customer id and bank token go into the path and are also sent inside the posted
            // verification body.
            var query = new Dictionary<string, string>
            {
                { "customer_id", verification.customer_id },
                { "bank_token", verification.bank_token }
            };
            return await PostAsync<BankVerificationDto, BankTokenDto>("/customers/{customer_id}/bank-accounts/{bank_token}/verify", verification, query);
        }

        public async Task<bool> DeleteBankAccountAsync(string customerId, string bankToken)
        {
            var query = new Dictionary<string, string>
            {
                { "customer_id", customerId },
                { "bank_token", bankToken }
            };
            // No body is sent. The named urlSegments argument skips the payload parameter, and the
            // bool result is whatever the service returns.
            return await DeleteAsync<object, bool>("/customers/{customer_id}/bank-accounts/{bank_token}", urlSegments: query);
        }

        public async Task<List<BankTokenDto>> GetUnverifiedBankAccountsAsync(string customerId)
        {
            // The unverified_only value is the fixed lowercase string "true", unlike the
            // bool.ToString() values elsewhere, which produce "True" or "False".
            var query = new Dictionary<string, string>
            {
                { "customer_id", customerId },
                { "unverified_only", "true" }
            };
            // The trailing slash after tokens comes before the query string, so this path differs
            // from the one CreateBankTokenAsync posts to.
            return await GetAsync<List<BankTokenDto>>("/tokens/?customer_id={customer_id}&unverified_only={unverified_only}", query);
        }

        public async Task<List<StripeDisputeDto>> GetDisputesAsync(string accountId, DateTime? fromDate = null,
            DateTime? toDate = null, bool includeClosed = true)
        {
            // includeClosed.ToString() yields "True" or "False" with a capital letter, and the
            // default sends "True".
            var query = new Dictionary<string, string>
            {
                { "account_id", accountId },
                { "include_closed", includeClosed.ToString() }
            };
            var url = "/disputes/{account_id}?include_closed={include_closed}";

            // Each date bound is added only when given. With neither given, the query holds only
            // the account and include_closed.
            if (fromDate != null)
            {
                url += "&from_date={from_date}";
                query.Add("from_date", fromDate.Value.ToUnixTimestamp().ToString());
            }
            if (toDate != null)
            {
                url += "&to_date={to_date}";
                query.Add("to_date", toDate.Value.ToUnixTimestamp().ToString());
            }
            return await GetAsync<List<StripeDisputeDto>>(url, query);
        }

        public async Task<List<StripeAccountHistoryDto>> GetAccountHistoryAsync(AccountHistoryFilterDto filter)
        {
            // Used to scale the amount filter into the smaller unit before sending.
            const int CENT_MULTIPLIER = 100; //Stripe charges are in cents.

            var query =
                       new Dictionary<string, string>
                       {
                                { "account_id", filter.AccountId }
                       };
            var url = "/balances/history?account_id={account_id}";
            // A null or zero amount omits the filter entirely, so zero cannot be used to search
            // for zero-value entries.
            if (filter.Amount is {} && filter.Amount != 0)
            {
                url += "&amount={amount}";
                query.Add("amount", (filter.Amount * CENT_MULTIPLIER).ToString());
            }
            // The date pair is always sent complete. A lone FromDate at 09:30 gives date_from at
            // 09:30 and date_to at 23:59:59 of that same day.
            if (filter.FromDate is {})
            {
                url += "&date_from={date_from}";
                query.Add("date_from", filter.FromDate.Value.ToUnixTimestamp().ToString());
                // The nested checks add each key only once. When both dates are present this
                // branch is skipped and the ToDate block supplies date_to, so Dictionary.Add never
                // sees a duplicate key.
                if (filter.ToDate is null)
                {
                    url += "&date_to={date_to}";
                    query.Add("date_to", filter.FromDate.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToUnixTimestamp().ToString());
                }
            }
            // ToDate is always widened to 23:59:59 of its own day. A lone ToDate gives date_to at
            // that end of day and date_from at the ToDate's own time, not at midnight.
            if (filter.ToDate is {})
            {
                url += "&date_to={date_to}";
                query.Add("date_to", filter.ToDate.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToUnixTimestamp().ToString());
                if (filter.FromDate is null)
                {
                    url += "&date_from={date_from}";
                    query.Add("date_from", filter.ToDate.Value.ToUnixTimestamp().ToString());
                }
            }
            // The comparison text is passed through unchanged. How it applies to the amount is
            // decided by the service.
            if (filter.Comparison is {})
            {
                url += "&comparison={comparison}";
                query.Add("comparison", filter.Comparison);
            }        
            // Lists are sent as one comma-joined value, so statuses A and B become "A,B". A null
            // or empty list adds nothing.
            if (filter.TranStatuses?.Count > 0)
            {
                url += "&tran_statuses={tran_statuses}";
                query.Add("tran_statuses",string.Join(",", filter.TranStatuses));
            }
            if (filter.PayMethods?.Count > 0)
            {
                url += "&pay_methods={pay_methods}";
                query.Add("pay_methods", string.Join(",", filter.PayMethods));
            }
            if (filter.CustomerName is {})
            {
                url += "&customer_name={customer_name}";
                query.Add("customer_name", filter.CustomerName);
            }
            if (filter.AccountNumber is {})
            {
                url += "&account_number={account_number}";
                query.Add("account_number", filter.AccountNumber);
            }
            if (filter.TranTypes?.Count > 0)
            {
                url += "&tran_types={tran_types}";
                // Transaction types are sent as each value's Description() text, joined with
                // commas, rather than as their names or numbers.
                query.Add("tran_types", string.Join(",", filter.TranTypes.Select(t=>t.Description())));
            }

            return await GetAsync<List<StripeAccountHistoryDto>>(url, query);
        }

        public async Task<List<StripeAccountHistoryDto>> GetFailedPaymentsAsync(string accountId,
            DateTime? fromDate, DateTime? toDate, decimal? amount, string comparison)
        {
            // Same scaling as the history filter: a decimal amount of 12.50 is sent as the product
            // 1250.00, formatted by decimal.ToString.
            const int CENT_MULTIPLIER = 100; //Stripe charges are in cents.

            var query =
                       new Dictionary<string, string>
                       {
                                { "account_id", accountId }
                       };
            var url = "/charges/failed?account_id={account_id}";
            // Null and zero both leave out the amount filter.
            if (amount is { } && amount != 0)
            {
                url += "&amount={amount}";
                query.Add("amount", (amount * CENT_MULTIPLIER).ToString());
            }
            // The date handling matches GetAccountHistoryAsync. A missing bound is filled from the
            // other date, and the upper bound is stretched to 23:59:59 of its day.
            if (fromDate is {})
            {
                url += "&date_from={date_from}";
                query.Add("date_from", fromDate.Value.ToUnixTimestamp().ToString());
                // Only reached when toDate is absent, so date_to is added here or in the next
                // block, never both.
                if (toDate is null)
                {
                    url += "&date_to={date_to}";
                    query.Add("date_to", fromDate.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToUnixTimestamp().ToString());
                }
            }
            if (toDate is {})
            {
                url += "&date_to={date_to}";
                query.Add("date_to", toDate.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToUnixTimestamp().ToString());
                // With only toDate set, the lower bound is toDate's exact time, so a toDate at
                // midnight makes the range cover that one whole day.
                if (fromDate is null)
                {
                    url += "&date_from={date_from}";
                    query.Add("date_from", toDate.Value.ToUnixTimestamp().ToString());
                }
            }
            if (comparison is {})
            {
                url += "&comparison={comparison}";
                query.Add("comparison", comparison);
            }
            return await GetAsync<List<StripeAccountHistoryDto>>(url, query);
        }

        public async Task<StripePaymentDetailsDto> GetPaymentDetailsAsync(string chargeId, bool isTurnKey, string accountId)
        {
            // account_id and charge_id fill the two path segments, and is_turn_key is added below
            // only when needed.
            var query = new Dictionary<string, string>
            {
                { "charge_id", chargeId },
                { "account_id", accountId }
            };
            var url = "charges/stripe/{account_id}/{charge_id}";

            // Only a true flag is sent, as the text "True". A false flag leaves the query string
            // off entirely.
            if (isTurnKey)
            {
                url += "?is_turn_key={is_turn_key}";
                query.Add("is_turn_key", isTurnKey.ToString());
            }
            return await GetAsync<StripePaymentDetailsDto>(url, query);
        }
        public async Task<StripePayoutDto> GetPayoutDetailsAsync(string payoutId, string accountId)
        {
            var query = new Dictionary<string, string>
            {
                { "payout_id", payoutId },
                { "account_id", accountId }
            };

            // Shares its placeholder names with GetPayoutHistoryAsync, so the same two ids drive
            // both the details call and the fallback.
            var url = "payouts/{account_id}/payout/{payout_id}";
            var payoutDetails = await GetAsync<StripePayoutDto>(url, query);
            // When the payout comes back without transactions, null or empty, they are loaded
            // separately from the balance history filtered by this payout.
            if (payoutDetails.transactions == null || payoutDetails.transactions?.Count == 0)
                payoutDetails.transactions = await this.GetPayoutHistoryAsync(accountId, payoutId);

            // Transactions are reordered by their created value whether they came from the payout
            // response or from the history fallback, so callers receive them oldest first.
            payoutDetails.transactions = payoutDetails.transactions.OrderBy(t => t.created).ToList();
            return payoutDetails;
        }

        public async Task<List<StripePayoutHistoryDto>> GetPayoutHistoryAsync(string accountId, string payoutId)
        {
            var query =
                       new Dictionary<string, string>
                       {
                                { "account_id", accountId },
                                { "payout_id", payoutId }
                       };
            // Uses the same balance-history endpoint as GetAccountHistoryAsync, filtered by payout
            // id instead of by amount or date.
            var url = "/balances/history?account_id={account_id}&payout_id={payout_id}";

            return await GetAsync<List<StripePayoutHistoryDto>>(url, query);
        }

        public async Task<StripeDisputeDto> GetDisputeDetailsAsync(string disputeId, string accountId)
        {
            var query = new Dictionary<string, string>
            {
                { "dispute_id", disputeId },
                { "account_id", accountId }
            };
            // Same path as AcceptDisputeAsync. Only the HTTP method, GET here and POST there,
            // tells reading a dispute apart from accepting it.
            var url = "disputes/stripe/{account_id}/{dispute_id}";

            return await GetAsync<StripeDisputeDto>(url, query);
        }

        public async Task<StripeDisputeResponseDto> AcceptDisputeAsync(string accountId, string disputeId)
        {
            var query = new Dictionary<string, string>
            {
                { "account_id", accountId },
                { "dispute_id", disputeId }
            };
            var url = "disputes/stripe/{account_id}/{dispute_id}";

            // The body is null. The POST to the dispute path is the whole request and the
            // service's response is returned.
            return await PostAsync<object, StripeDisputeResponseDto>(url, null, query);
        }

        public async Task<List<StripePayoutDto>> GetPayoutsAsync(string accountId, DateTime fromDate, DateTime toDate)
        {
            // Both bounds are sent exactly as given, with no widening to day boundaries, unlike
            // ManualPayoutAsync and GetPayoutEstimateAsync.
            var query = new Dictionary<string, string>
            {
                { "account_id", accountId },
                { "date_from", fromDate.ToUnixTimestamp().ToString() },
                { "date_to", toDate.ToUnixTimestamp().ToString() }
            };
            var url = "/payouts/{account_id}?date_from={date_from}&date_to={date_to}";

            return await GetAsync<List<StripePayoutDto>>(url, query);
        }

        public async Task<StripePaymentResult> ProcessAsync(StripePaymentDto payment)
        {
            // Posts the payment and returns the service's result object for the charge.
            return await PostAsync<StripePaymentDto, StripePaymentResult>("/charges/process", payment);
        }

        public async Task<AccountDetailsExDto> GetAccountAsync(string accountId)
        {
            // Returns the extended account details for one account, as opposed to the list
            // returned by ListAccountsAsync.
            return await GetAsync<AccountDetailsExDto>("/accounts/{account_id}/detail", new Dictionary<string, string>()
            {
                {"account_id", accountId}
            });
        }

        public async Task<bool> VerifyEmailAddressAsync(string accountId, string token)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
                {"token", token},
            };
            // Both values are passed only as path segments. Nothing is posted, and the bool result
            // comes from the service.
            return await PostAsync<object, bool>("/Accounts/{account_id}/verify/{token}", urlSegments: query);
        }

        public async Task<StripeVerificationTokenDto> CreateVerificationTokenAsync(string accountId)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
            };
            // Nothing is posted. The account id in the path is the only input.
            return await PostAsync<object, StripeVerificationTokenDto>("/Accounts/{account_id}/create-token"
                , urlSegments: query);
        }

        /// <summary>
        /// The ids are sent as one comma-joined path segment through a POST, so ids "a" and "b"
        /// become the segment "a,b". Passing an explicit empty array gives an empty segment.
        /// </summary>
        public async Task<List<AccountDetailsDto>> ListAccountsAsync(params string[] accounts)
        {
            string account_ids = string.Join(",", accounts);
            var query = new Dictionary<string, string>()
            {
                {"account_ids", account_ids},
            };
            return await PostAsync<object, List<AccountDetailsDto>>("/accounts/{account_ids}",
                urlSegments: query);
        }

        public async Task<StripeTokenInfo> GetTokenDataAsync(string accountId, string publishableKey, string token)
        {
            var url = "/customers/stripe/{account_id}/pk/{publishable_key}/token/{token}";
            // The three values fill the three placeholders, and each must be present because the
            // keys are added unconditionally.
            var query = new Dictionary<string, string>();
            query.Add("account_id",accountId);
            query.Add("publishable_key",publishableKey);
            query.Add("token",token);
            // The service wraps the token info in a result object. The null-conditional access
            // makes a null response return null instead of throwing.
            var res = await GetAsync<StripeCustomerTokenResult>(url, query);
            return res?.Result;
        }

        public async Task<StripeTokenInfo> CreateCustomerTokenAsync(StripeWalletItemDto walletItem)
        {
            // Posts a wallet item and reads the response directly as token info, with no wrapper,
            // unlike GetTokenDataAsync.
            return await PostAsync<StripeWalletItemDto, StripeTokenInfo>("/customers", walletItem);
        }

        public async Task<StripeCustomerDto> GetCustomerAsync(string customerId)
        {
            var query = new Dictionary<string, string>()
            {
                {"id", customerId}
            };
            // The customer id is bound to the generic {id} placeholder.
            return await GetAsync<StripeCustomerDto>("/customers/{id}", query);
        }

        public async Task<StripeRefundDto> CreateRefundAsync(StripeRefundRequestDto refund)
        {
            // The refund request and the refund record returned are separate types.
            return await PostAsync<StripeRefundRequestDto, StripeRefundDto>("/refunds", refund);
        }

        public async Task UpdateDisputeAsync(string disputeId, EvidenceDto evidence, bool submit)
        {
            // submit.ToString() sends "True" or "False". The flag selects whether the evidence is
            // only saved or also submitted, as decided by the service.
            var query = new Dictionary<string, string>()
            {
                {"dispute_id", disputeId},
                {"submit", submit.ToString()},
            };
            // The dispute is addressed by id alone, with no account id, unlike the other dispute
            // methods.
            var path = "/disputes/stripe/{dispute_id}/update?submit={submit}";
            await PutAsync<EvidenceDto, object>(path, evidence, query);
        }

        public async Task<StripeNotificationSettingsDto> GetAccountNotificationSettingsAsync(string accountId)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
            };
            // Reads the settings that UpdateAccountNotificationSettingsAsync writes, both at the
            // same path.
            return await GetAsync<StripeNotificationSettingsDto>("/accounts/{account_id}/notification-settings", query);
        }

        public async Task UpdateAccountNotificationSettingsAsync(string accountId, StripeNotificationSettingsDto settings)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
            };
            // PATCH is used, so the settings object is sent as a partial update, and the response
            // is discarded.
            await PatchAsync<StripeNotificationSettingsDto, object>("/accounts/{account_id}/notification-settings", settings, query);
        }

        public async Task<List<StripePayoutDto>> ManualPayoutAsync(string accountId, DateTime dateFrom, DateTime dateTo)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
            };
            // The range is widened to whole days: date_from is midnight of dateFrom's day and
            // date_to is 23:59:59 of dateTo's day, so equal dates cover one full day.
            query.Add("date_from",dateFrom.Date.ToUnixTimestamp().ToString());
            query.Add("date_to",dateTo.Date.AddDays(1).AddSeconds(-1).ToUnixTimestamp().ToString());
            return await GetAsync<List<StripePayoutDto>>("/payouts/{account_id}/manual?date_from={date_from}&date_to={date_to}",
                                                         query);
        }

        public async Task<List<StripePayoutDto>> GetPayoutEstimateAsync(string accountId, DateTime dateFrom, DateTime dateTo)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
            };
            // Same day-widening as ManualPayoutAsync, against the estimate endpoint instead of the
            // manual one.
            query.Add("date_from",dateFrom.Date.ToUnixTimestamp().ToString());
            query.Add("date_to",dateTo.Date.AddDays(1).AddSeconds(-1).ToUnixTimestamp().ToString());
            return await GetAsync<List<StripePayoutDto>>("/payouts/{account_id}/estimate?date_from={date_from}&date_to={date_to}",
                                                         query);
        }

        public async Task<StripePayoutAggregateDto> GetPayoutAggregateAsync(string accountId, string payoutType, DateTime fromDate, DateTime toDate)
        {
            // Both bounds are truncated to midnight, so date_to is the start of toDate's day, not
            // its end as in ManualPayoutAsync. Equal dates give a zero-length range.
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
                {"payout_type", payoutType},
                {"date_from",fromDate.Date.ToUnixTimestamp().ToString()},
                {"date_to",toDate.Date.ToUnixTimestamp().ToString()}
            };
            return await GetAsync<StripePayoutAggregateDto>("/Payouts/{account_id}/{payout_type}/aggregate?date_from={date_from}&date_to={date_to}",query);
        }
        public async Task<List<StripeCardSummaryDto>> GetCardSummaryAsync(string accountId, DateTime fromDate, DateTime toDate)
        {
            // Dates are truncated to midnight on both ends, the same way as in
            // GetPayoutAggregateAsync.
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
                {"date_from",fromDate.Date.ToUnixTimestamp().ToString()},
                {"date_to",toDate.Date.ToUnixTimestamp().ToString()},
            };
            return await GetAsync<List<StripeCardSummaryDto>>("/Charges/{account_id}/card-type/summary?date_from={date_from}&date_to={date_to}",
                                                              query);
        }
        public async Task<StripeCardSummaryDto> GetECheckSummaryAsync(string accountId, DateTime fromDate, DateTime toDate)
        {
            // Same date handling as GetCardSummaryAsync, but the response is a single summary, not
            // a list.
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
                {"date_from",fromDate.Date.ToUnixTimestamp().ToString()},
                {"date_to",toDate.Date.ToUnixTimestamp().ToString()},
            };
            return await GetAsync<StripeCardSummaryDto>("/Charges/{account_id}/echeck/summary?date_from={date_from}&date_to={date_to}",
                                                        query);
        }
        public async Task<List<StripePaymentDetailsDto>> SearchCharges(Hashtable query)
        {
            // The whole hashtable is serialized to one JSON string with Json.NET and sent as the
            // single filter value, so any keys the service understands can be passed without
            // changing this method.
            string filter = JsonConvert.SerializeObject(query);
            var url = "/charges/search?filter={filter}";
            var queryParam = new Dictionary<string, string>
            {
                { "filter", filter }
            };
            return await GetAsync<List<StripePaymentDetailsDto>>(url, queryParam);
            
        }
        
        public async Task CreateNewTerminalReader(string accountId, TerminalReaderDto reader)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
            };
            // Named arguments put the reader in the payload and the account in the segments. The
            // response is read as an untyped object and ignored.
            await PostAsync<object, object>("/accounts/{account_id}/terminal/readers", urlSegments: query, payload: reader);
        }

        public async Task<StripeListResponseDto<TerminalReaderDto>> GetTerminalReaders(string accountId)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
            };
            // The readers come back wrapped in a list-response object rather than as a bare list.
            return await GetAsync<StripeListResponseDto<TerminalReaderDto>>("/accounts/{account_id}/terminal/readers",
                                                                            urlSegments: query);
        }

        public async Task DeleteStripeAccountAsync(string accountId)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
            };
            // Removes the account addressed by account id. No body is sent and the response is
            // ignored.
            await DeleteAsync<object, object>("/accounts/stripe/{account_id}", urlSegments: query);

        }

        public async Task<TransferDto> TransferChargeAsync(string accountId
            , string chargeId)
        {
            var query = new Dictionary<string, string>()
            {
                {"account_id", accountId},
                {"charge_id", chargeId}
            };

            // The body is null, and both ids travel only in the path.
            return await PostAsync<object, TransferDto>("/accounts/stripe/{account_id}/{charge_id}/transfer", null, query);

        }

        public async Task<DocumentDto> UploadTaxIdVerification(string accountId, DocumentDto document)
        {
            // The placeholder here is the camel-case stripeAccountId, unlike the snake_case keys
            // used by most other methods.
            var query = new Dictionary<string, string>()
            {
                {"stripeAccountId", accountId},
            };
            return await PutAsync<DocumentDto, DocumentDto>("/companies/{stripeAccountId}/verification/documents", document, query);
        }
        public async Task<DocumentDto> UploadIdentityVerification(string accountId, string personId, DocumentDto document)
        {
            var query = new Dictionary<string, string>()
            {
                {"stripePersonId", personId},
            };
            // The account id is written into the caller's document object before sending, so the
            // caller's instance is changed by this call.
            document.stripe_account_id = accountId;
            return await PutAsync<DocumentDto, DocumentDto>("/representatives/{stripePersonId}/verification/documents", document, query);
        }
        public async Task<RepresentativeDto> UpdateRepresentative(string accountId, string personId, RepresentativeDto representative)
        {
            var query = new Dictionary<string, string>()
            {
                {"stripePersonId", personId}
            };
            // The caller's representative object is overwritten with the account and person ids,
            // so the body always agrees with the path even if those fields held other values.
            representative.account = accountId;
            representative.id = personId;
            return await PatchAsync<RepresentativeDto, RepresentativeDto>("/representatives/{stripePersonId}", representative, query);
        }
    }
}
