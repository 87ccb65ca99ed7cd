/*
 * Exposes the inherited ModelID as VarianceComparisonID. That alias has no DataMember attribute,
 * so DataContractSerializer leaves it out of the contract.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class VarianceComparison : DescriptionBase
    {
        public int VarianceComparisonID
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
