using System.Collections.Generic;
using System.Reflection;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.FWK.UI.Views;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// Delete Web Login: removing a location link reloads the list; a reload that fails is told
    /// to the user like any other failure.
    /// </summary>
    public class WebLoginDeleteTests
    {
        [Fact]
        public void AFailedReloadAfterADeleteIsReportedNotThrown()
        {
            var assembly = typeof(IUmsErrorService).Assembly;
            var controllerType = assembly.GetType("NORDABEX.UMS.Client.Controllers.Common.DeleteWebLoginController");
            var viewModelType = assembly.GetType("NORDABEX.UMS.Client.ViewModels.Common.DeleteWebLoginViewModel");
            var messages = new PersistControllerTests.RecordingMessageService();
            var controller = controllerType
                .GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(int), typeof(IUmsView), typeof(IUmsMessageService), typeof(IUmsErrorService) }, null)
                .Invoke(new object[] { 5, new ModuleRule.View(), messages, new PersistControllerTests.NamingErrorService() });
            var link = new LocationByAssociationViewModel("12", "Main St", "000042", "7");
            var viewModel = System.Activator.CreateInstance(viewModelType, (IEnumerable<LocationByAssociationViewModel>)new[] { link });
            viewModelType.GetProperty("SelectedItem").SetValue(viewModel, link);
            controllerType.GetProperty("ViewModel").SetValue(controller, viewModel);

            // The delete goes through; the list call has no answer, as when the server is gone.
            using (var server = new ModuleRule.Server())
            {
                Assert.Null(Record.Exception(() => ModuleRule.Run(controller, "DoDeleteCore")));
                Assert.Contains("ICommonUtils.DeleteUserAccountLocationAssociation(7)", server.Calls);
            }
            Assert.NotEmpty(messages.Errors);
        }
    }
}
