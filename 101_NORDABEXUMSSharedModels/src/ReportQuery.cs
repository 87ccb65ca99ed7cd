/*
 * Carries one report query as a serializable data contract, with its ID kept in ModelBase's
 * ModelID, a description and a routine name.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// A wrapper class that will hold all information
    /// about a certain report query
    /// 
    /// Verion 1.1
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReportQuery : ModelBase
    {
        #region Constructors
        public ReportQuery() { }
        #endregion Constructors

        #region Properties
        [DataMember]
        public virtual int ReportQueryID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        private string _reportQueryName;
        private string _reportQuery;
        /// <summary>
        /// Description is backed by _reportQuery and RoutineName by _reportQueryName. The field
        /// names do not match the property names, so use the properties when reading or changing
        /// these values.
        /// </summary>
        [DataMember]
        public string Description
        {
            get => _reportQuery;
            set => _reportQuery = value;
        }

        [DataMember]
        public virtual string RoutineName
        {
            get { return _reportQueryName; }
            set { _reportQueryName = value; }
        }
        #endregion Properties
    }
}
