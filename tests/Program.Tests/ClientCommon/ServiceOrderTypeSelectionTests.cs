/*
 * Runs ServiceOrderTypeSelectionController over a fake view, with null for its other two
 * arguments. Initialize makes the controller the view's DataContext. Each command stores its
 * ServiceOrderType on the view model and unloads the view's presenter, which the fake counts.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Controllers.ServiceOrders.TypeSelection;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using Xunit;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// The service order type dialog: each choice records its type and closes the dialog; closing
    /// without a choice leaves none.
    /// </summary>
    public class ServiceOrderTypeSelectionTests
    {
        [Fact]
        public void EachChoiceRecordsItsTypeAndClosesTheDialog()
        {
            var view = new FakeView();
            var controller = new ServiceOrderTypeSelectionController(view, null, null);

            Assert.True(controller.Initialize());
            Assert.Same(controller, view.DataContext);
            // Before any command runs there is no selection.
            Assert.Null(controller.ViewModel.SelectedSOType);
            Assert.Equal("Work Order", controller.ViewModel.WorkOrderLabel);

            ((ICommand)controller.WorkOrderTypeSelectedCommand).Execute(null);
            Assert.Equal(ServiceOrderType.WorkOrder, controller.ViewModel.SelectedSOType);
            // Choosing closes the dialog by calling UnloadPresenter once.
            Assert.Equal(1, view.Presenter2.Unloads);

            ((ICommand)controller.ServiceRequestTypeSelectedCommand).Execute(null);
            Assert.Equal(ServiceOrderType.ServiceRequest, controller.ViewModel.SelectedSOType);
            // A second choice overwrites the first and unloads again, so the count reaches 2.
            Assert.Equal(2, view.Presenter2.Unloads);
        }

        private class FakeView : IUmsView
        {
            /// <summary>
            /// Presenter and Presenter2 are the same object. Presenter2 keeps the fake's type so
            /// the test can read Unloads without a cast.
            /// </summary>
            public FakeView() { Presenter = Presenter2 = new FakePresenter(); }

            public FakePresenter Presenter2 { get; }

            public object DataContext { get; set; }

            public IUmsViewPresenter Presenter { get; set; }
        }

        private class FakePresenter : IUmsViewPresenter
        {
            public int Unloads { get; private set; }

            /// <summary>
            /// Both events drop their subscribers, so neither is ever raised in these tests.
            /// </summary>
            public event EventHandler<CancelEventArgs> PresenterUnloading { add { } remove { } }

            public event EventHandler<CancelEventArgs> RequestRefresh { add { } remove { } }

            /// <summary>
            /// The result is ignored; only the number of calls is kept.
            /// </summary>
            public void UnloadPresenter(bool? result) => Unloads++;

            public string Text { get; set; }
        }
    }
}
