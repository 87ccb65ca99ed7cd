/*
 * Wraps a single value so it can be bound and observed. PropertyChanged is raised only when Value
 * actually changes, and IDataErrorInfo always reports no errors.
 */
using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels
{
    public class NotifyValue<T> : INotifyPropertyChanged, IDataErrorInfo
    {
        private T _Value;

        public T Value
        {
            get { return _Value; }
            set 
            {
                // Equal values, including null replaced by null, are ignored, so a binding writing
                // back the same value raises no event.
                if (object.Equals(_Value, value)) return;
                _Value = value; 
                OnPropertyChanged("Value"); 
            }
        }

        public NotifyValue()
        {

        }

        public NotifyValue(T value)
        {
            // Sets the field directly, so no notification fires during construction.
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
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Both members return null for every column, so binding validation never shows an error.
        /// </summary>
        public string Error { get { return this[null]; } }

        public string this[string columnName]
        {
            get { return null; }
        }

        #endregion
    }
}
