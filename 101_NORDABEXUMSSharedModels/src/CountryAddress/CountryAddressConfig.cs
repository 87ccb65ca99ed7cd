using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.CountryAddress
{
    /// <summary>
    /// The address rules for one country. The country ID itself is the key and is held in ModelID,
    /// so there is one configuration per country.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CountryAddressConfig : ModelBase
    {
        #region Class Data Members

        /// <summary>
        /// Creates a new instance of the CountryAddressConfig object.
        /// </summary>
        public CountryAddressConfig()
        {
        }

        /// <summary>
        /// CountryID
        /// </summary>
        [DataMember]
        public virtual int CountryID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// Every Require flag defaults to false, so nothing beyond the first line is required until
        /// it is set.
        /// </summary>
        private bool blnRequireAddressLine2;
        /// <summary>
        /// Address Line 2 required
        /// </summary>
        [DataMember]
        public virtual bool RequireAddressLine2
        {
            get { return blnRequireAddressLine2; }
            set { blnRequireAddressLine2 = value; }
        }

        private bool blnRequireAddressLine3;
        /// <summary>
        /// Address Line 3 required
        /// </summary>
        [DataMember]
        public virtual bool RequireAddressLine3
        {
            get { return blnRequireAddressLine3; }
            set { blnRequireAddressLine3 = value; }
        }

        private bool blnRequireAddressLine4;
        /// <summary>
        /// Address Line 4 required
        /// </summary>
        [DataMember]
        public virtual bool RequireAddressLine4
        {
            get { return blnRequireAddressLine4; }
            set { blnRequireAddressLine4 = value; }
        }

        private bool blnRequireState;
        /// <summary>
        /// State required
        /// </summary>
        [DataMember]
        public virtual bool RequireState
        {
            get { return blnRequireState; }
            set { blnRequireState = value; }
        }

        private bool blnRequireCounty;
        /// <summary>
        /// County required
        /// </summary>
        [DataMember]
        public virtual bool RequireCounty
        {
            get { return blnRequireCounty; }
            set { blnRequireCounty = value; }
        }

        /// <summary>
        /// Last Altered Date
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        /// <summary>
        /// Last Altered User
        /// </summary>
        [DataMember]
        public virtual User UserAltered { get; set; }

        #endregion
    }

}
