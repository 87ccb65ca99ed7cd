/*
 * Holds one page of query results for data-contract serialization, in a generic typed form and an
 * untyped IList form with the same shape. Each constructor stores its four values as given, with
 * no validation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Pagination
{
    [Serializable]
    [DataContract]
    public class PagedResult<T>
    {
        /// <summary>
        /// pageCount is not derived here; callers can compute it with PagingUtils.GetPageCount from
        /// totalItems and the page size.
        /// </summary>
        public PagedResult(int pageNumber, int pageCount, int totalItems, List<T> items)
        {
            PageNumber = pageNumber;
            PageCount = pageCount;
            TotalItems = totalItems;
            Items = items;
        }

        [DataMember]
        public virtual int PageNumber { get; private set; }

        [DataMember]
        public virtual int PageCount { get; private set; }

        [DataMember]
        public virtual int TotalItems { get; private set; }

        /// <summary>
        /// The list reference is kept, not copied, so later changes to the caller's list show
        /// through.
        /// </summary>
        [DataMember]
        public virtual List<T> Items { get; private set; }
    }

    [Serializable]
    [DataContract]
    public class PagedResult
    {
        public PagedResult(int pageNumber, int pageCount, int totalItems, System.Collections.IList items)
        {
            PageNumber = pageNumber;
            PageCount = pageCount;
            TotalItems = totalItems;
            Items = items;
        }

        [DataMember]
        public virtual int PageNumber { get; private set; }

        [DataMember]
        public virtual int PageCount { get; private set; }

        [DataMember]
        public virtual int TotalItems { get; private set; }

        [DataMember]
        public virtual System.Collections.IList Items { get; private set; }
    }
}
