using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// See Section 14.8 Error Response Codes, for a list of Error Corrections Notification reason codes.
	/// </summary>
	public class ACHOpCode : SolteraEnumeration {
			/// <summary>
			/// These are the all possible ACHOpCode options
			/// </summary>
			public static ACHOpCode ZeroOne = new ACHOpCode("01");
			/// <summary>
			/// These are the all possible ACHOpCode options
			/// </summary>
			public static ACHOpCode ZeroTwo = new ACHOpCode("02");
			/// <summary>
			/// These are the all possible ACHOpCode options
			/// </summary>
			public static ACHOpCode ZeroThree = new ACHOpCode("03");
			/// <summary>
			/// These are the all possible ACHOpCode options
			/// </summary>
			public static ACHOpCode S = new ACHOpCode("S");
			/// <summary>
			/// These are the all possible ACHOpCode options
			/// </summary>
			public static ACHOpCode R = new ACHOpCode("R");

        /// <summary>
		/// Returns the key for this.
		/// </summary>
		protected override string Key {
			get {
				return Request.ACH_OPCODE;
			}
		}

		private ACHOpCode(string value) : base(value) {}

		/// <summary>
		/// Returns an instance of ACHOpCode given the value.
		/// </summary>
		/// <param name="value">value for this</param>
		/// <returns></returns>
		public static ACHOpCode Lookup(string value) {
            ACHOpCode achOpCode = null;
			if(!string.IsNullOrEmpty(value)) {
				// Matching is exact, so "1" does not match "01"; unknown values return null.
				if (ZeroOne.Value.Equals(value)) {
                    achOpCode = ZeroOne;
                } else if (ZeroTwo.Value.Equals(value)) {
                    achOpCode = ZeroTwo;
                } else if (ZeroThree.Value.Equals(value)) {
                    achOpCode = ZeroThree;
                } else if (S.Value.Equals(value)) {
                    achOpCode = S;
                } else if (R.Value.Equals(value)) {
                    achOpCode = R;
                }
            }
			return achOpCode;
		}
	}
}
