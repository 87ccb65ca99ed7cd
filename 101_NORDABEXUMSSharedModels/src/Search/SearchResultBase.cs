/*
 * Defines the common base for search result rows, along with the attributes that tie each row
 * class to a search category and pair encrypted byte columns with their decrypted string columns.
 * The base constructor reads the SearchCategory attribute of the runtime class, and
 * GetSearchModelType does the reverse lookup over the assembly. GetEncryptedProperties and
 * GetDecryptTargetProperties find by reflection which properties hold encrypted bytes and which
 * string properties receive their decrypted text. KnownType lets data contract serialization carry
 * a CustomerLocationResult where a SearchResultBase is declared.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Search
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(CustomerLocation.CustomerLocationResult))]
    public abstract class SearchResultBase : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Set once in the constructor from the class's SearchCategory attribute. Data contract
        /// deserialization runs no constructor, so a deserialized row holds the default value here.
        /// </summary>
        public readonly SearchCategory SearchCategory;

        public event PropertyChangedEventHandler PropertyChanged;

        private bool _IsSelected;


        /// <summary>
        /// Scans every type in this assembly for a SearchCategory attribute, inherited ones
        /// included, equal to the argument, and returns the first match in GetTypes order, or null
        /// when none matches.
        /// </summary>
        public static Type GetSearchModelType(SearchCategory SearchCategory)
        {
            return (from t in typeof(SearchResultBase).Assembly.GetTypes()
                        .Where(t => Attribute.IsDefined(t, typeof(SearchCategoryAttribute), true))
                        .Select(t => new { t, Attr = Attribute.GetCustomAttribute(t, typeof(SearchCategoryAttribute), true) as SearchCategoryAttribute })
                        .Where(c => c.Attr.SearchCategory == SearchCategory)
                        .Select(c => c.t)
                    select t)
                        .FirstOrDefault();
        }


        /// <summary>
        /// Returns the public properties of the given type that are marked EncryptedColumn; for
        /// CustomerLocationResult these are PersonSSN, PersonDLNo and BusinessTaxNo.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetEncryptedProperties(Type Type)
        {
            return Type.GetProperties().Where(p => Attribute.IsDefined(p, typeof(EncryptedColumnAttribute), true));
        }


        /// <summary>
        /// Finds the properties whose DecryptedColumn names the given encrypted property, so
        /// PersonSSN on CustomerLocationResult yields PersonSSNString. Names are matched exactly
        /// and case-sensitively, and only the class that declares the encrypted property is
        /// searched.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetDecryptTargetProperties(PropertyInfo Info)
        {
            return from p in Info.DeclaringType.GetProperties()
                                  .Where(p => Attribute.IsDefined(p, typeof(DecryptedColumnAttribute), true))
                                  .Select(p => new { p, Attr = Attribute.GetCustomAttribute(p, typeof(DecryptedColumnAttribute), true) as DecryptedColumnAttribute })
                                  .Where(c => c.Attr.EncryptedPropertyName == Info.Name)
                                  .Select(c => c.p)
                   select p;
        }


        [DataMember]
        public bool IsSelected
        {
            get { return this._IsSelected; }
            // Raises PropertyChanged only when the value actually changes, so setting the same
            // value twice sends no event. The handler is copied to a local first, so a subscriber
            // removed between the null check and the call cannot cause a null invocation.
            set
            {
                if (this._IsSelected != value)
                {
                    this._IsSelected = value;
                    var changed = this.PropertyChanged;

                    if (changed != null)
                        changed(this, new PropertyChangedEventArgs("IsSelected"));
                }
            }
        }


        #region IDataErrorInfo Members // To make it easy to use with windows forms datagrids that need IDataErrorInfo

        /// <summary>
        /// Reports no error for the object and for every column.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return string.Empty; }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return string.Empty; }
        }

        #endregion


        [DataMember]
        public int ResultIndex { get; set; }

        /// <summary>
        /// Subclasses such as CustomerLocationResult read this in Equals and GetHashCode to pick
        /// which extra field decides equality.
        /// </summary>
        [DataMember]
        public SearchType SearchType { get; set; }


        /// <summary>
        /// Every concrete subclass must carry a SearchCategory attribute; if none is found, attr is
        /// null and the assignment throws a NullReferenceException.
        /// </summary>
        protected SearchResultBase()
        {
            var t = GetType();
            var attr = Attribute.GetCustomAttribute(t, typeof(SearchCategoryAttribute), true) as SearchCategoryAttribute;

            this.SearchCategory = attr.SearchCategory;
        }


        /// <summary>
        /// The default accepts every row for any alternate filter; subclasses override it to test
        /// the filter against their own fields.
        /// </summary>
        public virtual bool IsAltFilterValid(SearchType AltFilter, string AltFilterText)
        {
            return true;
        }
    }


    /// <summary>
    /// Inherited is true, so subclasses of a tagged class report the same category both in the
    /// constructor and in GetSearchModelType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class SearchCategoryAttribute : Attribute
    {
        public readonly SearchCategory SearchCategory;

        public SearchCategoryAttribute(SearchCategory SearchCategory)
        {
            this.SearchCategory = SearchCategory;
        }
    }


    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class EncryptedColumnAttribute : Attribute
    {
    }

    
    /// <summary>
    /// Placed on a string property to name, by exact property name, the encrypted byte property
    /// whose decrypted text it holds; GetDecryptTargetProperties matches on that name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class DecryptedColumnAttribute : Attribute
    {
        public readonly string EncryptedPropertyName;

        public DecryptedColumnAttribute(string EncryptedPropertyName)
        {
            this.EncryptedPropertyName = EncryptedPropertyName;
        }
    }


    public static class SearchResultExtensions
    {
        /// <summary>
        /// Returns true only for the social security, tax ID and driver license search types; every
        /// other value, None included, returns false.
        /// </summary>
        public static bool IsEncryptedSearchType(this SearchType SearchType)
        {
            switch (SearchType)
            {
                case SearchType.SocialSecurityNumber:
                case SearchType.TaxID:
                case SearchType.DriverLicenseNumber:
                    return true;
            }

            return false;
        }
    }


    /// <summary>
    /// Carries one search result to event handlers, and the reference cannot be changed after
    /// construction.
    /// </summary>
    public class SearchResultBaseEventArgs : EventArgs
    {
        public readonly SearchResultBase Result;


        public SearchResultBaseEventArgs(SearchResultBase Result)
        {
            this.Result = Result;
        }
    }
}
