/*
 * Drives the mass-add wizard. It builds a fixed page sequence (welcome, customer/location, review,
 * processing, complete), and each time TypeSelections is assigned it inserts or removes one item
 * page per selected type just before review. GetAddedItemsDictionary collects the items from those
 * pages by type, and ProcessErrors holds per-type error entries. One BackgroundWorker runs the
 * jobs handed to DoBackgroundWork; each job's work and completion delegates are kept in fields and
 * forwarded from the worker's event handlers. Company and user ids are read from AccessManager at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels
{
    internal class MassAddFormViewModel : WizardFormViewModel
    {
        /// <summary>
        /// Fixed list from the constructor; its order decides the order of the inserted item pages.
        /// </summary>
        private readonly List<MassAddDocumentsNotesContactsType> _availableTypes;
        private MassAddCustLocPageViewModel _addCustLocPageViewModel;
        private List<MassAddDocumentsNotesContactsType> _typeSelections;
        public WizardForm OwnerForm { get; private set; }

        public List<MassAddDocumentsNotesContactsProcessErrorDto> ProcessErrors { get; set; }

        /// <summary>
        /// Maps each currently selected type to its page; AddSelectionModels keeps it in step with
        /// PageModels.
        /// </summary>
        private Dictionary<MassAddDocumentsNotesContactsType, ItemPageViewModels.MassAddItemPageViewModel> _selectionTypePageViewModels;

        private readonly BackgroundWorker _worker;
        /// <summary>
        /// Per-job delegates; each DoBackgroundWork call overwrites them, and the private worker
        /// handlers read them.
        /// </summary>
        private Action<DoWorkEventArgs> _backgroundWork;
        private Action<RunWorkerCompletedEventArgs> _backgroundWorkCompleted;

        /// <summary>
        /// Reads through the customer/location page created in AddPageModels.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MassAddCustLocViewModel> CustomerLocations => _addCustLocPageViewModel?.CustomerLocations;

        /// <summary>
        /// Assigning any list, even the same instance, resyncs the item pages. The value must be
        /// non-null, since AddSelectionModels calls Contains on it.
        /// </summary>
        public List<MassAddDocumentsNotesContactsType> TypeSelections
        {
            get => _typeSelections;
            set
            {
                _typeSelections = value;
                AddSelectionModels();
            }
        }

        public MassAddFormViewModel(WizardForm ownerForm, List<MassAddDocumentsNotesContactsType> availableTypes)
        {
            // Owner and OwnerForm hold the same form; OwnerForm is the typed WizardForm used for
            // BeginInvoke and message boxes.
            Owner = ownerForm;
            OwnerForm = ownerForm;
            CompanyID = AccessManager.CompanyID;
            UserID = AccessManager.UserIDNo;
            FormText = MassAddDocumentsNotesContactsResources.Title;
            _availableTypes = availableTypes;
            _selectionTypePageViewModels = new Dictionary<MassAddDocumentsNotesContactsType, ItemPageViewModels.MassAddItemPageViewModel>();
            _worker = new BackgroundWorker();
            _worker.DoWork += DoBackgroundWork;
            _worker.RunWorkerCompleted += BackgroundWorkCompleted;

            // Pages are built last, after _availableTypes is set, because the welcome page
            // receives that list.
            AddPageModels();
        }

        public void DoBackgroundWork(Action<DoWorkEventArgs> work, Action<RunWorkerCompletedEventArgs> workCompleted, object argument = null)
        {
            // Only one job may run at once; this waits by putting the calling thread to sleep,
            // pumping pending messages so the running job's completion can still be delivered.
            while (_worker.IsBusy)
            {
                Application.DoEvents();
                Thread.Sleep(TimeSpan.FromSeconds(1));
            }

            // The delegates are replaced only after the previous job has finished, so the
            // completion handler invokes the delegate belonging to this job. argument reaches work
            // as DoWorkEventArgs.Argument.
            _backgroundWork = work;
            _backgroundWorkCompleted = workCompleted;
            _worker.RunWorkerAsync(argument);
        }

        /// <summary>
        /// A type is included only if it is selected, has a page, and that page holds at least one
        /// item; the null-conditional chain also drops types whose page or Items is null.
        /// TypeSelections must be set.
        /// </summary>
        public Dictionary<MassAddDocumentsNotesContactsType, IList<ModelBase>> GetAddedItemsDictionary()
        {
            return TypeSelections
                .Where(item => _selectionTypePageViewModels.ContainsKey(item) && _selectionTypePageViewModels[item]?.Items?.Any() == true)
                .Select(item => new KeyValuePair<MassAddDocumentsNotesContactsType, IList<ModelBase>>(item, _selectionTypePageViewModels[item].Items))
                .ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        public void ShowErrorMessage(string message)
        {
            MessageBox.Show(OwnerForm, message, MassAddDocumentsNotesContactsResources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void SetProcessErrorsFromErrorMessage(string message)
        {
            // Replaces ProcessErrors with one entry per selected type, each carrying the same
            // message and an empty customer/location DTO.
            ProcessErrors = TypeSelections.Select(selection => new MassAddDocumentsNotesContactsProcessErrorDto
            {
                CustomerLocation = new MassAddCustomerLocationDto(),
                ErrorType = selection,
                ErrorMessage = message
            }).ToList();
        }

        protected override void OnDispose()
        {
            // Detaches both handlers before disposing the worker.
            if (_worker != null)
            {
                _worker.DoWork -= DoBackgroundWork;
                _worker.RunWorkerCompleted -= BackgroundWorkCompleted;
                _worker.Dispose();
            }

            base.OnDispose();
        }

        /// <summary>
        /// Walks _availableTypes in order. A selected type without a page gets one inserted at
        /// Count - 3; a deselected type with a page loses it; types already in the right state are
        /// left alone. Example: from the five base pages, selecting Documents and Notes (Documents
        /// listed first) inserts Documents at index 2, then Notes at index 3. The result is
        /// welcome, customer/location, Documents, Notes, review, processing, complete.
        /// </summary>
        private void AddSelectionModels()
        {
            foreach (var item in _availableTypes)
            {
                if (_typeSelections.Contains(item) && !_selectionTypePageViewModels.ContainsKey(item))
                {
                    _selectionTypePageViewModels.Add(item, CreateSelectionTypePageViewModel(item));
                    PageModels.Insert(PageModels.Count - 3, _selectionTypePageViewModels[item]);
                }
                else if (!_typeSelections.Contains(item) && _selectionTypePageViewModels.ContainsKey(item))
                {
                    PageModels.Remove(_selectionTypePageViewModels[item]);
                    _selectionTypePageViewModels.Remove(item);
                }
            }
        }

        /// <summary>
        /// The Count - 3 insert point in AddSelectionModels relies on review, processing and
        /// complete being the last three pages added here.
        /// </summary>
        private void AddPageModels()
        {
            _addCustLocPageViewModel = new MassAddCustLocPageViewModel();
            PageModels.Add(new MassAddWelcomePageViewModel(_availableTypes));
            PageModels.Add(_addCustLocPageViewModel);
            PageModels.Add(new MassAddReviewPageViewModel());
            PageModels.Add(new MassAddProcessingPageViewModel());
            PageModels.Add(new MassAddCompletePageViewModel());
        }

        /// <summary>
        /// Maps the three known types to their item page; any other value yields null.
        /// </summary>
        private ItemPageViewModels.MassAddItemPageViewModel CreateSelectionTypePageViewModel(MassAddDocumentsNotesContactsType selectionType)
        {
            switch (selectionType)
            {
                case MassAddDocumentsNotesContactsType.Documents:
                    return new ItemPageViewModels.MassAddDocumentsPageViewModel();
                case MassAddDocumentsNotesContactsType.Notes:
                    return new ItemPageViewModels.MassAddNotesPageViewModel();
                case MassAddDocumentsNotesContactsType.Contacts:
                    return new ItemPageViewModels.MassAddContactsPageViewModel();
                default:
                    return null;
            }
        }

        /// <summary>
        /// BackgroundWorker raises RunWorkerCompleted through the synchronization context captured
        /// when the job started.
        /// </summary>
        private void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _backgroundWorkCompleted?.Invoke(e);
        }

        /// <summary>
        /// Runs on a worker thread, not the thread that called DoBackgroundWork.
        /// </summary>
        private void DoBackgroundWork(object sender, DoWorkEventArgs e)
        {
            _backgroundWork?.Invoke(e);
        }
    }
}
