using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
	
	/// <summary>
	/// RateTypeID is an auto-property separate from ModelID, unlike most models here.
	/// </summary>
	[Serializable]
	[DataContract]
	public class RateType : DescriptionBase
    {
        [DataMember]
        public int RateTypeID { get; set; }

        /// <summary>
        /// The RateTypeID of the rate types the rate testing tool works on.
        /// </summary>
        public static class Codes
        {
            public const int CONS = 3;
            public const int MIN_CONS = 4;
            public const int MFI = 5;
        }

        /// <summary>
        /// Minimum and consumption rates bill their minimum in advance; their minimum details carry
        /// the meter sizes the rate applies to.
        /// </summary>
        public static class RateTypeIDs
        {
            public const int Advance = Codes.MIN_CONS;
        }
    }
}
