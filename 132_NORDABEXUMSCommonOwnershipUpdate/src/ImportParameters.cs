/*
 * Serializable import request carrying CompanyID, LocationTemplateID, UserAlteredID and the
 * OwnershipInfo rows to import, each exposed as a DataMember so all four travel over WCF. The
 * constructor stores the given list reference without copying it, so later changes the caller
 * makes to that list show in the parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NORDABEX.UMS.Common.OwnershipUpdate.Models;

namespace NORDABEX.UMS.Common.OwnershipUpdate
{
    [Serializable, DataContract]
    public class ImportParameters
    {
        private int _LocationTemplateID;
        private int _CompanyID;
        private int _UserAlteredID;
        private List<OwnershipInfo> _OwnershipInformation;

        #region Public Constructors

        /// <summary>
        /// Leaves the three IDs at zero and OwnershipInformation null until set, so code reading
        /// the list must allow for null.
        /// </summary>
        public ImportParameters() { }


        public ImportParameters(int LocationTemplateID, int CompanyID, int UserAlteredID, List<OwnershipInfo> OwnershipInformation)
        {
            _LocationTemplateID = LocationTemplateID;
            _CompanyID = CompanyID;
            _UserAlteredID = UserAlteredID;
            _OwnershipInformation = OwnershipInformation;
        }

        #endregion

        #region Properties

        [DataMember]
        public int LocationTemplateID
        {
            get { return _LocationTemplateID; }
            set { _LocationTemplateID = value; }
        }

        [DataMember]
        public int CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        [DataMember]
        public int UserAlteredID
        {
            get { return _UserAlteredID; }
            set { _UserAlteredID = value; }
        }

        /// <summary>
        /// The same list object the caller passed or set; no copy is made on get or set.
        /// </summary>
        [DataMember]
        public List<OwnershipInfo> OwnershipInformation
        {
            get { return _OwnershipInformation; }
            set { _OwnershipInformation = value; }
        }

        #endregion


    }

}
