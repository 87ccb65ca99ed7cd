/*
 * Holds one service order as a data contract model whose setters store a new value and raise a
 * change notification only when the value differs from the stored one. The order's ID has no field
 * of its own and lives in the base class's ModelID. String properties are compared by reference
 * and value-type properties by Equals, so the two groups decide "changed" differently. Null
 * strings are left out when serializing, while the ID, company and dates are required and always
 * written.
 */
using System;
using System.Runtime.Serialization;

using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.ElementsXS.Shared.Models
{
    /// <summary>
    /// With IsReference false, the serializer writes no object reference ids, so an instance that
    /// appears twice in a graph is written out in full each time.
    /// </summary>
    [Serializable, DataContract(IsReference = false)]
    public class ServiceOrderModel : NonReferenceModelBase
    {
        /// <summary>
        /// OptionalField lets classic [Serializable] deserialization accept data that lacks this
        /// field, leaving it null.
        /// </summary>
        [OptionalField]
        private String _serviceOrderNumber;

        [OptionalField]
        private String _locationNo;

        [OptionalField]
        private String _customerNo;

        /// <summary>
        /// Unlike the string fields, this field and the DateTime fields have no OptionalField, so
        /// serialized data that lacks them cannot be read back this way.
        /// </summary>
        private Int32 _companyID;

        [OptionalField]
        private String _category;

        /// <summary>
        /// An unset DateTime stays at DateTime.MinValue, and that value is still written because
        /// its member is required.
        /// </summary>
        private DateTime _created;

        [OptionalField]
        private String _status;

        [OptionalField]
        private String _priority;

        private DateTime _scheduledStartDate;

        private DateTime _scheduledEndDate;

        private DateTime _actualStartDate;

        private DateTime _actualEndDate;

        #region Properties
        /// <summary>
        /// This member and ServiceOrderNumber have no Order, so the DataContractSerializer writes
        /// them first, alphabetically, before the members numbered 2 to 12.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Int32 ServiceOrderID
        {
            // Reads and writes go straight to the base ModelID, so ServiceOrderID and ModelID
            // always hold the same number.
            get { return ModelID; }
            set
            {
                // Setting the same ID twice, for example 42 and then 42, raises the notification
                // only the first time.
                if (!ModelID.Equals(value))
                {
                    this.ModelID = value;
                    RaisePropertyChanged("ServiceOrderID");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public String ServiceOrderNumber
        {
            get { return _serviceOrderNumber; }
            set
            {
                // The check compares references, not text, so assigning a different string
                // instance with equal text still counts as a change and raises the event.
                // Assigning null while the field is already null raises nothing.
                if (!Object.ReferenceEquals(_serviceOrderNumber, value))
                {
                    _serviceOrderNumber = value;
                    RaisePropertyChanged("ServiceOrderNumber");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 2)]
        public String LocationNo
        {
            get { return _locationNo; }
            set
            {
                if (!Object.ReferenceEquals(_locationNo, value))
                {
                    _locationNo = value;
                    RaisePropertyChanged("LocationNo");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 3)]
        public String CustomerNo
        {
            get { return _customerNo; }
            set
            {
                if (!Object.ReferenceEquals(_customerNo, value))
                {
                    _customerNo = value;
                    RaisePropertyChanged("CustomerNo");
                }
            }
        }

        /// <summary>
        /// IsRequired makes deserialization fail when CompanyID is missing, and a value of 0 is
        /// still emitted.
        /// </summary>
        [DataMember(IsRequired = true, Order = 4)]
        public Int32 CompanyID
        {
            get { return _companyID; }
            set
            {
                if(!_companyID.Equals(value))
                {
                    _companyID = value;
                    RaisePropertyChanged("CompanyID");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 5)]
        public String Category
        {
            get { return _category; }
            set
            {
                if (!Object.ReferenceEquals(_category, value))
                {
                    _category = value;
                    RaisePropertyChanged("Category");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 6)]
        public DateTime Created
        {
            get { return _created; }
            set
            {
                // DateTime.Equals compares only ticks, so assigning the same moment with a
                // different Kind is not treated as a change and raises no event.
                if (!_created.Equals(value))
                {
                    _created = value;
                    RaisePropertyChanged("Created");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 7)]
        public String Status
        {
            get { return _status; }
            set
            {
                if (!Object.ReferenceEquals(_status, value))
                {
                    _status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        [DataMember(EmitDefaultValue = false, Order = 8)]
        public String Priority
        {
            get { return _priority; }
            set
            {
                if (!Object.ReferenceEquals(_priority, value))
                {
                    _priority = value;
                    RaisePropertyChanged("Priority");
                }
            }
        }

        /// <summary>
        /// Each schedule and actual date is required, so an order that has not started still
        /// carries DateTime.MinValue in these members.
        /// </summary>
        [DataMember(IsRequired = true, Order = 9)]
        public DateTime ScheduledStartDate
        {
            get { return _scheduledStartDate; }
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
            get { return _scheduledEndDate; }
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
            get { return _actualStartDate; }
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
            get { return _actualEndDate; }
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

        #region Private Methods
        /// <summary>
        /// Every setter goes through this single method, so all change notifications from this
        /// model reach the base class's OnPropertyChanged with the property's name.
        /// </summary>
        private void RaisePropertyChanged(String propertyName)
        {
            OnPropertyChanged(propertyName);
        }
        #endregion
    }
}
