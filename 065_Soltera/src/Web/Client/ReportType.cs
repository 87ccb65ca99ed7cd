using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// Enumerated type representing the report type.
	/// Returns a valid instance of ReportType.
	/// </summary>
	public class ReportType : SolteraEnumeration {

		/// <summary>
		/// Returns transaction report type.
		/// </summary>
		public static readonly ReportType TRANSACTION = new ReportType("TRANSACTION");

        /// <summary>
		/// Returns the key for this report type.
		/// </summary>
		protected override string Key {
			get {
				// The only report type; requests write its value under this key at construction.
				return Request.REPORT_TYPE;
			}
		}

		private ReportType(string value) : base(value) {}
	}
}
