using Soltera.Data;
namespace Soltera.Web.Client {
	/// <summary>
	/// Enumerated type representing the TenderType.
	/// </summary>
	public class TenderType : SolteraEnumeration {
		
		/// <summary>
		/// Card tender type
		/// </summary>
		public static TenderType CARD = new TenderType("CARD");

		/// <summary>
		/// ACH tender type
		/// </summary>
		public static TenderType ACH = new TenderType("ACH");

		/// <summary>
		/// EBT tender type
		/// </summary>
		public static TenderType EBT = new TenderType("EBT");

		/// <summary>
		/// Gift tender type
		/// </summary>
		public static TenderType GIFT = new TenderType("GIFT");		
		
        /// <summary>
        /// The private constructor keeps the four constants as the only instances, so Lookup can
        /// return them by reference.
        /// </summary>
        private TenderType(string value) : base(value) {}

		/// <summary>
		/// Returns the key for this tender type.
		/// </summary>
		protected override string Key {
			get {
				return Request.TENDER_TYPE;
			}
		}


		/// <summary>
		/// Returns an instance of TenderType constant given the value.
		/// </summary>
		/// <param name="value">value of the tender type</param>
		/// <returns>Tender type constant for the given value.</returns>
		public static TenderType Lookup(string value) {
			TenderType tenderType = null;			
			if(!string.IsNullOrEmpty(value)) {
				// Case-sensitive ordinal comparison; any other value, including an empty or null
				// one, yields null.
				if (CARD.Value.Equals(value)) {
                    tenderType = CARD;
                } else if (ACH.Value.Equals(value)) {
                    tenderType = ACH;
                } else if (EBT.Value.Equals(value)) {
                    tenderType = EBT;
                } else if (GIFT.Value.Equals(value)) {
                    tenderType = GIFT;
                }
			}
			return tenderType;
		}
	}
}
