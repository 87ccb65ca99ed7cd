/*
 * Holds a county's name, abbreviation and owning State, with CountyID stored in the inherited
 * ModelID. The backing fields are declared after the properties that use them.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class County : ModelBase
    {
        #region Public Properties
        
        [DataMember]
        public string CountyName
        {
            get { return _countyName; }
            set { _countyName = value; }
        }

        [DataMember]
        public string CountyAbv
        {
            get { return _countyAbv; }
            set { _countyAbv = value; }
        }
        [DataMember]
        public int CountyID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        
       }
        
        /// <summary>
        /// Only State is virtual among these properties, so only it can be overridden by a
        /// subclass.
        /// </summary>
        [DataMember]
        public virtual State State
        {
            get { return _stState; }
            set { _stState = value; }
        }

        #endregion

        #region Private Fields
        private string _countyAbv;
        private string _countyName;
        private State _stState;
        #endregion
    }
}
