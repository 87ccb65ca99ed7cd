/*
 * Holds one coordinate pair, with GPSID mapped onto the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	
	[Serializable]
	[DataContract]
	public class GPS : ModelBase
	{
        /// <summary>
        /// Both values are nullable decimals, so a missing coordinate is null rather than 0, and
        /// neither setter checks a range.
        /// </summary>
        private decimal? _latitude;
        private decimal? _longitude;

        #region Public Properties
        [DataMember]
        public virtual int GPSID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual decimal? Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }

        [DataMember]
        public virtual decimal? Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }
        #endregion
 
	}
}
