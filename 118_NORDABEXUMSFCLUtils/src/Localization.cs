/*
 * Parses currency text with the current culture's currency rules, returning either a plain decimal
 * string or the culture's formatted currency string.
 */
namespace NORDABEX.UMS.FCL.Utils
{
    using System.Globalization;

    public class Localization
    {
		#region Public Methods and Operators

		public static string ParseCurrency(string s)
		{
			return decimal.Parse(s, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString();
		}

		public static string GetCurrency(string s)
		{
			return decimal.Parse(s, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("C", CultureInfo.CurrentCulture);
		}
		#endregion
	}
}
