/*
 * Holds four strings in settable properties, which the constructor assigns in argument order
 * without checking for null values.
 */
namespace NORDABEX.UMS.Client.Common.Utils
{
	public class FourStrings
	{
		public string String1 { get; set; }
		public string String2 { get; set; }
		public string String3 { get; set; }
		public string String4 { get; set; }

		public FourStrings(string string1, string string2, string string3, string string4)
		{
			String1 = string1;
			String2 = string2;
			String3 = string3;
			String4 = string4;
		}
	}
}
