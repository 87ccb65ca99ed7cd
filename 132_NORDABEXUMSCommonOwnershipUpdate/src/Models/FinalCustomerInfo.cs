/*
 * Serializable summary row for a customer: ID, account number, name, location number and utility
 * status text. It implements INotifyPropertyChanged and IDataErrorInfo for data binding, but its
 * auto-properties never call OnPropertyChanged, so PropertyChanged fires only when a subclass
 * calls it.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.OwnershipUpdate.Models
{
    [Serializable, DataContract]
    public class FinalCustomerInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        #region Properties

        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string LocationNo { get; set; }

        [DataMember]
        public string UtilityStatus { get; set; }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Copies the event to a local before the null check, so a handler removed between the
        /// check and the call is not invoked through a null delegate.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Always empty, and the indexer below returns empty for every column, so binding sees no
        /// validation error on any field.
        /// </summary>
        public string Error

        {
            get { return string.Empty; }
        }

        public string this[string columnName]
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

    }
}
