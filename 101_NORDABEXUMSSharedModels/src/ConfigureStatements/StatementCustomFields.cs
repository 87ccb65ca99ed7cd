/*
 * Defines one statement custom field: its ID, stored in the inherited ModelID, its name and an SQL
 * data type string. CompanyStatementCustomFields references one of these and stores a company's
 * value for it as a string.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ConfigureStatements
{
    [Serializable]
    [DataContract]
    public class StatementCustomFields : ModelBase
    {
        private string _StatementCustomField;
        private string _SqlDataType;

        [DataMember]
        public virtual int StatementCustomFieldID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public virtual string StatementCustomField
        {
            get { return _StatementCustomField; }
            set { _StatementCustomField = value; }
        }

        [DataMember]
        public virtual string SqlDataType
        {
            get { return _SqlDataType; }
            set { _SqlDataType = value; }
        }
    }
}
