/*
 * Holds one location record: its number, description, parcel number, region and flags. It also
 * links a Company, Route, RevenueClass, LocationAddress, owner customers and a Property, plus the
 * ServiceLocation and Account collections that belong to it. LocationID is not stored here; it
 * reads and writes ModelBase.ModelID, so identity, equality and hashing come from the base class.
 * Each public property is a virtual DataMember, backed either by a private field or by an
 * auto-property.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class Location : ModelBase
    {
        private string strLocationNo;
        private string strLocationDesc;
        private Company cmpCompany;
        private Route rutRoute;
        private RevenueClass rvcRevenueClass;
        private string strParcelNo;
        private LocationAddress ladAddress;
        private string strRegion;
        private bool blnIsRental;
        private bool blnIsActive;
        private int intCycleID;
        /// <summary>
        /// strCycle is public, so code may change it directly. The Cycle property reads and writes
        /// this same field, so both paths see one value.
        /// </summary>
        public string strCycle;
        private ModelCollection<ServiceLocation> colServices;
        private ModelCollection<Account> colAccounts;

        /// <summary>
        /// Creates empty ServiceLocations and Accounts so a newly constructed location returns
        /// non-null collections. DataContractSerializer does not run constructors, so a
        /// deserialized instance holds only what the payload carried, and these may be null.
        /// </summary>
        public Location()
        {
            colServices = new ModelCollection<ServiceLocation>();
            colAccounts = new ModelCollection<Account>();
        }

        /// <summary>
        /// Alias for ModelBase.ModelID. Assigning a different value raises PropertyChanging and
        /// PropertyChanged for "ModelID"; assigning the current value raises nothing.
        /// </summary>
        [DataMember]
        public virtual int LocationID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual Company Company
        {
            get { return cmpCompany; }
            set { cmpCompany = value; }
        }

        [DataMember]
        public virtual string LocationNo
        {
            get { return strLocationNo; }
            set { strLocationNo = value; }
        }

        [DataMember]
        public virtual string LocationDesc
        {
            get { return strLocationDesc; }
            set { strLocationDesc = value; }
        }

        [DataMember]
        public virtual Route Route
        {
            get { return rutRoute; }
            set { rutRoute = value; }
        }

        [DataMember]
        public virtual RevenueClass RevenueClass
        {
            get { return rvcRevenueClass; }
            set { rvcRevenueClass = value; }
        }

        [DataMember]
        public virtual string ParcelNo
        {
            get { return strParcelNo; }
            set { strParcelNo = value; }
        }

        [DataMember]
        public virtual LocationAddress Address
        {
            get { return ladAddress; }
            set { ladAddress = value; }
        }

        [DataMember]
        public virtual string Region
        {
            get { return strRegion; }
            set { strRegion = value; }
        }

        [DataMember]
        public virtual bool IsRental
        {
            get { return blnIsRental; }
            set { blnIsRental = value; }
        }

        [DataMember]
        public virtual bool IsActive
        {
            get { return blnIsActive; }
            set { blnIsActive = value; }
        }

        [DataMember]
        public virtual ModelCollection<ServiceLocation> ServiceLocations
        {
            get { return colServices; }
            set { colServices = value; }
        }

        [DataMember]
        public virtual ModelCollection<Account> Accounts
        {
            get { return colAccounts; }
            set { colAccounts = value; }
        }

        [DataMember]
        public virtual Customer Owner { get; set; }

        [DataMember]
        public virtual Customer BillGroupOwner { get; set; }

        [DataMember]
        public virtual Property Property { get; set; }

        /// <summary>
        /// CycleID and Cycle are separate values; setting one does not update the other.
        /// </summary>
        [DataMember]
        public virtual int CycleID { get { return intCycleID; } set { intCycleID = value; } }

        [DataMember]
        public virtual string Cycle { get { return strCycle; } set { strCycle = value; } }

        [DataMember]
        public virtual string AltLocationID { get; set; }
    }
}
