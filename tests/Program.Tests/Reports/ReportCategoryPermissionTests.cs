using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.Reports
{
    public class ReportCategoryPermissionTests
    {
        private static void SetIn(Type type, object target, string field, object value) =>
            type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        private static DataTable Users(params int[] ids)
        {
            var users = new DataTable("Users");
            users.Columns.Add("UserIDNo", typeof(int));
            users.Columns.Add("UserID", typeof(string));
            foreach (int id in ids)
                users.Rows.Add(id, "user" + id);
            return users;
        }

        // A private category edited with users on the list; the form is made without its constructor (WPF
        // buttons), its list hosted on a plain form so that it binds.
        private static ReportCategoryDetail Category(Form host, DataTable users, DataTable permissions)
        {
            var form = (ReportCategoryDetail)FormatterServices.GetUninitializedObject(typeof(ReportCategoryDetail));
            var list = new NordabexCheckedListBox();
            host.Controls.Add(list);
            list.DataSource = users;
            list.DisplayMember = "UserID";
            list.ValueMember = "UserIDNo";
            ModuleRule.Set(form, "lstUsers", list);
            ModuleRule.Set(form, "chkIsPrivate", new NordabexCheckBox { Checked = true });
            ModuleRule.Set(form, "intReportCategoryID", 5);
            ModuleRule.Set(form, "dtbSelected", permissions);
            SetIn(typeof(NordabexBaseForm), form, "intFormMode", NordabexBaseForm.FormModes.Edit);
            var category = new DataTable("Category");
            category.Columns.Add("ReportCategoryID", typeof(int));
            category.Rows.Add(5);
            var source = new DataSet();
            source.Tables.Add(category);
            SetIn(typeof(NordabexBaseEditForm), form, "objDataSource", source);
            return form;
        }

        // Editing a category whose permission row number is at or above its user's place on the list: that
        // user is checked, not the user standing at the permission's row number.
        [Fact]
        public void LoadedPermissionsCheckTheirOwnUsers()
        {
            using (var host = new Form())
            {
                var form = Category(host, Users(1, 2, 3), Users(3, 1));
                var list = (CheckedListBox)ModuleRule.Get(form, "lstUsers");

                ModuleRule.Run(form, "SelectedData");

                Assert.True(list.GetItemChecked(0));
                Assert.False(list.GetItemChecked(1));
                Assert.True(list.GetItemChecked(2));
            }
        }

        // Saving a second time on the same form (as after a failed first save) with another user checked:
        // the save goes through and sends the user now checked, not the first attempt's.
        [Fact]
        public void ASecondSaveSendsTheUsersNowChecked()
        {
            using (var host = new Form())
            using (var server = new ModuleRule.Server())
            {
                var form = Category(host, Users(1, 2), Users(1));
                var list = (CheckedListBox)ModuleRule.Get(form, "lstUsers");
                list.SetItemChecked(0, true);
                Assert.True((bool)ModuleRule.Run(form, "Save"));

                list.SetItemChecked(0, false);
                list.SetItemChecked(1, true);
                Assert.True((bool)ModuleRule.Run(form, "Save"));

                string sent = (string)server.Arguments[server.Calls.FindLastIndex(c => c.Contains("EditReportCategory"))][0];
                var users = new DataSet();
                users.ReadXml(new System.IO.StringReader(sent));
                Assert.Equal(new[] { "2" }, new List<string>(Array.ConvertAll(users.Tables["Users"].Select(), r => r["UserIDNo"].ToString())));
                Assert.Equal(2, server.Calls.FindAll(c => c.Contains("DeleteReportCategoryPerm")).Count);
            }
        }
    }
}
