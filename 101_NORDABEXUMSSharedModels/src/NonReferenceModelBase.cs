namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using System.ComponentModel;

    /// <summary>
    /// Base for models serialized without object references, so a shared instance is written once
    /// per place it appears.
    /// </summary>
    [DataContract(IsReference = false)]
    [Serializable]
    public class NonReferenceModelBase : IDataErrorInfo, INotifyPropertyChanged, INotifyPropertyChanging, IExtensibleDataObject
    {
        /// <summary>
        /// Starts as an empty array, so RowVersion is non-null until a caller assigns null.
        /// </summary>
        private byte[] bytRowVersion = new byte[0];

        private int intModelID;
        [DataMember]
        protected virtual int ModelID
        {
            get { return intModelID; }
            set
            {
                // Equal values return early, so no change events fire for no-op sets.
                if (intModelID == value)
                    return;

                OnPropertyChanging("ModelID");
                intModelID = value;
                OnPropertyChanged("ModelID");
            }
        }

        private long lngModelID;
        [DataMember]
        protected virtual long LongModelID
        {
            get { return lngModelID; }
            set
            {
                // Same no-op guard as ModelID, for models keyed by a 64-bit ID.
                if (lngModelID == value)
                    return;

                OnPropertyChanging("LongModelID");
                lngModelID = value;
                OnPropertyChanged("LongModelID");
            }
        }

        #region IDataErrorInfo Members

        [DataMember]
        public virtual byte[] RowVersion
        {
            get
            {
                return bytRowVersion;
            }
            set
            {
                // Arrays are compared by reference, so a new array with identical bytes still
                // raises both change events.
                if (bytRowVersion == value)
                    return;

                OnPropertyChanging("RowVersion");
                bytRowVersion = value;
                OnPropertyChanged("RowVersion");
            }
        }

        /// <summary>
        /// Validation always reports no errors; IDataErrorInfo is satisfied without any checks
        /// here.
        /// </summary>
        public virtual string Error
        {
            get { return string.Empty; }
        }

        public virtual string this[string columnName]
        {
            get { return string.Empty; }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Event raised when a property changes on this object
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members

        #region INotifyPropertyChanging Members

        /// <summary>
        /// Event raised when a property is about to change on this object
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        #endregion INotifyPropertyChanging Members

        /// <summary>
        /// Raise the INotifyPropertyChanging.PropertyChanging event
        /// </summary>
        /// <param name="propertyName">The property about to be changed</param>
        protected virtual void OnPropertyChanging(String propertyName)
        {
            // The handler is copied to a local first so an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            PropertyChangingEventHandler handler = PropertyChanging;
            if (handler != null)
            {
                handler(this, new PropertyChangingEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Raise the INotifyPropertyChanged.PropertyChanged event
        /// </summary>
        /// <param name="propertyName">The property that changed</param>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raise the INotifyPropertyChanged.PropertyChanged event
        /// </summary>
        /// <param name="PropertyExpression">Lambda Expression yealding the name of the property that changed</param>
        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> PropertyExpression) 
        {
            // Lets callers write OnPropertyChanged(() => Prop) instead of passing the name as a
            // string.
            OnPropertyChanged(GetPropertyName(PropertyExpression));
        }

        /// <summary>
        /// Holds members from a newer contract so they survive a round trip; excluded from binary
        /// serialization.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject exData;

        /// <summary>
        /// The object used for serialization of WCF classes
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return exData; }
            set { exData = value; }
        }

        /// <summary>
        /// Get the name of the property being evaluated via the lambda expression
        /// </summary>
        /// <typeparam name="T">The type of the property being evaluated</typeparam>
        /// <param name="PropertyExpression">The lambda expression representing the property</param>
        /// <returns>The name of the property being evaluated</returns>
        private static string GetPropertyName<T>(Expression<Func<T>> PropertyExpression)
        {
            if (PropertyExpression == null)
                throw new ArgumentNullException("PropertyExpression");

            // Only a direct member access is accepted; a method call or conversion in the lambda
            // throws ArgumentException.
            MemberExpression memberExpression = PropertyExpression.Body as MemberExpression;
            if (memberExpression == null)
                throw new ArgumentException("Invalid Member Expression", "PropertyExpression");

            return memberExpression.Member.Name;
        }
    }
}
