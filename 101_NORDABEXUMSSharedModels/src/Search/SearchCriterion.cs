using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Search
{
    /// <summary>
    /// Base for search criteria with owner and result cap.
    /// </summary>
    [Serializable , DataContract]
	public abstract class SearchCriterion
	{
		/// <summary>
		/// The user the search belongs to.
		/// </summary>
        [DataMember]
        public Int32 UserID { get; set; }

		/// <summary>
		/// The maximum number of results from a search criterion.
		/// </summary>
        [DataMember]
        public Int32 LimitResults { get; set; }

	}
}
