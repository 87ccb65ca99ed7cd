using NORDABEX.UMS.Shared.Models.PaymentImport;
using Xunit;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// An imported payment line carries several errors at once, including the ones the import
    /// screens name beyond the first 32 bits, and clearing one leaves the others.
    /// </summary>
    public class ImportErrorFlagsTests
    {
        [Fact]
        public void ErrorsPastTheIntBitsStaySeparateFlags()
        {
            var record = new PaymentRecord("line", 1);

            record.SetError("AMOUNT", ImportErrorType.WillCauseShutoff);
            record.SetError("AMOUNT", ImportErrorType.OutOfBalance);
            record.SetError("AMOUNT", ImportErrorType.InvalidAmount);

            Assert.True(record.HasFieldError("AMOUNT", ImportErrorType.WillCauseShutoff | ImportErrorType.OutOfBalance));
            Assert.False(record.HasFieldError("AMOUNT", ImportErrorType.WillCauseOverpayOnFinal));

            record.RemoveError("AMOUNT", ImportErrorType.WillCauseShutoff);

            Assert.Equal(ImportErrorType.OutOfBalance | ImportErrorType.InvalidAmount, record.GetError("amount"));
        }
    }
}
