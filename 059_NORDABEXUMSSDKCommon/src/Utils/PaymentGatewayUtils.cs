/*
 * Turns stored gateway settings into the objects that payment code passes to a gateway, and writes
 * the settings back out. Settings arrive as an XML string. CreateGatewaySettings parses it into a
 * GatewaySettings object, and the CreateVendorConfig overloads build a vendor-specific
 * VendorConfig from that object. CreateGatewaySettingsXml writes a VendorSettings table that
 * CreateGatewaySettings can read back. Nothing here decrypts secrets itself: every stored password
 * goes through the DecryptRequested event, so a subscriber must be attached before these methods
 * are called, or the passwords come back as empty strings. The vendor-conversion methods map
 * between the two vendor enums and share no state.
 */
using System;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    public class PaymentGatewayUtils
    {
        /// <summary>
        /// One name serves as the XML element read in CreateGatewaySettings and as the column
        /// written in CreateGatewaySettingsXml, so the two sides stay in step.
        /// </summary>
        public const string PUBLIC_CLIENT_KEY = "PublicClientKey";

        /// <summary>
        /// Raised once for each non-empty secret. A handler must set Decrypted on the args it
        /// receives. If no handler is attached, the secret comes back as an empty string.
        /// </summary>
        public event EventHandler<DecryptRequestedEventArgs> DecryptRequested;

        /// <summary>
        /// Parses the XML and hands the result to the next overload. Empty or unparsable XML makes
        /// CreateGatewaySettings return null, so it reaches the overload as null and ends in
        /// ArgumentNullException.
        /// </summary>
        public NORDABEX.Shared.Models.VendorConfig CreateVendorConfig(NORDABEX.Shared.Models.Vendor oVendor, string vendorSettings)
        {
            return CreateVendorConfig(oVendor, CreateGatewaySettings(vendorSettings));
        }

        /// <summary>
        /// Only the listed card vendors and NORDABEX are supported. Any other vendor, SelectPayment
        /// included, throws NotImplementedException here, although the overload taking
        /// useStoreFormID handles SelectPayment.
        /// </summary>
        public NORDABEX.Shared.Models.VendorConfig CreateVendorConfig(NORDABEX.Shared.Models.Vendor vendor, NORDABEX.UMS.Shared.Models.Payments.GatewaySettings gatewaySettings)
        {
            if (gatewaySettings == null)
            {
                throw new ArgumentNullException("gatewaySettings");
            }
            switch (vendor)
            {
                case NORDABEX.Shared.Models.Vendor.AuthorizeNet:
                case NORDABEX.Shared.Models.Vendor.USAePay:
                case NORDABEX.Shared.Models.Vendor.Soltera:
                case NORDABEX.Shared.Models.Vendor.PlugNPay:
                    // Action uses the trimmed HostAddress when it is non-empty, and otherwise the
                    // trimmed SecondaryHostAddress, or null when both are missing. For example,
                    // HostAddress "" with SecondaryHostAddress " h2 " gives "h2". A HostAddress of
                    // " " counts as non-empty, so Action becomes "". TestMode is not copied in
                    // this overload.
                    return new NORDABEX.Shared.Models.VendorConfig()
                    {
                        Vendor = vendor,
                        Action = (!string.IsNullOrEmpty(gatewaySettings.HostAddress))
                            ? gatewaySettings.HostAddress.Trim()
                            : gatewaySettings.SecondaryHostAddress?.Trim(),
                        LoginID = gatewaySettings.UserName,
                        PIN = OnDecryptRequested(gatewaySettings.Password),
                        FormID = gatewaySettings.FormID
                    };

                // NORDABEX sends AccountID as LoginID and never asks for decryption, so PIN stays
                // unset.
                case NORDABEX.Shared.Models.Vendor.NORDABEX:
                    return new NORDABEX.Shared.Models.VendorConfig()
                    {
                        Vendor = vendor,
                        Action = gatewaySettings.HostAddress?.Trim(),
                        LoginID = gatewaySettings.AccountID,
                        TestMode = gatewaySettings.TestMode
                    };

                default:
                    throw new NotImplementedException(vendor.ToString());
            }
        }

        /// <summary>
        /// Same as the two-argument overload, except that Soltera may take StoreFormID and that
        /// TestMode is copied for the card vendors. The switch only picks formId; the shared config
        /// is built after it.
        /// </summary>
        public NORDABEX.Shared.Models.VendorConfig CreateVendorConfig(NORDABEX.Shared.Models.Vendor oVendor, string vendorSettings, bool useStoreFormID)
        {
            // Same null cases as the first overload: empty or malformed XML, or XML with none of
            // the three settings roots.
            var gatewaySettings = CreateGatewaySettings(vendorSettings);
            if (gatewaySettings == null)
            {
                throw new ArgumentNullException("gatewaySettings");
            }

            // Stays 0 only on paths that return or throw before the shared config at the end, so
            // it never reaches a config unset.
            int formId = 0;
            switch (oVendor)
            {
                case NORDABEX.Shared.Models.Vendor.AuthorizeNet:
                case NORDABEX.Shared.Models.Vendor.USAePay:
                case NORDABEX.Shared.Models.Vendor.PlugNPay:
                    formId = gatewaySettings.FormID;
                    break;

                // Only Soltera honours useStoreFormID. The other card vendors always use FormID.
                case NORDABEX.Shared.Models.Vendor.Soltera:
                    if (useStoreFormID)
                    {
                        formId = gatewaySettings.StoreFormID;
                    }
                    else
                    {
                        formId = gatewaySettings.FormID;
                    }
                    break;

                // The NORDABEX and SelectPayment cases return straight away and never reach the
                // shared config built below, so their FormID is never set.
                case NORDABEX.Shared.Models.Vendor.NORDABEX:
                    return new NORDABEX.Shared.Models.VendorConfig()
                    {
                        Vendor = oVendor,
                        Action = gatewaySettings.HostAddress?.Trim(),
                        LoginID = gatewaySettings.AccountID,
                        TestMode = gatewaySettings.TestMode
                    };

                // SelectPayment is the only case that fills MerchantID and GatewayLocationID. It
                // takes neither FormID nor TestMode.
                case NORDABEX.Shared.Models.Vendor.SelectPayment:
                    return new NORDABEX.Shared.Models.VendorConfig()
                    {
                        Vendor = oVendor,
                        Action = (!string.IsNullOrEmpty(gatewaySettings.HostAddress))
                            ? gatewaySettings.HostAddress.Trim()
                            : gatewaySettings.SecondaryHostAddress?.Trim(),
                        LoginID = gatewaySettings.UserName,
                        PIN = OnDecryptRequested(gatewaySettings.Password),
                        MerchantID = gatewaySettings.MerchantID,
                        GatewayLocationID = gatewaySettings.LocationID,
                    };

                // Every other vendor, AllianceAch and Giact included, throws here even though both
                // conversion methods accept them.
                default:
                    throw new NotImplementedException(oVendor.ToString());
            }

            // Reached only by AuthorizeNet, USAePay, PlugNPay and Soltera, with formId chosen
            // above.
            return new NORDABEX.Shared.Models.VendorConfig()
            {
                Vendor = oVendor,
                Action = (!string.IsNullOrEmpty(gatewaySettings.HostAddress))
                    ? gatewaySettings.HostAddress.Trim()
                    : gatewaySettings.SecondaryHostAddress?.Trim(),
                LoginID = gatewaySettings.UserName,
                PIN = OnDecryptRequested(gatewaySettings.Password),
                TestMode = gatewaySettings.TestMode,
                FormID = formId
            };
        }

        /// <summary>
        /// One case for each of eight vendors, the exact inverse of ConvertGatewayVendorToVendor.
        /// Any other value throws NotSupportedException.
        /// </summary>
        public NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor ConvertVendorToGatewayVendor(NORDABEX.Shared.Models.Vendor v)
        {
            switch (v)
            {
                case NORDABEX.Shared.Models.Vendor.AuthorizeNet:
                    return NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.AuthorizeNet;

                case NORDABEX.Shared.Models.Vendor.AllianceAch:
                    return NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.AllianceAch;

                case NORDABEX.Shared.Models.Vendor.Soltera:
                    return NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.Soltera;

                case NORDABEX.Shared.Models.Vendor.NORDABEX:
                    return NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.LormeRex;

                case NORDABEX.Shared.Models.Vendor.Giact:
                    return NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.GIACT;

                case NORDABEX.Shared.Models.Vendor.SelectPayment:
                    return NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.SelectPayment;

                case NORDABEX.Shared.Models.Vendor.USAePay:
                    return NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.USAePay;

                case NORDABEX.Shared.Models.Vendor.PlugNPay:
                    return NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.PlugNPay;

                default:
                    throw new NotSupportedException(v.ToString());
            }
        }

        /// <summary>
        /// The int is cast to GatewayVendor without a range check, so a number that matches none of
        /// the eight cases falls to default and throws NotSupportedException with that number as
        /// the message.
        /// </summary>
        public NORDABEX.Shared.Models.Vendor ConvertGatewayVendorToVendor(int v)
        {
            switch ((NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor)v)
            {
                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.AuthorizeNet:
                    return NORDABEX.Shared.Models.Vendor.AuthorizeNet;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.AllianceAch:
                    return NORDABEX.Shared.Models.Vendor.AllianceAch;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.Soltera:
                    return NORDABEX.Shared.Models.Vendor.Soltera;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.LormeRex:
                    return NORDABEX.Shared.Models.Vendor.NORDABEX;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.GIACT:
                    return NORDABEX.Shared.Models.Vendor.Giact;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.SelectPayment:
                    return NORDABEX.Shared.Models.Vendor.SelectPayment;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.USAePay:
                    return NORDABEX.Shared.Models.Vendor.USAePay;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.PlugNPay:
                    return NORDABEX.Shared.Models.Vendor.PlugNPay;

                default:
                    throw new NotSupportedException(v.ToString());
            }
        }

        /// <summary>
        /// Builds the vendor and proxy description for a stored Gateway. The vendor mapping repeats
        /// ConvertGatewayVendorToVendor's, so the two must be changed together.
        /// </summary>
        public NORDABEX.Shared.Models.GatewayInfo CreateGatewayInfo(NORDABEX.UMS.Shared.Models.Gateway gateway)
        {
            if (gateway == null)
            {
                throw new ArgumentNullException("gateway");
            }
            // VendorID is converted to GatewayVendor by the ToEnum extension. The switch then maps
            // the eight known values, and any other value throws.
            var ugv = gateway.Vendor.VendorID.ToEnum<NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor>();
            NORDABEX.Shared.Models.Vendor vendor;
            switch (ugv)
            {
                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.AuthorizeNet:
                    vendor = NORDABEX.Shared.Models.Vendor.AuthorizeNet;
                    break;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.AllianceAch:
                    vendor = NORDABEX.Shared.Models.Vendor.AllianceAch;
                    break;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.SelectPayment:
                    vendor = NORDABEX.Shared.Models.Vendor.SelectPayment;
                    break;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.GIACT:
                    vendor = NORDABEX.Shared.Models.Vendor.Giact;
                    break;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.USAePay:
                    vendor = NORDABEX.Shared.Models.Vendor.USAePay;
                    break;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.Soltera:
                    vendor = NORDABEX.Shared.Models.Vendor.Soltera;
                    break;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.LormeRex:
                    vendor = NORDABEX.Shared.Models.Vendor.NORDABEX;
                    break;

                case NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.PlugNPay:
                    vendor = NORDABEX.Shared.Models.Vendor.PlugNPay;
                    break;

                default:
                    throw new NotSupportedException(ugv.ToString());
            }

            NORDABEX.Shared.Models.Proxy proxy;
            // A proxy is copied only when the gateway has one, and its password is decrypted
            // through the event. A missing proxy leaves Proxy null in the result.
            if (gateway.Proxy != null)
            {
                proxy = new NORDABEX.Shared.Models.Proxy()
                {
                    Address = gateway.Proxy.Address,
                    PasswordValue = OnDecryptRequested(gateway.Proxy.Password),
                    Port = gateway.Proxy.Port,
                    RequireAuthentication = gateway.Proxy.RequireAuthentication,
                    UserName = gateway.Proxy.UserName
                };
            }
            else
            {
                proxy = null;
            }
            return new NORDABEX.Shared.Models.GatewayInfo()
            {
                Vendor = vendor,
                IsTestMode = gateway.TestMode,
                Proxy = proxy
            };
        }

        /// <summary>
        /// Returns null rather than throwing when the input is empty, is malformed XML or lacks a
        /// VendorSettings element. Unlike CreateGatewaySettings, it does not fall back to
        /// CardPresentSettings or CYLAVELSettings.
        /// </summary>
        public NORDABEX.Shared.Models.ECheckGatewaySettings CreateECheckGatewaySettings(NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor gatewayVendor, string vendorSettings)
        {
            if (string.IsNullOrEmpty(vendorSettings))
            {
                return (null);
            }
            System.Xml.Linq.XDocument xDocument;
            try
            {
                xDocument = System.Xml.Linq.XDocument.Parse(vendorSettings);
            }
            catch
            {
                return (null);
            }
            // Root is non-null here, because XDocument.Parse throws on input without a root
            // element, and that exception has already been turned into null.
            var vendorSettingsElement = xDocument.Root.Element("VendorSettings");
            if (vendorSettingsElement == null)
            {
                return (null);
            }
            // Only USAePay uses its own element names. Every other vendor, including ones this
            // class cannot configure, gets the GW-prefixed layout.
            if (gatewayVendor == NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.USAePay)
            {
                return (CreateUSAePayECheckSettings(vendorSettingsElement));
            }
            else
            {
                return (CreateGeneralECheckSettings(vendorSettingsElement));
            }
        }

        /// <summary>
        /// Reads SourceKey and PIN in place of GWUser and GWPassword. The PIN string goes to the
        /// string overload of OnDecryptRequested, unlike CreateGatewaySettings, which
        /// base64-decodes it first. No port, timeout or IDs are set.
        /// </summary>
        private NORDABEX.Shared.Models.ECheckGatewaySettings CreateUSAePayECheckSettings(System.Xml.Linq.XElement VendorSettingsElement)
        {
            var result = new NORDABEX.Shared.Models.ECheckGatewaySettings();
            result.UserName = VendorSettingsElement.GetValue("SourceKey");
            result.Password = OnDecryptRequested(VendorSettingsElement.GetValue("PIN"));
            result.HostAddress = VendorSettingsElement.GetValue("HostAddress")?.Trim();
            result.SecondaryHostAddress = VendorSettingsElement.GetValue("SecHostAddress")?.Trim();
            return (result);
        }

        /// <summary>
        /// Reads the GW-prefixed elements. The password string is decrypted through the event, and
        /// both host addresses are trimmed.
        /// </summary>
        private NORDABEX.Shared.Models.ECheckGatewaySettings CreateGeneralECheckSettings(System.Xml.Linq.XElement VendorSettingsElement)
        {
            var result = new NORDABEX.Shared.Models.ECheckGatewaySettings();
            result.UserName = VendorSettingsElement.GetValue("GWUser");
            result.Password = OnDecryptRequested(VendorSettingsElement.GetValue("GWPassword"));
            result.HostAddress = VendorSettingsElement.GetValue("GWHostAddress")?.Trim();
            result.SecondaryHostAddress = VendorSettingsElement.GetValue("GWSecHostAddress")?.Trim();
            result.HostPort = VendorSettingsElement.GetValue<int>("GWHostPort");
            // Timeout has no element in the settings, so it is always 30.
            result.Timeout = 30;
            result.Partner = VendorSettingsElement.GetValue("GWPartner");
            result.MerchantID = VendorSettingsElement.GetValue("GWMerchantID");
            result.LocationID = VendorSettingsElement.GetValue("GWLocationID");
            result.FormID = VendorSettingsElement.GetValue("GWFormID");
            return (result);
        }

        /// <summary>
        /// Each settings root is tried in turn: VendorSettings, then CardPresentSettings, then
        /// CYLAVELSettings. The first one present is used. Empty or unparsable input returns null.
        /// </summary>
        public static NORDABEX.UMS.Shared.Models.Payments.GatewaySettings CreateGatewaySettings(string vendorSettings)
        {
            if (string.IsNullOrEmpty(vendorSettings))
            {
                return (null);
            }
            System.Xml.Linq.XDocument xDocument;
            try
            {
                xDocument = System.Xml.Linq.XDocument.Parse(vendorSettings);
            }
            catch
            {
                return (null);
            }
            var root = xDocument.Root;
            var vendorSettingsElement = root.Element("VendorSettings");
            if (vendorSettingsElement == null)
            {
                vendorSettingsElement = root.Element("CardPresentSettings");
            }
            if (vendorSettingsElement == null)
            {
                vendorSettingsElement = root.Element("CYLAVELSettings");
            }
            if (vendorSettingsElement == null)
            {
                return (null);
            }
            // Whichever of the three roots matched, it is read with the same element names.
            return (CreateGatewaySettings(vendorSettingsElement));
        }

        /// <summary>
        /// Each field prefers the GW-prefixed element and falls back to the USAePay-style name.
        /// This lets one reader accept both layouts.
        /// </summary>
        private static NORDABEX.UMS.Shared.Models.Payments.GatewaySettings CreateGatewaySettings(System.Xml.Linq.XElement VendorSettingsElement)
        {
            var result = new NORDABEX.UMS.Shared.Models.Payments.GatewaySettings();
            result.UserName = VendorSettingsElement.GetValue("GWUser");
            // Only an empty or missing GWUser falls back to SourceKey. When both exist, GWUser
            // wins.
            if (string.IsNullOrEmpty(result.UserName))
            {
                result.UserName = VendorSettingsElement.GetValue("SourceKey");
            }
            var encryptedPassword = VendorSettingsElement.GetValue("GWPassword");
            if (string.IsNullOrEmpty(encryptedPassword))
            {
                encryptedPassword = VendorSettingsElement.GetValue("PIN");
            }
            // The stored password is base64 text and is kept encrypted as bytes. Decryption
            // happens later, in CreateVendorConfig. Text that is not valid base64 makes
            // Convert.FromBase64String throw a FormatException, which escapes this method.
            if (!string.IsNullOrEmpty(encryptedPassword))
            {
                result.Password = Convert.FromBase64String(encryptedPassword);
            }
            else
            {
                result.Password = null;
            }
            result.HostAddress = VendorSettingsElement.GetValue("GWHostAddress")?.Trim();
            // The fallback HostAddress is stored as read, without trimming. CreateVendorConfig
            // trims Action when it builds the config.
            if (string.IsNullOrEmpty(result.HostAddress))
            {
                result.HostAddress = VendorSettingsElement.GetValue("HostAddress");
            }
            result.SecondaryHostAddress = VendorSettingsElement.GetValue("GWSecHostAddress")?.Trim();
            if (string.IsNullOrEmpty(result.SecondaryHostAddress))
            {
                result.SecondaryHostAddress = VendorSettingsElement.GetValue("SecHostAddress");
            }
            result.MerchantID = VendorSettingsElement.GetValue("GWMerchantID");
            result.LocationID = VendorSettingsElement.GetValue("GWLocationID");
            var gwFormId = VendorSettingsElement.GetValue("GWFormID");
            // An empty or missing ID becomes 0, for example GWFormID "" gives FormID 0.
            // Non-numeric text makes Convert.ToInt32 throw a FormatException.
            result.FormID = Convert.ToInt32(string.IsNullOrEmpty(gwFormId) ? "0" : gwFormId);
            var gwStoreFormId = VendorSettingsElement.GetValue("GWStoreFormID");
            result.StoreFormID = Convert.ToInt32(string.IsNullOrEmpty(gwStoreFormId) ? "0" : gwStoreFormId);
            var gwPublicKey = VendorSettingsElement.GetValue(PUBLIC_CLIENT_KEY);
            result.PublicClientKey = gwPublicKey;
            // nameof ties these element names to the property names, AccountID and TestAccountID,
            // matching the columns written by CreateGatewaySettingsXml.
            var testAccountID = VendorSettingsElement.GetValue(nameof(NORDABEX.UMS.Shared.Models.Payments.GatewaySettings.TestAccountID));
            result.TestAccountID = testAccountID;
            var accountID = VendorSettingsElement.GetValue(nameof(NORDABEX.UMS.Shared.Models.Payments.GatewaySettings.AccountID));
            result.AccountID = accountID;
            return (result);
        }

        /// <summary>
        /// Creates settings XML from gateway settings object.
        /// </summary>
        /// <param name="gatewaySettings">the gateway settings</param>
        /// <param name="isCYLAVELSetting">if true, the trimmed host address is written to all host address columns</param>
        public static string CreateGatewaySettingsXml(NORDABEX.UMS.Shared.Models.Payments.GatewaySettings gatewaySettings, bool? isCYLAVELSetting = null)
        {
            if (gatewaySettings == null)
            {
                throw new ArgumentNullException(nameof(gatewaySettings));
            }

            // The row arrays below supply values in this exact column order, so adding, removing
            // or moving a column means changing both arrays. Each value goes to both element names
            // that CreateGatewaySettings accepts, so either layout can be read back.
            var table = new System.Data.DataTable("VendorSettings");
            table.Columns.Add("HostAddress");
            table.Columns.Add("GWHostAddress");
            table.Columns.Add("GWSecHostAddress");
            table.Columns.Add("SecHostAddress");
            table.Columns.Add("GWUser");
            table.Columns.Add("SourceKey");
            // The two password columns are byte[], so WriteXml writes them as base64 text, which
            // is what CreateGatewaySettings decodes.
            table.Columns.Add("GWPassword", typeof(System.Byte[]));
            table.Columns.Add("PIN", typeof(System.Byte[]));
            table.Columns.Add("GWMerchantID");
            table.Columns.Add("GWLocationID");
            table.Columns.Add("GWHostPort", typeof(long));
            table.Columns.Add("GWPartner");
            table.Columns.Add("GWFormID", typeof(int));
            table.Columns.Add("GWStoreFormID", typeof(int));
            table.Columns.Add(PUBLIC_CLIENT_KEY, typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            table.Columns.Add("TestAccountID", typeof(string));
            // Runs after every column exists and before any row is added, so it affects the single
            // row added below.
            DataUtils.ApplyDefaultValues(table);
            // For CYLAVEL settings, the trimmed primary host fills all four host columns and the
            // secondary host is dropped.
            if (isCYLAVELSetting.HasValue && isCYLAVELSetting.Value)
            {
                var hostSettings = gatewaySettings.HostAddress?.Trim();
                table.Rows.Add(new object[] {
                    hostSettings, 
                    hostSettings,
                    hostSettings, 
                    hostSettings,
                    gatewaySettings.UserName, 
                    gatewaySettings.UserName, 
                    gatewaySettings.Password,
                    gatewaySettings.Password,
                    gatewaySettings.MerchantID, 
                    gatewaySettings.LocationID, 
                    0, 
                    null,
                    gatewaySettings.FormID, 
                    gatewaySettings.StoreFormID,
                    gatewaySettings.PublicClientKey, 
                    gatewaySettings.AccountID, 
                    gatewaySettings.TestAccountID
                });
            }
            else
            {
                // Taken when isCYLAVELSetting is null or false. HostAddress and SecHostAddress get
                // the host values as stored, while GWHostAddress and GWSecHostAddress get trimmed
                // copies. In both branches GWHostPort is written as 0 and GWPartner as null.
                table.Rows.Add(new object[] {
                    gatewaySettings.HostAddress, 
                    gatewaySettings.HostAddress?.Trim(),
                    gatewaySettings.SecondaryHostAddress, 
                    gatewaySettings.SecondaryHostAddress?.Trim(), 
                    gatewaySettings.UserName,
                    gatewaySettings.UserName, 
                    gatewaySettings.Password, 
                    gatewaySettings.Password,
                    gatewaySettings.MerchantID, 
                    gatewaySettings.LocationID, 
                    0, 
                    null,
                    gatewaySettings.FormID, 
                    gatewaySettings.StoreFormID,
                    gatewaySettings.PublicClientKey, 
                    gatewaySettings.AccountID, 
                    gatewaySettings.TestAccountID
                });
            }
            var sb = new System.Text.StringBuilder();
            using (var writer = new System.IO.StringWriter(sb))
            {
                // Writing with the schema records the column types in the output. Each row becomes
                // an element named after the table, VendorSettings, which is the first root
                // CreateGatewaySettings looks for.
                table.WriteXml(writer, System.Data.XmlWriteMode.WriteSchema);
                writer.Close();
            }
            return (sb.ToString());
        }

        /// <summary>
        /// Checks the chain payment, then account details, then bank, and names the first missing
        /// link in an ArgumentException. Only a null parameters object throws
        /// ArgumentNullException.
        /// </summary>
        public NORDABEX.Shared.Models.ECheckProcessingParameters CreateECheckProcessingParameters(NORDABEX.UMS.Shared.Models.Payments.ECheckPaymentParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }
            if (parameters.ECheckPayment == null)
            {
                throw new ArgumentException("No ECheckPayment provided.");
            }
            if (parameters.ECheckPayment.AccountDetails == null)
            {
                throw new ArgumentException("No ECheck account details provided.");
            }
            if (parameters.ECheckPayment.AccountDetails.Bank == null)
            {
                throw new ArgumentException("No ECheck bank details provided.");
            }
            var echeck = parameters.ECheckPayment;
            var account = parameters.ECheckPayment.AccountDetails;
            // The billing address is optional. Without it the result gets an empty AddressData
            // rather than null. A missing state or country becomes an empty string, not null.
            var address = account.BillingAddress;
            NORDABEX.Shared.Models.AddressData a;
            if (address != null)
            {
                a = new NORDABEX.Shared.Models.AddressData()
                {
                    AddressLine1 = address.Address1,
                    AddressLine2 = address.Address2,
                    State = (address.State != null) ? address.State.StateAbv : string.Empty,
                    City = address.City,
                    ZIP = address.ZIPCode,
                    Country = (address.Country != null) ? address.Country.CountryName : string.Empty
                };
            }
            else
            {
                a = new NORDABEX.Shared.Models.AddressData();
            }
            return new NORDABEX.Shared.Models.ECheckProcessingParameters()
            {
                BankRoutingNo = account.Bank.RoutingNo,
                CustomerBankAccountNo = account.AccountNo,
                AccountType = echeck.AccountType,
                BankName = account.Bank.BankName,
                NameOnCustomerBankAccount = account.NameOnAccount,
                Amount = echeck.Amount,
                CustomerAccountNo = echeck.CustomerAccountNo,
                CheckNo = echeck.CheckNo,
                BillingAddress = a,
                NORDABEXServiceFee = echeck.NORDABEXServiceFee,
                PaymentServiceAccountType = echeck.PaymentServicesAccountType,
                PaymentServiceAccountTypeID = echeck.PaymentServicesAccountTypeID,
                InvoiceNo = echeck.InvoiceNo
            };
        }

        /// <summary>
        /// Turns an encrypted secret into plain text by raising DecryptRequested. Null or empty
        /// input and a missing subscriber both return an empty string without raising the event.
        /// </summary>
        private string OnDecryptRequested(byte[] encryptedBytes)
        {
            if (encryptedBytes == null || encryptedBytes.Length == 0)
            {
                return (string.Empty);
            }
            // Reads the delegate into a local once, so the null check and the call use the same
            // value even if handlers are removed in between.
            var eh = DecryptRequested;
            if (eh == null)
            {
                return (string.Empty);
            }
            var args = new DecryptRequestedEventArgs(encryptedBytes);
            // All attached handlers run in turn with the same args object, so the last one to set
            // Decrypted decides the result.
            eh(this, args);
            return (args.Decrypted);
        }

        /// <summary>
        /// String counterpart of the byte[] overload, used for values read straight from XML. It
        /// keeps the same empty and no-subscriber rules.
        /// </summary>
        private string OnDecryptRequested(string Encrypted)
        {
            if (string.IsNullOrEmpty(Encrypted))
            {
                return (string.Empty);
            }
            var eh = DecryptRequested;
            if (eh == null)
            {
                return (string.Empty);
            }
            var args = new DecryptRequestedEventArgs(Encrypted);
            eh(this, args);
            return (args.Decrypted);
        }

    }

    /// <summary>
    /// Carries one secret to the DecryptRequested handlers. Only one of Encrypted and
    /// EncryptedBytes is set, depending on the constructor used.
    /// </summary>
    public class DecryptRequestedEventArgs : EventArgs
    {
        public DecryptRequestedEventArgs(byte[] encryptedBytes)
        {
            this.EncryptedBytes = encryptedBytes;
            this.Decrypted = string.Empty;
        }

        public DecryptRequestedEventArgs(string encrypted)
        {
            this.Encrypted = encrypted;
            this.Decrypted = string.Empty;
        }

        public string Encrypted { get; private set; }
        public byte[] EncryptedBytes { get; private set; }
        /// <summary>
        /// Starts as an empty string and stays that way if no handler sets it, so the caller gets
        /// "" rather than null.
        /// </summary>
        public string Decrypted { get; set; }
    }
}
