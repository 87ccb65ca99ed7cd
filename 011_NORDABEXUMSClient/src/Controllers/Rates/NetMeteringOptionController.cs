/*
 * Loads, edits and saves the net-metering option of one rate in a modal window.
 * ShowNetMeteringOption creates the window and its services and builds the controller from the
 * rate and service ids. It initializes the controller, binds it and shows the dialog. Initialize
 * fetches the lookup lists first: read measurement types for the rate, commodity adjustment rates
 * for the service, and the true-up bill, final bill and rate options from a single call. The month
 * list is built on the client. Only then is the option itself loaded. PersistCore sends the view
 * model's model together with the current user id.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Client.ViewModels.Rates;
using System.Windows;
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Views.Rates;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    public class NetMeteringOptionController : UmsPersistController<NetMeteringOptionViewModel>
    {
        /// <summary>
        /// Keys both the option itself and the read measurement type lookup.
        /// </summary>
        private int rateId;
        /// <summary>
        /// Used only to list the commodity adjustment rates offered for the service.
        /// </summary>
        private int serviceId;

        public ModelCollection<ReadMeasurementType> ReadMeasurementTypes { get; set; }
        public ModelCollection<NORDABEX.UMS.Shared.Models.Rate> CommodityRates { get; set; }
        public ModelCollection<TrueUpBillOption> BillOptions { get; set; }
        public ModelCollection<TrueUpFinalBillOption> FinalBillOptions { get; set; }
        public ModelCollection<MonthOption> MonthOptions { get; set; }
        public ModelCollection<TrueUpRateOption> RateOptions { get; set; }

        /// <summary>
        /// Private, so instances are only created through ShowNetMeteringOption.
        /// </summary>
        private NetMeteringOptionController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int rateId, int serviceId)
          : base(uView, uMsgSvc, uErrSvc)
        {
            this.rateId = rateId;
            this.serviceId = serviceId;
        }

        public static void ShowNetMeteringOption(IWin32Window owner, int rateId, int serviceId)
        {
            var win = new NetMeteringOptionWindow();
            var uMsgSvc = new UmsMessageService(win);
            // The `as` cast yields null when the owner is not a WinForms Form.
            var uErrSvc = new UmsErrorService(owner as System.Windows.Forms.Form);
            var ctlr = new NetMeteringOptionController(win.View, uMsgSvc, uErrSvc, rateId, serviceId);
            // Lookups and the view model are loaded before the window is bound and shown.
            ctlr.Initialize();
            win.DataContext = ctlr;
            win.ShowDialog();
        }

        public override bool Initialize()
        {
            // Every lookup is a separate remote call. None of them is wrapped in TryExecute, so a
            // failing call throws out of Initialize before the view model exists.
            ReadMeasurementTypes = WcfFactoryController.Invoke<IRatesUtils, ModelCollection<ReadMeasurementType>>(ru => ru.ListReadMeasurementTypesByRate(rateId));
            CommodityRates = WcfFactoryController.Invoke<IRates2, ModelCollection<NORDABEX.UMS.Shared.Models.Rate>>(rate => rate.ListRateForServiceAndType(serviceId, NORDABEX.UMS.Shared.Models.RateTypeEnum.CommodityAdjustmentRate));

            // Initializing all TrueUpOptions
            var TrueUpOptions = WcfFactoryController.Invoke<IRatesUtils, TrueUpOptionsWrapper>(ru => ru.PopulateTrueUpOptions());
            // Model collection of BillOption
            BillOptions = TrueUpOptions.BillOptions;

            // Model collection of FinalBillOption
            FinalBillOptions = TrueUpOptions.FinalBillOptions;

            // Model collection of RateOption
            RateOptions = TrueUpOptions.RateOptions;

            // Model collection of Month
            MonthOptions = MonthOption.ListMonthOptions();

            // Runs last, so a true result means every lookup and the option were fetched.
            PopulateViewModel();
            return true;
        }

        private void PopulateViewModel()
        {
            var netMeteringOption = WcfFactoryController.Invoke<IRates2, NetMeteringOption>(rate => rate.GetNetMeteringOption(rateId));
            // When the server has no option for this rate, a blank inactive view model is created
            // instead. Its model already carries the rate id, so a later save is tied to the right
            // rate.
            if (netMeteringOption == null)
            {
                ViewModel = new NetMeteringOptionViewModel();
                ViewModel.Model.RateID = rateId;
                ViewModel.IsActive = false;
            }
            else
            {
                ViewModel = new NetMeteringOptionViewModel(netMeteringOption);
            }
        }

        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                WcfFactoryController.Invoke<IRates2>(r =>
                {
                    // The user id comes from NORDABEXInit.UserIDNo and is sent with every save.
                    r.SaveNetMeteringOption(ViewModel.Model, NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo);
                });
                return true;
            });
        }

        protected override bool RefreshCore()
        {
            // There is nothing to reload here; refresh just reports success.
            return true;
        }
    }
}
