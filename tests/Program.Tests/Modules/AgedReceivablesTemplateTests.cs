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
            public SendOrPostCallback FirstSent;
            public override void Send(SendOrPostCallback d, object state) { FirstSent = FirstSent ?? d; }
            public override void Post(SendOrPostCallback d, object state) { }

            /// <summary>The error the worker's first message box would show, found through the delegates that hand it on.</summary>
            public Exception ErrorShown() => Captured(FirstSent.Target);

            private static Exception Captured(object closure)
            {
                foreach (var field in closure.GetType().GetFields())
                {
                    var value = field.GetValue(closure);
                    var found = value as Exception ?? (value is Delegate d && d.Target != null ? Captured(d.Target) : null);
                    if (found != null) return found;
                }
                return null;
            }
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
            // The chosen file's folder is not made, so the copy is the step that fails. The step after it starts Excel by its
            // COM class id, which Mono either refuses with the same error box or, in some builds, ends the whole process on.
            var chosen = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "aged.xls");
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
                var ui = new UiThread();
                ThreadingHelper.Initialize(ui);
                using (var server = new ModuleRule.Server(("GetReportDataForEnhancedAgedReceivables", report)))
                {
                    var args = Activator.CreateInstance(typeof(EnhancedAgedReceivablesForm).GetNestedType("ServerArgs", BindingFlags.NonPublic));
                    ModuleRule.Run(form, "ExportDataAsync", args);
                    Assert.Single(server.Calls);
                }

                // The template was found (else the box shows 'Unable to load source workbook') and copied to the chosen file, whose
                // missing folder is what the box shows.
                var shown = Assert.IsType<DirectoryNotFoundException>(ui.ErrorShown());
                Assert.Contains(chosen, shown.Message);
            }
            finally
            {
                Environment.CurrentDirectory = savedFolder;
                ThreadingHelper.Initialize(savedUi);
            }
        }
    }
}
