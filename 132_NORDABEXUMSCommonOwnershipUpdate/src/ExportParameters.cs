/*
 * Serializable data contract naming the company an export runs for. The parameterless constructor
 * leaves CompanyID at zero until it is set, and only the CompanyID property is sent over WCF.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.OwnershipUpdate
{
    [Serializable, DataContract]
    public class ExportParameters
    {
        private int _CompanyID;

        #region Public Constructors

        public ExportParameters() { }


        public ExportParameters(int CompanyID)
        {
            _CompanyID = CompanyID;
        }

        #endregion

        #region Properties

        [DataMember]
        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        #endregion

 
    }
}
