/*
 * Base class for the serializable models. It holds an integer ID and a long ID that subclasses
 * expose under their own names, plus a row version for optimistic concurrency. Subclasses raise
 * change events through the protected helpers, and the lambda overload turns a property expression
 * into its name. IDataErrorInfo always reports no error. Unknown members found during data
 * contract deserialization are kept in ExtensionData, so they can be written back out.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract]
    [Serializable]
    public abstract class ModelBase : IDataErrorInfo, INotifyPropertyChanged, INotifyPropertyChanging, IExtensibleDataObject
    {
        /// <summary>
        /// NonSerialized keeps binary serialization from writing this field; it is filled and read
        /// only through ExtensionData.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject exData;
        
        [DataMember]
        protected virtual int ModelID { get; set; }

        [DataMember]
        protected virtual long LongModelID { get; set; }

        /// <summary>
        /// Optimistic concurrency control
        /// </summary>
        [DataMember]
        public virtual byte[] RowVersion { get; set; }

        /// <summary>
        /// Always empty, which means no object-level error unless a subclass overrides it.
        /// </summary>
        public virtual string Error
        {
            get { return string.Empty; }
        }

        public virtual string this[string columnName]
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// A property value has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A property value is changing
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        # region Property Event Helpers

        protected virtual void OnPropertyChanging(string propertyName)
        {
            if (PropertyChanging != null) PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> PropertyExpression)
        {
            OnPropertyChanged(GetPropertyName<T>(PropertyExpression));
        }

        #endregion Property Event Helpers

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return exData; }
            set { exData = value; }
        }

        /// <summary>
        /// Accepts only a body that is a plain member access. For () =&gt; Name the body is a
        /// MemberExpression and the result is "Name". A method call or constant body throws
        /// ArgumentException, and a null expression throws ArgumentNullException.
        /// </summary>
        private static string GetPropertyName<T>(Expression<Func<T>> PropertyExpression)
        {
            if (PropertyExpression == null)
                throw new ArgumentNullException("PropertyExpression");

            var body = PropertyExpression.Body as MemberExpression;

            if (body == null)
                throw new ArgumentException("Invalid Member Expression", "PropertyExpression");

            return body.Member.Name;
        }
    }
}
