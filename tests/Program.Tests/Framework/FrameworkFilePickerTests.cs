using System;
using System.IO;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.TextBox;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.Framework
{
    public class FrameworkFilePickerTests
    {
        [Fact]
        public void PickerTakesOnlyFilesOfItsFilter()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var notes = Path.Combine(folder, "notes.txt");
                var photo = Path.Combine(folder, "logo.JPEG");
                File.WriteAllText(notes, "x");
                File.WriteAllText(photo, "x");

                // The picker's Browse button holds a WPF element, so the picker is made without it:
                // only its base control and its file name box.
                var picker = ModuleRule.Without<NordabexOpenFileDialog>(typeof(NordabexUserControl));
                picker.NordabexFileNameTextBox = new NordabexTextBoxBase();
                picker.IsMandatory = true;
                picker.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Open;
                picker.FileFilter = "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|GIF Files|*.gif";

                picker.FileName = notes;
                picker.ValidateData();
                Assert.False(picker.IsValid);

                // Any pattern of a pair counts, whatever the case of the extension.
                picker.FileName = photo;
                picker.ValidateData();
                Assert.True(picker.IsValid);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
