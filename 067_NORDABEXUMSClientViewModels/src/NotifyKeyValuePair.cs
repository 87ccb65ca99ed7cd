/*
 * A two-way-bindable key/value pair. Each setter raises PropertyChanged only when the new value
 * differs, and IDataErrorInfo always reports no errors, so bindings never show validation
 * messages.
 */
using NORDABEX.UMS.Client.Utils;
using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels
{
    public class NotifyKeyValuePair<T, U> : INotifyPropertyChanged, IDataErrorInfo
    {
        private T _Key;

        public T Key
        {
            get { return _Key; }
            set
            {
                // object.Equals handles null on either side and otherwise uses the type's Equals,
                // so assigning an equal key raises no event.
                if (object.Equals(_Key, value)) return;
                _Key = value;
                OnPropertyChanged("Key");
            }
        }

        private U _Value;

        public U Value
        {
            get { return _Value; }
            set
            {
                if (object.Equals(_Value, value)) return;
                _Value = value;
                OnPropertyChanged("Value");
            }
        }

        public NotifyKeyValuePair()
        {

        }

        /// <summary>
        /// Assigns the fields directly, so construction raises no PropertyChanged.
        /// </summary>
        public NotifyKeyValuePair(T key, U value)
        {
            _Key = key;
            _Value = value;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Event for anyone to watch for changes to this object's properties
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Deal with the notification of a change
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means a subscriber removed between the null check and the
            // call cannot make the call fail.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Error asks the indexer with a null column name, and the indexer always returns null, so
        /// both report no error.
        /// </summary>
        public string Error { get { return this[null]; } }

        public string this[string columnName]
        {
            get { return null; }
        }

        #endregion
    }
}
