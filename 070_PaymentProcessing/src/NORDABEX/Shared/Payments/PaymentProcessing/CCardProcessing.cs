/*
 * Builds an HTML page, as a string, that holds a hidden POST form for a hosted card-payment page,
 * picked by the payment's vendor. The public AuthorizePayment overloads all lead to the
 * seven-argument one, which switches on VendorInfo.Vendor and calls one Create*Form builder; an
 * unhandled vendor throws. Each builder puts gateway fields into a dictionary and adds a signature
 * built from VendorInfo.PIN, a Unix timestamp or random seed, and the amount or invoice. It then
 * passes the dictionary to GenerateHTML, or for card-present AuthorizeNet to a resource template,
 * and AggregateHiddenFields turns each entry into a hidden input. Nothing is kept between calls.
 */
using NORDABEX.Shared.Models;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.Shared.Settings;
using Nordabex.Ums.Security.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;

namespace NORDABEX.Shared.Payments.PaymentProcessing
{
 public class CCardProcessing
 {
  #region CONSTS
  private const string PATH_POSTUSAEPAY = "cusirelay/gateway/service/PostUSAePay";
  private const string PATH_TESTWEBPOST = "cusirelay/gateway/service/TestWebPost";
  private const string PATH_SOLTERA_PAYMENTFORM = "paymentpage/enhanced/index.php";
  #endregion
  #region METHODS

  public static string AuthorizePayment(GatewayCardPayment oPayment, bool cardPresent)
  {
   // authOnly and testWebPost are false, the fee is zero and there is no pay method or credential;
   // a zero fee adds no fee fields in either the Soltera or the USAePay builder.
   return AuthorizePayment(oPayment, cardPresent, false, false, 0m, null, null);
  }

  public static string AuthorizePayment(GatewayCardPayment oPayment, bool cardPresent, UMS.Shared.Models.CorePayMethod? payMethod)
  {
   return AuthorizePayment(oPayment, cardPresent, false, false, 0m, payMethod, null);
  }

  public static string AuthorizePayment(GatewayCardPayment oPayment, bool cardPresent, bool authOnly, bool testWebPost, decimal? NORDABEXServiceFee, UMS.Shared.Models.CorePayMethod? payMethod, UMS.Shared.Models.Payments.RelayServer.RelayClientCredentials credential)
  {
   // oPayment and its VendorInfo are dereferenced at once, so neither may be null; only the vendor
   // decides which builder runs.
   switch (oPayment.VendorInfo.Vendor)
   {
    case Vendor.AuthorizeNet:
     return CreateAuthNetForm(oPayment, cardPresent, authOnly, testWebPost);
    case Vendor.USAePay:
     return CreateUSAePayForm(oPayment, cardPresent, authOnly, NORDABEXServiceFee, testWebPost, credential);
    case Vendor.Soltera:
     return CreateSolteraForm(oPayment, cardPresent, authOnly, testWebPost, NORDABEXServiceFee, payMethod);
    default:
     // A vendor with no form builder gets an exception, not an empty form.
     throw new NotImplementedException();
   }
  }

