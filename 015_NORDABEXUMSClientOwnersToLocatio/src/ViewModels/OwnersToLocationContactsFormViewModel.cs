using NORDABEX.UMS.Common.OwnersToLocationContactsCommon;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels
{
    /// <summary>
    /// Class OwnersToLocationContactsFormViewModel.
    /// Implements the <see cref="WizardFormViewModel" />
    /// </summary>
    /// <seealso cref="WizardFormViewModel" />
    public class OwnersToLocationContactsFormViewModel : WizardFormViewModel
    {
        /// <summary>
        /// Gets or sets the contact type view model.
        /// </summary>
        /// <value>The contact type view model.</value>
        public OwnersToLocationContactsContactTypePageViewModel ContactTypeViewModel { get; set; }

        /// <summary>
        /// Gets or sets the review owners view model.
        /// </summary>
        /// <value>The review owners view model.</value>
        public OwnersToLocationContactsReviewOwnersPageViewModel ReviewOwnersViewModel { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="OwnersToLocationContactsFormViewModel"/> class.
        /// </summary>
        public OwnersToLocationContactsFormViewModel()
        {
            FormText = OwnersToLocationContactsConstants.Title;
        }

        /// <summary>
        /// Gets the owners to copy.
        /// </summary>
        /// <returns>ObservableCollection&lt;LocationOwner&gt;.</returns>
        public System.Collections.ObjectModel.ObservableCollection<LocationOwner> GetOwnersToCopy()
        {
            // An empty list, never null, is returned when the review page was not set up.
            return ReviewOwnersViewModel?.OwnersToCopy ?? new System.Collections.ObjectModel.ObservableCollection<LocationOwner>();
        }

        /// <summary>
        /// Gets the contact type identifier.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public int GetContactTypeId()
        {
            // 0 is returned when no page or no type is selected. The contact type page blocks
            // moving on without a selection.
            return ContactTypeViewModel?.ContactTypeToCreate?.ContactTypeID ?? 0;
        }
    }
}
