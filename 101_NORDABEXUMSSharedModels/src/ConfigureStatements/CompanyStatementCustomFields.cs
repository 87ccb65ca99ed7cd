/*
 * Pairs a company with one statement custom field definition, the value it holds and who last
 * altered it and when. The value is always a string, whatever SQL type the field definition
 * declares.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ConfigureStatements
{
    [Serializable]
    [DataContract]
    public class CompanyStatementCustomFields : ModelBase
    {
        private StatementCustomFields _StatementCustomField;
        private string _Value;

        /// <summary>
        /// Aliases ModelID, so the company key serves as this model's identity.
        /// </summary>
        [DataMember]
        public virtual int CompanyID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public virtual StatementCustomFields StatementCustomField
        {
            get { return _StatementCustomField; }
            set { _StatementCustomField = value; }
        }

        [DataMember]
        public virtual string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        [DataMember]
        public virtual User UserAltered { get; set; }

        [DataMember]
        public virtual DateTime DateAltered { get; set; }
    }
}
