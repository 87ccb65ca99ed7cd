using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Native;
using Xunit;

namespace Program.Tests.UiFramework
{
    public class UiFrameworkTests
    {
        [Fact]
        public void SkinChangeReachesALiveControlAndClearingItRestoresTheDefault()
        {
            var panel = new NordabexPanel();
            try
            {
                var holder = new SkinHolder("Blue");
                var panelSkin = new PanelSkin();
                panelSkin.IsTransparent = false;
                panelSkin.BackColor = Color.SteelBlue;
                holder.AddSkin(typeof(Panel), panelSkin);

                SkinEngine.CurrentSkin = holder;
                Assert.Equal(Color.SteelBlue, panel.BackColor);

                // A control made while the skin is in force takes it at once.
                using (var later = new NordabexPanel())
                    Assert.Equal(Color.SteelBlue, later.BackColor);

                SkinEngine.CurrentSkin = null;
                Assert.Equal(Control.DefaultBackColor, panel.BackColor);
            }
            finally
            {
                SkinEngine.CurrentSkin = null;
                panel.Dispose();
            }
        }

        [Fact]
        public void FormWithAddRightsLosesAddWhileItsDataWindowIsInEditMode()
        {
            // A dialog owned by a screen whose user may add (3) takes that right over on load.
            using (var owner = new NordabexBaseForm())
            using (var form = new NordabexForm())
            {
                owner.PermissionID = (int)AccessPermission.Add;
                form.Owner = owner;
                form.ELDATOProperty = new { FormMode = 1 };
                form.Show();

                Assert.Equal((int)AccessPermission.Add, form.PermissionID);
                // Add rights below Modify open the form read-only (mode 4).
                Assert.Equal(4, form.FormMode);
                Assert.True(form.AddBtnEnabled());
                Assert.True(form.EditBtnEnabled());
                Assert.False(form.DeleteBtnEnabled());

                // The data window moves to edit (2): Add goes off, Edit stays.
                form.ELDATOProperty = new { FormMode = 2 };
                Assert.False(form.AddBtnEnabled());
                Assert.True(form.EditBtnEnabled());
                form.Close();
            }
        }
        // A form with a mode, as the setup forms are. NordabexBaseSetupForm itself can't be made
        // here: its Close button is a NordabexButtonBase, which holds a WPF UIElement, and a mode
        // change on a NordabexBaseForm with controls runs AccessManager's caption pass, which
        // loads the grid types that hold one too.
        private sealed class ModeForm : Form, IFormModeOwner
        {
            public int FormMode { get; set; }
        }

        [Fact]
        public void FormModeViewDisablesTheFormsControlsSaveTheViewEnabledOnes()
        {
            using (var form = new ModeForm())
            {
                var codes = new NordabexListBox();
                var history = new NordabexListBox { ViewEnabled = true };
                var box = new Panel();
                box.Controls.Add(history);
                form.Controls.Add(codes);
                form.Controls.Add(box);

                form.FormMode = (int)FormMode.Edit;
                StateController.EnableControl(form, true, false);
                Assert.True(codes.Enabled);
                Assert.True(history.Enabled);

                // View mode: only what is marked ViewEnabled stays usable, nested ones included.
                form.FormMode = (int)FormMode.View;
                StateController.EnableControl(form, true, false);
                Assert.False(codes.Enabled);
                Assert.True(history.Enabled);
            }
        }

        [Fact]
        public void ReadOnlyCheckBoxStaysAWindowThatTakesInputButLeavesTheTabOrder()
        {
            // The first check box loads its disabled-glyph images; read-only is the hiding Enabled.
            // The box is left undisposed: once its window exists under Mono it holds a font handle
            // that Dispose frees through gdi32, which only Windows has.
            var box = new NordabexCheckBox { Checked = true };
            box.Enabled = false;

            Assert.False(box.Enabled);
            Assert.True(((Control)box).Enabled);
            Assert.False(box.TabStop);
            Assert.True(box.Checked);

            box.Enabled = true;
            Assert.True(box.TabStop);
        }

        [Fact]
        public void NumberGroupWithItsLabelOnTheLeftPutsTheBoxBesideTheCaption()
        {
            // The forms name the side placement Left; the group lays it out as its Horizontal.
            using (var group = new NordabexLblIntTxtGrp())
            {
                group.LabelText = "Top N";
                Assert.Equal(16, group.NordabexTextBox.Top);

                group.LabelAlign = NordabexLblIntTxtGrp.LabelAlignment.Left;

                Assert.Equal(0, group.NordabexTextBox.Top);
                Assert.True(group.NordabexTextBox.Left > 0);
            }
        }

        [Fact]
        public void ConcealedTextShowsOnlyItsLastCharacters()
        {
            // The masked answers and account numbers the client shows keep their last four.
            Assert.Equal("\u2022\u2022\u2022\u20226789", "12346789".ConcealText(4, '\u2022'));
            Assert.Equal("789", "789".ConcealText());
        }
        [Fact]
        public void EditFormBoundToTheRecordItLoadedKeepsThatRowAndMarksEditsModified()
        {
            // The testing-company, bank-address and NSF-code edit forms bind their controls to the
            // record they fetched (a box named txtX to column X), under the name their save reads.
            using (var form = new Form { Name = "EditTestingCompany" })
            {
                var name = new TextBox { Name = "txtName" };
                form.Controls.Add(name);
                var record = new DataTable();
                record.Columns.Add("TestingCompanyID", typeof(int));
                record.Rows.Add(7);
                form.Show();

                DataTable bound = DataBindingManager.BuildDataSource(form, record, "TestingCompanies");

                Assert.Same(record, bound);
                Assert.Equal("TestingCompanies", bound.TableName);
                Assert.Equal(1, bound.Rows.Count);
                Assert.Equal(1, bound.Rows[0]["Mode"]);
                Assert.Equal(string.Empty, bound.Rows[0]["Name"]);
                Assert.Equal(DataRowState.Unchanged, bound.Rows[0].RowState);

                // An edit in the box reaches the loaded row, which then saves as a change.
                name.Text = "Acme Testing";
                name.DataBindings["Text"].WriteValue();
                form.BindingContext[bound].EndCurrentEdit();
                Assert.Equal("Acme Testing", bound.Rows[0]["Name"]);
                Assert.Equal(DataRowState.Modified, bound.Rows[0].RowState);
                form.Close();
            }
        }

        // A user with full rights on every listed activity can do something with the list; a
        // listed activity with no rights row leaves the user able to do nothing, as the
        // single-activity check says of it.
        [Fact]
        public void CanDoNothingOnAListIsFalseWithFullRightsOnEachAndTrueWhenOneHasNone()
        {
            var saved = AccessManager.Permissions;
            try
            {
                var rights = new DataTable("Permissions");
                rights.Columns.Add("ActivityID", typeof(int));
                rights.Columns.Add("PermissionID", typeof(int));
                rights.Rows.Add((int)UMSActivity.SETUP_RATE_CODES, (int)AccessPermission.Delete);
                rights.Rows.Add((int)UMSActivity.SETUP_SERVICES, (int)AccessPermission.Delete);
                AccessManager.Permissions = rights;

                Assert.False(AccessHelper.CanDoNothing(new[] { UMSActivity.SETUP_RATE_CODES, UMSActivity.SETUP_SERVICES }));
                Assert.True(AccessHelper.CanDoNothing(new[] { UMSActivity.SETUP_RATE_CODES, UMSActivity.SETUP_METER_SIZE_TYPES }));
            }
            finally
            {
                AccessManager.Permissions = saved;
            }
        }
    }
}
