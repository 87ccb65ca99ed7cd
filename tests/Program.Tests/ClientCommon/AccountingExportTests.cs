/*
 * Tests that AccountingExport looks up a ledger name in GLAppConfig.xml, loads the Module type
 * named there, and hands the export to it. The constructor writes a fresh config file before each
 * test and resets the recording module's static state. Dispose removes the file afterwards. The
 * config holds one entry that points at a real exporter and one that points at System.Object.
 * Between them they cover a working export, an unfit module, an unknown name and a missing file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ExternalInterfaces.Accounting;
using Xunit;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// The GL export module named in GLAppConfig.xml (beside the program) is loaded by type name and
    /// does the export.
    /// </summary>
    public class AccountingExportTests : IDisposable
    {
        /// <summary>
        /// The file goes in the test binary's base directory because that is where the code under
        /// test looks for it.
        /// </summary>
        private static readonly string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GLAppConfig.xml");

        public AccountingExportTests()
        {
            // TestLedger names RecordingLedgerExport by its assembly-qualified name, so it can be
            // loaded. NotAnExporter names System.Object, which also loads but is not an
            // IGeneralLedgerExport.
            File.WriteAllText(ConfigPath,
                "<GeneralLedger><Export>" +
                "<TestLedger><Module>" + typeof(RecordingLedgerExport).AssemblyQualifiedName + "</Module></TestLedger>" +
                "<NotAnExporter><Module>" + typeof(object).AssemblyQualifiedName + "</Module></NotAnExporter>" +
                "</Export></GeneralLedger>");
            // LastFile is static and would otherwise carry over from an earlier test. xUnit builds
            // a new instance for each test, so this runs before every test.
            RecordingLedgerExport.LastFile = null;
        }

        public void Dispose()
        {
            // File.Delete does not throw when the file is already gone, as it is after
            // WithoutTheConfigFileExportFails.
            File.Delete(ConfigPath);
        }

        [Fact]
        public void ExportGoesToTheConfiguredModule()
        {
            Assert.True(AccountingExport.ExportGeneralLedger("ledger.csv", "TestLedger"));
            Assert.Equal("ledger.csv", RecordingLedgerExport.LastFile);
        }

        [Fact]
        public void UnknownOrUnfitModulesExportNothingButCountAsInstalled()
        {
            Assert.False(AccountingExport.ExportGeneralLedger("ledger.csv", "Missing"));
            Assert.False(AccountingExport.ExportGeneralLedger("ledger.csv", "NotAnExporter"));
            Assert.Null(RecordingLedgerExport.LastFile);
            // An unknown name counts as installed. TestLedger reports the false that
            // RecordingLedgerExport.IsApplicationInstalled returns.
            Assert.True(AccountingExport.IsApplicationInstalled("Missing", false, null));
            Assert.False(AccountingExport.IsApplicationInstalled("TestLedger", false, null));
        }

        [Fact]
        public void WithoutTheConfigFileExportFails()
        {
            File.Delete(ConfigPath);
            Assert.False(AccountingExport.ExportGeneralLedger("ledger.csv", "TestLedger"));
        }

        public class RecordingLedgerExport : IGeneralLedgerExport
        {
            /// <summary>
            /// The test never holds the instance that the code under test creates from the type
            /// name, so the filename is recorded in a static field.
            /// </summary>
            public static string LastFile;

            public bool ExportGeneralLedger(string filename)
            {
                // The one-argument overload forwards with a null owner, so both paths record the
                // file.
                return ExportGeneralLedger(filename, null);
            }

            public bool ExportGeneralLedger(string filename, IWin32Window owner)
            {
                LastFile = filename;
                return true;
            }

            public bool IsApplicationInstalled(bool displayMessage, IWin32Window owner)
            {
                return false;
            }
        }
    }
}
