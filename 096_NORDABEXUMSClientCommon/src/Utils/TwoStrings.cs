/*
 * Pairs two strings in settable properties, assigned in argument order.
 */
namespace NORDABEX.UMS.Client.Common.Utils
{
	public class TwoStrings
	{
		public string String1 { get; set; }
		public string String2 { get; set; }

		public TwoStrings(string string1, string string2)
		{
			String1 = string1;
			String2 = string2;
		}
	}
}
