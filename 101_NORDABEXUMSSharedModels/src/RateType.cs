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
    }
}
