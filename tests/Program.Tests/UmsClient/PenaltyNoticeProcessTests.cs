using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.AMS;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class PenaltyNoticeProcessTests
    {
        private static PenaltyNotice Notice(int rows, List<MessageTemplateTypeSelection> templates)
        {
            var form = (PenaltyNotice)FormatterServices.GetUninitializedObject(typeof(PenaltyNotice));
            var data = new DataSet();
            var notices = data.Tables.Add("Notices");
            notices.Columns.Add("AccountNo", typeof(string));
            for (int i = 0; i < rows; i++)
                notices.Rows.Add("100-" + i);
            form.ReportData = data;
            ModuleRule.Set(form, "enmReportAction", ControlEnumerations.ReportAction.Print);
            ModuleRule.Set(form, "messageTemplates", templates);
            return form;
        }

        // Penalty notice process start (print of the notices): every notice gets today's
        // disconnect date, not only the first one.
        [Fact]
        public void EveryNoticeGetsTodaysDisconnectDate()
        {
            var form = Notice(3, new List<MessageTemplateTypeSelection>());

            Assert.Equal(Guid.Empty, ModuleRule.Run(form, "OnProcessStart"));

            foreach (DataRow row in form.ReportData.Tables[0].Rows)
                Assert.Equal(DateTime.Today, row["DisconnectDate"]);
        }

        // A process start after the user cancelled the template choice of an e-mail send (the
        // list is left null) still starts.
        [Fact]
        public void ProcessStartsAfterTheTemplateChoiceWasCancelled()
        {
            var form = Notice(1, null);

            Assert.Equal(Guid.Empty, ModuleRule.Run(form, "OnProcessStart"));
        }
    }
}
