/*
 * Base for the shared models. It holds an int and a long ID, a row version and extension data, and
 * raises PropertyChanging before and PropertyChanged after each real change. Equality and hashing
 * follow the IDs once any is non-zero, and fall back to object identity while both sides' IDs are
 * 0. ModelIDComparer applies the same ID rules as an IEqualityComparer, and ModelCollection with
 * its extensions wraps sequences as observable data-contract collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer keep object identity, so back links such as
    /// LocationDetailMeter to its LocationDetail serialize without endless recursion.
    /// </summary>
    [Serializable, DataContract(IsReference = true)]
    public abstract class ModelBase : IDataErrorInfo, INotifyPropertyChanged, INotifyPropertyChanging, IExtensibleDataObject, IEquatable<ModelBase>
    {
        /// <summary>
        /// Recreates the comparer when the field is null, which can happen when an instance is
        /// built without running field initializers, as DataContractSerializer does.
        /// </summary>
        private ModelIDComparer<ModelBase> Comparer { get { if (_comparer == null) _comparer = new ModelIDComparer<ModelBase>(); return _comparer; } set { _comparer = value; } }

        private int intModelID;
        private long lngModelID;
        /// <summary>
        /// Kept out of binary serialization. Data contract round trips fill it through
        /// ExtensionData to carry unknown members.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject exData;

        [DataMember]
        protected virtual int ModelID { get { return intModelID; } set { if (intModelID == value) return; OnPropertyChanging("ModelID"); intModelID = value; OnPropertyChanged("ModelID"); } }

        [DataMember]
        protected virtual long LongModelID { get { return lngModelID; } set { if (lngModelID == value) return; OnPropertyChanging("LongModelID"); lngModelID = value; OnPropertyChanged("LongModelID"); } }

        [field: NonSerialized]
        public virtual event PropertyChangedEventHandler PropertyChanged;

        [field: NonSerialized]
        public virtual event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Starts as an empty array, not null. The setter compares references, so assigning a new
        /// array with the same bytes still raises both events.
        /// </summary>
        private byte[] bytRowVersion = new byte[0];

        protected virtual void OnPropertyChanging(string propertyName)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Takes a lambda such as () =&gt; Name and raises PropertyChanged with the member's name,
        /// here "Name"; a body that is not a plain member access throws ArgumentException.
        /// </summary>
        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> PropertyExpression)
        {
            OnPropertyChanged(GetPropertyName(PropertyExpression));
        }

        private static string GetPropertyName<T>(Expression<Func<T>> PropertyExpression)
        {
            if (PropertyExpression == null)
                throw new ArgumentNullException("PropertyExpression");

            var memberExpr = PropertyExpression.Body as MemberExpression;
            if (memberExpr == null)
                throw new ArgumentException("Invalid Member Expression", "PropertyExpression");

            return memberExpr.Member.Name;
        }

        [Browsable(false)]
        public virtual ExtensionDataObject ExtensionData { get { return exData; } set { exData = value; } }

        [DataMember]
        public virtual byte[] RowVersion { get { return bytRowVersion; } set { if (bytRowVersion == value) return; OnPropertyChanging("RowVersion"); bytRowVersion = value; OnPropertyChanged("RowVersion"); } }

        /// <summary>
        /// IDataErrorInfo treats an empty string as no error, so every model and column reports
        /// valid unless a subclass overrides this.
        /// </summary>
        public virtual string Error
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual string this[string columnName]
        {
            get
            {
                return string.Empty;
            }
        }

        private ModelIDComparer<ModelBase> _comparer = new ModelIDComparer<ModelBase>();

        [Serializable]
        public sealed class ModelIDComparer<T> : IEqualityComparer<T> where T : ModelBase
        {
            /// <summary>
            /// Two nulls are equal and one null is not; the same reference is equal; different
            /// runtime types never are, even with the same IDs.
            /// </summary>
            public bool Equals(T x, T y)
            {
                if ( x == null || y == null )
                {
                    return x == null && y == null;
                }

                if ( x == y ) return true;
                if ( x.GetType() != y.GetType() ) return false;
                // When all four IDs are 0, only the same instance matches; x == y here compares
                // references.
                if ( x.ModelID == 0 && y.ModelID == 0 && x.LongModelID == 0 && y.LongModelID == 0 )
                    return x == y;

                // Otherwise both IDs must match. For example, ModelID 5 with LongModelID 0 equals
                // another 5/0 of the same type, but not 5/3.
                return x.ModelID == y.ModelID && x.LongModelID == y.LongModelID;
            }

            public int GetHashCode(T obj)
            {
                if ( obj == null )
                    return 0;

                // Same order as ModelBase.GetHashCode: ModelID if positive, else LongModelID if
                // positive, else the default hash.
                return (obj.ModelID > 0 ? obj.ModelID.GetHashCode() : (obj.LongModelID > 0 ? obj.LongModelID.GetHashCode() : obj.GetHashCode()));
            }
        }

        public virtual bool Equals(ModelBase other)
        {
            if (other == null) return false;
            // Pairs without any ID are compared by reference via object.Equals; otherwise the
            // shared comparer applies the ID and type rules.
            if ( this.ModelID == 0 && other.ModelID == 0 && this.LongModelID == 0 && other.LongModelID == 0 )
                return base.Equals(other);

            return Comparer.Equals( this, other );
        }

        public override bool Equals(object obj)
        {
            // The object overload keeps reference equality; ID-based matching applies only through
            // the typed Equals(ModelBase).
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Zero or negative IDs fall through to the next rule. For example, ModelID 0 with
            // LongModelID 9 hashes as 9L.GetHashCode().
            if ( ModelID > 0 )
                return ModelID.GetHashCode();

            if ( LongModelID > 0 )
                return LongModelID.GetHashCode();

            return base.GetHashCode();
        }
    }

    /// <summary>
    /// {0} is replaced by the item type's data contract name, so ModelCollection&lt;Meter&gt;
    /// serializes as MeterList with Meter items.
    /// </summary>
    [Serializable, CollectionDataContract(Name = "{0}List", ItemName = "{0}")]
    public class ModelCollection<T>
        : System.Collections.ObjectModel.ObservableCollection<T>
    {
        public ModelCollection()
            : base()
        {
        }

        public ModelCollection( IEnumerable<T> collection ) 
            : base( collection )
        {
        }

        public ModelCollection( List<T> list ) 
            : base( list ) 
        {
        }
    }

    public static class ModelCollectionExtentions
    {
        public static ModelCollection<T> ToModelCollection<T>(this IEnumerable<T> collection)
        {
            return new ModelCollection<T>(collection);
        }

        public static ModelCollection<T> ToModelCollection<T>(this List<T> list)
        {
            return new ModelCollection<T>(list);
        }

        /// <summary>
        /// Returns null for a null source, whereas ToModelCollection would throw because the
        /// collection constructor rejects null.
        /// </summary>
        public static ModelCollection<T> ToNullableModelCollection<T>(this IEnumerable<T> collection)
        {
            return collection == null ? null : collection.ToModelCollection();
        }

        public static ModelCollection<T> ToNullableModelCollection<T>(this List<T> list)
        {
            return list == null ? null : list.ToModelCollection();
        }
    }
}
