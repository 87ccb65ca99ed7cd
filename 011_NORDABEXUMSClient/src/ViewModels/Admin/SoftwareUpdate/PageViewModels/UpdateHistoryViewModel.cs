/*
 * Shows the software-update history one page at a time. Each page is fetched from the
 * administration service on queued work, which stores the raw result in UpdateHistory and
 * refreshes the bound PagedResultViewModel from it. MapHistory wraps each entry in a
 * HistoryViewModel. The four paging commands request the first, previous, next or last page.
 * IsBlocking is raised while a fetch runs, which turns CanPage off, and the commands' CanExecute
 * is re-raised on both sides of the work. PaginationFilter carries the page size between requests
 * and has to be set before GetUpdateHistory runs.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Pagination;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
    internal class UpdateHistoryViewModel : SoftwareUpdatePageViewModelBase
    {
        /// <summary>
        /// Raw result of the latest fetch, or the one passed in; the paging commands compute their
        /// target page from its PageNumber and PageCount.
        /// </summary>
        private PagedResult<SoftwareUpdateHistory> _updateHistory;

        private PagedResultViewModel<HistoryViewModel> _updateHistoryCollection;

        #region View-Level API

        private readonly DelegateCommand<object> _PagingFirstCommand;
        private readonly DelegateCommand<object> _PagingPreviousCommand;
        private readonly DelegateCommand<object> _PagingNextCommand;
        private readonly DelegateCommand<object> _PagingLastCommand;

        public override string PageDisplayNameResourceName => ResourceConstants.PageDisplayName.ToString();
        public override string PageHeaderLabelResourceName => ResourceConstants.ContentHeader.ToString();

        /// <summary>
        /// Asking for page 0 reuses a non-null history as it is, while a null history makes the
        /// worker fetch the first page with a default filter. Either way the work is queued, so the
        /// collection may be filled after the constructor returns.
        /// </summary>
        public UpdateHistoryViewModel(PagedResult<SoftwareUpdateHistory> updateHistory)
        {
            using (DeferUpdate())
            {
                UpdateHistory = updateHistory;
                RefreshHistory(UpdateHistory, 0);

                _PagingFirstCommand = new DelegateCommand<object>(DoPagingFirstCommand, CanDoPagingFirstCommand);
                _PagingPreviousCommand = new DelegateCommand<object>(DoPagingPreviousCommand, CanDoPagingPreviousCommand);
                _PagingNextCommand = new DelegateCommand<object>(DoPagingNextCommand, CanDoPagingNextCommand);
                _PagingLastCommand = new DelegateCommand<object>(DoPagingLastCommand, CanDoPagingLastCommand);
            }
        }

        public ICommand PagingFirstCommand => _PagingFirstCommand;
        public ICommand PagingPreviousCommand => _PagingPreviousCommand;
        public ICommand PagingNextCommand => _PagingNextCommand;
        public ICommand PagingLastCommand => _PagingLastCommand;

        private PaginationFilter _paginationFilter = new PaginationFilter();

        public PagedResult<SoftwareUpdateHistory> UpdateHistory
        {
            get => _updateHistory;
            private set
            {
                _updateHistory = value;
                OnPropertyChanged(nameof(UpdateHistory));
            }
        }

        public PagedResultViewModel<HistoryViewModel> UpdateHistoryCollection
        {
            get => _updateHistoryCollection;
            set
            {
                _updateHistoryCollection = value;
                OnPropertyChanged(nameof(UpdateHistoryCollection));
                // The paging flags derive from the collection, so they are re-announced whenever a
                // new collection is assigned.
                OnPropertyChanged(nameof(CanPage));
                OnPropertyChanged(nameof(CanPagePrevious));
                OnPropertyChanged(nameof(CanPageNext));
            }
        }

        /// <summary>
        /// Paging needs items, more than one page and no fetch in progress; with a PageCount of 1,
        /// every paging command is disabled.
        /// </summary>
        public bool CanPage => UpdateHistoryCollection != null && UpdateHistoryCollection.TotalItems > 0 && UpdateHistoryCollection.PageCount > 1 && !IsBlocking;
        public bool CanPagePrevious => CanPage && UpdateHistoryCollection.PageNumber > 1;
        /// <summary>
        /// Example: on page 2 of 5 both previous and next are allowed; on page 5 of 5 only previous
        /// is.
        /// </summary>
        public bool CanPageNext => CanPage && UpdateHistoryCollection.PageNumber < UpdateHistoryCollection.PageCount;

        /// <summary>
        /// The resource format receives the current page number as its first argument and the page
        /// count as its second.
        /// </summary>
        public string PagingStatusMessage => string.Format(ResourceHolder.GetString(ResourceConstants.PagingStatus), UpdateHistoryCollection.PageNumber, UpdateHistoryCollection.PageCount);
        public string PagingStatusResource => ResourceConstants.PagingStatus.ToString();

        /// <summary>
        /// First mirrors Previous and Last mirrors Next, so each pair is enabled and disabled
        /// together.
        /// </summary>
        private bool CanDoPagingLastCommand(object nothing) => CanPageNext;

        private void DoPagingLastCommand(object nothing) => RefreshHistory(UpdateHistory, UpdateHistory.PageCount);

        private bool CanDoPagingNextCommand(object nothing) => CanPageNext;

        /// <summary>
        /// Example: from page 2 this requests page 3, which the worker turns into a new filter with
        /// the same page size.
        /// </summary>
        private void DoPagingNextCommand(object nothing) => RefreshHistory(UpdateHistory, UpdateHistory.PageNumber + 1);

        private bool CanDoPagingPreviousCommand(object nothing) => CanPagePrevious;

        private void DoPagingPreviousCommand(object nothing) => RefreshHistory(UpdateHistory, UpdateHistory.PageNumber - 1);

        private bool CanDoPagingFirstCommand(object nothing) => CanPagePrevious;

        private void DoPagingFirstCommand(object nothing) => RefreshHistory(UpdateHistory, 1);

        /// <summary>
        /// Returns at once; the fetch and the collection update run in RefreshHistoryWorker on
        /// queued work.
        /// </summary>
        public void RefreshHistory(PagedResult<SoftwareUpdateHistory> updateHistory = null, int requestedPage = 0)
        {
            ThreadingHelper.QueueWork(RefreshHistoryWorker, updateHistory, requestedPage);
        }

        private void RefreshHistoryWorker(PagedResult<SoftwareUpdateHistory> updateHistory = null, int requestedPage = 0)
        {
            // When the page is already blocking and not in an update, the worker leaves IsBlocking
            // and the command states untouched at both start and end, so a block already in place
            // stays set after this refresh.
            var requiresPagingReset = IsBlocking && !IsUpdating;

            try
            {
                if (!requiresPagingReset) ThreadingHelper.SyncInvoke(() =>
                {
                    IsBlocking = true;
                    RaisePagingCommandsCanExecuteChanged();
                });

                //first try
                if (updateHistory == null)
                {
                    // With no history given, the filter is reset to its defaults before fetching,
                    // so the first page loads with the default page size.
                    PaginationFilter = new PaginationFilter();
                    UpdateHistory = GetUpdateHistory();
                }
                //non-first try when data was already available
                else if (updateHistory != null && requestedPage > 0)
                {
                    // A positive page number on existing data keeps the current page size and asks
                    // the service for that page. A non-null history with page 0 falls to the else
                    // branch and is shown without a service call.
                    PaginationFilter = new PaginationFilter(PaginationFilter.PageSize, requestedPage);
                    UpdateHistory = GetUpdateHistory();
                }
                else
                {
                    UpdateHistory = updateHistory;
                }

                using (DeferUpdate())
                {
                    // Only a page with items fills the collection; a null result or an empty page
                    // replaces it with an empty PagedResultViewModel. An existing collection is
                    // updated in place through SetProperties instead of being replaced, and
                    // MapHistory is passed as a delegate that reads the current UpdateHistory.
                    if (UpdateHistory?.Items?.Count > 0)
                    {
                        if (UpdateHistoryCollection == null)
                            UpdateHistoryCollection =
                                new PagedResultViewModel<HistoryViewModel>(UpdateHistory.PageNumber,
                                                                           UpdateHistory.PageCount,
                                                                           UpdateHistory.TotalItems,
                                                                           MapHistory);
                        else
                            UpdateHistoryCollection.SetProperties(UpdateHistory.PageNumber,
                                                                  UpdateHistory.PageCount,
                                                                  UpdateHistory.TotalItems,
                                                                  MapHistory);
                    }
                    else
                    {
                        UpdateHistoryCollection = new PagedResultViewModel<HistoryViewModel>();
                    }
                }
            }
            catch(Exception ex)
            {
                // A failed fetch is handed to the exception publisher and not rethrown; the
                // finally block still runs.
                Publisher.Publish(ex);
            }
            finally
            {
                if (!requiresPagingReset) ThreadingHelper.SyncInvoke(() =>
                {
                    IsBlocking = false;
                    RaisePagingCommandsCanExecuteChanged();
                });
            }
        }

        /// <summary>
        /// Makes the bound paging controls query CanExecute again after IsBlocking or the page has
        /// changed.
        /// </summary>
        private void RaisePagingCommandsCanExecuteChanged()
        {
            _PagingFirstCommand.RaiseCanExecuteChanged();
            _PagingPreviousCommand.RaiseCanExecuteChanged();
            _PagingNextCommand.RaiseCanExecuteChanged();
            _PagingLastCommand.RaiseCanExecuteChanged();
        }

        internal PaginationFilter PaginationFilter
        {
            get => _paginationFilter;
            set
            {
                _paginationFilter = value;

                OnPropertyChanged(nameof(PaginationFilter));
            }
        }

        /// <summary>
        /// The call passes operation None, 0 and the current PaginationFilter, so the filter must
        /// be set before this runs.
        /// </summary>
        private PagedResult<SoftwareUpdateHistory> GetUpdateHistory() => 
            WcfFactoryController.Invoke<IAdministration, PagedResult<SoftwareUpdateHistory>>
                (admin => admin.GetSoftwareUpdateHistory(SoftwareUpdateOperation.None, 0, PaginationFilter));

        /// <summary>
        /// Returns an empty collection instead of null when the current history has no items.
        /// </summary>
        private DeepObservableCollection<HistoryViewModel> MapHistory()
        {
            if(UpdateHistory?.Items?.Any() == true)
               return UpdateHistory.Items.Select(h => new HistoryViewModel(h)).ToDeepObservableCollection();
            return new DeepObservableCollection<HistoryViewModel>();
        }

        #endregion

        #region UI Bindings

        #endregion

        #region Backing Fields

        #endregion

        /// <summary>
        /// Resource keys, handed out as resource names or looked up through ResourceHolder.
        /// </summary>
        private class ResourceConstants
        {
            public const string PageDisplayName = "SoftwareUpdates.UpdateHistory.Label.PageDisplayName";
            public const string ContentHeader = "SoftwareUpdates.UpdateHistory.Label.ContentHeader";
            public const string PagingStatus = "SoftwareUpdates.UpdateHistory.Label.PagingStatus";
        }
    }
}
