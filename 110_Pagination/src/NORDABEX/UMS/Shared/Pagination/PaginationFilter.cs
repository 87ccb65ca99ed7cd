/*
 * Carries a requested page size and page number and turns them into skip offsets and page counts.
 * PaginationFilter replaces non-positive inputs with defaults (24 items, page 1), while
 * PagingUtils rejects out-of-range inputs with ArgumentException.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Pagination
{
    [Serializable]
    [DataContract]
    public class PaginationFilter
    {
        /// <summary>
        /// Parameterless and size-only forms delegate to the two-argument constructor, so the same
        /// fallback rules apply.
        /// </summary>
        public PaginationFilter() : this(PagingUtils.PAGE_SIZE, PagingUtils.DEFAULT_PAGE) { }
        public PaginationFilter(int pageSize) : this(pageSize, PagingUtils.DEFAULT_PAGE) { }
        /// <summary>
        /// These Range checks take effect only where DataAnnotations validation is run on the
        /// object.
        /// </summary>
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessageResourceName = "ValidPageNumberRange")]
        public int PageNumber { get; private set; } = PagingUtils.DEFAULT_PAGE;
        [DataMember]
        [Range(1, int.MaxValue, ErrorMessageResourceName = "ValidPageSizeRange")]
        public int PageSize { get; private set; } = PagingUtils.PAGE_SIZE;

        public PaginationFilter(int pageSize, int pageNumber)
        {
            this.PageSize = pageSize > 0 ? pageSize : PagingUtils.PAGE_SIZE;
            this.PageNumber = pageNumber > 0 ? pageNumber : PagingUtils.DEFAULT_PAGE;
        }
    }

    public static class PagingUtils
    {
        public const int PAGE_SIZE = 24;
        public const int DEFAULT_PAGE = 1;

        public static int GetSkipValue(int page, int pageSize)
        {
            if (page < DEFAULT_PAGE)
            {
                throw new ArgumentException("The page must not be less than 1");
            }

            if (pageSize < 1)
            {
                throw new ArgumentException("The page size must not be less than 1");
            }

            // Skip count is (page - 1) * pageSize; for example, page 3 with size 24 skips 48
            // items.
            return (int)Math.Ceiling((decimal)(page - 1) * (decimal)pageSize);
        }

        public static int GetPageCount(long numItems, int pageSize)
        {
            if (numItems < 0)
            {
                throw new ArgumentException("The number of items must not be less than 0");
            }

            if (pageSize < 1)
            {
                throw new ArgumentException("The page size must not be less than 1");
            }

            // Rounds up so a partial last page counts: 49 items at size 24 gives 3 pages, and 0
            // items gives 0.
            return (int)Math.Ceiling((decimal)(numItems) / (decimal)(pageSize));
        }
    }
}
