/*
 * Parses currency-formatted text with the current culture and returns it either as a plain decimal
 * string or reformatted as currency text.
 */
using System.Globalization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Addressing;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using MessageBox = System.Windows.MessageBox;

namespace NORDABEX.UMS.Client.Common
{
    public class Localization
    {
        public Localization()
        {
        }

        public static string ParseCurrency(string s)
        {
            // Under en-US, "$1,234.50" becomes "1234.50" because decimal keeps its scale. Text
            // that does not parse throws FormatException, and null throws ArgumentNullException.
            return decimal.Parse(s, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString();
        }

        public static string GetCurrency(string s)
        {
            // Round-trips through decimal, so under en-US "1234.5" comes back as "$1,234.50".
            return decimal.Parse(s, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("C", CultureInfo.CurrentCulture);
        }
    }
}
