using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Contains the pre-requisite search data for deposit codes
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositCodePreRequisiteWrapper
    {
        /// <summary>
        /// Gets or sets the deposit categories.
        /// </summary>
        /// <value>
        /// The deposit categories.
        /// </value>
        [DataMember]
        public ModelCollection<DepositCategory> DepositCategories { get; set; }

        /// <summary>
        /// Gets or sets the deposit refund categories.
        /// </summary>
        /// <value>
        /// The deposit refund categories.
        /// </value>
        [DataMember]
        public ModelCollection<DepositRefundCategory> DepositRefundCategories { get; set; }

        /// <summary>
        /// Gets or sets the deposit interest applications.
        /// </summary>
        /// <value>
        /// The deposit interest applications.
        /// </value>
        [DataMember]
        public ModelCollection<DepositInterestApplication> DepositInterestApplications { get; set; }

        /// <summary>
        /// Gets or sets the deposit apply on exceptions.
        /// </summary>
        /// <value>
        /// The deposit apply on exceptions.
        /// </value>
        [DataMember]
        public ModelCollection<ExceptionCondition> ExceptionConditions { get; set; }

        /// <summary>
        /// Gets or sets the GL codes.
        /// </summary>
        /// <value>
        /// GL codes.
        /// </value>
        [DataMember]
        public ModelCollection<GLCode> GLCodes { get; set; }

        /// <summary>
        /// Gets or sets the apply based on service collection.
        /// </summary>
        /// <value>
        /// The apply based on service collection.
        /// </value>
        [DataMember]
        public ModelCollection<Service> ApplyServices { get; set; }

        /// <summary>
        /// Gets or sets the apply based on tran types collection.
        /// </summary>
        /// <value>
        /// The apply based on tran types collection.
        /// </value>
        [DataMember]
        public ModelCollection<TranType> ApplyTranTypes { get; set; }
    }
}
