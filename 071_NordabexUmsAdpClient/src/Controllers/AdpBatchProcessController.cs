/*
 * Starts a server-side ADP SUT/WS batch tax job from the settings in the view model, then handles
 * its result when it completes. OnProcessStart serializes the limit options and the model to XML
 * and passes both to the tax calculation service, which returns the job id. OnProcessCompleted
 * branches on ViewModel.ProcessType. For a geocoding run, the user picks from the returned
 * addresses, and a second process then persists the chosen geocodes. For a calculate or post run,
 * the returned rows are shown in an error report.
 */
using System;
using System.Linq;

using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Adp.Client.Reports;
using Nordabex.Ums.Adp.Client.ViewModels;
using Nordabex.Ums.Adp.Shared.Models;

namespace Nordabex.Ums.Adp.Client.Controllers
{
  public class AdpBatchProcessController : UmsProcessLimitsController<AdpBatchProcessViewModel, ITaxCalculationService>
  {
    #region Constructors

    /// <summary>
    /// Initializes the New Instance of the <see cref="AdpBatchProcessController"/> class.
    /// </summary>
    /// <param name="uView">Associated <see cref="IUmsView"/>.</param>
    /// <param name="uMsgSvc">The message service associated with the <see cref="AdpBatchProcessController"/></param>
    /// <param name="uErrSvc">The Error service associated with the <see cref="AdpBatchProcessController"/></param>
    public AdpBatchProcessController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
      : base(uView, uMsgSvc, uErrSvc)
    {
    }
    #endregion

    #region UmsControllerBase Overrides

    public override bool Initialize()
    {
      // A fresh model is built on each Initialize. The view binds to the controller rather than to
      // the view model, so bindings go through the ViewModel property.
      ViewModel = new AdpBatchProcessViewModel(new AdpBatchProcessModel());
      View.DataContext = this;
      if (View.Presenter != null)
        View.Presenter.Text = "ADP SUT/WS Batch Process";
      return true;
    }
    #endregion

    #region UmsProcessController Overrides

    protected override Guid OnProcessStart()
    {
      // Both values become XML strings before the remote call, so the service receives a text
      // snapshot of the current limits and options.
      var limits = BaseLimitOptions.Export().GetXml();
      var options = ObjectSerializer.SerializeToXml(ViewModel.Model);

      try
      {
        return RemoteObjects.Invoke<ITaxCalculationService, Guid>(x => x.ProcessBatch(AccessManager.CompanyID, limits, options, new User { UserIDNo = AccessManager.UserIDNo }));
      }
      catch (NORDABEX.UMS.SDK.Common.Exceptions.SDKException exc)
      {
        // Only SDKException is caught here. Any other exception propagates to the caller of
        // OnProcessStart.
        MessageService.ShowError(ErrorService.GetErrorMessage(exc));
      }
      // This is reached only after an SDK error has been shown.
      return Guid.Empty;
    }

    protected override void OnProcessCompleted(ProcessStatus status)
    {
      // A null status ends handling with no output.
      if (null == status) return;
      // A process type that matches no case is ignored.
      switch(ViewModel.ProcessType)
      {
        case AdpBatchProcessType.GeoCodeAddresses:
          GeoCodeProcessCompleted(status);
          break;

        case AdpBatchProcessType.CalculateTaxes:
        case AdpBatchProcessType.PostTaxes:
        case AdpBatchProcessType.CalculateAdjustedTaxes:
        case AdpBatchProcessType.PostAdjustedTaxes:
          CalculateOrPostProcessCompleted(status);
          break;
      }
    }

    private void GeoCodeProcessCompleted(ProcessStatus status)
    {
      // The cast uses as, so a result of another type is treated the same as an empty list and
      // nothing happens.
      var geoCodedAdressList = status.Result as ModelCollection<GeoCodedAddressWrapper>;
      if (null == geoCodedAdressList || 0 == geoCodedAdressList.Count) return;

      // Only the collection returned here is persisted. A null or empty selection ends the flow
      // without saving anything.
      var selection = AdpClientProvider.GeoCodeAddressList(geoCodedAdressList);

      if (null == selection || 0 == selection.Count) return;

      // Saving the geocodes is started as a separate process through the base class, so it runs
      // under its own job id.
      base.StartProcess(() =>
        RemoteObjects.Invoke<ITaxCalculationService, Guid>(x => x.PersistGeocodes(AccessManager.CompanyID, selection, new User { UserIDNo = AccessManager.UserIDNo })));
    }

    /// <summary>
    /// Calculating and posting taxes, on charges or adjustments, all return wrapper rows that are shown as the error
    /// report; nothing is shown when the list is null or empty.
    /// </summary>
    private void CalculateOrPostProcessCompleted(ProcessStatus status)
    {
      var taxCalculationsWrapperList = status.Result as ModelCollection<TaxCalculationWrapper>;
      if (null == taxCalculationsWrapperList || 0 == taxCalculationsWrapperList.Count) return;

      var report = new TaxCalculationErrorReport();
      // Each wrapper row is wrapped in a report view model through a deferred Select.
      report.SetDataSource(taxCalculationsWrapperList.Select(p => new TaxCalculationErrorReportViewModel(p)));
      AdpClientAddIn.ShowReport(report, this.View.Presenter);
    }
    #endregion
  }
}
