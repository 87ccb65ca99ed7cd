/*
 * Drives a chooser that pairs company document type configurations with the document types they
 * may use. Initialize fills two filtered lists: the document types, and one
 * EditCompanyDocumentTypeViewModel row per configuration, with each configuration linked by ID to
 * its company and its document type. The document type list is filtered to the company of the
 * selected row and is filtered again whenever the selection changes. Each row is subscribed to its
 * RequestDocumentTypesUpdate event when it enters the list, and that event reloads the document
 * types on a background thread. A counter shared by Initialize and the reload keeps a reload from
 * starting while either one is running.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using FormResources = NORDABEX.UMS.FWK.UI.ResourceHolder;

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    public class ChooseCompanyDocumentTypeViewModel : FormViewModelBase
    {
        #region Instance Fields

        /// <summary>
        /// Counter behind IsInitializing, so overlapping begin/end pairs nest: two increments need
        /// two decrements before IsInitializing reads false again.
        /// </summary>
        private int _IsInitializing;
        /// <summary>
        /// Rows shown to the user; the selected row decides which document types pass the filter
        /// set in the constructor.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<EditCompanyDocumentTypeViewModel> _EditCompanyDocumentTypeFilterConditions;
        /// <summary>
        /// Document types available to the rows; only those passing
        /// DocumentTypesFilterConditions_Filter appear in AllItemsView.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<DocumentTypeViewModel> _DocumentTypesFilterConditions;

        /// <summary>
        /// Serializes the owner setters, which take a snapshot of the row list, against the Add in
        /// Initialize.
        /// </summary>
        private readonly object OwnerLock = new object();

        #endregion Instance Fields

        #region Constructors

        public ChooseCompanyDocumentTypeViewModel()
        {
            _EditCompanyDocumentTypeFilterConditions = new ObservableCollectionFilterConditionsViewModel<EditCompanyDocumentTypeViewModel>();
            // Subscribing before any items exist means every row added later, including those
            // added by Initialize, has its RequestDocumentTypesUpdate handler attached.
            _EditCompanyDocumentTypeFilterConditions.AllItemsCollectionChanged += EditCompanyDocumentTypeFilterConditions_AllItemsCollectionChanged;
            _EditCompanyDocumentTypeFilterConditions.SelectedItemChanged += EditCompanyDocumentTypeFilterConditions_SelectedItemChanged;

            _DocumentTypesFilterConditions = new ObservableCollectionFilterConditionsViewModel<DocumentTypeViewModel>();
            // The filter reads the current selection each time the view is refreshed, so a
            // selection change only takes effect through the Refresh call in the
            // SelectedItemChanged handler.
            _DocumentTypesFilterConditions.AllItemsView.Filter = DocumentTypesFilterConditions_Filter;
        }

        #endregion Constructors

        #region Instance Properties

        public bool IsInitializing
        {
            // True while at least one Initialize or reload is in progress.
            get => _IsInitializing > 0;

            // Setting true increments and setting false decrements, so callers must pair them, as
            // the try/finally blocks in Initialize and RefreshDocumentTypesCore do.
            private set
            {
                if (value)
                {
                    System.Threading.Interlocked.Increment(ref _IsInitializing);
                }
                else
                {
                    System.Threading.Interlocked.Decrement(ref _IsInitializing);
                }

                OnPropertyChanged(() => IsInitializing);
            }
        }

        /// <summary>
        /// The <see cref="EditCompanyDocumentTypeViewModel"/> filter conditions.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<EditCompanyDocumentTypeViewModel> EditCompanyDocumentTypeFilterConditions => _EditCompanyDocumentTypeFilterConditions;

        /// <summary>
        /// The <see cref="DocumentTypeViewModel"/> filter conditions.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<DocumentTypeViewModel> DocumentTypesFilterConditions => _DocumentTypesFilterConditions;

        public override System.Windows.Forms.IWin32Window OwnerForm
        {
            get => base.OwnerForm;
            set
            {
                base.OwnerForm = value;

                // Passes the new owner to every row in the list, so any dialog a row opens uses
                // the same owner; ToArray takes a snapshot, so the loop does not enumerate the
                // live collection.
                lock (OwnerLock)
                {
                    foreach (var viewModel in EditCompanyDocumentTypeFilterConditions.AllItems.ToArray())
                    {
                        viewModel.OwnerForm = value;
                    }
                }
            }
        }

        public override System.Windows.Window OwnerWindow
        {
            get => base.OwnerWindow;
            set
            {
                base.OwnerWindow = value;

                // Same propagation as the OwnerForm setter, for the WPF owner window.
                lock (OwnerLock)
                {
                    foreach (var viewModel in EditCompanyDocumentTypeFilterConditions.AllItems.ToArray())
                    {
                        viewModel.OwnerWindow = value;
                    }
                }
            }
        }

        #endregion Instance Properties

        #region Instance Methods

        /// <summary>
        /// Keeps a document type only when a row is selected, that row has an active configuration,
        /// and the configuration's CompanyID equals the document type's. For example, with the
        /// selected row configured for company 5, a document type of company 5 passes and one of
        /// company 8 does not; with no selection, or for an item of another type, false is
        /// returned.
        /// </summary>
        private bool DocumentTypesFilterConditions_Filter(object item)
        {
            if (!(item is DocumentTypeViewModel document))
            {
                return false;
            }

            if (!(EditCompanyDocumentTypeFilterConditions.SelectedItem is EditCompanyDocumentTypeViewModel editConfiguration))
            {
                return false;
            }

            if (!(editConfiguration.ActiveConfiguration is CompanyDocumentTypeViewModel activeCOnfiguration))
            {
                return false;
            }

            return activeCOnfiguration.CompanyID == document.CompanyID;
        }

        private void EditCompanyDocumentTypeFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            // Runs the filter again on every document type, so the list follows the company of the
            // newly selected row.
            DocumentTypesFilterConditions.AllItemsView.Refresh();
        }

        private void EditCompanyDocumentTypeFilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove change subscriptions; other actions, such as Reset or Replace,
            // attach or detach nothing.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:

                    foreach (EditCompanyDocumentTypeViewModel viewModel in e.NewItems)
                    {
                        AttachEditConfiguration(viewModel);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:

                    foreach (EditCompanyDocumentTypeViewModel viewModel in e.OldItems)
                    {
                        DetachEditConfiguration(viewModel);
                    }

                    break;
            }
        }

        private void EditCompanyDocumentTypeViewModel_RequestDocumentTypesUpdate(object sender, EventArgs e)
        {
            // Starts the reload on a separate thread and returns before it finishes.
            RefreshDocumentTypes();
        }

        /// <summary>
        /// Replaces both lists with the given data. All three arguments are checked before any
        /// state changes, so a null argument leaves the current lists untouched.
        /// </summary>
        public void Initialize(IEnumerable<Shared.Models.Company> companies, IEnumerable<DocumentType> documentTypes, IEnumerable<CompanyDocumentTypeViewModel> companyDocumentTypes)
        {
            if (companies == null)
            {
                throw new ArgumentNullException(nameof(companies));
            }

            if (documentTypes == null)
            {
                throw new ArgumentNullException(nameof(documentTypes));
            }

            if (companyDocumentTypes == null)
            {
                throw new ArgumentNullException(nameof(companyDocumentTypes));
            }

            // Marks initialization, so a RequestDocumentTypesUpdate raised while rows are being
            // added does not start a reload; the finally block resets both flags even if loading
            // throws.
            IsInitializing = true;
            UseWaitCursor = true;

            try
            {
                // Both lists are cleared first. The document types must be loaded before the
                // configurations, because the configuration loop below looks each one up in this
                // list.
                DocumentTypesFilterConditions.ClearItems();
                EditCompanyDocumentTypeFilterConditions.ClearItems();

                //=========================================================================
                // Document type
                //=========================================================================

                using (DocumentTypesFilterConditions.DeferUpdate())
                {
                    // Adds all document types inside the DeferUpdate scope; the filter is applied
                    // once, after the scope ends.
                    DocumentTypesFilterConditions.AllItems.AddRange(documentTypes.Select(o => new DocumentTypeViewModel(o)));
                }

                DocumentTypesFilterConditions.ApplyFilter();

                //=========================================================================
                // Edit configuration
                //=========================================================================

                var createEditCompanyViewModel = new Func<EditCompanyDocumentTypeViewModel>(CreateEditCompanyViewModel);

                using (EditCompanyDocumentTypeFilterConditions.DeferUpdate())
                {
                    foreach (var configuration in companyDocumentTypes)
                    {
                        // Each row is built by CreateEditCompanyViewModel, so it starts with this
                        // view model's current OwnerForm and OwnerWindow.
                        var editConfiguration = Invoke(createEditCompanyViewModel);
                        editConfiguration.ActiveConfiguration = configuration;

                        using (configuration.DeferUpdate())
                        {
                            // The first company with a matching CompanyID becomes the
                            // configuration's Company; with no match, the configuration keeps the
                            // Company it already had. For example, a configuration with CompanyID
                            // 5 and DocumentTypeID 3 gets company 5 here and document type 3
                            // below, if both exist.
                            var company = companies.Where(o => o.CompanyID == configuration.CompanyID).FirstOrDefault();

                            if (company != null)
                            {
                                configuration.Company = new CompanyViewModel(company);
                            }

                            var documentType = DocumentTypesFilterConditions.AllItems.Where(o => o.DocumentTypeID == configuration.DocumentTypeID).FirstOrDefault();

                            if (documentType != null)
                            {
                                configuration.DocumentType = documentType;
                            }
                        }

                        lock (OwnerLock)
                        {
                            // Added under OwnerLock, so an owner setter cannot take its snapshot
                            // while this Add is changing the list.
                            EditCompanyDocumentTypeFilterConditions.AllItems.Add(editConfiguration);
                        }
                    }
                }

                EditCompanyDocumentTypeFilterConditions.ApplyFilter();

                // Makes the first visible row current when any row passes the filter; on an empty
                // view nothing is moved.
                if (EditCompanyDocumentTypeFilterConditions.AllItemsView.IsEmpty == false)
                {
                    EditCompanyDocumentTypeFilterConditions.AllItemsView.MoveCurrentToFirst();
                }
            }
            finally
            {
                UseWaitCursor = false;
                IsInitializing = false;
            }
        }

        /// <summary>
        /// Copies the owners at creation time. Later owner changes reach the row through the owner
        /// setters once it is in the list.
        /// </summary>
        private EditCompanyDocumentTypeViewModel CreateEditCompanyViewModel()
        {
            var editConfiguration = new EditCompanyDocumentTypeViewModel()
            {
                OwnerForm = OwnerForm,
                OwnerWindow = OwnerWindow
            };

            return editConfiguration;
        }

        /// <summary>
        /// Runs on a background thread so the remote calls do not block the UI. Exceptions thrown
        /// before the try are unhandled on that thread.
        /// </summary>
        private void RefreshDocumentTypes()
        {
            // As a background thread, it does not keep the process alive if a reload is still
            // running at exit.
            var thread = new System.Threading.Thread(() => RefreshDocumentTypesCore())
            {
                IsBackground = true
            };

            thread.Start();
        }

        private void RefreshDocumentTypesCore()
        {
            // A reload requested while Initialize or another reload is running is dropped, not
            // queued.
            if (IsInitializing)
            {
                return;
            }

            IsInitializing = true;
            UseWaitCursor = true;

            try
            {
                // Keyed by CompanyID, so each company's document types are fetched only once.
                // For example, two rows for company 5 with types 3 and 7 store 5→3.
                var configurations = new Dictionary<int, int>();
                var editConfigurations = new Dictionary<int, CompanyDocumentTypeViewModel>();

                // Collects the distinct company IDs of rows that have an active configuration;
                // rows without one are skipped.
                foreach (var viewModel in EditCompanyDocumentTypeFilterConditions.AllItems)
                {
                    var configuration = viewModel.ActiveConfiguration;

                    if (configuration == null || configurations.ContainsKey(configuration.CompanyID))
                    {
                        continue;
                    }

                    configurations.Add(configuration.CompanyID, configuration.DocumentTypeID);
                    editConfigurations.Add(configuration.CompanyID, configuration);
                }

                // The whole list is replaced, so document types of companies that no row is
                // configured for disappear after a reload.
                DocumentTypesFilterConditions.ClearItems();

                using (DocumentTypesFilterConditions.DeferUpdate())
                {
                    foreach (var Pair in configurations)
                    {
                        // Makes one remote ListAllDocumentTypes call per distinct company. With
                        // rows for companies 5 and 8, two calls are made and both results go into
                        // the same list.
                        var documents = RemoteObjects.Invoke<ICompany, ModelCollection<DocumentType>>(r => r.ListAllDocumentTypes(Pair.Key)).Select(o => new DocumentTypeViewModel(o));
                        DocumentTypesFilterConditions.AllItems.AddRange(documents);
                    }
                }

                DocumentTypesFilterConditions.ApplyFilter();

                // Re-links each configuration to the newly created DocumentTypeViewModel with its
                // DocumentTypeID, because the objects it held were removed when the list was
                // cleared. The lookup matches by DocumentTypeID alone and takes the first hit
                // across all companies' results; with no hit, the old reference is kept.
                foreach (var viewModel in EditCompanyDocumentTypeFilterConditions.AllItems)
                {
                    var editConfiguration = viewModel.ActiveConfiguration;

                    if (editConfiguration == null)
                    {
                        continue;
                    }

                    var documentType = DocumentTypesFilterConditions.AllItems.Where(o => o.DocumentTypeID == editConfiguration.DocumentTypeID).FirstOrDefault();

                    if (documentType != null)
                    {
                        using (editConfiguration.DeferUpdate())
                        {
                            editConfiguration.DocumentType = documentType;
                        }
                    }
                }
            }
            catch (ExceptionManager.FacadeException ex)
            {
                // Service and other exceptions are both reported in a message box, and the finally
                // block still resets the wait cursor and the counter.
                this.ShowMessageBox(CustomMessage.Get(ex));
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(CustomMessage.Get(ex));
            }
            finally
            {
                UseWaitCursor = false;
                IsInitializing = false;
            }
        }

        /// <summary>
        /// Called for each row added to the list, to hook its request to reload the document types;
        /// DetachEditConfiguration undoes this when the row is removed. A null row throws.
        /// </summary>
        private void AttachEditConfiguration(EditCompanyDocumentTypeViewModel editConfiguration)
        {
            if (editConfiguration == null)
            {
                throw new ArgumentNullException(nameof(editConfiguration));
            }

            editConfiguration.RequestDocumentTypesUpdate += EditCompanyDocumentTypeViewModel_RequestDocumentTypesUpdate;
        }

        private void DetachEditConfiguration(EditCompanyDocumentTypeViewModel editConfiguration)
        {
            if (editConfiguration == null)
            {
                throw new ArgumentNullException(nameof(editConfiguration));
            }

            editConfiguration.RequestDocumentTypesUpdate -= EditCompanyDocumentTypeViewModel_RequestDocumentTypesUpdate;
        }

        /// <summary>
        /// The title is the resource string named ChooseCompanyDocumentType.
        /// </summary>
        protected override string GetFormText()
        {
            return FormResources.GetString("ChooseCompanyDocumentType");
        }

        #endregion Instance Methods
    }
}
