/*
 * Holds an aperture's description together with an ApertureID that is stored in the ModelID
 * inherited from ModelBase rather than in a field of its own.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class Aperture : ModelBase
    {
        #region Private Variables

        private string _apertureDesc;

        #endregion

        #region Public Properties

        [DataMember]
        public virtual int ApertureID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }
        
        [DataMember]
        public virtual string ApertureDesc
        {
            get { return _apertureDesc; }
            set { _apertureDesc = value; }
        }

        #endregion Public Properties
    }
}
