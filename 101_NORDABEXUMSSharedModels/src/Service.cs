/*
 * Describes one service offered by a company as a serializable data contract. It holds an
 * abbreviation, name, availability and billable flags, the owning Company, a ServiceTypeModel, a
 * code, a payoff order and audit fields for who last changed it and when. ServiceID is kept in
 * ModelBase's ModelID. The DebuggerDisplay attribute makes the debugger show an instance as
 * ServiceID - ServiceAbv - ServiceName. ServiceLocation also creates Service objects on demand and
 * reads and writes ServiceID through them.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// A wrapper class that will hold all info
    /// about a service and who takes care of the
    /// billing and works order for that service
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("{ServiceID} - {ServiceAbv} - {ServiceName}")]
    public class Service : ModelBase
    {
        #region Constructors
        public Service() { }
        #endregion Constructors

        #region Properties
        [DataMember]
        public virtual int ServiceID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string ServiceAbv
        {
            get { return strServiceAbv; }
            set { strServiceAbv = value; }
        }

        [DataMember]
        public virtual string ServiceName
        {
            get { return strServiceName; }
            set { strServiceName = value; }
        }

        [DataMember]
        public virtual bool IsAvailable
        {
            get { return blnIsAvailable; }
            set { blnIsAvailable = value; }
        }

        [DataMember]
        public virtual bool IsBillable
        {
            get { return blnIsBillable; }
            set { blnIsBillable = value; }
        }

        [DataMember]
        public virtual Company Company
        {
            get { return cmpCompany; }
            set { cmpCompany = value; }
        }

        [DataMember]
        public virtual ServiceTypeModel ServiceType
        {
            get { return stmServiceType; }
            set { stmServiceType = value; }
        }

        [DataMember]
        public virtual string Code { get; set; }

        /// <summary>
        /// PayOffOrder is a plain int with no range check, and this class does not sort or compare
        /// services by it.
        /// </summary>
        [DataMember]
        public virtual int PayOffOrder { get; set; }

        /// <summary>
        /// DateAltered is non-nullable and reads as DateTime.MinValue until set, while UserAltered
        /// stays null until assigned.
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }
        #endregion Properties

        #region Class Variables
        private string strServiceAbv;
        private string strServiceName;
        private bool blnIsAvailable;
        private bool blnIsBillable;
        private Company cmpCompany;
        private ServiceTypeModel stmServiceType;
        #endregion Class Variables
    }
}
