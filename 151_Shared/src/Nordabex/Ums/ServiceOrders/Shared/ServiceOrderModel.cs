/*
 * Change-notifying data model for one service order that can be serialized both by
 * DataContractSerializer and, through the Serializable attribute, field by field. Each setter
 * compares the new value with the stored one, and only on a change does it store the value and
 * pass the property name through RaisePropertyChanged to the base class's OnPropertyChanged. The
 * order's identity lives in the inherited ModelID rather than in a field of its own. The data
 * member attributes decide which values must be present on the wire, which are left out when null,
 * and the order in which members are written.
 */
using System;
using System.Runtime.Serialization;

using NORDABEX.UMS.Shared.Models;

namespace Nordabex.Ums.ServiceOrders.Shared
{
    /// <summary>
    /// IsReference = false makes the contract serializer write each instance in full wherever it
    /// appears, with no reference ids, so an instance shared by two owners comes back as two
    /// separate copies.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = false)]
    public class ServiceOrderModel : NonReferenceModelBase
    {
        #region private fields

        /// <summary>
        /// OptionalField lets field-based deserialization accept streams that lack these string
        /// fields and leaves them null; the int and DateTime fields have no such mark, so a stream
        /// without them fails.
        /// </summary>
        [OptionalField] private string _serviceOrderNumber;
        [OptionalField] private string _locationNo;
        [OptionalField] private string _customerNo;
        private int _companyID;
        [OptionalField] private string _category;
        private DateTime _created;
        [OptionalField] private string _status;
        [OptionalField] private string _priority;
        private DateTime _scheduledStartDate;
        private DateTime _scheduledEndDate;
        private DateTime _actualStartDate;
        private DateTime _actualEndDate;

        #endregion

        #region public fields

        /// <summary>
        /// ServiceOrderID and ServiceOrderNumber have no Order, so the contract serializer writes
        /// them before the ordered members; IsRequired makes deserialization fail when this member
        /// is absent.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ServiceOrderID
        {
            get
            {
                return ModelID;
            }
            set
            {
                if (!ModelID.Equals(value))
                {
                    ModelID = value;
                    RaisePropertyChanged("ServiceOrderID");
                }
            }
        }

        /// <summary>
        /// EmitDefaultValue = false drops this member from the output while its value is null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string ServiceOrderNumber
        {
            get
            {
                return _serviceOrderNumber;
            }
            set
            {
                // ReferenceEquals compares instances, not text, so an equal string held in a
                // different object is still stored and raises a notification, while null over null
                // raises none.
                if (!ReferenceEquals(_serviceOrderNumber, value))
                {
                    _serviceOrderNumber = value;
                    RaisePropertyChanged("ServiceOrderNumber");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string LocationNo
        {
            get
            {
                return _locationNo;
            }
            set
            {
                if (!ReferenceEquals(_locationNo, value))
                {
                    _locationNo = value;
                    RaisePropertyChanged("LocationNo");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string CustomerNo
        {
            get
            {
                return _customerNo;
            }
            set
            {
                if (!ReferenceEquals(_customerNo, value))
                {
                    _customerNo = value;
                    RaisePropertyChanged("CustomerNo");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 4)]
        public int CompanyID
        {
            get
            {
                return _companyID;
            }
            set
            {
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    RaisePropertyChanged("CompanyID");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 5)]
        public string Category
        {
            get
            {
                return _category;
            }
            set
            {
                if (!ReferenceEquals(_category, value))
                {
                    _category = value;
                    RaisePropertyChanged("Category");
                }
            }
        }

        /// <summary>
        /// Every DateTime member is required, so a payload missing one fails to deserialize;
        /// default values are still written because EmitDefaultValue is left on.
        /// </summary>
        [DataMember(IsRequired = true, Order = 6)]
        public DateTime Created
        {
            get
            {
                return _created;
            }
            set
            {
                // DateTime.Equals compares ticks only, so a value that differs just in Kind, local
                // against UTC, counts as unchanged and is neither stored nor announced.
                if (!_created.Equals(value))
                {
                    _created = value;
                    RaisePropertyChanged("Created");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 7)]
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (!ReferenceEquals(_status, value))
                {
                    _status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 8)]
        public string Priority
        {
            get
            {
                return _priority;
            }
            set
            {
                if (!ReferenceEquals(_priority, value))
                {
                    _priority = value;
                    RaisePropertyChanged("Priority");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 9)]
        public DateTime ScheduledStartDate
        {
            get
            {
                return _scheduledStartDate;
            }
            set
            {
                if (!_scheduledStartDate.Equals(value))
                {
                    _scheduledStartDate = value;
                    RaisePropertyChanged("ScheduledStartDate");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 10)]
        public DateTime ScheduledEndDate
        {
            get
            {
                return _scheduledEndDate;
            }
            set
            {
                if (!_scheduledEndDate.Equals(value))
                {
                    _scheduledEndDate = value;
                    RaisePropertyChanged("ScheduledEndDate");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 11)]
        public DateTime ActualStartDate
        {
            get
            {
                return _actualStartDate;
            }
            set
            {
                if (!_actualStartDate.Equals(value))
                {
                    _actualStartDate = value;
                    RaisePropertyChanged("ActualStartDate");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 12)]
        public DateTime ActualEndDate
        {
            get
            {
                return _actualEndDate;
            }
            set
            {
                if (!_actualEndDate.Equals(value))
                {
                    _actualEndDate = value;
                    RaisePropertyChanged("ActualEndDate");
                }
            }
        }        

        #endregion        

        #region private methods

        /// <summary>
        /// Single path for every setter's notification; names arrive as literal strings, so
        /// renaming a property also means editing the matching string in its setter.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        #endregion
    }
}
