using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// Enumerated type representing the EBT type.
	/// </summary>
	public class EBTType : SolteraEnumeration {

		/// <summary>
		/// EBT Food type
		/// </summary>
		public static EBTType FOOD = new EBTType("FOOD");

		/// <summary>
		/// EBT Cash type
		/// </summary>
		public static EBTType CASH = new EBTType("CASH");

		/// <summary>
		/// Returns the key for this type.
		/// </summary>
		protected override string Key {
			get {
				// This key names the parameter under which an EBT type is written when it is
				// serialized as a request parameter.
				return Request.EBT_TYPE;
			}
		}

		private EBTType(string value) : base(value) {}

		/// <summary>
		/// Returns an instance of EBTType given the value. Returns null, If value is empty.
		/// </summary>
		/// <param name="value">value for the EBT type.</param>
		/// <returns></returns>
		public static EBTType Lookup(string value) {
			EBTType ebtType = null;
			if (!string.IsNullOrEmpty(value)) {
                // Matching is ordinal and case sensitive, so "food" yields null just as an unknown
                // or empty value does.
                if (FOOD.Value.Equals(value)) {
                    ebtType = FOOD;
                } else if (CASH.Value.Equals(value)) {
                    ebtType = CASH;
                }
            }
			return ebtType;
		}
	}
}
