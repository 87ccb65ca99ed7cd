/*
 * Holds an int-keyed map of TeleworksConfiguration entries. The map is a public field, and the
 * data contract still serializes it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class MasterTeleworksConfiguration : NORDABEX.UMS.Shared.Models.AMS.AMSConfigurationBase
    {
        [DataMember]
        public Dictionary<int, TeleworksConfiguration> CompanyConfigurations;
    }
}
