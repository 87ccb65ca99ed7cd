using System.Collections;
using System.Linq;
using NORDABEX.UMS.Client.Presentation.Converters;
using Xunit;

namespace Program.Tests.Presentation
{
    /// <summary>
    /// The presentation part's (052) pieces that Mono can load: the enumeration lookup that drop-downs fill their
    /// items from.
    /// </summary>
    public class EnumerationMarkupExtensionTests
    {
        // A drop-down bound to a nullable enumeration lists its members by their texts, as the plain enumeration does
        // for the payment services dashboard.
        [Fact]
        public void EnumerationMarkupExtension_lists_the_members_of_a_nullable_enumeration_by_their_texts()
        {
            var list = (IEnumerable)new EnumerationMarkupExtension(
                typeof(NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations.Comparison?)).ProvideValue(null);

            Assert.NotNull(list);
            Assert.Equal(new[] { "...", "Equal to", "Less than", "Greater than" },
                list.Cast<EnumerationMarkupExtension.EnumerationMember>().Select(m => m.Description));
        }
    }
}
