/*
 * Quotify wraps a path in double quotes and Unquotify removes them again, keeping the spaces and
 * backslashes inside. A null string quotifies to a pair of empty quotes instead of throwing.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using Xunit;

namespace Program.Tests.Foundation
{
    public class StringExtensionsTests
    {
        [Fact]
        public void QuotifyAndUnquotifyRoundTripAPath()
        {
            var quoted = @"C:\Program Files\UMS\data.csv".Quotify();
            Assert.Equal("\"C:\\Program Files\\UMS\\data.csv\"", quoted);
            Assert.Equal(@"C:\Program Files\UMS\data.csv", quoted.Unquotify());
            Assert.Equal("\"\"", ((string)null).Quotify());
        }
    }
}
