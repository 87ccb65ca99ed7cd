/*
 * Holds the vendor name constant for the Soltera client code.
 */
using System.Xml.Serialization;
using ISettingService = NORDABEX.UMS.Interfaces.ISetting;
using SystemSettingConstants = NORDABEX.UMS.Shared.Models.SystemSettingConstants;

namespace Nordabex.Ums.PaymentProviders.Soltera.Client
{
    public static class SolteraClientUtils
    {
        public const string VendorName = "Soltera";
    }
}
