using System;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    /// <summary>
    /// Post Date Range is intended to handle a range of valid dates
    /// that may be used as a post date or effective date.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class PostDateRange : NORDABEX.UMS.Shared.Models.ModelBase
    {
        #region Properties

        /// <summary>
        /// Initial Date of this range, also known as StartDate
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime Initial { get; set; }

        /// <summary>
        /// Final Date (inclusive) of this range, also known as EndDate
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime Final { get; set; }
        
        #endregion

    }
}
