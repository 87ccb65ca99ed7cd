/*
 * Defines the fixed set of card brand values a reply may carry, each one a single shared instance
 * tied to the card brand field. Lookup maps a raw string to one of these instances by exact,
 * case-sensitive match, so callers can compare brands by reference.
 */
using System;
using Soltera.Data;

namespace Soltera.Web.Client
{
    public class CardBrand : SolteraEnumeration
    {
		public static CardBrand VISA = new CardBrand( "VISA" );
		public static CardBrand MASTERCARD = new CardBrand( "MASTERCARD" );
		public static CardBrand AMEX = new CardBrand( "AMERICANEXPRESS" );
		public static CardBrand DISCOVER = new CardBrand( "DISCOVER" );
		public static CardBrand ACH = new CardBrand( "ACH" );
		public static CardBrand EBT = new CardBrand( "EBT" );
		public static CardBrand UNRECOGNIZED = new CardBrand("UNRECOGNIZED");
		
		private CardBrand(String value) : base(value) {}

        protected override String Key { get { return Request.CARD_BRAND; } }

        /// <summary>
        /// Null or empty input returns null. Any other string that matches no listed value returns
        /// UNRECOGNIZED, so an unknown or lowercase brand such as "visa" never yields null.
        /// </summary>
        public static new CardBrand Lookup(String value)
        {
            CardBrand result = null;
            if (String.IsNullOrEmpty(value))
                return result;
            if (VISA.Value.Equals(value))
                result =  VISA;
            else if (MASTERCARD.Value.Equals(value))
                result =  MASTERCARD;
            else if (AMEX.Value.Equals(value))
                result =  AMEX;
            else if (DISCOVER.Value.Equals(value))
                result =  DISCOVER;
            else if (ACH.Value.Equals(value))
                result =  ACH;
            else if (EBT.Value.Equals(value))
                result =  EBT;
            else
                result =  UNRECOGNIZED;
            return result;
        }
    }
}
