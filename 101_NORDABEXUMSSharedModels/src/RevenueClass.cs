using System;
using System.Runtime.Serialization;

using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will store and hold
    /// information about a revenue class of a rate
    /// 
    /// Version 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class RevenueClass : ModelBase
    {
        #region Constructor
        public RevenueClass()
        {
        }
        #endregion Constructor

        #region Class Variables
        /// <summary>
        /// Holds the text exposed through RevenueClassDesc.
        /// </summary>
        private string strRevenueClass;
        #endregion Class Variables

        #region Properties
        /// <summary>
        /// Aliases ModelID on the base class.
        /// </summary>
        [DataMember]
        public virtual int RevenueClassID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string RevenueClassDesc
        {
            get { return strRevenueClass; }
            set { strRevenueClass = value; }
        }
        #endregion Properties
    }
}
