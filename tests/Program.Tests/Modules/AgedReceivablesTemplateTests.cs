using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using NORDABEX.UMS.FWK.UI;
using Xunit;
using EnhancedAgedReceivablesForm = NORDABEX.UMS.Client.EnhancedAgedReceivablesModule.Forms.EnhancedAgedReceivables;

namespace Program.Tests.Modules
{
    /// <summary>
    /// The aged-receivables export (the EnhancedAgedReceivables add-in's Export) copies its template workbook from the
    /// client's Addins folder to the file the user chose before Excel fills it.
    /// </summary>
    public class AgedReceivablesTemplateTests
    {
        /// <summary>Stands where the client's UI thread stands: what the worker hands it (its message boxes) waits.</summary>
        private sealed class UiThread : SynchronizationContext
        {
            public override void Send(SendOrPostCallback d, object state) { }
            public override void Post(SendOrPostCallback d, object state) { }
        }

        [Fact]
        public void Export_copies_the_template_from_the_client_Addins_folder_to_the_chosen_file()
        {
            // The form's base holds WPF-based buttons that Mono cannot build: the export runs on the form's fields, the
            // template's path among them as the form's constructor sets it.
            var form = (EnhancedAgedReceivablesForm)FormatterServices.GetUninitializedObject(typeof(EnhancedAgedReceivablesForm));
            ModuleRule.Set(form, "templatePath", @"Addins\bia-tror.xls");
            var periods = new DataTable("dtbForExport");
            ModuleRule.Set(form, "dtbForExport", periods);
            ModuleRule.Set(form, "dsDayRangeDetails", new DataSet { Tables = { periods } });
            var chosen = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            ModuleRule.Set(form, "strExportFileName", chosen);
            var report = new DataSet();
            report.Tables.Add();

            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var clientFolder = Path.Combine(bin.Parent.Parent.FullName, "Nordabex.Ums.Client", bin.Name);
            var savedFolder = Environment.CurrentDirectory;
            var savedUi = ThreadingHelper.DefaultSyncContext;
            try
            {
                // The client runs from its own folder, as its shortcut starts it.
                Environment.CurrentDirectory = clientFolder;
                ThreadingHelper.Initialize(new UiThread());
                using (var server = new ModuleRule.Server(("GetReportDataForEnhancedAgedReceivables", report)))
                {
                    var args = Activator.CreateInstance(typeof(EnhancedAgedReceivablesForm).GetNestedType("ServerArgs", BindingFlags.NonPublic));
                    ModuleRule.Run(form, "ExportDataAsync", args);
                    Assert.Single(server.Calls);
                }

                // Excel is then started by its COM class id, which Mono cannot do: the job stops there with its error box.
                Assert.Equal(File.ReadAllText(Path.Combine(clientFolder, "Addins", "bia-tror.xls")), File.ReadAllText(chosen));
            }
            finally
            {
                Environment.CurrentDirectory = savedFolder;
                ThreadingHelper.Initialize(savedUi);
                File.Delete(chosen);
            }
        }
    }
}
