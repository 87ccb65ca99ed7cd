using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    using Common;
        
    /// <summary>
    /// SQL Stored Procedure wrapper model
    /// </summary>
    [Serializable]
    [DataContract]
    public class SqlStoredProcedure : ModelBase
    {
        /// <summary>
        /// Name and QualifiedName are stored apart and nothing here keeps them in step.
        /// </summary>
        private string _name;
        private string _qualifiedName;

        /// <summary>
        /// Unique identifier for the stored procedure
        /// </summary>
        [DataMember]
        public int StoredProcedureID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// Name of the stored procedure (does not include schema)
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Fully qualified name of the stored procedure (does include schema)
        /// </summary>
        [DataMember]
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }
    }
}
