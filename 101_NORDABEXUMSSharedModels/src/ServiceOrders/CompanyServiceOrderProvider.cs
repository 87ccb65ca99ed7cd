/*
 * A generic work order provider bound to one company. It adds a company ID and name, held in
 * private backing fields, to WorkOrderProvider<T> and exposes both as data members.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    [Serializable]
    [DataContract]
    public class CompanyServiceOrderProvider<T> : WorkOrderProvider<T>
    {
        int _companyID;
        String _companyName;

        [DataMember]
        public int CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }

        [DataMember]
        public String Company
        {
            get { return _companyName; }
            set { _companyName = value; }
        }
    }
}
