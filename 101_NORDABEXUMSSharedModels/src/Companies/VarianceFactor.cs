/*
 * Exposes the inherited ModelID as VarianceFactorID. The getter and setter share one value, and
 * the DataMember attribute puts it in the serialized contract.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class VarianceFactor : DescriptionBase
    {
        [System.Runtime.Serialization.DataMember]
        public int VarianceFactorID
        {
            get
            {
                return base.ModelID;
            }

            set
            {
                this.ModelID = value;
            }
        }
    }
}
