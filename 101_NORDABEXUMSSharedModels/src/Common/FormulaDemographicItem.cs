/*
 * A FormulaItem subtype that references one DemographicItem and adds nothing else.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class FormulaDemographicItem : FormulaItem
    {
        [DataMember]
        public virtual DemographicItem DemographicItem { get; set; }
    }
}
