using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using PersonViewModel = NORDABEX.UMS.Client.ViewModels.Common.Person.PersonViewModel;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Person
{
    /// <summary>
    /// Edits one person (the EditPersonControl's Person): the contact editor hands it the contact's
    /// person and says whether it may be edited; the view focuses its first field on RequestFocusGeneral.
    /// </summary>
    public class EditPersonViewModel : FormViewModelBase
    {
        private PersonViewModel _Person;
        private bool _CanEditPerson;

        public PersonViewModel Person
        {
            get => _Person;
            set
            {
                _Person = value;
                OnPropertyChanged(() => Person);
            }
        }

        public bool CanEditPerson
        {
            get => _CanEditPerson;
            set
            {
                _CanEditPerson = value;
                OnPropertyChanged(() => CanEditPerson);
            }
        }

        /// <summary>
        /// Raised when the view should focus the person's general (name) fields.
        /// </summary>
        public event EventHandler RequestFocusGeneral;

        public void RaiseRequestFocusGeneral()
        {
            this.RaiseEvent(RequestFocusGeneral);
        }
    }
}
