/*
 * Checks the pattern Contains builds for a name search: the value is wrapped in percent signs, and
 * both ß and the underscore get a ß escape in front, so "Straße_1" becomes "%Straßßeß_1%".
 */
using NORDABEX.UMS.SDK.Common.LimitOptions;
using Xunit;

namespace Program.Tests.Foundation
{
    public class NameSearchPatternTests
    {
        [QueryLimitDataModel("Customer")]
        public class CustomerLimit
        {
            [QueryLimitField("LastName")]
            public string LastName { get; set; }
        }

        [Fact]
        public void ContainsMatchesSharpSAndUnderscoreLiterally()
        {
            var m = new CustomerLimit { LastName = "Straße_1" };
            var limit = m.Contains(() => m.LastName).Unwrap("@p");
            Assert.Equal("%Straßßeß_1%", limit.Parameters[0].Value);
        }
    }
}
