/*
 * AMR direct providers, each with a Description display name. The values are 0, 30 and 35, so a
 * stored number must match one of these exactly and not a position in the list.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public enum AmrDirectProvider
    {
        [EnumMember]
        [Description("None")]
        None = 0,
        [EnumMember]
        [Description("Neptune N_Sight")]
        NeptuneNSight = 30,
        [EnumMember]
        [Description("Neptune 360")]
        Neptune360 = 35
    }
}
