/*
 * Adapts a NewCustomerRequest model for data binding. Each property reads from and writes to the
 * wrapped model, and raises a changing notice before the write and a changed notice after it, but
 * only when the value really differs. The constructor wraps the model's State in a StateViewModel
 * and its Location, when present, in a LocationViewModel, and keeps these wrappers in fields.
 * Location's setter also writes the new wrapper's model back to the request. The account number
 * shows a placeholder while company options auto-generate it for a customer without a positive ID.
 * The column indexer adds account-number checks only when auto-generation is off.
 */
using System;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.ServiceRequests;

namespace NORDABEX.UMS.Client.ViewModels.ServiceRequests
{
    public class NewCustomerRequestViewModel : ViewModelBase<NewCustomerRequest>
    {
        private StateViewModel _state;
        private LocationViewModel _location;

        /// <summary>
        /// The model must not be null, because model.State is read here without a check. A null
        /// Location leaves _location null, so Location reads null until it is set.
        /// </summary>
        public NewCustomerRequestViewModel(NewCustomerRequest model) : base(model)
        {
            _state = new StateViewModel(model.State);

            if (model.Location != null)
                _location = new LocationViewModel(model.Location);
        }

        public string AccountNo
        {
            get
            {
                // Returns the literal "<Auto generated>" instead of the stored number when
                // auto-generation is on and the customer has no positive ID. For example, with
                // auto-generation on, CustomerID null or 0 shows the placeholder, while CustomerID
                // 42 shows Model.AccountNo. With auto-generation off, the stored value is always
                // returned.
                return CompanyOptions.Instance.AutoGenerateAccountNo && ( !Model.CustomerID.HasValue || Model.CustomerID <= 0) ? "<Auto generated>" : Model.AccountNo;
            }
            set
            {
                // The comparison is made against Model.AccountNo, not against the getter. So a
                // write happens whenever the stored value differs, even while the placeholder is
                // being displayed.
                if(Model.AccountNo != value)
                {
                    OnPropertyChanging("AccountNo");
                    Model.AccountNo = value;
                    OnPropertyChanged("AccountNo");
                }
            }
        }

        public LocationViewModel Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    OnPropertyChanging("Location");
                    _location = value;
                    // Keeps the request model in step with the wrapper. A null wrapper clears
                    // Model.Location instead of throwing.
                    Model.Location = value?.Model;

                    OnPropertyChanged("Location");
                }
            }
        }

        public string FirstName
        {
            get { return Model.FirstName; }
            set
            {
                if (Model.FirstName != value)
                {
                    OnPropertyChanging("FirstName");
                    Model.FirstName = value;
                    OnPropertyChanged("FirstName");
                }
            }
        }

        public string MiddleName
        {
            get { return Model.MiddleName; }
            set
            {
                if (Model.MiddleName != value)
                {
                    OnPropertyChanging("MiddleName");
                    Model.MiddleName = value;
                    OnPropertyChanged("MiddleName");
                }
            }
        }

        public string LastName
        {
            get { return Model.LastName; }
            set
            {
                if (Model.LastName != value)
                {
                    OnPropertyChanging("LastName");
                    Model.LastName = value;
                    OnPropertyChanged("LastName");
                }
            }
        }

        public string CustomerAdrs1
        {
            get { return Model.CustomerAdrs1; }
            set
            {
                if (Model.CustomerAdrs1 != value)
                {
                    OnPropertyChanging("CustomerAdrs1");
                    Model.CustomerAdrs1 = value;
                    OnPropertyChanged("CustomerAdrs1");
                }
            }
        }

        public string CustomerAdrs2
        {
            get { return Model.CustomerAdrs2; }
            set
            {
                if (Model.CustomerAdrs2 != value)
                {
                    OnPropertyChanging("CustomerAdrs2");
                    Model.CustomerAdrs2 = value;
                    OnPropertyChanged("CustomerAdrs2");
                }
            }
        }

        public string EmailAddrs
        {
            get { return Model.EmailAddrs; }
            set
            {
                if (Model.EmailAddrs != value)
                {
                    OnPropertyChanging("EmailAddrs");
                    Model.EmailAddrs = value;
                    OnPropertyChanged("EmailAddrs");
                }
            }
        }

        public decimal? PhoneNo
        {
            get { return Model.PhoneNo; }
            set
            {
                if (Model.PhoneNo != value)
                {
                    OnPropertyChanging("PhoneNo");
                    Model.PhoneNo = value;
                    OnPropertyChanged("PhoneNo");
                }
            }
        }

        public string City
        {
            get { return Model.City; }
            set
            {
                if(Model.City != value)
                {
                    OnPropertyChanging("City");
                    Model.City = value;
                    OnPropertyChanged("City");
                }
            }
        }

        public int StateID
        {
            get { return Model.StateID; }
            set
            {
                if (Model.StateID != value)
                {
                    OnPropertyChanging("StateID");
                    Model.StateID = value;
                    OnPropertyChanged("StateID");
                }
            }
        }

        public string ZipCode
        {
            get { return Model.ZipCode; }
            set
            {
                if (Model.ZipCode != value)
                {
                    OnPropertyChanging("ZipCode");
                    Model.ZipCode = value;
                    OnPropertyChanged("ZipCode");
                }
            }
        }

        public StateViewModel State
        {
            get { return _state; }
            set
            {
                if(_state != value)
                {
                    OnPropertyChanging("State");
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// Returns a validation message for the named property, or otherwise whatever the base
        /// indexer returns. A null or empty column name is treated as a request that also covers
        /// AccountNo.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (CompanyOptions.Instance.AutoGenerateAccountNo)
                {
                    return base[columnName];
                }

                if (string.IsNullOrEmpty(columnName) || columnName.Equals("AccountNo"))
                {
                    // In this branch AccountNo yields the raw stored value, because the getter
                    // substitutes the placeholder only when auto-generation is on, which was
                    // excluded above.
                    if (string.IsNullOrEmpty(AccountNo))
                    {
                        return "Customer No. is required.";
                    }

                    // Checks the length against the configured maximum. For example, with
                    // AccountNoLength 6, "1234567" (7 characters) returns "Customer No. must be at
                    // most 6 characters long.", while "123456" falls through to the base indexer.
                    if (AccountNo.Length > CompanyOptions.Instance.AccountNoLength)
                    {
                        return string.Format("Customer No. must be at most {0} characters long.",
                            CompanyOptions.Instance.AccountNoLength);
                    }
                }

                return base[columnName];
            }
        }
    }
}
