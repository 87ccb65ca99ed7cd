/*
 * Checks that FormsEditor.EditValue keeps the existing permission when the drop-down closes
 * without a pick. DropDown serves as both the service provider and the editor service. When the
 * editor shows its list box, DropDownControl receives it and selects Pick if one is set. One
 * editor is used for both calls, so a pick from the first call must not carry into the second.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NORDABEX.UMS.Client.Forms.Admin;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class UserAccessRightsTests
    {
        private class DropDown : IWindowsFormsEditorService, IServiceProvider
        {
            /// <summary>
            /// -1 means close without picking.
            /// </summary>
            public int Pick = -1;
            /// <summary>
            /// Answers every service request with itself, so the editor receives this object as its
            /// IWindowsFormsEditorService.
            /// </summary>
            public object GetService(Type serviceType) => this;
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) => DialogResult.None;
            public void DropDownControl(Control control)
            {
                var box = (ListBox)control;
                // The list box is not on a form, so it gets a BindingContext of its own before its
                // bound items and SelectedIndex can be used.
                box.BindingContext = box.BindingContext ?? new BindingContext();
                if (Pick >= 0) box.SelectedIndex = Pick;
            }
        }

        // Editing an activity's permission: a drop-down closed without a pick keeps the activity's
        // value, even after an earlier pick in the shared editor.
        [Fact]
        public void ClosingThePermissionListWithoutAPickKeepsTheValue()
        {
            var permissions = new DataTable();
            permissions.Columns.Add("PermissionID", typeof(int));
            permissions.Columns.Add("Permission", typeof(string));
            permissions.Rows.Add(1, "Read");
            permissions.Rows.Add(2, "Write");
            // Permissions is static, shared by every FormsEditor.
            FormsEditor.Permissions = permissions;
            var editor = new FormsEditor();

            // Pick 1 selects the second row, Write.
            Assert.Equal("Write", editor.EditValue(null, new DropDown { Pick = 1 }, "Read"));
            Assert.Equal("Read", editor.EditValue(null, new DropDown(), "Read"));
        }
    }
}
