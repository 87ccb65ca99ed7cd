/*
 * Serializable outcome of an import, returned by IOwnershipUpdate.Import and listed as a known
 * type on that contract. It holds the imported OwnershipInfo rows, a list of FinalCustomerInfo
 * rows and an Exception; the constructor keeps the given references as they are.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NORDABEX.UMS.Common.OwnershipUpdate.Models;

namespace NORDABEX.UMS.Common.OwnershipUpdate
{
    [Serializable, DataContract]
    public class ImportResult
    {
        private List<OwnershipInfo> _ImportedCustomers;
        private List<FinalCustomerInfo> _FinalCustomers;
        /// <summary>
        /// An Exception exposed as a DataMember, so it is serialized along with the lists; it stays
        /// null when the default constructor is used and Error is never set.
        /// </summary>
        private System.Exception _Error;

        #region Public Constructors

        public ImportResult() { }


        public ImportResult(List<OwnershipInfo> ImportedCustomers, List<FinalCustomerInfo> FinalCustomers, Exception Error)
        {
            _ImportedCustomers = ImportedCustomers;
            _FinalCustomers = FinalCustomers;
            _Error = Error;
        }

        #endregion

        #region Properties

        [DataMember]
        public List<OwnershipInfo> ImportedCustomers
        {
            get { return _ImportedCustomers; }
            set { _ImportedCustomers = value; }
        }

        [DataMember]
        public List<FinalCustomerInfo> FinalCustomers
        {
            get { return _FinalCustomers; }
            set { _FinalCustomers = value; }
        }

        [DataMember]
        public System.Exception Error
        {
            get { return _Error; }
            set { _Error = value; }
        }

        #endregion
    }
}