  /// <summary>
  /// Create a Soltera hidden form as a string . 
  /// <param name="oPayment"/>
  /// </summary>
  /// <returns></returns>
  private static string CreateSolteraForm(GatewayCardPayment oPayment, bool cardPresent, bool authOnly, bool testWebPost, decimal? NORDABEXServiceFee, UMS.Shared.Models.CorePayMethod? payMethod)
  {
   // For this vendor LoginID is posted as 'aid' and is part of the hash, while VendorInfo.Action
   // only gives the base URL.
   string action = oPayment.VendorInfo.LoginID;
   string form_id = oPayment.VendorInfo.FormID.ToString(CultureInfo.InvariantCulture);

   // Seconds since the Unix epoch in UTC; the '0' format rounds to a whole number, so 12.6 seconds
   // becomes '13'. The same string is hashed and posted, so the two always match.
   string timestampUnx = (DateTime.UtcNow - new DateTime(1970, 01, 01, 00, 00, 00, DateTimeKind.Utc)).TotalSeconds.ToString("0");

   // Math.Round on a decimal rounds half to even, so 10.005 becomes 10.00 and 10.015 becomes
   // 10.02; invariant formatting keeps a dot as the separator.
   string amount = Math.Round(Convert.ToDecimal(oPayment.ChargeAmount), 2).ToString(CultureInfo.InvariantCulture);

   // Only a positive fee is appended, after a colon: a rounded amount of 25 and a fee of 1.5 give
   // '25:1.5'. A null, zero or negative fee leaves the amount unchanged.
   if (NORDABEXServiceFee != null && NORDABEXServiceFee > 0)
   {
    amount += ":" + Math.Round(NORDABEXServiceFee.Value, 2).ToString(CultureInfo.InvariantCulture);          
   }

   // SHA-256 of 'aid,PIN,timestamp' in the default encoding, written as 64 lowercase hex
   // characters with the dashes removed; the amount is not part of it.
   var hash = BitConverter.ToString(new SHA256CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(string.Format("{0},{1},{2}", action, oPayment.VendorInfo.PIN, timestampUnx)))).Replace("-", "").ToLower();
   
   // Uses UserID and AccountNo when present, e.g. 'User: u1 Acct : 42' (a space comes before this
   // colon); with neither, an empty custom_id is still posted.
   string customID = string.Empty;
   if (!string.IsNullOrEmpty(oPayment.UserID))
   {
    customID += "User: " + oPayment.UserID + " ";
   }
   if (!string.IsNullOrEmpty(oPayment.AccountNo))
   {
    customID += "Acct : " + oPayment.AccountNo;
   }

   // The path is joined as plain text, so the Action value needs a trailing slash for the path to
   // land under it.
   UriBuilder url = new UriBuilder(oPayment.VendorInfo.Action + PATH_SOLTERA_PAYMENTFORM);

   // identifier is InvoiceId, or PaymentIdentifier when InvoiceId is null. Dictionary.Add throws
   // on a duplicate key, so the fields added below must use new names.
   Dictionary<string, string> formFields = new Dictionary<string, string>()
                                            {
                                             { "action", "view"},
                                             { "aid", action},
                                             { "id", form_id },
                                          {"identifier",
                                                oPayment.InvoiceId == null
                                                        ? oPayment.PaymentIdentifier.ToString()
                                                        : oPayment.InvoiceId.ToString()},
                                             {"hash", hash},
                                             {"timestamp", timestampUnx},
                                             {"card_present", cardPresent ? "1" : "0" },
                                             {"tender_type", "C"},
                                             { "custom_id", customID}
                                            };

   // With UseStoreForm set, no amount field is posted, so the computed amount and any fee suffix
   // are dropped.
   if (!oPayment.UseStoreForm)
    formFields.Add("amount", amount);

   // Billing fields are added only when WillPopulateHPF is set; a null value is posted as an empty
   // value attribute.
   if (oPayment.WillPopulateHPF)
   {
    formFields.Add("first_name", oPayment.FirstName);
    formFields.Add("last_name", oPayment.LastName);
    formFields.Add("street_address1", oPayment.CustomerAddress);
    formFields.Add("city", oPayment.City);
    formFields.Add("state", oPayment.StateAbv);
    formFields.Add("country", oPayment.Country);
    formFields.Add("zip", oPayment.ZIPCode);
   }
   // This form always posts itself, whatever cardPresent is.
   var html = GenerateHTML(url.ToString(), formFields, true);

   return html;
  }

