using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Common.Forms.Location.StockModule;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// Reassign Stock Certificate: the location a search resolved belongs to the number it found.
    /// </summary>
    public class StockCertificateReassignTests
    {
        // The user found location 12, then types another number into the box: Save must not
        // reassign the certificate to location 12, so the typed number counts as unresolved.
        [Fact]
        public void TypingAnotherLocationNumberDropsTheLocationTheLastSearchFound()
        {
            var form = (ReassignStockCertificate)FormatterServices.GetUninitializedObject(typeof(ReassignStockCertificate));
            ModuleRule.Set(form, "ReassignLocationID", 12);

            ModuleRule.Run(form, "ltgReassignLocation_TextBoxTextChanged");

            Assert.Equal(0, (int)ModuleRule.Get(form, "ReassignLocationID"));
            Assert.True((bool)ModuleRule.Get(form, "blnReassignLocationChanged"));
        }
    }
}
