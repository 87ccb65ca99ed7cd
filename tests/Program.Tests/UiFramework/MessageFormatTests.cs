using NORDABEX.UMS.Client.Utils;
using Xunit;

namespace Program.Tests.UiFramework
{
    public class MessageFormatTests
    {
        // A validation or delete message fills "~1" with a record's value; a name that holds a
        // tilde is put in as it is, not read again as a marker.
        [Fact]
        public void ValueWithTildeIsInsertedAsIs()
        {
            Assert.Equal("Smith~Jones is in use", "~1 is in use".UMSFormat("Smith~Jones"));
        }
    }
}
