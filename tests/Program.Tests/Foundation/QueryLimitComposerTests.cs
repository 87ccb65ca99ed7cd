/*
 * Checks the SQL text, parameters and parameter declarations that the query-limit extensions build
 * from an attributed model. QueryLimitDataModel supplies the table prefix, QueryLimitField the
 * column, and DefaultQueryLimitField the column used when no selector is given. Every value
 * becomes its own numbered parameter (@ql0, @ql1, …) in the order the limits are chained. Unwrap
 * turns the chain into Text, Parameters and ParameterDefinitions.
 */
using System;
using System.Data;
using System.Linq;
using NORDABEX.UMS.SDK.Common.LimitOptions;
using Xunit;

namespace Program.Tests.Foundation
{
    public class QueryLimitComposerTests
    {
        [QueryLimitDataModel("Customer")]
        public class CustomerLimit
        {
            [DefaultQueryLimitField]
            [QueryLimitField("CustomerID")]
            public int CustomerID { get; set; }

            /// <summary>
            /// DbType and Precision set here yield NVARCHAR(50) in ParameterDefinitions. The int
            /// CustomerID yields INT, and the decimal Balance, which has no attribute settings,
            /// yields DECIMAL(15, 5).
            /// </summary>
            [QueryLimitField("LastName", DbType = DbType.String, Precision = 50)]
            public string LastName { get; set; }

            [QueryLimitField("Balance")]
            public decimal Balance { get; set; }
        }

        [Fact]
        public void ChainedLimitsJoinInOrderWithOneParameterPerValue()
        {
            var m = new CustomerLimit { CustomerID = 7, LastName = "Berg", Balance = 10m };
            // And wraps only its own new clause. Or wraps the limit it is given, and that limit's
            // clause is already parenthesised, which is why Balance ends up inside doubled
            // brackets.
            var limit = m.Is(() => m.CustomerID)
                .And(m, () => m.LastName)
                .Or(m.IsGreaterThan(() => m.Balance))
                .Unwrap();

            Assert.Equal("(Customer.CustomerID = @ql0) AND (Customer.LastName = @ql1) OR ((Customer.Balance > @ql2))", limit.Text);
            Assert.Equal(new object[] { 7, "Berg", 10m }, limit.Parameters.Select(p => p.Value).ToArray());
            Assert.Equal("@ql0 INT, @ql1 NVARCHAR(50), @ql2 DECIMAL(15, 5)", limit.ParameterDefinitions);
        }

        [Fact]
        public void ContainsEscapesPercentAndBetweenReadsTheUpperBoundFromTheSecondModel()
        {
            // With ß as the LIKE escape character, the percent sign in "5%" is written as ß%. The
            // pattern becomes "%5ß%%", so the user's percent matches literally instead of as a
            // wildcard.
            var m = new CustomerLimit { LastName = "5%" };
            var contains = m.Contains(() => m.LastName).Unwrap("@p");
            Assert.Equal("(Customer.LastName LIKE @p0 ESCAPE 'ß')", contains.Text);
            Assert.Equal("%5ß%%", contains.Parameters[0].Value);

            var low = new CustomerLimit { Balance = 1m };
            var high = new CustomerLimit { Balance = 99m };
            // IsBetween takes the lower bound from low and the upper bound from high through the
            // same property selector, giving two parameters in that order: 1 and 99.
            var between = low.IsBetween(high, () => low.Balance).Unwrap();
            Assert.Equal("(Customer.Balance BETWEEN @ql0 AND @ql1)", between.Text);
            Assert.Equal(new object[] { 1m, 99m }, between.Parameters.Select(p => p.Value).ToArray());
        }

        [Fact]
        public void InListUsesTheDefaultFieldAndRejectsAnEmptyList()
        {
            // With no selector, In uses CustomerID, the DefaultQueryLimitField. An empty array is
            // refused with InvalidOperationException even when a selector is given explicitly.
            var list = new[] { new CustomerLimit { CustomerID = 1 }, new CustomerLimit { CustomerID = 2 } };
            var limit = list.In().Unwrap();
            Assert.Equal("(Customer.CustomerID IN (@ql0, @ql1))", limit.Text);

            Assert.Throws<InvalidOperationException>(() => new CustomerLimit[0].In(() => list[0].CustomerID).Unwrap());
        }
    }
}
