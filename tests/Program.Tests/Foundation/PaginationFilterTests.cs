using NORDABEX.UMS.Shared.Pagination;
using Xunit;

namespace Program.Tests.Foundation
{
    public class PaginationFilterTests
    {
        // The update history pages with new PaginationFilter(PageSize, requestedPage), where
        // Previous from the first page asks for page 0.
        [Fact]
        public void AFilterKeepsARequestedPage_AndFallsBackToTheFirstPageOfTwentyFourForZeroOrLess()
        {
            var requested = new PaginationFilter(50, 3);
            Assert.Equal(3, requested.PageNumber);
            Assert.Equal(50, requested.PageSize);

            var fallback = new PaginationFilter(0, 0);
            Assert.Equal(1, fallback.PageNumber);
            Assert.Equal(24, fallback.PageSize);
        }
    }
}
