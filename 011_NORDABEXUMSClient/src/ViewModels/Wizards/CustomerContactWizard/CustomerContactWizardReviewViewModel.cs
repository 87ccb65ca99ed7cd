/*
 * Shows one customer contact on the wizard's review step by passing through the values of a
 * CustomerContactWizardReviewModel. The view model keeps no copies of its own; each getter reads
 * the model, so changes made to the model are visible at once. Most values are read-only.
 * EmailAddress, HasEmailError, IsMailToEnabled and EmailErrorMessage can also be set: each setter
 * writes the new value into the model and raises a change notification only when that value
 * differs from the current one.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard
{
    public class CustomerContactWizardReviewViewModel : ViewModelBase<CustomerContactWizardReviewModel>
    {
        internal string MailTo;
        #region Public Properties

        public int CompanyID
        {
            get { return Model.CompanyID; }
        }

        /// <summary>
        /// Nullable because a contact need not be tied to a location; the view passes the model's
        /// null through unchanged.
        /// </summary>
        public int? LocationID
        {
            get { return Model.LocationID; }
        }

        public string PersonType
        {
            get { return Model.PersonType; }
        }

        public string AccountNo
        {
            get { return Model.AccountNo; }
        }

        public string Firstname
        {
            get { return Model.FirstName; }
        }

        public string LastName
        {
            get { return Model.LastName; }
        }

        public string CustomerName
        {
            get { return Model.CustomerName; }
        }

        public string EmailAddress
        {
            get { return Model.EmailAddress; }
            set
            {
                // Strings are compared by value, so assigning the same text again raises no
                // notification.
                if (Model.EmailAddress != value)
                {
                    Model.EmailAddress = value;
                    OnPropertyChanged(() => Model.EmailAddress);                    
                }
            }
        }

        public string SMSPhoneNumber
        {
            get { return Model.SMSPhoneNumber; }
        }

        public string PhoneNumber
        {
            get { return Model.PhoneNumber; }
        }

        public bool IsActive
        {
            get { return Model.IsActive; }
        }

        /// <summary>
        /// Gets the facility number.
        /// </summary>
        /// <value>The facility number.</value>
        public string LocationNo
        {
            get { return Model.LocationNo; }
        }

        public string LocationAdrs
        {
            get { return Model.LocationAdrs; }
        }

        public string City
        {
            get { return Model.City; }
        }

        public string StateAbv
        {
            get { return Model.StateAbv; }
        }

        public string ZipCode
        {
            get { return Model.ZipCode; }
        }

        public bool HasEmailError
        {
            get { return Model.HasEmailError; }
            set
            {
                // Lets the review step flag a bad email address on the model, which is then shown
                // together with EmailErrorMessage.
                if (Model.HasEmailError != value)
                {
                    Model.HasEmailError = value;
                    OnPropertyChanged(() => Model.HasEmailError);
                }
            }
        }


        public bool IsMailToEnabled
        {
            get { return Model.IsMailToEnabled; }
            set
            {
                if (Model.IsMailToEnabled != value)
                {
                    Model.IsMailToEnabled = value;
                    OnPropertyChanged(() => Model.IsMailToEnabled);
                }
            }
        }

        public string EmailErrorMessage
        {
            get { return Model.EmailErrorMessage; }
            set
            {
                if (Model.EmailErrorMessage != value)
                {
                    Model.EmailErrorMessage = value;
                    OnPropertyChanged(() => Model.EmailErrorMessage);
                }
            }
        }

        /// <summary>
        /// Nullable, passed straight from the model, so a contact with no customer ID shows null
        /// here.
        /// </summary>
        public int? CustomerID
        {
            get { return Model.CustomerID; }
        }

        public string PrimaryCustomerAccountNo
        {
            get { return Model.PrimaryCustomerAccountNo; }
        }
        #endregion

        #region Construction / Destruction / Deserialization / Factory

        /// <summary>
        ///     Creates a new instance of the class
        /// </summary>
        public CustomerContactWizardReviewViewModel(CustomerContactWizardReviewModel model) : base(model)
        {

        }

        #endregion Construction / Destruction / Deserialization / Factory
    }
}
