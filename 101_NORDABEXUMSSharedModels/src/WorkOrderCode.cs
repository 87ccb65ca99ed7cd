/*
 * Serializable work order code with a code string, work order text, a decimal cost, an active
 * flag, and links to a Company and a MeterDisposition. Every property is a virtual get/set over
 * its own field, and WorkOrderCodeID aliases the base ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract()]
    [Serializable()]
    public class WorkOrderCode : ModelBase
    {
        private string strWorkOrderCode;
        private string strWorkOrder;
        private Decimal decWorkOrderCost;
        private Boolean blnIsActive;

        private Company cmpCompany;
        private MeterDisposition mtrDisposition;

        [DataMember]
        public virtual Int32 WorkOrderCodeID
        {
            get
            {
                return ModelID;
            }
            set
            {
                ModelID = value;
            }
        }

        /// <summary>
        /// Backed by strWorkOrderCode; WorkOrder below uses the separate strWorkOrder field.
        /// </summary>
        [DataMember]
        public virtual string Code
        {
            get
            {
                return strWorkOrderCode;
            }
            set
            {
                strWorkOrderCode = value;
            }
        }

        [DataMember]
        public virtual string WorkOrder
        {
            get
            {
                return strWorkOrder;
            }
            set
            {
                strWorkOrder = value;
            }
        }

        /// <summary>
        /// Decimal, so amounts keep exact base-10 values; defaults to 0.
        /// </summary>
        [DataMember]
        public virtual Decimal WorkOrderCost
        {
            get
            {
                return decWorkOrderCost;
            }
            set
            {
                decWorkOrderCost = value;
            }
        }

        /// <summary>
        /// False on a new instance until set.
        /// </summary>
        [DataMember]
        public virtual Boolean IsActive
        {
            get
            {
                return blnIsActive;
            }
            set
            {
                blnIsActive = value;
            }
        }

        [DataMember]
        public virtual Company Company
        {
            get
            {
                return cmpCompany;
            }
            set
            {
                cmpCompany = value;
            }
        }

        /// <summary>
        /// Null until assigned, like Company; the class never creates either object.
        /// </summary>
        [DataMember]
        public virtual MeterDisposition MeterDisposition
        {
            get
            {
                return mtrDisposition;
            }
            set
            {
                mtrDisposition = value;
            }
        }
    }
}
