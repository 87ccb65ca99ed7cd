/*
 * Prepares USAePay SOAP calls. InitUSAePayToken puts VendorInfo.LoginID into a new token, and
 * InitUSAePayClient picks the test or live endpoint from remote settings and stores a PIN hash on
 * that token. Create the token first and pass it in, because the hash reads Token.SourceKey and
 * the client method changes the token it is given.
 */
using System;
using Nordabex.Ums.Security.Utils;
using NORDABEX.Shared.Models;
using System.Security.Policy;
using NORDABEX.UMS.Shared.Settings;

namespace NORDABEX.Shared.Payments.PaymentProcessing
{
  class CCardUtils
  {
    
    public static NORDABEX.Utilities.PCI.USAePay.ueSecurityToken InitUSAePayToken(VendorConfig VendorInfo)
    {
      NORDABEX.Utilities.PCI.USAePay.ueSecurityToken token = new NORDABEX.Utilities.PCI.USAePay.ueSecurityToken();
      token.SourceKey = VendorInfo.LoginID;
      return token;
    }

    public static com.usaepay.secure.usaepayService InitUSAePayClient(VendorConfig VendorInfo, NORDABEX.Utilities.PCI.USAePay.ueSecurityToken Token)
    {
      var remoteUrl = RemoteSettingsManager.GetRemoteSettings().UsaEPay.SoapApiAlternate;

      //set the URL (testing requires a different URL)
      com.usaepay.secure.usaepayService client = new com.usaepay.secure.usaepayService();
      // Only an Action containing lowercase 'sandbox' picks the test endpoint; the check is
      // case-sensitive.
      if (VendorInfo.Action.Contains("sandbox"))
        client.Url = remoteUrl.TestUri.ToString();
      else
        client.Url = remoteUrl.LiveUri.ToString();

      //note the MD5 Hash value should be the SourceKey + the Seed + the PIN
      string sourcekeypin = VendorInfo.PIN;

      //Build the request
      NORDABEX.Utilities.PCI.USAePay.ueHash hash = new NORDABEX.Utilities.PCI.USAePay.ueHash();
      hash.Type = "md5";
      // A new GUID seed on each call makes every PinHash differ.
      hash.Seed = Guid.NewGuid().ToString();
      // SourceKey, seed and PIN are joined with no separators before hashing.
      string MD5string = Token.SourceKey + hash.Seed + sourcekeypin;
      hash.HashValue = GenerateHash(MD5string);
      Token.PinHash = hash;

      return client;
    }

    public static string GenerateHash(string input)
    {
      return HashHelper.ComputeStandardMD5(input);
    }
  }
}
