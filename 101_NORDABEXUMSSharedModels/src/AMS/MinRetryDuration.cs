/*
 * Holds a named minimum retry duration value. The value and the name are kept in private backing
 * fields behind virtual properties that derived types can override.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class MinRetryDuration : ModelBase
    {
        #region Private Fields

        /// <summary>
        /// Backs MinRetryDurationValue and stays 0 until it is set.
        /// </summary>
        private int intMinRetryDurationValue;

        private string strMinRetryDurationName;

        #endregion Private Fields

        #region Public Properties

        [DataMember]
        public virtual int MinRetryDurationValue { get { return intMinRetryDurationValue; } set { intMinRetryDurationValue = value; } }

        [DataMember]
        public virtual string MinRetryDurationName { get { return strMinRetryDurationName; } set { strMinRetryDurationName = value; } }

        #endregion Public Properties
    }
}
