using System;
using System.Data;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using NORDABEX.UMS.Shared.Models.PaymentImport;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class PaymentImportErrorReportTests
    {
        // Importing a lockbox payment file: the error report after the update step lists each
        // payment it refused at the file's one-based line, under the record's own company, with the
        // update step's reason.
        [Fact]
        public void LockboxErrorReportListsRefusedPaymentsByFileLine()
        {
            var refused = new PaymentRecord("0042,125.50", 4)
            {
                CompanyID = 3,
                AccountNumber = "0042",
                LocationID = "7",
                PaymentAmount = 125.50m,
                PaymentMethod = "CHK",
                PaymentDate = new DateTime(2026, 3, 2),
                UpdateErrorMessage = "Account is final billed."
            };

            DataTable report = ImportPaymentsHelper.CreateLockboxErrorData(new[] { new PaymentRecordViewModel(refused) }).Tables[0];

            var row = Assert.Single(report.Rows.Cast<DataRow>());
            Assert.Equal("5", row["LINE_NO"]);
            Assert.Equal("3", row["COMPANY_ID"]);
            Assert.Equal("0042", row["ACCT_NO"]);
            Assert.Equal("Account is final billed.", row["PROBLEM"]);
        }
    }
}
