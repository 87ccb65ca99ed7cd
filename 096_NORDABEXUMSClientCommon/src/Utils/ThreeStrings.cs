/*
 * Holds three strings in settable properties, which the constructor assigns in argument order.
 */
namespace NORDABEX.UMS.Client.Common.Utils
{
	public class ThreeStrings
	{
		public string String1 { get; set; }
		public string String2 { get; set; }
		public string String3 { get; set; }

		public ThreeStrings(string string1, string string2, string string3)
		{
			String1 = string1;
			String2 = string2;
			String3 = string3;
		}
	}
}
