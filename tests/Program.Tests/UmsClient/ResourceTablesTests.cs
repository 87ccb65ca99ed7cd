using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests.UmsClient
{
    /// <summary>
    /// The resource tables that the client's designer classes and forms read, loaded from the built assemblies as
    /// their resource managers load them: the main window's icon and the control panel's tool bar (011), the payment
    /// services dashboard's texts (040), the presentation part's art (052), the IvrTech logo (024), the file checks' messages (069) and the update
    /// processor's texts (BrilaTix).
    /// </summary>
    public class ResourceTablesTests
    {
        [Fact]
        public void Every_designer_resource_class_gives_each_of_its_keys_a_value()
        {
            var client = typeof(NORDABEX.UMS.Client.PaymentServicesDashboard.Properties.Resources).Assembly;
            var classes = new[]
            {
                client.GetType("NORDABEX.UMS.Client.Properties.Resources", true),
                typeof(NORDABEX.UMS.Client.PaymentServicesDashboard.Properties.Resources),
                typeof(NORDABEX.UMS.Client.Presentation.Properties.Resources),
                typeof(Nordabex.Ums.Ams.IvrTech.Client.IvrTechClientProvider).Assembly.GetType("Nordabex.Ums.Ams.IvrTech.Client.Resources", true),
                Type.GetType("Nordabex.Extensions.Resources.Errors, Nordabex.Ums.Shared", true),
            };
            var missing = new List<string>();
            var read = 0;
            foreach (var type in classes)
                foreach (var key in type.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(p => p.PropertyType != typeof(ResourceManager) && p.PropertyType != typeof(CultureInfo)))
                {
                    read++;
                    try { if (key.GetValue(null) == null) missing.Add(type.FullName + "." + key.Name); }
                    catch (TargetInvocationException e) { missing.Add(type.FullName + "." + key.Name + ": " + e.InnerException.Message); }
                }

            Assert.Empty(missing);
            Assert.Equal(76 + 73 + 1 + 187 + 383 + 24 + 1 + 1 + 4, read);

            // BrilaTix is a WPF program built apart: its resource manager first reads the assembly's WPF attributes,
            // which Mono cannot load, so its table is read as that manager reads it after them.
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var brilaTix = Assembly.ReflectionOnlyLoadFrom(Path.Combine(bin.Parent.Parent.FullName, "BrilaTix", bin.Name, "BrilaTix.exe"))
                .GetType("Nordabex.Ums.BrilaTix.Properties.Resources", true);
            using (var table = new ResourceReader(brilaTix.Assembly.GetManifestResourceStream(brilaTix.FullName + ".resources")))
            {
                var texts = table.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => e.Value as string);
                var keys = brilaTix.GetProperties(BindingFlags.Static | BindingFlags.Public).Where(p => p.PropertyType.FullName == "System.String").ToList();
                Assert.Equal(20, keys.Count);
                Assert.All(keys, key => Assert.False(string.IsNullOrEmpty(texts[key.Name])));
            }
        }

        // The payment services dashboard's amount comparison list, as its view asks the presentation part's lookup for
        // it: the lookup reads the table of the client assembly that holds the enumeration (052's), not 040's.
        [Fact]
        public void Dashboard_lists_its_amount_comparisons_by_their_texts()
        {
            var list = (IEnumerable)new NORDABEX.UMS.Client.Presentation.Converters.EnumerationMarkupExtension(
                typeof(NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations.Comparison)).ProvideValue(null);

            Assert.Equal(new[] { "...", "Equal to", "Less than", "Greater than" },
                list.Cast<NORDABEX.UMS.Client.Presentation.Converters.EnumerationMarkupExtension.EnumerationMember>().Select(m => m.Description));
        }

        [Fact]
        public void Forms_read_their_images_from_their_own_tables_and_the_wizard_lists_its_two_step_marks()
        {
            // What each InitializeComponent asks its ComponentResourceManager for (the forms themselves hold the UI
            // framework's WPF-based buttons, which Mono cannot load).
            var forms = new Dictionary<string, string[]>
            {
                ["NORDABEX.UMS.Client.Controls.Customer.ControlPanel.OwnerControl"] = new[] { "btnOwnerCntryLookup.Image", "btnOwnerStateLookUp.Image" },
                ["NORDABEX.UMS.Client.Forms.Company.SetupAddress"] = new[] { "errFormErrors.Icon" },
                ["NORDABEX.UMS.Client.Forms.Wizards.WizardBaseClass"] = new[] { "pbxMoveIn.Image", "pbxMoveOut.Image" },
                ["NORDABEX.CASSImportExport"] = new[] { "btnFirst.Image", "btnLast.Image", "btnNext.Image", "btnPrevious.Image" },
            };
            var client = typeof(NORDABEX.UMS.Client.PaymentServicesDashboard.Properties.Resources).Assembly;
            foreach (var form in forms)
            {
                var resources = new ComponentResourceManager(client.GetType(form.Key, true));
                Assert.All(form.Value, key => Assert.NotNull(resources.GetObject(key)));
            }

            var wizard = new ComponentResourceManager(client.GetType("NORDABEX.UMS.Client.Forms.Wizards.WizardBaseClass", true));
            using (var list = new ImageList())
            {
                list.ImageStream = (ImageListStreamer)wizard.GetObject("imgList.ImageStream");
                list.Images.SetKeyName(0, "");
                list.Images.SetKeyName(1, "");
                Assert.Equal(2, list.Images.Count);
            }
        }
    }
}
