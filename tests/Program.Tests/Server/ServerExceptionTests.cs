/*
 * Writes an AdminException with NetDataContractSerializer to memory and reads it back, checking
 * that ErrorCode survives the round trip.
 */
using System.IO;
using System.Runtime.Serialization;
using NORDABEX.UMS.Administration;
using Xunit;

namespace Program.Tests.Server
{
    public class ServerExceptionTests
    {
        [Fact]
        public void AdminExceptionKeepsItsErrorCodeAcrossTheWire()
        {
            var serializer = new NetDataContractSerializer();
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, new AdminException("Gateway in use") { ErrorCode = 50123 });
                // The stream must be rewound, or ReadObject would start at the end of what was
                // written.
                stream.Position = 0;

                var copy = (AdminException)serializer.ReadObject(stream);

                Assert.Equal(50123, copy.ErrorCode);
            }
        }
    }
}
