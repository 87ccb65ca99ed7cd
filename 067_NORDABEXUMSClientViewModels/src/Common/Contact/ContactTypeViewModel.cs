/*
 * Wraps a ContactType model for binding. ContactTypeID and ContactTypeName read and write the
 * model directly, and they raise a change notification only when the value really differs. The
 * entity ID and entity name are read-only views of the model's ContactTypeEntity. Validation
 * messages are held back by the indexer until IsValidating is switched on.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Common.Contact
{
    public class ContactTypeViewModel : ViewModelBase<ContactType>
    {
        #region Fields

        private bool _IsValidating;

        #endregion

        #region Properties

        /// <summary>
        /// The primary key of the contact type. 
        /// </summary>
        [NordabexRequired("contact type")]
        [NordabexRangeProperty(nameof(ContactTypeID), 1, int.MaxValue, ClientExceptionName.InvalidControlRange, new string[] { "contact type" })]
        public int ContactTypeID
        {
            // The range attribute above rejects anything below 1. A model whose ID is still the
            // default 0 therefore fails validation.
            get { return Model.ContactTypeID; }
            set
            {
                if (Model.ContactTypeID == value)
                {
                    return;
                }

                Model.ContactTypeID = value;

                OnPropertyChanged(() => ContactTypeID);
            }
        }

        /// <summary>
        /// Full name of the contact type. 
        /// </summary>
        [NordabexRequired("contact type name")]
        [NordabexStringLength(25, ClientExceptionName.InvalidControlLength, new string[] { "contact type name", "25" })]
        public string ContactTypeName
        {
            // The length attribute limits the name to 25 characters. A longer value is still
            // stored in the model and is only reported through validation.
            get { return Model.Name; }
            set
            {
                if (Model.Name == value)
                {
                    return;
                }

                Model.Name = value;

                OnPropertyChanged(() => ContactTypeName);
            }
        }

        /// <summary>
        /// The primary key of the contact type entity. 
        /// </summary>
        public int? ContactTypeEntityID
        {
            // Reads as null when the model has no ContactTypeEntity, and the same holds for the
            // entity name below.
            get { return Model.ContactTypeEntity?.ContactTypeEntityID; }
        }

        /// <summary>
        /// Full name of the contact type entity. 
        /// </summary>
        public string ContactTypeEntityName
        {
            get { return Model.ContactTypeEntity?.Name; }
        }


        /// <summary>
        /// Gets a value indicating whether or not this model is being validated.
        /// </summary>
        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if (_IsValidating == value)
                {
                    return;
                }

                _IsValidating = value;

                // Re-raising every property makes bound controls query the indexer again. That is
                // how errors appear when validation starts and vanish when it stops.
                NotifyAllPropertiesChanged();
            }
        }

        #endregion

        #region Indexers

        public override string this[string columnName]
        {
            get
            {
                // While validation is off, every column reports no error, so a freshly opened form
                // shows no messages.
                if (IsValidating == false)
                {
                    return string.Empty;
                }

                return base[columnName];
            }
        }

        #endregion

        #region Constructor

        public ContactTypeViewModel(ContactType ContactType)
            : base(ContactType)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Controls that fall back on ToString show the type by its name.
        /// </summary>
        public override string ToString()
        {
            return ContactTypeName;
        }

        #endregion
    }
}
