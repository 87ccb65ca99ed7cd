/*
 * Links a company's read-exception suppression ID, held in the inherited ModelID, to a read
 * exception's ID, its text and a consecutive count, each exposed as a data member.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DataContract()]
    [Serializable()]
    [DebuggerDisplay("{CompanyReadExceptionSuppressionID} - {ReadExceptionID} - {ReadException} - {ConsecutiveNo}")]
    public class ReadExceptionModel : ModelBase
    {
        [DataMember()]
        public virtual int CompanyReadExceptionSuppressionID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual int ReadExceptionID
        {
            get { return this._ReadExceptionID; }
            set { this._ReadExceptionID = value; }
        }

        [DataMember()]
        public virtual string ReadException
        {
            get { return this._ReadException; }
            set { this._ReadException = value; }
        }

        [DataMember()]
        public virtual int ConsecutiveNo
        {
            get { return this._ConsecutiveNo; }
            set { this._ConsecutiveNo = value; }
        }

        /// <summary>
        /// These public backing fields have no DataMember attribute, so in this data contract they
        /// are serialized only through the properties above; writing a field directly changes what
        /// the matching property returns.
        /// </summary>
        public int _ReadExceptionID;
        public string _ReadException;
        public int _ConsecutiveNo;
    }
}
