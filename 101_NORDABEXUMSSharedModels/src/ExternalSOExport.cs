/*
 * Serializable flat row for exporting a scheduled service order to an outside system. It copies
 * company, location, customer, service, cost, comment and address values into plain fields instead
 * of linking model objects. It also tracks export status and the generating process. The key is
 * 64-bit, held in the base LongModelID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class ExternalSOExport : ModelBase
    {
        #region Private members
        /// <summary>
        /// Company, location and customer appear only as IDs and numbers, and no Company or
        /// location object keeps them in step.
        /// </summary>
        private int intCompanyID;
        private int intLocationID;
        private string strLocationNo;
        private int intCustomerID;
        private string strAccountNo;
        private string strServiceName;
        private DateTime dtDateScheduled;
        private string strCode;
        private string strDescription;
        private decimal decCost;
        private string strCategory;
        private string strComments;
        private string strTaskComments;
        /// <summary>
        /// The serial number is copied as text, with no link to a Device record.
        /// </summary>
        private string strSerialNo;
        private bool blnIsExported;
        private WOGenProcess enmProcess;
        private string strWorkerCode;
        private string strServiceAddress;
        private string strServiceCityStateZip;
        private decimal _pastDue;
        #endregion

        [DataMember]
        public string ServiceCityStateZip {
            // Unlike the other properties, these two are not virtual, so derived types cannot
            // override them.
            get { return strServiceCityStateZip; }
            set { strServiceCityStateZip = value; }
        }

        [DataMember]
        public string ServiceAddress {
            get { return strServiceAddress; }
            set { strServiceAddress = value; }
        }

        [DataMember]
        public virtual Int64 SOExportID
        {
            // Uses the 64-bit base ID instead of ModelID, so the key can go beyond the int range.
            get { return base.LongModelID; }
            set { base.LongModelID = value; }
        }

        [DataMember]
        public virtual int CompanyID {
            get { return intCompanyID; }
            set { intCompanyID = value; }
        }

        [DataMember]
        public virtual int LocationID {
            get { return intLocationID; }
            set { intLocationID = value; }
        }

        [DataMember]
        public virtual string LocationNo {
            get { return strLocationNo; }
            set { strLocationNo = value; }
        }

        [DataMember]
        public virtual int CustomerID {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }

        [DataMember]
        public virtual string AccountNo {
            get { return strAccountNo; }
            set { strAccountNo = value; }
        }

        [DataMember]
        public virtual string ServiceName {
            get { return strServiceName; }
            set { strServiceName = value; }
        }

        [DataMember]
        public virtual DateTime DateScheduled {
            // A value type, so it reads DateTime.MinValue until assigned.
            get { return dtDateScheduled; }
            set { dtDateScheduled = value; }
        }

        [DataMember]
        public virtual string Code {
            get { return strCode; }
            set { strCode = value; }
        }

        [DataMember]
        public virtual string Description {
            get { return strDescription; }
            set { strDescription = value; }
        }

        [DataMember]
        public virtual decimal Cost {
            // Decimal keeps exact cents and is 0 when unset.
            get { return decCost; }
            set { decCost = value; }
        }

        [DataMember]
        public virtual string Category {
            get { return strCategory; }
            set { strCategory = value; }
        }

        [DataMember]
        public virtual string Comments {
            // Comments and TaskComments are separate free-text fields, and neither is
            // length-checked here.
            get { return strComments; }
            set { strComments = value; }
        }

        [DataMember]
        public virtual string TaskComments {
            get { return strTaskComments; }
            set { strTaskComments = value; }
        }

        [DataMember]
        public virtual string SerialNo {
            get { return strSerialNo; }
            set { strSerialNo = value; }
        }

        [DataMember]
        public virtual bool IsExported {
            // False until set, so a new row counts as not yet exported.
            get { return blnIsExported; }
            set { blnIsExported = value; }
        }

        [DataMember]
        public virtual WOGenProcess WOGenProcess {
            // An enum field, so an unset row holds the value 0 whether or not WOGenProcess names a
            // member for it.
            get { return enmProcess; }
            set { enmProcess = value; }
        }

        [DataMember]
        public virtual string WorkerCode {
            get { return strWorkerCode; }
            set { strWorkerCode = value; }
        }

        [DataMember]
        public virtual decimal PastDue {
            // A decimal that is 0 when no past-due amount is assigned.
            get { return _pastDue; }
            set { _pastDue = value; }
        }
    }
}
