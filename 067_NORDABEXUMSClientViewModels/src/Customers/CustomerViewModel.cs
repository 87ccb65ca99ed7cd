/*
 * Presents a Customer model for editing, with child view models for its customer type and primary
 * address and a separate pending account number. The constructor fills in empty CustomerType and
 * PrimaryAddress models when they are missing, so both wrappers start out non-null. Setters write
 * through to the model and raise a change notice for each property derived from the changed value.
 * DisplayName and the primary address together feed CustomerPrimaryAddressDetail. Validation
 * errors on NewAccountNo are cancelled unless IsChangingAccountNo is set, and identity for
 * IModelIdentifier is the CustomerID.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Customers
{
    public class CustomerViewModel : ViewModelBase<NORDABEX.UMS.Shared.Models.Customer>, IModelIdentifier<int>, IDisplayName
    {
        #region Model Properties

        #region CustomerID (Read Only)

        public int CustomerID { get { return Model.CustomerID; } }

        #endregion

        #region CustomerType
        
        private CustomerTypeViewModel _CustomerType;
        public CustomerTypeViewModel CustomerType
        {
            get
            {
                return _CustomerType;
            }
            set
            {
                if (_CustomerType == value)
                    return;

                // Assigning null keeps the wrapper field null but gives the model an empty
                // CustomerType, so CustomerTypeID then reads 0 and CustomerTypeType reads
                // Undefined.
                _CustomerType = value;

                //Null is Allowed
                if (value != null)
                    Model.CustomerType = value.Model;
                else
                    Model.CustomerType = new NORDABEX.UMS.Shared.Models.CustomerType();

                OnPropertyChanged(() => CustomerType);
                // Both properties are derived from CustomerType, so they are re-announced with it.
                OnPropertyChanged(() => CustomerTypeID);
                OnPropertyChanged(() => CustomerTypeType);

            }
        }

        public int CustomerTypeID
        {
            get
            {
                var customerType = CustomerType;
                // Reads from the wrapper, not from Model.CustomerType, so after a null assignment
                // this reports 0 even though the model holds an empty object.
                return customerType == null ? 0 : customerType.CustomerTypeID;
            }
        }

        public ControlEnumerations.CustomerType
               CustomerTypeType
        {
            get
            {
                var customerType = CustomerType;
                return customerType == null ? ControlEnumerations.CustomerType.Undefined : customerType.CustomerTypeType;
            }
        }

        #endregion

        #region CustomerName

        public string CustomerName
        {
            get
            {
                return Model.CustomerName;
            }
            set
            {
                if (Model.CustomerName == value)
                    return;

                Model.CustomerName = value;

                OnPropertyChanged(() => CustomerName);
                // CustomerPrimaryAddressDetail starts with DisplayName, which comes from
                // CustomerName.
                OnPropertyChanged(() => CustomerPrimaryAddressDetail);
            }
        }
        #endregion

        #region PrimaryAddress

        private AddressViewModel _PrimaryAddress;
        public AddressViewModel PrimaryAddress
        {
            get
            {
                return _PrimaryAddress;
            }
            set
            {
                if (_PrimaryAddress == value)
                    return;

                // As with CustomerType, null clears only the wrapper, and the model receives an
                // empty Address.
                _PrimaryAddress = value;

                //Null is Allowed
                if (value != null)
                    Model.PrimaryAddress = value.Model;
                else
                    Model.PrimaryAddress = new NORDABEX.UMS.Shared.Models.Address();


                OnPropertyChanged(() => PrimaryAddress);
                OnPropertyChanged(() => CustomerPrimaryAddressDetail);
            }
        }

        public string CustomerPrimaryAddressDetail
        {
            get
            {
                // Reads the wrapper, so a null PrimaryAddress yields the display name alone.
                var address = PrimaryAddress;
                if (address == null)
                {
                    return DisplayName;
                }
                else
                {
                    // Address slots that this view model does not supply are passed as null.
                    return ClientUtilities.FormatAddress(
                                    DisplayName,
                                    address.Address1,
                                    null,
                                    null,
                                    address.BuildingNo,
                                    address.UnitNo,
                                    null,
                                    null,
                                    null,
                                    address.City,
                                    address.StateAbv,
                                    address.ZIPCode,
                                    address.CountryName,
                                    address.CountryName);
                }
            }
        }

        public bool? IsBillGroup 
        {
            get { return Model.IsBillGroup; }
            set
            {
                if (Model.IsBillGroup == value)
                    return;

                Model.IsBillGroup = value;

                OnPropertyChanged(() => IsBillGroup);
            }
        }

        #endregion
        #region AccountNo

        [NordabexRequired("account number")]
        [NordabexAccountNoLength]
        public string AccountNo
        {
            get
            {
                return Model.AccountNo;
            }
            set
            {
                if(Model.AccountNo != value)
                {
                    Model.AccountNo = value;

                    OnPropertyChanged(() => AccountNo);
                }
            }
        }
        #endregion

        #region Name (Read Only)

        public string Name { get { return Model.Name; } }

        #endregion

        #endregion

        #region User Interface Properties

        #region IsChangingAccountNo

        private bool _IsChangingAccountNo;

        public bool IsChangingAccountNo
        {
            get { return _IsChangingAccountNo; }
            set 
            { 
                if (_IsChangingAccountNo != value) 
                {
                    _IsChangingAccountNo = value;

                    OnPropertyChanged(() => IsChangingAccountNo);
                    // NewAccountNo errors depend on this flag through
                    // DataAnnotationSupport_PropertyError, so that property is re-announced as
                    // well.
                    OnPropertyChanged(() => NewAccountNo);
                }
            }
        }

        #endregion

        #region NewAccountNo


        private string _NewAccountNo;

        [NordabexRequired("account no")]
        [NordabexAccountNoLength]
        public string NewAccountNo
        {
            get { return _NewAccountNo; }
            set 
            {
                if (_NewAccountNo != value)
                {
                    // Non-empty input is stored trimmed, so " A100 " becomes "A100"; null or empty
                    // input is stored as an empty string.
                    if (!String.IsNullOrEmpty(value))
                        _NewAccountNo = value.Trim();
                    else
                        _NewAccountNo = String.Empty;

                    OnPropertyChanged(() => NewAccountNo);
                }
                
            }
        }

        #endregion

        #endregion

        #region Functions

        public CustomerViewModel(NORDABEX.UMS.Shared.Models.Customer Customer)
            : base(Customer)
        {
            // Subscribes the filter that lets NewAccountNo errors through only while an account
            // number change is in progress.
            this.DataAnnotationSupport.PropertyError += new PropertyErrorEventHandler(DataAnnotationSupport_PropertyError);

            // Ensures that both child wrappers created below wrap a real model object.
            if (Model.CustomerType == null)
                Model.CustomerType = new NORDABEX.UMS.Shared.Models.CustomerType();

            if (Model.PrimaryAddress == null)
                Model.PrimaryAddress = new Address();

            _CustomerType = new CustomerTypeViewModel(Model.CustomerType);
            _PrimaryAddress = new AddressViewModel(Model.PrimaryAddress);
        }

        private void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
        {
            // NewAccountNo errors are cancelled whenever no account number change is in progress;
            // errors for other properties are left untouched.
            if (e.PropertyName == "NewAccountNo") { e.Cancel = !IsChangingAccountNo; }
        }
        #endregion

        #region IModelIdentifier

        public int ModelID { get { return CustomerID; } }

        public bool Equals(IModelIdentifier<int> other)
        {
            // Compares by CustomerID alone, so two view models with the same ID are equal, and
            // null is never equal.
            return other != null && CustomerID == other.ModelID;
        }

        #endregion

        #region IDisplayName

        public string DisplayName
        {
            get
            {
                string customerName = Model.CustomerName;

                // Falls back to Model.Name when CustomerName is null or empty.
                return String.IsNullOrEmpty(customerName) ? Model.Name : customerName;
            }
        }

        #endregion
    }
}
