using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.Utilities.PCI.AuthorizeNet;
using NORDABEX.Utilities.PCI.USAePay;
using System;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;

namespace NORDABEX.Shared.Payments.PaymentProcessing.Utils
{
  /// <summary>
  /// Creates the gateway SOAP clients and the USAePay security token for a merchant's vendor
  /// configuration. The endpoints come from remote settings.
  /// </summary>
  public static class ServiceUtils
  {
    /// <summary>
    /// Authorize.Net SOAP client; an Action naming "test" selects the test endpoint, as the token
    /// page does.
    /// </summary>
    public static ServiceSoapClient CreateAuthorizeNetClient(VendorConfig VendorConfig)
    {
      var remoteUrl = RemoteSettingsManager.GetRemoteSettings().AuthorizeNet.Soap;
      Uri uri = VendorConfig.Action.Contains("test") ? remoteUrl.TestUri : remoteUrl.LiveUri;
      return new ServiceSoapClient(CreateBinding(uri), new EndpointAddress(uri));
    }

    /// <summary>
    /// USAePay SOAP client; a sandbox Action selects the test endpoint.
    /// </summary>
    public static ueSoapServerPortTypeClient CreateUSAePayClient(VendorConfig VendorConfig)
    {
      var remoteUrl = RemoteSettingsManager.GetRemoteSettings().UsaEPay.SoapApi;
      Uri uri = VendorConfig.Action.Contains("sandbox") ? remoteUrl.TestUri : remoteUrl.LiveUri;
      return new ueSoapServerPortTypeClient(CreateBinding(uri), new EndpointAddress(uri));
    }

    /// <summary>
    /// The source key is the merchant's login; the PIN goes only into the MD5 hash of
    /// source key + seed + PIN, with a fresh seed per token.
    /// </summary>
    public static ueSecurityToken CreateUSAePaySecurityToken(VendorConfig VendorConfig)
    {
      ueSecurityToken token = new ueSecurityToken();
      token.SourceKey = VendorConfig.LoginID;

      ueHash hash = new ueHash();
      hash.Type = "md5";
      hash.Seed = Guid.NewGuid().ToString();
      hash.HashValue = USAePayMD5(token.SourceKey + hash.Seed + VendorConfig.PIN);
      token.PinHash = hash;

      return token;
    }

    /// <summary>
    /// Lowercase hex MD5 of the UTF-8 input, as USAePay expects in its hashes.
    /// </summary>
    public static string USAePayMD5(string input)
    {
      using (MD5 md5 = MD5.Create())
      {
        byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
        StringBuilder sb = new StringBuilder();
        foreach (byte b in data)
        {
          sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
      }
    }

    private static BasicHttpBinding CreateBinding(Uri uri)
    {
      BasicHttpBinding binding = new BasicHttpBinding(uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
      binding.MaxReceivedMessageSize = int.MaxValue;
      return binding;
    }
  }
}
