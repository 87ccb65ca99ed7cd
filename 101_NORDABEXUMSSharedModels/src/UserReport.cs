/*
 * Assigns a report, identified by list and type, to a user within a company, plus a Companies
 * collection. Equality and hashing use only UserReportID, so two instances with the same ID count
 * as the same report whatever their other fields hold.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class UserReport : ModelBase
    {
        /// <summary>
        /// The ID shares storage with the inherited ModelID, and Equals and GetHashCode read it
        /// through this property.
        /// </summary>
        [DataMember]
        public virtual int UserReportID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        /// <summary>
        /// List of Report
        /// </summary>
        [DataMember]
        public virtual int ReportListID
        {
            get;
            set;
        }
        /// <summary>
        /// List of Report
        /// </summary>
        [DataMember]
        public virtual string ReportList
        {
            get;
            set;
        }
        [DataMember]
        public virtual int ReportTypeID
        {
            get;
            set;           
        }
        [DataMember]
        public virtual string ReportType
        {
            get;
            set;            
        }
        /// <summary>
        /// Company
        /// </summary>
        [DataMember]
        public virtual int CompanyID
        {
            get;
            set;
        }
        /// <summary>
        /// Company Name
        /// </summary>
        [DataMember]
        public virtual string Company
        {
            get;
            set;
        }
        [DataMember]
        public virtual int UserIdNo
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, unlike UserIdNo, so an unset value here is null rather than 0.
        /// </summary>
        [DataMember]
        public virtual int? UserAltered
        {
            get;
            set;
        }
        [DataMember]
        public virtual ModelCollection<Company> Companies
        {
            get; 
            set;
        }
        public override bool Equals(object obj)
        {
            var other = obj as UserReport;

            // A null or non-UserReport argument gives false, and every report still holding the
            // default ID 0 compares equal to every other.
            return (other == null) ? false : (other.UserReportID == this.UserReportID);
        }
        public override int GetHashCode()
        {
            // The hash follows the ID, so changing UserReportID while the report is in a HashSet
            // or is a dictionary key leaves it under its old hash.
            return this.UserReportID.GetHashCode();
        }
    }
}
