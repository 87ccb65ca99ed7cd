/*
 * Creates the aged-receivables form without running its constructor and fills its day-range table
 * with one period whose max is DBNull. It checks that the same-start-end check still passes, while
 * the min-versus-max check returns false instead of failing.
 */
using System;
using System.Runtime.Serialization;
using Xunit;
using EnhancedAgedReceivablesForm = NORDABEX.UMS.Client.EnhancedAgedReceivablesModule.Forms.EnhancedAgedReceivables;

namespace Program.Tests.Modules
{
    /// <summary>The aged-receivables export checks the custom aging periods before it asks for a file.</summary>
    public class AgingPeriodCheckTests
    {
        [Fact]
        public void A_custom_period_whose_max_was_cleared_is_refused_instead_of_failing_the_check()
        {
            // GetUninitializedObject skips the constructor, so the form's fields start at their
            // defaults and only the table the test sets holds data.
            var form = (EnhancedAgedReceivablesForm)FormatterServices.GetUninitializedObject(typeof(EnhancedAgedReceivablesForm));
            var periods = form.GetDefaultDayRangeGroupDetails();
            periods.Clear();
            periods.Rows.Add(1, 1, 1, DBNull.Value, 1, 1);
            ModuleRule.Set(form, "dtbDayRangeGroupDetails", periods);

            Assert.True((bool)ModuleRule.Run(form, "ValidSameStartEnd"));
            Assert.False((bool)ModuleRule.Run(form, "ValidMinPeriodGTEMax"));
        }
    }
}
