/*
 * Tests two parts of the user access-rights admin screens. The permission editor is driven through
 * DropDown, a small editor service that either selects a list index or leaves the list alone, to
 * see which value the edit returns. The company rights form is created without its constructor and
 * its private tables and controls are set by reflection. PopulateGrid then runs while
 * ModuleRule.Server answers FetchAccessRights, and the module holder left in the hld field is read
 * back.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NORDABEX.UMS.Client.Forms.Admin;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.PropertyGrid;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class UserAccessRightsTests
    {
        /// <summary>
        /// Acts as both IServiceProvider and IWindowsFormsEditorService: GetService returns itself
        /// for any requested type, so the editor gets this object when it asks for its editor
        /// service.
        /// </summary>
        private class DropDown : IWindowsFormsEditorService, IServiceProvider
        {
            /// <summary>
            /// Index to select in the shown list; -1 leaves the list unselected, which models
            /// closing the drop-down without a pick.
            /// </summary>
            public int Pick = -1;
            public object GetService(Type serviceType) => this;
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) => DialogResult.None;
            public void DropDownControl(Control control)
            {
                var box = (ListBox)control;
                // The list is not on a form, so a binding context is supplied if it has none,
                // letting a data-bound list fill its items before SelectedIndex is set.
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
            // Permissions is static, so it must be set before the editor is used and is shared by
            // every FormsEditor.
            FormsEditor.Permissions = permissions;
            var editor = new FormsEditor();

            // Pick 1 selects the second row, so editing "Read" returns "Write".
            Assert.Equal("Write", editor.EditValue(null, new DropDown { Pick = 1 }, "Read"));
            // Same editor instance, but with Pick left at -1: the result must be the passed-in
            // "Read", not the "Write" from the previous call.
            Assert.Equal("Read", editor.EditValue(null, new DropDown(), "Read"));
        }

        // Edit Company User Access Rights for a company with two groups: each group row holds only
        // its own activities, and its right is the one they share.
        [Fact]
        public void EachGroupHoldsOnlyItsOwnActivities()
        {
            // GetUninitializedObject skips the constructor and field initializers, so every field
            // PopulateGrid reads has to be set by hand below.
            var form = (EditCompanyUserAccessRights)FormatterServices.GetUninitializedObject(typeof(EditCompanyUserAccessRights));
            var constants = new DataTable();
            constants.Columns.Add("CONST_VAL", typeof(string));
            foreach (var value in new[] { "Module", "Rights", "Custom" }) constants.Rows.Add(value);
            var groups = new DataTable();
            groups.Columns.Add("GroupID", typeof(int));
            groups.Columns.Add("GroupDesc", typeof(string));
            groups.Columns.Add("MaxPermissionID", typeof(int));
            groups.Rows.Add(1, "Billing", 2);
            groups.Rows.Add(2, "Payments", 2);
            var permissions = new DataTable();
            permissions.Columns.Add("PermissionID", typeof(int));
            permissions.Columns.Add("Permission", typeof(string));
            permissions.Rows.Add(1, "Read");
            permissions.Rows.Add(2, "Write");
            var rights = new DataTable();
            foreach (var name in new[] { "GroupID", "SecurityID", "ActivityID", "PermissionID", "MaxPermissionID" })
                rights.Columns.Add(name, typeof(int));
            rights.Columns.Add("Activity", typeof(string));
            rights.Columns.Add("DateAltered", typeof(DateTime));
            // Group 1 has one activity at permission 1, and group 2 has two activities, both at
            // permission 2. The assertions expect each group's right to be the permission its own
            // rows share: Read for group 1 and Write for group 2.
            rights.Rows.Add(1, 11, 101, 1, 2, "Bills", new DateTime(2026, 1, 5));
            rights.Rows.Add(2, 12, 201, 2, 2, "Payments", new DateTime(2026, 1, 5));
            rights.Rows.Add(2, 13, 202, 2, 2, "Refunds", new DateTime(2026, 1, 5));
            var companies = new DataTable();
            companies.Columns.Add("CompanyID", typeof(int));
            companies.Columns.Add("Company", typeof(string));
            companies.Rows.Add(3, "Example Utility Company");
            var company = new NordabexLblCmbGrp();
            company.NordabexComboBox.BindingContext = new BindingContext();
            company.NordabexComboBox.DisplayMember = "Company";
            company.NordabexComboBox.ValueMember = "CompanyID";
            company.NordabexComboBox.DataSource = companies.DefaultView;
            company.NordabexComboBox.SelectedIndex = 0;
            ModuleRule.Set(form, "objAccessRights", new UserAccessRights { FormMode = 1, UserIDNo = 7 });
            ModuleRule.Set(form, "dtbConstants", constants);
            ModuleRule.Set(form, "dtbGroups", groups);
            ModuleRule.Set(form, "dtbPermissions", permissions);
            ModuleRule.Set(form, "lcgCompany", company);
            ModuleRule.Set(form, "pgdEditCUAR", new NordabexPropertyGrid(new System.ComponentModel.Container()));

            using (new ModuleRule.Server(("FetchAccessRights", rights)))
                ModuleRule.Run(form, "PopulateGrid");

            // Only indexes 1 and 2 are checked, holding the Billing and Payments activities; index
            // 0 is not asserted.
            var modules = ((ModuleHolder)ModuleRule.Get(form, "hld")).Modules.Cast<Module>().ToList();
            Assert.Equal(new[] { "Bills" }, modules[1].FormCollection.Cast<Forms>().Select(f => f.DisplayName));
            Assert.Equal("Read", modules[1].AccessRights);
            Assert.Equal(new[] { "Payments", "Refunds" }, modules[2].FormCollection.Cast<Forms>().Select(f => f.DisplayName));
            Assert.Equal("Write", modules[2].AccessRights);
        }
    }
}
