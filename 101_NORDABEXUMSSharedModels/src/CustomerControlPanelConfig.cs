/*
 * Holds one company's display settings for the customer control panel: flags that show or hide
 * each tab, plus a sort flag, serialized as a data contract.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class CustomerControlPanelConfig : ModelBase
    {
        /// <summary>
        /// CCPConfigID is an ordinary property. Unlike models whose ID wraps the inherited ModelID,
        /// setting it leaves ModelID untouched.
        /// </summary>
        [DataMember]
        public Int32 CCPConfigID { get; set; }

        [DataMember]
        public Int32 CompanyID { get; set; }

        [DataMember]
        public Boolean ShowDemographicsTab { get; set; }

        [DataMember]
        public Boolean ShowServiceOrdersTab { get; set; }

        [DataMember]
        public Boolean ShowRecurringItemsTab { get; set; }

        [DataMember]
        public Boolean ShowSpecialConditionsTab { get; set; }

        [DataMember]
        public Boolean ShowAuditTab { get; set; }

        [DataMember]
        public Boolean SortByRouteReadSequence { get; set; }

        [DataMember]
        public Int32 UserAltered { get; set; }
    }
}
