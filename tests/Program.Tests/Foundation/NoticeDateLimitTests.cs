using NORDABEX.UMS.FCL.Utils;
using Xunit;

namespace Program.Tests.Foundation
{
    public class NoticeDateLimitTests
    {
        // A notice sent to AMS with only the "to" date picked carries TranDateThrough alone.
        [Fact]
        public void AThroughDateAloneGivesAValidDateCondition()
        {
            string filter = new CFilter().GenerateFilter("<NewDataSet><tblTranMaster><TranDateThrough>2024-03-05T00:00:00</TranDateThrough></tblTranMaster></NewDataSet>");

            Assert.DoesNotContain("( AND", filter);
        }
    }
}
