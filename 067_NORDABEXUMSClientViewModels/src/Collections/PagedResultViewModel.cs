using System;

namespace NORDABEX.UMS.Client.ViewModels.Collections
{

    /// <summary>
    /// A wrapper for a collection that exposes paging support
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PagedResultViewModel<T> : ViewModelBase where T : ViewModelBase
    {

        private DeepObservableCollection<T> items;

        private int pageNumber;

        private int pageCount;

        private int totalItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="PagedResultViewModel{T}" /> class.
        /// </summary>
        public PagedResultViewModel() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PagedResultViewModel{T}" /> class.
        /// </summary>
        /// <param name="pageNumber">The page number being returned.</param>
        /// <param name="pageCount">The number of items per page.</param>
        /// <param name="totalItems">The total number of items in the collection.</param>
        /// <param name="items">The list of items associated with the PagedResult.</param>
        public PagedResultViewModel(Int32 pageNumber, Int32 pageCount, Int32 totalItems, DeepObservableCollection<T> items) {
            // Both constructors route through SetProperties, so a null item list becomes an empty
            // collection and Items is never null after construction.
            SetProperties(pageNumber, pageCount, totalItems, items);
        }

        /// <summary>
        /// The mapper is invoked once, eagerly, during construction; passing no mapper yields an
        /// empty Items collection.
        /// </summary>
        public PagedResultViewModel(Int32 pageNumber, Int32 pageCount, Int32 totalItems, Func<DeepObservableCollection<T>> itemsMapper = null) : this(pageNumber, pageCount, totalItems, itemsMapper != null ? itemsMapper?.Invoke() : null) {
        }

        /// <summary>
        /// Gets or sets the current page number.
        /// </summary>
        /// <value>
        /// The current page number.
        /// </value>
        public int PageNumber {
            get { return pageNumber; }
            private set {
                pageNumber = value;
                OnPropertyChanged("PageNumber");
            }
        }

        /// <summary>
        /// Gets or sets the count of items per page.
        /// </summary>
        /// <value>
        /// The count of items per page.
        /// </value>
        public int PageCount {
            get { return pageCount; }
            private set {
                pageCount = value;
                OnPropertyChanged("PageCount");
            }
        }

        /// <summary>
        /// Gets or sets the total items.
        /// </summary>
        /// <value>
        /// The total items.
        /// </value>
        public int TotalItems {
            get { return totalItems; }
            private set {
                totalItems = value;
                OnPropertyChanged("TotalItems");
            }
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        public DeepObservableCollection<T> Items {
            get { return items; }
            private set {
                items = value;
                OnPropertyChanged("Items");
                // PageNumber is raised again here so bindings that depend on both the page and its
                // items refresh together once the items arrive.
                OnPropertyChanged("PageNumber");
            }
        }

        /// <summary>
        /// Sets the paged properties.
        /// </summary>
        public void SetProperties(Int32 pageNumber, Int32 pageCount, Int32 totalItems, DeepObservableCollection<T> items) {
            // Items is assigned last, so listeners reacting to the Items change already see the
            // new page number, page size and total.
            PageNumber = pageNumber;
            PageCount = pageCount;
            TotalItems = totalItems;
            // A null list is replaced by an empty collection so binders can enumerate Items
            // without a null check.
            Items = items ?? new DeepObservableCollection<T>();
        }

        public void SetProperties(Int32 pageNumber, Int32 pageCount, Int32 totalItems, Func<DeepObservableCollection<T>> itemsMapper = null) {
            SetProperties(pageNumber, pageCount, totalItems, itemsMapper != null ? itemsMapper?.Invoke() : null);
        }
    }
}
