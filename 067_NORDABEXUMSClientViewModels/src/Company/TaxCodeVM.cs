/*
 * Holds one tax code's settings as bindable properties on StatefulViewModelBase, tied to the
 * shared TaxCode model. Each setter ignores an unchanged value, and otherwise raises
 * OnPropertyChanging, stores the value, then raises OnPropertyChanged. No setter touches another
 * property's field. The tax type and GL code are kept as view model references, and the class is
 * marked for runtime serialization.
 */
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Companies;
using System;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    /// <summary>
    /// For runtime serialization, every field is serialized, including the referenced TaxTypeVM and
    /// GLCodeVM objects. Their types and the base class must therefore be serializable too.
    /// </summary>
    [Serializable()]
    public class TaxCodeVM : StatefulViewModelBase<TaxCode, TaxCodeVM>
    {
        private int _taxCodeID;
        private int _companyID;
        private string _code;
        private string _description;
        private bool _isActive;
        private decimal _maxTax;
        private TaxTypeVM _taxType;
        private GLCodeVM _glCode;


        public int TaxCodeID
        {
            get { return _taxCodeID; }
            set
            {
                if (_taxCodeID != value)
                {
                    this.OnPropertyChanging(() => TaxCodeID);
                    _taxCodeID = value;
                    this.OnPropertyChanged(() => TaxCodeID);
                }
            }
        }

        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                if (_companyID != value)
                {
                    this.OnPropertyChanging(() => CompanyID);
                    _companyID = value;
                    this.OnPropertyChanged(() => CompanyID);
                }
            }
        }

        public string Code
        {
            get { return _code; }
            set
            {
                // String != compares contents ordinally and case-sensitively, so "ST" to "st"
                // raises both events.
                if (_code != value)
                {
                    this.OnPropertyChanging(() => Code);
                    _code = value;
                    this.OnPropertyChanged(() => Code);
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    this.OnPropertyChanging(() => Description);
                    _description = value;
                    this.OnPropertyChanged(() => Description);
                }
            }
        }
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    this.OnPropertyChanging(() => IsActive);
                    _isActive = value;
                    this.OnPropertyChanged(() => IsActive);
                }
            }
        }
        public decimal MaxTax
        {
            get { return _maxTax; }
            set
            {
                // Decimal equality ignores trailing zeros, so replacing 10 with 10.00 raises
                // nothing. No range check is made, and a negative cap is stored as given.
                if (_maxTax != value)
                {
                    this.OnPropertyChanging(() => MaxTax);
                    _maxTax = value;
                    this.OnPropertyChanged(() => MaxTax);
                }
            }
        }
        /// <summary>
        /// Exposed as Type, but backed by _taxType. The notifications name Type, which is the name
        /// bindings must use.
        /// </summary>
        public TaxTypeVM Type
        {
            get
            {
                return _taxType;
            }
            set
            {

                if (_taxType != value)
                {
                    this.OnPropertyChanging(() => Type);

                    _taxType = value;

                    this.OnPropertyChanged(() => Type);
                }
            }
        }
        public GLCodeVM GLCode
        {
            get
            {
                return _glCode;
            }
            set
            {

                // Unless GLCodeVM overloads !=, this compares references. A new instance with the
                // same contents raises both events, while edits inside the current instance raise
                // nothing here.
                if (_glCode != value)
                {
                    this.OnPropertyChanging(() => GLCode);

                    _glCode = value;

                    this.OnPropertyChanged(() => GLCode);
                }
            }
        }
    }
}
