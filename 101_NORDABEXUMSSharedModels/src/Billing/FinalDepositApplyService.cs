/*
 * Describes one service that can be selected when a deposit is applied on a final bill. It
 * identifies the deposit master and customer location it belongs to and whether it is selected.
 * ServiceID reuses the inherited ModelID, and the other properties sit on explicit private fields.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    [Serializable]
    [DataContract]
    public class FinalDepositApplyService : ModelBase
    {
        /// <summary>
        /// Plain backing fields. Each property below reads and writes its own field with no checks.
        /// </summary>
        private string                                strServiceName;
        private bool                                blnIsSelected;
        private int                                 intDepositMasterID;
        private int                                 intCustomerLocationID;

        /// <summary>
        /// Maps onto ModelBase.ModelID, so the service's ID is the model's ID.
        /// </summary>
        [DataMember]
        public virtual int                          ServiceID                       { get { return base.ModelID; } set { base.ModelID = value; } }
        /// <summary>
        /// Held as a plain int, while FinalDepositApplication reaches the same kind of ID through a
        /// DepositMaster object.
        /// </summary>
        [DataMember]
        public virtual int                          DepositMasterID                 { get { return intDepositMasterID; } set { intDepositMasterID = value; } }
        [DataMember]
        public virtual int                          CustomerLocationID              { get { return intCustomerLocationID; } set { intCustomerLocationID = value; } }
        [DataMember]
        public virtual string                       ServiceName                     { get { return strServiceName; } set { strServiceName = value; } }
        [DataMember]
        public virtual bool                         IsSelected                      { get { return blnIsSelected; } set { blnIsSelected = value; } }
        
    }
}
