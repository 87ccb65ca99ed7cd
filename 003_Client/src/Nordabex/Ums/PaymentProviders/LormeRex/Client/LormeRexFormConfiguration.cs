/*
 * Turns a PaymentGatewayParameter into every value the hosted payment page needs, then exposes
 * those values as named hidden form fields. The constructor copies and rounds everything once.
 * After that the properties are ordinary state that callers may still change, and HiddenFields
 * reads them again on every access. LormeRexProvider builds one of these per form request and
 * copies HiddenFields into the posted form. Because the names come from nameof, renaming a
 * property changes the field name the page receives.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Nordabex.Ums.PaymentProviders.LormeRex.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Extensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client
{
    public class LormeRexFormConfiguration
    {
        #region CTR

        /// <summary>
        /// Throws ArgumentNullException on a null parameter. Every other value is taken as it is,
        /// except that money amounts are rounded to two places and billing details are copied only
        /// when PopulateBillingInfo is set.
        /// </summary>
        public LormeRexFormConfiguration(PaymentGatewayParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException(nameof(parameter));

            // uri serves two purposes: its authority part becomes the base for the payment page
            // and the card-present action, and the full address is the base for the
            // non-card-present action.
            Uri uri = new Uri(parameter.Settings.HostAddress.ToStripeHostAddress());
            // GetLeftPart(UriPartial.Authority) drops the path, query and fragment but keeps the
            // scheme and any port, and EnsureTrailingSlash gives a base that CombineUrl can append
            // to.
            var stripeHostBase = WcfUtilities.EnsureTrailingSlash(uri.GetLeftPart(UriPartial.Authority)); // for stripe authority is just the host
            // Prefers the invoice id; when InvoiceId is null, the payment identifier is sent in
            // its place.
            var invoice = parameter.InvoiceId?.ToString() ?? parameter.PaymentIdentifier.ToString();

            // general settings
            CompanyId = parameter.CompanyID;
            account_id = parameter?.Settings?.AccountID;
            // Math.Round with two places uses banker's rounding by default, so a midpoint goes to
            // the even digit: 10.125 becomes 10.12 and 10.135 becomes 10.14. The fee lines below
            // round the same way.
            amount = Math.Round(parameter.Amount, 2);
            relayUrl = parameter.RelayPostback;
            // When HasThirdPartyFee is false the fee is forced to zero whatever ThirdPartyFee
            // holds; otherwise ThirdPartyFee is converted to decimal and rounded like amount.
            application_fee = Math.Round(parameter.HasThirdPartyFee ? Convert.ToDecimal(parameter?.ThirdPartyFee) : 0.00M, 2);
            this.invoice = invoice;
            description = parameter.CustomData;
            userId = parameter.UserIdNo;
            receiptUrl = parameter.ReceiptData;
            // form stuff
            currency = "usd";
            currency_symbol = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

            service_fee = Math.Round(parameter.ServiceFee, 2);
            service_fee_tax = Math.Round(parameter.ServiceFeeTax, 2);

            // The enum name of the gateway type, such as ECheck, is what tells check payments
            // apart from card payments on the shared page.
            payment_type = parameter.Type.ToString();

            // addresses are used in all domains
            form_action = parameter.CardPresent ? stripeHostBase : uri.ToString().CombineUrl("charges/process");

            LocationId = parameter.LocationID;
            LocationNumber = parameter.LocationNo;
            CustomerNumber = parameter.AccountNo;
            CustomerId = parameter.CustomerID;
            // The payment page always sits directly under the host base, whatever path the
            // configured address has.
            payment_form_url = stripeHostBase.CombineUrl("view/payment");
            relayUsername = parameter.RelayUsername;
            relayPassword = parameter.RelayPassword;
            accountType = parameter.PaymentServicesAccountType;
            accountTypeID = parameter.PaymentServicesAccountTypeID;
            card_present = parameter.CardPresent;
            // Without PopulateBillingInfo the billing properties stay null, yet they are still
            // listed in HiddenFields.
            if (parameter.PopulateBillingInfo)
            {
                // Missing name parts become empty and the result is trimmed, so a first name alone
                // gives just that name and two nulls give an empty string rather than a single
                // space.
                cardholder_name = $"{parameter.FirstName ?? String.Empty} {parameter.LastName ?? String.Empty}".Trim();
                address = parameter.AddressLine1;
                city = parameter.City;
                state = parameter.State;
                postal_code = parameter.ZipCode;
                country = parameter.Country;
            }
        }


        #endregion

        #region Collection Property Fields

        /// <summary>
        /// card_element, expiration_date and card_cvc are never set by the constructor and are not
        /// in HiddenFields; their names appear as literals in the field-name properties below.
        /// </summary>
        public string card_element { get; set; }

        public string account_id { get; set; }

        public string cardholder_name { get; set; }

        public string expiration_date { get; set; }

        public string card_cvc { get; set; }

        public string postal_code { get; set; }

        /// <summary>
        /// emailAddress and payment_token stay null unless assigned after construction, yet both
        /// are sent among the hidden fields.
        /// </summary>
        public string emailAddress { get; set; }

        public decimal application_fee { get; set; }

        public string payment_token { get; set; }

        public string description { get; set; }

        public string invoice { get; set; }

        /// <summary>
        /// vendor and source are constants, so every form identifies itself the same way.
        /// </summary>
        public string vendor => "LormeRex";

        public string source => "UMS";

        /// <summary>
        /// HiddenFields never reads this property; the hidden field named gatewayId carries the
        /// integer GatewayId instead.
        /// </summary>
        public string gatewayId { get; set; }

        public string relayUrl { get; set; }

        public string receiptUrl { get; set; }

        public int userId { get; set; }

        public int CompanyId { get; set; }

        public decimal amount { get; set; }

        public string currency { get; set; }

        public string currency_symbol { get; set; }

        public decimal service_fee { get; set; }

        public decimal service_fee_tax { get; set; }

        public string payment_type { get; set; }

        /// <summary>
        /// bool.ToString yields "True" and "False" with a capital first letter, and the page
        /// receives those exact strings.
        /// </summary>
        public string requireCvv2 => true.ToString();

        public string requireAddress => true.ToString();

        public string save_to_wallet => false.ToString();

        public int GatewayId { get; set; }

        public string form_action { get; set; }

        public string payment_form_url { get; set; }

        public int LocationId { get; set; }

        public string city { get; set; }

        public string state { get; set; }

        public string country { get; set; }

        public string address { get; set; }

        public int accountTypeID { get; set; }

        public string accountType { get; set; }

        public bool card_present { get; set; }

        #endregion

        #region Property Fields

        /// <summary>
        /// Input names for the card form: some go through Dashify, while NameOnCardField and
        /// EmailAddressField use the property names unchanged.
        /// </summary>
        public string CardNumberField => ("card_element").Dashify();

        public string NameOnCardField => "cardholder_name";

        public string ExpirationDateField => ("expiration_date").Dashify();

        public string SecurityCodeField => ("card_cvc").Dashify();

        public string PostalCodeField => ("postal_code".Dashify());

        public string EmailAddressField => "emailAddress";

        /// <summary>
        /// Builds a new array on each access from the current property values, so changes made
        /// after construction show up. The array order is the order in which entries are added to
        /// the form dictionary, and each name must be unique because the provider adds them with
        /// Dictionary.Add.
        /// </summary>
        public IEnumerable<PaymentFormFieldDto> HiddenFields
        {
            get
            {
                return new[]
                {
                    this.CreateField(nameof(payment_token), payment_token),
                    this.CreateField(nameof(invoice), invoice),
                    this.CreateField(nameof(description), description),
                    this.CreateField(nameof(vendor), vendor),
                    this.CreateField(nameof(gatewayId), GatewayId),
                    this.CreateField(nameof(relayUrl), relayUrl),
                    this.CreateField(nameof(receiptUrl), receiptUrl),
                    this.CreateField(nameof(CompanyId), CompanyId),
                    this.CreateField(nameof(userId), userId),
                    this.CreateField(nameof(amount), amount),
                    this.CreateField(nameof(application_fee), application_fee),
                    this.CreateField(nameof(account_id), account_id),
                    this.CreateField(nameof(currency), currency),
                    this.CreateField(nameof(currency_symbol), currency_symbol),
                    this.CreateField(nameof(service_fee), service_fee),
                    this.CreateField(nameof(service_fee_tax), service_fee_tax),
                    this.CreateField(nameof(payment_type), payment_type),
                    this.CreateField(nameof(form_action), form_action),
                    this.CreateField(nameof(LocationId), LocationId),
                    this.CreateField(nameof(LocationNumber), LocationNumber),
                    this.CreateField(nameof(CustomerId), CustomerId),
                    this.CreateField(nameof(CustomerNumber), CustomerNumber),
                    this.CreateField(nameof(requireCvv2), requireCvv2),
                    this.CreateField(nameof(requireAddress), requireAddress),
                    this.CreateField(nameof(relayUsername), relayUsername),
                    this.CreateField(nameof(relayPassword), relayPassword),
                    this.CreateField(nameof(city), city),
                    this.CreateField(nameof(state), state),
                    this.CreateField(nameof(country), country),
                    this.CreateField(nameof(cardholder_name), cardholder_name),
                    this.CreateField(nameof(postal_code), postal_code),
                    this.CreateField(nameof(address), address),
                    this.CreateField(nameof(emailAddress), emailAddress),
                    this.CreateField(nameof(accountType), accountType),
                    this.CreateField(nameof(accountTypeID), accountTypeID),
                    this.CreateField(nameof(source), source),
                    this.CreateField(nameof(card_present), card_present)
                };
            }
        }

        /// <summary>
        /// These five are set only by the constructor, unlike the public setters above.
        /// </summary>
        public string LocationNumber { get; private set; }

        public string CustomerNumber { get; private set; }

        public int CustomerId { get; private set; }

        public string relayUsername { get; private set; }

        public string relayPassword { get; private set; }

        #endregion
    }
}
