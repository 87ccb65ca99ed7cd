/*
 * Edits the settings of an external tax provider for the ADP client through two objects: the
 * provider model passed to the base class, and a separate AdpConfiguration whose fields many
 * setters write into directly. The constructor builds a selectable list of every transaction type,
 * marking those the provider already taxes, and wraps each provider product code in a view model.
 * HasChanges notifications from the type list and from each product code are raised again on this
 * view model. Adding or removing product code view models is mirrored into the provider's own
 * ProductCodes list. The indexer runs validation only while the provider is enabled.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using Nordabex.Ums.Adp.Shared.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Nordabex.Ums.Adp.Client.ViewModels
{
    [Serializable]
    public class ConfigurationViewModel :
        ViewModelBase<ExternalTaxProvider>
    {
        #region Fields

        /// <summary>
        /// The fields are private auto-properties, and the password here is held apart from both
        /// the provider model and the configuration.
        /// </summary>
        private string _password { get; set; }
        private AdpConfiguration _config { get; set; }
        private TaxableTranTypeViewModelCollection _taxableTranTypes { get; set; }
        private ObservableCollection<ExternalTaxProductCodeViewModel> _productCodes { get; set; }
        #endregion

        #region Properties


        public ObservableCollection<ExternalTaxProductCodeViewModel> ProductCodes
        {
            get
            {
                return _productCodes;
            }
        }


        #endregion

        #region Constructors

        public ConfigurationViewModel(ExternalTaxProvider provider, AdpConfiguration config, IEnumerable<TranType> taxableTranTypes)
            : base(provider)
        {
            // The same configuration object is kept by reference, so setters such as BaseUrl
            // change the instance the caller passed in.
            _config = config;

            // GroupJoin pairs each available type with the provider's entries that have the same
            // TranTypeID, and IsSelected is true when such an entry exists. Example: available IDs
            // 1, 2 and 3 with the provider holding 2 give three rows, and only row 2 is selected.
            List<TaxableTranTypeViewModel> vmwodels = taxableTranTypes.GroupJoin(
                provider.TaxableTranTypes,
                p => p.TranTypeID,
                q => q.TranTypeID,
                (p, q) => new TaxableTranTypeViewModel(p) { IsSelected = q.Where(x => x.TranTypeID == p.TranTypeID).FirstOrDefault() != null }).ToList();

            _taxableTranTypes = new TaxableTranTypeViewModelCollection(vmwodels);
            // A change in the list's HasChanges is raised again as this view model's HasChanges.
            _taxableTranTypes.PropertyChanged += (o, e) =>
            {
                if (e.PropertyName.Equals("HasChanges"))
                    OnPropertyChanged(() => HasChanges);
            };            

            _productCodes = new ObservableCollection<ExternalTaxProductCodeViewModel>();
            // Existing codes are wrapped and attached before CollectionChanged is hooked up, so
            // this first load does not add them to Model.ProductCodes a second time.
            _productCodes.AddRange(provider.ProductCodes.Select((o) =>
            {
                ExternalTaxProductCodeViewModel m = new ExternalTaxProductCodeViewModel(o);
                AttachProductCode(m);
                return m;
            }));
            _productCodes.CollectionChanged += ProductCodes_CollectionChanged;
             
        }

        void ProductCodes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are mirrored; Replace, Move and Reset neither update the model
            // nor change any subscriptions.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (ExternalTaxProductCodeViewModel m in e.NewItems)
                    {
                        // The model is added to the provider first, and then the view model is
                        // subscribed so that later edits to it are relayed.
                        Model.ProductCodes.Add(m.Model);
                        AttachProductCode(m);
                    }

                    OnPropertyChanged(() => HasChanges);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (ExternalTaxProductCodeViewModel m in e.OldItems)
                    {
                        // The model is removed from the provider by the equality its type defines,
                        // and the view model is unsubscribed so it stops raising HasChanges here.
                        Model.ProductCodes.Remove(m.Model);
                        DetachProductCode(m);
                    }

                    OnPropertyChanged(() => HasChanges);
                    break;
            }
        }

        void ExternalTaxProductCodeViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("HasChanges"))
                OnPropertyChanged(() => HasChanges);
        }

        /// <summary>
        /// Throws ArgumentNullException for a null item; otherwise subscribes this view model to
        /// the item's PropertyChanged.
        /// </summary>
        private void AttachProductCode(ExternalTaxProductCodeViewModel item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            item.PropertyChanged += ExternalTaxProductCodeViewModel_PropertyChanged;
        }

        private void DetachProductCode(ExternalTaxProductCodeViewModel item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            item.PropertyChanged -= ExternalTaxProductCodeViewModel_PropertyChanged;
        }


        #endregion

        #region Properties

        #region Dependent Properties

        /// <summary>
        /// IsEnabled reads and writes the provider's IsActive flag. Like the other setters here, it
        /// returns early when the value is unchanged, so no notification fires.
        /// </summary>
        public virtual bool IsEnabled
        {
            get { return Model.IsActive; }
            set
            {
                if (Model.IsActive == value) return;
                Model.IsActive = value;
                OnPropertyChanged(() => IsEnabled);
            }
        }

        /// <summary>
        /// BaseUrl, IsTaxServiceLevel, IsTaxSummary, IsAuthenticationEnabled and UserName write
        /// into the configuration object, while IsEnabled and IsTaxBatchOnline write into the
        /// provider model.
        /// </summary>
        public virtual string BaseUrl
        {
            get { return _config.BaseUrl; }
            set
            {
                if (_config.BaseUrl == value) return;
                _config.BaseUrl = value;
                OnPropertyChanged(() => BaseUrl);
            }
        }

        public virtual bool IsTaxBatchOnline
        {
            get { return Model.IsTaxBatchOnline; }
            set
            {
                if (Model.IsTaxBatchOnline == value) return;
                Model.IsTaxBatchOnline = value;
                OnPropertyChanged(() => IsTaxBatchOnline);
            }
        }

        public virtual bool IsTaxServiceLevel
        {
            get { return _config.IsTaxServiceLevel; }
            set
            {
                if (_config.IsTaxServiceLevel == value) return;
                _config.IsTaxServiceLevel = value;
                OnPropertyChanged(() => IsTaxServiceLevel);
            }
        }

        public virtual bool IsTaxSummary
        {
            get { return _config.IsTaxSummary; }
            set
            {
                if (_config.IsTaxSummary == value) return;
                _config.IsTaxSummary = value;
                OnPropertyChanged(() => IsTaxSummary);
            }
        }

        public virtual bool IsAuthenticationEnabled
        {
            get { return _config.IsAuthenticationEnabled; }
            set
            {
                if (_config.IsAuthenticationEnabled == value) return;

                _config.IsAuthenticationEnabled = value;
                OnPropertyChanged(() => IsAuthenticationEnabled);
            }
        }

        public virtual string UserName
        {
            get { return _config.UserName; }
            set
            {
                if (_config.UserName == value) return;
                _config.UserName = value;
                OnPropertyChanged(() => UserName);
            }
        }

        public virtual string Password
        {
            // The password is held in plain text only here; the controller encrypts it into the
            // configuration on save.
            get { return _password; }
            set
            {
                if (_password == value) return;
                _password = value;
                OnPropertyChanged(() => Password);
            }
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// A disabled provider never reports errors. Otherwise the base errors for the column come
        /// first, and each rule below adds its line. An empty or null column name checks every
        /// rule. Example: with authentication on and UserName empty, this["UserName"] adds the user
        /// name message, and this[""] also checks types, BaseUrl and Password.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsEnabled) return string.Empty;

                StringBuilder sb = new StringBuilder(base[columnName]);

                if (string.IsNullOrEmpty(columnName) || columnName.Equals("TaxableTranTypes"))
                {
                    // At least one transaction type has to be selected.
                    if (TaxableTranTypes.Where(p => p.IsSelected).Count() == 0)
                        sb.AppendInNewLine("Please select the taxable transaction type(s).");
                }

                if (string.IsNullOrEmpty(columnName) || columnName.Equals("BaseUrl"))
                {
                    if (string.IsNullOrEmpty(BaseUrl))
                        sb.AppendInNewLine("Please enter the SUT webservice base url.");
                }

                // User name and password are required only when authentication is enabled.
                if (IsAuthenticationEnabled)
                {
                    if (string.IsNullOrEmpty(columnName) || columnName.Equals("UserName"))
                    {
                        if (string.IsNullOrEmpty(UserName))
                            sb.AppendInNewLine("Please enter the user name.");
                    }
                }

                if (IsAuthenticationEnabled)
                {
                    if (string.IsNullOrEmpty(columnName) || columnName.Equals("Password"))
                    {
                        if (string.IsNullOrEmpty(Password))
                            sb.AppendInNewLine("Please enter the password.");
                    }
                }

                return sb.ToString();
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// The HasChanges relay set up in the constructor is attached only to the list built there;
        /// a list assigned through this setter gets no such handler.
        /// </summary>
        public virtual TaxableTranTypeViewModelCollection TaxableTranTypes
        {
            get
            {
                return _taxableTranTypes;
            }
            set
            {
                if (value == _taxableTranTypes) return;
                _taxableTranTypes = value;
                OnPropertyChanged(() => TaxableTranTypes);
            }
        }

        /// <summary>
        /// Gives internal callers the same configuration instance that the setters change.
        /// </summary>
        internal AdpConfiguration AdpConfiguration
        {
            get
            {
                return _config;
            }
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// Wraps one transaction type with a selection flag that lives only in the view model and is
    /// never written to the TranType.
    /// </summary>
    public class TaxableTranTypeViewModel :
        ViewModelBase<TranType>
    {
        #region Fields

        private bool _isSelected;
        #endregion

        #region Constructors

        public TaxableTranTypeViewModel(TranType type)
            : base(type)
        {
        }

        #endregion

        #region Properties

        #region Dependent Properties


        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }

        public virtual int TranTypeID { get { return Model.TranTypeID; } }
        public virtual string Description { get { return Model.TranTypeDescription; } }
        #endregion
        #endregion
    }

    /// <summary>
    /// A sortable binding list of transaction type rows; the constructor that takes TranType values
    /// wraps each one with IsSelected left false.
    /// </summary>
    public class TaxableTranTypeViewModelCollection : SortableBindingList<TaxableTranTypeViewModel>
    {
        public TaxableTranTypeViewModelCollection(IList<TaxableTranTypeViewModel> list)
            : base(list)
        {
        }

        public TaxableTranTypeViewModelCollection(IEnumerable<TranType> list)
            : this(list.Select(p => new TaxableTranTypeViewModel(p)).ToList())
        {
        }
    }
}
