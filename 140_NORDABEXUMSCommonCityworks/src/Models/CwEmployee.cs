/*
 * Describes a Cityworks employee as serializable properties and builds a display name from them.
 * CwRequest.InitiatedBy reads that name and parses the same "Last, First M" shape back into an
 * employee.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [DataContract]
    public class CwEmployee : ModelBase
    {
        /// <summary>
        /// EmployeeSID starts at -99 rather than 0, the same value that CwSiteUser's getters return
        /// when no linked user exists. Email and DomainID are left at their defaults, null and 0.
        /// </summary>
        public CwEmployee()
        {
            EmployeeSID = -99;
            EmployeeID = null;
            FirstName = null;
            LastName = null;
            MiddleInitial = null;
            LoginName = null;
            WorkPhone = null;
            Pager = null;
            Title = null;
        }
        [DataMember]
        public virtual decimal EmployeeSID { get; set; }
        [DataMember]
        public virtual string EmployeeID { get; set; }
        [DataMember]
        public virtual string FirstName { get; set; }
        [DataMember]
        public virtual string MiddleInitial { get; set; }
        [DataMember]
        public virtual string LastName { get; set; }
        [DataMember]
        public virtual string Pager { get; set; }
        [DataMember]
        public virtual string WorkPhone { get; set; }
        [DataMember]
        public virtual string Email { get; set; }
        [DataMember]
        public virtual string LoginName { get; set; }
        [DataMember]
        public virtual decimal DomainID { get; set; }
        [DataMember]
        public virtual string Title { get; set; }

        /// <summary>
        /// Not a DataMember, so it is rebuilt on each read and never serialized. Example: LastName
        /// "Smith", FirstName "Ann" and MiddleInitial "B" give "Smith, Ann B". With no first name
        /// the result is "Smith B", and with a null LastName the result is ", Ann", because
        /// appending null adds nothing.
        /// </summary>
        public string Name
        {
            get
            {
                var name = new StringBuilder();
                name.Append(LastName);
                if (!String.IsNullOrEmpty(FirstName))
                {
                    name.AppendFormat(", {0}", FirstName);
                }
                if (!String.IsNullOrEmpty(MiddleInitial))
                {
                    name.AppendFormat(" {0}", MiddleInitial);
                }
                return name.ToString();
            }
        }
    }
}
