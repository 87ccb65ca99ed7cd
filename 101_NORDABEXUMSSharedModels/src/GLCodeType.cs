/*
 * Lookup type whose GLCodeTypeID aliases the inherited ModelID; its description comes from
 * DescriptionBase.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{GLCodeTypeID} - {Description}")]
    public class GLCodeType : DescriptionBase
    {
        #region Public Properties
        [DataMember]
        public int GLCodeTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        #endregion
    }
}
