namespace Nordabex.Ums.PaymentProviders.UsaePay.Client
{
	static public class UsaePayClientUtils
	{
		#region Public Constants

		public const string VendorName = "USA ePay";

		/// <summary>
		/// Path to the POST checker Web Service
		/// </summary>
		public const string PATH_POSTUSAEPAY = "cusirelay/gateway/service/PostUSAePay";

		/// <summary>
		/// Path to the TESTWEBPOST checker Web Service
		/// </summary>
		public const string PATH_TESTWEBPOST = "cusirelay/gateway/service/TestWebPost";

		#endregion
	}
}
