/*
 * Serializable data-contract model of a billing cycle: a code, a description, an active flag, the
 * BillPeriod it uses and its company, with the integer ID kept in the base ModelID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Cycle : ModelBase
    {
        #region Private Members
        private string strCycleCode;
        private string strCycle;
        private bool blnIsActive;
        private BillPeriod blpBillPeriod;
        /// <summary>
        /// The company ID is held in its own field and not read from Company, so the two match only
        /// when callers set both.
        /// </summary>
        private int intCompanyID;
        private Company cmpCompany;
        private ModelCollection<Route> colRoutes;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public Cycle ()
        {
            // The route collection starts empty so it is non-null after construction; it carries
            // no DataMember attribute and is not part of the serialized contract.
            colRoutes = new ModelCollection<Route>();
        }

        [DataMember]
        public virtual int CycleID { 
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }


        [DataMember]
        public virtual string CycleCode {
            get { return strCycleCode; }
            set { strCycleCode = value; }
        }


        [DataMember]
        public virtual string CycleDesc {
            get { return strCycle; }
            set { strCycle = value; }
        }


        [DataMember]
        public virtual bool IsActive {
            // Defaults to false on a newly constructed cycle until set.
            get { return blnIsActive; }
            set { blnIsActive = value; }
        }


        [DataMember]
        
        public virtual BillPeriod BillPeriod {
            get { return blpBillPeriod; }
            set { blpBillPeriod = value; }
        }


        [DataMember]
        public virtual int CompanyID {
            get { return intCompanyID; }
            set { intCompanyID = value; }
        }


        [DataMember]
        
        public virtual Company Company {
            get { return cmpCompany; }
            set { cmpCompany = value; }
        }
    }
}
