/*
 * Holds a problem location as a serializable record: street address, city, zip and address type,
 * plus a company id, location id and location number. It derives from ModelBase and implements
 * IProblemAddress with plain get/set properties over private fields.
 */
using NORDABEX.UMS.Common.Cityworks.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [System.Serializable()]
    [DataContract]
    public class CwProblemAddress : ModelBase, IProblemAddress
    {
        private string _probAddress;
        private string _probCity;
        private string _probZip;
        private string _probAddType;
        /// <summary>
        /// The ums-prefixed fields back CompanyID, LocationID and LocationNo; data-contract output
        /// uses those property names, whereas binary serialization uses these field names.
        /// </summary>
        private int _umsCompanyID;
        private int _umsLocationID;
        private string _umsLocationNo;

        [DataMember]
        public string ProbAddress
        {
            get { return _probAddress; }
            set { _probAddress = value; }
        }
        [DataMember]
        public string ProbCity
        {
            get { return _probCity; }
            set { _probCity = value; }
        }
        [DataMember]
        public string ProbZip
        {
            get { return _probZip; }
            set { _probZip = value; }
        }
        [DataMember]
        public string ProbAddType
        {
            get { return _probAddType; }
            set { _probAddType = value; }
        }
        [DataMember]
        public int CompanyID
        {
            get { return _umsCompanyID; }
            set { _umsCompanyID = value; }
        }
        [DataMember]
        public int LocationID
        {
            get { return _umsLocationID; }
            set { _umsLocationID = value; }
        }
        [DataMember]
        public string LocationNo
        {
            get { return _umsLocationNo; }
            set { _umsLocationNo = value; }
        }
    }
}