  /// <summary>
  /// Create a Authnet hidden form as a string . 
  /// </summary>
  /// <param name="oPayment"/>
  /// <returns></returns>
  private static string CreateAuthNetForm(GatewayCardPayment oPayment, bool cardPresent, bool authOnly, bool testWebPost)
  {
   // Defaults to empty so the billing and contact fields below are always posted, and are blank
   // unless WillPopulateHPF is set.
   string xFirstName = string.Empty;
   string xLastName = string.Empty;
   string xAddress = string.Empty;
   string xCity = string.Empty;
   string xState = string.Empty;
   string xZip = string.Empty;
   string xCountry = string.Empty;
   string xEmail = string.Empty;
   string xPhone = string.Empty;

   if (oPayment.WillPopulateHPF)
   {
    xFirstName = oPayment.FirstName;
    xLastName = oPayment.LastName;
    xAddress = oPayment.CustomerAddress;
    xCity = oPayment.City;
    xState = oPayment.StateAbv;
    xZip = oPayment.ZIPCode;
    xCountry = oPayment.Country;
    xEmail = oPayment.Email;
    xPhone = oPayment.Phone;
   }

   // PIN is the key for the fingerprint and Action is the form's post URL.
   string loginID = oPayment.VendorInfo.LoginID;
   string transKey = oPayment.VendorInfo.PIN;
   string action = oPayment.VendorInfo.Action;

   // A number from 0 to 999, both posted as x_fp_sequence and part of the fingerprint.
   string sSequence = new Random().Next(0, 1000).ToString();
   string sAmount = Math.Round(Convert.ToDecimal(oPayment.ChargeAmount), 2).ToString(CultureInfo.InvariantCulture);
   // The cast to int truncates, unlike the rounding in the Soltera builder. DateTime subtraction
   // ignores Kind, so the unspecified epoch still gives UTC seconds.
   string sTimestamp = ((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
   // Passes the PIN and 'login^sequence^timestamp^amount^', with a trailing caret, to
   // ComputeHmacMd5; login L, sequence 7, timestamp 100 and amount 25.00 give 'L^7^100^25.00^'.
   // The posted fields carry these same strings.
   string sFinerprint = HashHelper.ComputeHmacMd5(transKey, loginID + "^" + sSequence + "^" + sTimestamp + "^" + sAmount + "^");

   // x_invoice_num is empty when InvoiceId is null, because a null Nullable gives an empty string.
   // x_relay_response is 'true' only when RelayServerUri is set, and x_relay_url then holds its
   // text.
   var formfields = new Dictionary<string, string>
                     {
                      { "x_first_name", xFirstName },
                      { "x_last_name", xLastName },
                      { "x_address", xAddress },
                      { "x_city", xCity },
                      { "x_state", xState },
                      { "x_zip", xZip },
                      { "x_country", xCountry },
                      { "x_login", loginID },
                      { "x_amount", sAmount },
                      { "x_description", oPayment.Description},
                      { "x_invoice_num", oPayment.InvoiceId.ToString() },
                      { "x_fp_timestamp", sTimestamp },
                      { "x_fp_sequence", sSequence },
                      { "x_fp_hash", sFinerprint },
                      { "x_test_request", oPayment.TestMode.ToString(CultureInfo.InvariantCulture).ToLower() },
                      { "x_relay_response", oPayment.RelayServerUri != null ? "true" : "false" },
                      { "x_relay_url", oPayment?.RelayServerUri?.ToString() ?? string.Empty },
                      { "x_show_form", "PAYMENT_FORM" },
                      { "x_cust_id", oPayment.AccountNo },
                      { "custom_data", oPayment.CustomData },
		      { "x_phone", xPhone },
		      { "x_email",xEmail }
                     };

   // Without authOnly no x_type field is posted at all.
   if (authOnly)
   {
    formfields.Add("x_type", "AUTH_ONLY");
   }

   // Card-present payments fill the [formaction] and [hiddenfields] placeholders of the
   // AuthNetForm resource instead of using GenerateHTML.
   if (cardPresent)
   {
    return Properties.Resources.AuthNetForm.Replace("[formaction]", action).Replace("[hiddenfields]",
                                                                     AggregateHiddenFields(string.Empty, formfields));
   }

   // Reached only when cardPresent is false, so autoPost is true here.
   return GenerateHTML(action, formfields, !cardPresent);
  }

  /// <summary>
  /// Create a USAePay hidden form as a string . 
  /// </summary>
  /// <param name="oPayment"/>
  /// <returns></returns>
  private static string CreateUSAePayForm(GatewayCardPayment oPayment, bool cardPresent, bool authOnly, decimal? NORDABEXServiceFee, bool testWebPost, UMS.Shared.Models.Payments.RelayServer.RelayClientCredentials credential)
  {
   string xFirstName = string.Empty;
   string xLastName = string.Empty;
   string xAddress = string.Empty;
   string xCity = string.Empty;
   string xState = string.Empty;
   string xZip = string.Empty;
   string xCountry = string.Empty;

   if (oPayment.WillPopulateHPF)
   {
    xFirstName = oPayment.FirstName;
    xLastName = oPayment.LastName;
    xAddress = oPayment.CustomerAddress;
    xCity = oPayment.City;
    xState = oPayment.StateAbv;
    xZip = oPayment.ZIPCode;
    xCountry = oPayment.Country;
   }

   string loginID = oPayment.VendorInfo.LoginID;
   string transKey = oPayment.VendorInfo.PIN;
   string action = oPayment.VendorInfo.Action;

   // This exact text goes into both UMamount and the hash.
   string sAmount = Math.Round(Convert.ToDecimal(oPayment.ChargeAmount), 2).ToString(CultureInfo.InvariantCulture);
   string prehash, uniqueseed, timestamp, command;

   // randomValue holds a seed from 0 to 999 first, and is then reused for whole Unix seconds,
   // truncated.
   int randomValue = new Random().Next(0, 1000);
   uniqueseed = randomValue.ToString();
   randomValue = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
   timestamp = randomValue.ToString();

   // The same command string is hashed and posted as UMcommand.
   if (authOnly)
    command = "authonly";
   else
    command = "sale";
   // The result is 'm/seed/MD5(command:PIN:amount:invoice:seed)/n', and invoice matches UMinvoice;
   // seed 7, a sale, amount 25.00 and invoice 42 hash 'sale:PIN:25.00:42:7'.
   prehash = "m/" + uniqueseed + "/" + Nordabex.Ums.Security.Utils.HashHelper.ComputeStandardMD5(command + ":" + transKey + ":" + sAmount + ":" + (oPayment.InvoiceId == null
                                                                                                                                                 ? oPayment.PaymentIdentifier.ToString()
                                                                                                                                                 : oPayment.InvoiceId.ToString()) + ":" + uniqueseed) + "/n";

   string x02Key = string.Empty;

   // When billing is not filled in, UMname is a single space. UMorderid is null without an
   // InvoiceId and is then posted as an empty value.
   var FormFields = new Dictionary<string, string>
                     {
                      { "UMname", xFirstName + " " + xLastName },
                      { "UMstreet", xAddress },
                      { "UMzip", xZip },
                      { "UMbillfname", xFirstName },
                      { "UMbilllname", xLastName },
                      { "UMbillstreet", xAddress },
                      { "UMbillcity", xCity },
                      { "UMbillstate", xState },
                      { "UMbillzip", xZip },
                      { "UMbillcountry", xCountry },
                      { "UMkey", loginID },
                      { "UMamount", sAmount },
                      { "UMinvoice", oPayment.InvoiceId == null
                                                             ? oPayment.PaymentIdentifier.ToString()
                                                             : oPayment.InvoiceId.ToString()},
                      { "UMorderid", oPayment.InvoiceId == null ? null : oPayment.InvoiceId.Value.ToString()},
                      { "UMhash", prehash },
                      { "UMtestmode", oPayment.TestMode.ToString(CultureInfo.InvariantCulture).ToLower() },
                      { "UMredirApproved", oPayment?.RelayServerUri?.ToString() ?? string.Empty },
                      { "UMcommand", command }
                     };

   // Unlike the Soltera check, a negative fee also reaches this block.
   if (NORDABEXServiceFee != null && NORDABEXServiceFee != 0)
   {
    // A nonzero fee needs a second gateway key for the given credential; if there is none, the
    // call throws ArgumentException with a localized server message and no form is built.
    x02Key = MerchantServiceSettings.Instance.GetUSAePayKey(credential);

    if (string.IsNullOrEmpty(x02Key))
    {
     throw new ArgumentException(UMS.FCL.Utils.Globalization.GetServerMessage(UMS.FCL.Utils.Enumerations.ServerExceptionName.NORDABEXServiceFeeAccountRequired));
    }

    FormFields.Add("UM02key", x02Key);
    // The fee is posted rounded to two places with invariant formatting.
    FormFields.Add("UM02amount", Math.Round(NORDABEXServiceFee.Value, 2).ToString(CultureInfo.InvariantCulture));
    // UMonError is added only together with the fee fields.
    FormFields.Add("UMonError", "Void");
   }

   // A card-present payment adds UMswipecard, and the form still posts itself.
   if (cardPresent)
   {
    FormFields.Add("UMswipecard", "true");
   }

   // Built like the Soltera custom_id, but as 'Acct:' with no space before the colon.
   string customData = string.Empty;
   if (!string.IsNullOrEmpty(oPayment.UserID))
   {
    customData += "User: " + oPayment.UserID + " ";
   }
   if (!string.IsNullOrEmpty(oPayment.AccountNo))
   {
    customData += "Acct: " + oPayment.AccountNo;
   }

   // A non-null CustomerToken, even an empty one, takes priority and the label is not posted; an
   // empty label is never posted.
   if (oPayment.CustomerToken != null)
   {
    FormFields.Add("UMcustid", oPayment.CustomerToken);
   }
   else if (!string.IsNullOrEmpty(customData))
   {
    FormFields.Add("UMdescription", customData);
   }

   // USAePay forms always post themselves.
   return GenerateHTML(action, FormFields, true);
  }

  /// <summary>
  /// Generates a dynamic(pre-fieled) html form 
  /// </summary>
  /// <param name="postAction">url to which send the data to when user presses submit</param>
  /// <param name="items">items to be populated into the html form in which the user will submit</param>
  /// <param name="autoPost">indicates whether the form needs to be auto submitted</param>
  /// <returns></returns>
  private static string GenerateHTML(string postAction, Dictionary<string, string> items, bool autoPost)
  {
   // The form is hidden and has the id subForm, which the onload handler submits by name.
   string contents = string.Format("<form id=\"subForm\" hidden='true' method='post' action='{0}'>", postAction);
   contents = AggregateHiddenFields(contents, items);

   // With autoPost the body's onload submits subForm, shows 'Please wait...' and hides the submit
   // button. Without it the page sends no-cache headers and shows a visible submit button for the
   // user to press.
   return (autoPost ?

          "<html><body onload='javascript:document.forms.subForm.submit()'>" :

          "<html><head><META HTTP-EQUIV=\"Pragma\" CONTENT=\"no-cache\">" +
          "<META HTTP-EQUIV=\"Expires\" CONTENT=\"-1\"></head><body>")
          + contents +
          (autoPost ?

          "<div>Please wait...</div>" +
          "<div style='display:none'><input type='submit' value='Process Payment &gt;&gt;'></div></form></body></html>"

          : "<input type='submit' value='Process Payment &gt;&gt;'></form></body></html>");
  }

  /// <summary>
  /// Aggregates a dictionary of key-value pairs into a hidden field;
  /// </summary>
  private static string AggregateHiddenFields(string seed, Dictionary<string, string> items)
  {
   // Appends one hidden input per entry to seed, in the dictionary's enumeration order. Only
   // values are HTML-encoded, and a null value gives an empty value attribute.
   return items.Aggregate(seed, (current, item) => current + string.Format("<input type='hidden' name='{0}' value='{1}'>", item.Key, WebUtility.HtmlEncode(item.Value)));
  }

  #endregion
 }
}
