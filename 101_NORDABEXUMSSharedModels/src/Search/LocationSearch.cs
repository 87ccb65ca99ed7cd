/*
 * Location search model that adds an address, a parcel number and a location description on top of
 * SearchBase's company, customer and account fields. LocationDeviceSearch builds on it.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Shared.Models.Search
{
    [Serializable, DataContract]
    public class LocationSearch : SearchBase
    {
        /// <summary>
        /// The Address reference starts null, so check it before reading its members.
        /// </summary>
        private Address adrAddress;

        private string strParcelNo;

        private string strLocationDesc;


        [DataMember]
        public virtual Address Address
        {
            get { return adrAddress; }
            set { adrAddress = value; }
        }

        [DataMember]
        public virtual string ParcelNo
        {
            get { return strParcelNo; }
            set { strParcelNo = value; }
        }


        [DataMember]
        public virtual string LocationDesc
        {
            get { return strLocationDesc; }
            set { strLocationDesc = value; }
        }
    }
}
