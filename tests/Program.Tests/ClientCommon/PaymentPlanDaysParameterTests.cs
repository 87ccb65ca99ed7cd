/*
 * Builds the new contract wizard's form and amounts page without running their constructors, then
 * links them through reflection. It attaches an empty report document and runs the page's
 * SetParams by name through ModuleRule. The test then reads the prmNoOfDays value that SetParams
 * put on the report.
 */
using System.Runtime.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common.ViewModels.Contracts;
using NORDABEX.UMS.Client.ViewModels.Contracts;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.ClientCommon
{
    public class PaymentPlanDaysParameterTests
    {
        // The new contract wizard's payment plan preview, for a rate billed every 30 days: the
        // report's number-of-days parameter gets those 30 days.
        [Fact]
        public void PaymentPlanGetsTheRatesMedianDays()
        {
            // GetUninitializedObject skips every constructor, so only the members this test sets
            // have values.
            var form = (NewContractWizardFormViewModel)FormatterServices.GetUninitializedObject(typeof(NewContractWizardFormViewModel));
            form.Contract = new ContractViewModel(new Contract
            {
                ContractRate = new ContractRate { Rate = new Rate { BillPeriod = new BillPeriod { MedianDays = 30 } } }
            });
            var page = (NewContractWizardAmountsPageViewModel)FormatterServices.GetUninitializedObject(typeof(NewContractWizardAmountsPageViewModel));
            // FormModel is assigned through reflection on WizardPageViewModel, so the page reads
            // this form.
            typeof(WizardPageViewModel).GetProperty("FormModel").SetValue(page, form);
            var report = (NordabexReportBaseForm)FormatterServices.GetUninitializedObject(typeof(NordabexReportBaseForm));
            report.Report = new ReportDocument();
            ModuleRule.Set(page, "objReportBase", report);

            ModuleRule.Run(page, "SetParams");

            var days = (ParameterDiscreteValue)report.Report.ParameterFields.Find("prmNoOfDays").CurrentValues[0];
            // MedianDays 30 on the rate's bill period shows up as the parameter value "30".
            Assert.Equal("30", days.Value.ToString());
        }
    }
}
