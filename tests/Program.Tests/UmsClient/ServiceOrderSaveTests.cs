using System.Reflection;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Controllers.ServiceOrders;
using NORDABEX.UMS.Client.ViewModels.ServiceOrders;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using Program.Tests.ClientCommon;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class ServiceOrderSaveTests
    {
        // Saving a new service order: a create call that fails keeps the order in Add mode, so the next save creates it again.
        [Fact]
        public void AFailedCreateKeepsTheOrderInAddMode()
        {
            // Made without its constructor, whose account lookup is a WPF view model.
            var controller = ModuleRule.Without<ServiceOrderController>(typeof(UmsPersistController<ServiceOrderViewModel>));
            var messages = new ModuleRule.Messages();
            var type = typeof(ServiceOrderController);
            ModuleRule.Set(controller, "_mode", ServiceOrderMode.Add);
            type.GetProperty("MessageService").SetValue(controller, messages);
            type.GetProperty("ErrorService").SetValue(controller, new PersistControllerTests.NamingErrorService());
            type.GetProperty("Account", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, new Account { LocationID = 7, CustomerID = 3 });
            type.GetProperty("ViewModel").SetValue(controller,
                new ServiceOrderViewModel(new ServiceOrder { Tasks = new ModelCollection<ServiceOrderTask>() }, ServiceOrderMode.Add));

            using (var server = new ModuleRule.Server())
            {
                Assert.False((bool)ModuleRule.Run(controller, "PersistCore"));
                Assert.Contains("IWorkOrder.CreateServiceOrder", server.Calls[0]);
            }

            Assert.Single(messages.Shown);
            Assert.Equal(ServiceOrderMode.Add, controller.Mode);
        }
    }
}
