/*
 * Holds the list of QuickBooks Online configurations for a setup screen, plus the one the user has
 * selected. Configurations is created empty on first read if none was given. Both properties
 * notify only when a different instance is assigned.
 */
using System.Collections.Generic;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.Accounting;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    public class QuickBooksOnlineSetupViewModel : ViewModelBase
    {
        #region Private Members

        private QuickBooksOnlineConfigurationViewModelCollection _configurations;

        private QuickBooksOnlineConfigurationViewModel _selectedConfiguration;

        #endregion Private Members

        #region Public Constructors

        public QuickBooksOnlineSetupViewModel(QuickBooksOnlineConfigurationViewModelCollection list)
        {
            // The list is stored as given. A null list is replaced lazily by the getter, not here.
            this._configurations = list;
        }

        /// <summary>
        /// Plain view models are wrapped in the project's collection type.
        /// </summary>
        public QuickBooksOnlineSetupViewModel(IEnumerable<QuickBooksOnlineConfigurationViewModel> list)
            : this(new QuickBooksOnlineConfigurationViewModelCollection(list))
        {
        }

        #endregion Public Constructors

        #region Public Properties

        public QuickBooksOnlineConfigurationViewModelCollection Configurations
        {
            get
            {
                if (this._configurations == null)
                {
                    // The cast picks the overload that maps models to view models; an empty
                    // list gives an empty collection.
                    this._configurations = new QuickBooksOnlineConfigurationViewModelCollection(
                        (IEnumerable<QBOConfiguration>)new List<QBOConfiguration>());
                }

                return this._configurations;
            }
            set
            {
                // Comparison is by reference, so assigning a different collection with the same
                // items still notifies.
                if (this._configurations != value)
                {
                    this._configurations = value;
                    this.OnPropertyChanged(() => this.Configurations);
                }
            }
        }

        public QuickBooksOnlineConfigurationViewModel SelectedConfiguration
        {
            get { return this._selectedConfiguration; }
            set
            {
                // Selection is not checked against Configurations; any instance, or null, can be
                // set.
                if (this._selectedConfiguration != value)
                {
                    this._selectedConfiguration = value;
                    this.OnPropertyChanged(() => this.SelectedConfiguration);
                }
            }
        }
        #endregion Public Properties
    }
}
