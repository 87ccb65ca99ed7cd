/*
 * Holds five strings side by side in settable properties, which the constructor fills in argument
 * order without checking for null values.
 */
namespace NORDABEX.UMS.Client.Common.Utils
{
	public class FiveStrings
	{
		public string String1 { get; set; }
		public string String2 { get; set; }
		public string String3 { get; set; }
		public string String4 { get; set; }
		public string String5 { get; set; }

		public FiveStrings(string string1, string string2, string string3, string string4, string string5)
		{
			String1 = string1;
			String2 = string2;
			String3 = string3;
			String4 = string4;
			String5 = string5;
		}
	}
}
