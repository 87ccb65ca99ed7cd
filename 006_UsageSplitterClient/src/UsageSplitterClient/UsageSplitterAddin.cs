/*
 * Plugs a usage-splitting screen into the host client as an add-in. Activation adds a menu item,
 * and each click wires a new host, view, message and error services, and a controller, then shows
 * them as an MDI child. The controller's view model turns a day-limit text into a number from 1 to
 * 100. Splitting sends that number to a remote IUsageSplitter service and turns each returned
 * result into a UsageSplitterResultVM in Results. The visible, printable view of Results hides
 * rows whose Result is "Success". OnActivated must run before any click, because the click handler
 * uses the stored interface manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using NORDABEX.UMS.Addin.Client;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Services;
using System.Windows;

namespace UsageSplitterClient
{
    /// <summary>
    /// The constructor reads this Guid back to form AddinID, so changing it changes the add-in's
    /// identity; Export lets a MEF container find the class as an IUMSClientAddin.
    /// </summary>
    [Guid("36A0744B-6E03-4050-9641-07123FB63B58")]
    [Export(typeof(IUMSClientAddin))]
    public class UsageSplitterAddin : IUMSClientAddin
    {
        private readonly Guid addinID;
        /// <summary>
        /// interfaceManager and menuItem are set in OnActivated and cleared in OnDeactivated;
        /// OnMenuItemClick needs interfaceManager to be non-null.
        /// </summary>
        private IInterfaceManager interfaceManager;
        private IMenuItem menuItem;

        public UsageSplitterAddin()
        {
            // The class must keep its Guid attribute: the `as` cast gives null without it, and
            // reading attr.Value would then throw.
            var attr = Attribute.GetCustomAttribute(
                GetType(), typeof(System.Runtime.InteropServices.GuidAttribute)) as System.Runtime.InteropServices.GuidAttribute;

            addinID = new Guid(attr.Value);
            CreateMappings();
        }

        #region IUMSClientAddin

        public Guid AddinID
        {
            get { return addinID; }
        }

        public string DisplayName
        {
            get { return "Usage Splitter"; }
        }

        /// <summary>
        /// Only this add-in's own assembly is returned.
        /// </summary>
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return new Assembly[] { typeof(UsageSplitterAddin).Assembly };
        }

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            this.interfaceManager = interfaceManager;
            // The returned handle is kept so that OnDeactivated can remove the same item.
            this.menuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, "mnuUsageSplitter", OnMenuItemClick, 0);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // This uses the field stored by OnActivated rather than the parameter, so it depends
            // on OnActivated having run first.
            this.interfaceManager.RemoveMenuItem(this.menuItem);
            this.interfaceManager = null;
            this.menuItem = null;
        }

        #endregion IUMSClientAddin

        #region Private

        /// <summary>
        /// Each click builds a new host, view and controller, so more than one splitter window can
        /// be open at a time.
        /// </summary>
        private void OnMenuItemClick()
        {
            var usageSplitterHost = new UsageSplitterHost();
            // The host's ElementHost child must be a UsageSplitterView; otherwise the cast gives
            // null and the next line throws.
            var usageSplitterView = (usageSplitterHost.ElementHost.Child) as UsageSplitterView;
            // The host is set as the view's presenter so that the controller's Cancel can unload
            // it through View.Presenter.
            usageSplitterView.Presenter = usageSplitterHost;

            var messageSerivce = new UmsMessageService(usageSplitterHost);
            var errorService = new UmsErrorService(usageSplitterHost);
            var usageSplitterController = new UsageSplitterController(usageSplitterView, messageSerivce, errorService);
            // Setting the controller as DataContext lets the view's bindings reach its commands,
            // ViewModel and Results.
            usageSplitterView.DataContext = usageSplitterController;
            interfaceManager.ShowMDI(usageSplitterHost);
        }


        private void CreateMappings()
        {
            // AutoMapper 8 has no static CreateMap: the maps join those the client registered in
            // Mappings.Create.
            NORDABEX.UMS.Client.ViewModels.Mappings.Add(config =>
            {
                // Maps run both ways between the service result and its view model.
                config.CreateMap<UsageSplitterCommon.UsageSplitterResult, UsageSplitterResultVM>();
                config.CreateMap<UsageSplitterResultVM, UsageSplitterCommon.UsageSplitterResult>();
            });
        }

        #endregion Private
    }

    public class UsageSplitterController : UmsControllerBase<UsageSplitterViewModel>
    {
        public UsageSplitterController(NORDABEX.UMS.FWK.UI.Views.IUmsView view, IUmsMessageService messageService,
            IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            // Each command pairs an action with a can-execute check that reads IsProcessing,
            // ViewModel or Results.
            SplitUsageCommand = new DelegateCommand(SplitUsage, CanSplitUsage);
            CancelCommand = new DelegateCommand(Cancel, CanCancel);
            PrintCommand = new DelegateCommand(Print, CanPrint);
            // Initialize must run here: every can-execute check reads ViewModel or Results, which
            // it creates.
            Initialize();
        }

        #region Commands

        public System.Windows.Input.ICommand SplitUsageCommand { get; private set; }
        public System.Windows.Input.ICommand CancelCommand { get; private set; }
        public System.Windows.Input.ICommand PrintCommand { get; private set; }

        #endregion Commands

        #region Properties

        #region IsProcessing

        private bool isProcessing;
        public bool IsProcessing
        {
            get { return isProcessing; }
            private set
            {
                if (isProcessing != value)
                {
                    isProcessing = value;
                    OnPropertyChanged(() => IsProcessing);
                }
            }
        }

        #endregion IsProcessing

        #region Results

        /// <summary>
        /// AllItems holds every returned row, while AllItemsView is the filtered view that the
        /// screen and Print use.
        /// </summary>
        private NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions.ObservableCollectionFilterConditionsViewModel<UsageSplitterResultVM> results;
        public NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions.ObservableCollectionFilterConditionsViewModel<UsageSplitterResultVM> Results
        {
            get { return results; }
            private set
            {
                if (results != value)
                {
                    results = value;
                    OnPropertyChanged(() => Results);
                }
            }
        }

        #endregion Results

        #endregion Properties

        #region Command Methods

        #region SplitUsage

        /// <summary>
        /// Each call turns on data-annotation validation and re-raises every property, so errors
        /// show up. Splitting needs valid input, no run in progress and no results yet. For
        /// example, "31" with an empty list gives true, and after one run the command stays off for
        /// that window.
        /// </summary>
        private bool CanSplitUsage()
        {
            ViewModel.IsDataAnnotationValidationEnabled = true;
            ViewModel.NotifyAllPropertiesChanged();
            Boolean hasResults = Results.AllItems.Any();
            return ViewModel.IsValid && !IsProcessing && !hasResults;
        }

        private void SplitUsage()
        {
            // IsProcessing is set inside the queued work, and finally clears it whether the work
            // succeeds or fails. Only FacadeException is turned into an error message; other
            // exceptions are not caught here.
            NORDABEX.UMS.FWK.UI.ThreadingHelper.QueueWork(() =>
            {
                try
                {
                    IsProcessing = true;
                    SplitUsageCore();
                    MessageService.ShowInformation("Process completed.", "Process Complete");
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException e)
                {
                    var errorMessage = ErrorService.GetErrorMessage(e);
                    MessageService.ShowError(errorMessage);
                }
                finally
                {
                    IsProcessing = false;
                }
            });
        }

        private void SplitUsageCore()
        {
            IList<UsageSplitterCommon.UsageSplitterResult> splitResults;

            // Results is cleared inside SyncInvoke, and the new rows are added the same way, so
            // the collection is only changed through SyncInvoke.
            SyncInvoke(() =>
            {
                if (Results != null)
                    Results.ClearItems();
            });

            using (var ms = new NORDABEX.UMS.Client.Common.Utils.MinimumSeconds(0.5))
            {
                splitResults = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<UsageSplitterCommon.IUsageSplitter, NORDABEX.UMS.Shared.Models.ModelCollection<UsageSplitterCommon.UsageSplitterResult>>(u =>
                {
                    // .Value needs the text to have parsed to a number from 1 to 100;
                    // CanSplitUsage only allows a run when ViewModel.IsValid, and the
                    // data-annotation attribute on MaxUsagePeriodDaysString ties that validity to
                    // MaxUsagePeriodDaysIsValid.
                    return u.SplitUsage(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID, ViewModel.MaxUsagePeriodDays.Value, NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo);
                });
            }

            SyncInvoke(() =>
            {
                foreach (var result in splitResults)
                {
                    var resultVM = UsageSplitterResultVM.FromModel(result, true);
                    // Rows go into AllItems; ResultFilter decides which ones show.
                    Results.AllItems.Add(resultVM);
                }
            });
        }

        /// <summary>
        /// The match is exact and case-sensitive: "Success" is hidden, while "success", any failure
        /// text or a null Result stays visible.
        /// </summary>
        private bool ResultFilter(object splitterResult)
        {
            return splitterResult is UsageSplitterResultVM && (splitterResult as UsageSplitterResultVM).Result != "Success";
        }

        #endregion SplitUsage

        #region Cancel

        private bool CanCancel()
        {
            return !IsProcessing;
        }

        private void Cancel()
        {
            // Unloading through the presenter closes the host window that OnMenuItemClick opened.
            View.Presenter.UnloadPresenter(true);
        }

        #endregion Cancel

        #region Print

        /// <summary>
        /// Only rows in the filtered view, that is the non-"Success" ones, go into the three-column
        /// report, in Location, Serial, Result order.
        /// </summary>
        public void Print()
        {
            var stringCache = Results.AllItemsView.Cast<UsageSplitterResultVM>().Select(x => new NORDABEX.UMS.Client.Common.Utils.ThreeStrings(x.LocationNo, x.SerialNo, x.Result));
            NORDABEX.UMS.Client.Common.Utils.ReportingUtils.ShowGenericThreeColumnReport("Usage Splitter Errors", "Location No.", "Serial No.", "Result", stringCache, Owner);
        }

        private bool CanPrint()
        {
            // A run where every row is "Success" leaves the filtered view empty, so printing stays
            // off.
            return Results != null && !Results.AllItemsView.IsEmpty && !isProcessing;
        }

        #endregion Print

        #endregion Command Methods

        #region FWK.Client

        /// <summary>
        /// This replaces both ViewModel and Results, so the filter must be attached again to the
        /// new collection's view.
        /// </summary>
        public override bool Initialize()
        {
            ViewModel = new UsageSplitterViewModel();
            Results = new NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions.ObservableCollectionFilterConditionsViewModel<UsageSplitterResultVM>();
            Results.AllItemsView.Filter = ResultFilter;

            return true;
        }

        public override bool Save()
        {
            throw new NotSupportedException();
        }

        #endregion FWK.Client
    }

    /// <summary>
    /// Each of the three string properties raises changing and changed events only when the value
    /// really differs.
    /// </summary>
    public class UsageSplitterResultVM : StatefulViewModelBase<UsageSplitterCommon.UsageSplitterResult, UsageSplitterResultVM>
    {
        #region SerialNo

        private string serialNo;
        public string SerialNo
        {
            get { return serialNo; }
            set
            {
                if (serialNo != value)
                {
                    OnPropertyChanging(() => SerialNo);
                    serialNo = value;
                    OnPropertyChanged(() => SerialNo);
                }
            }
        }

        #endregion SerialNo

        #region LocationNo

        private string locationNo;
        public string LocationNo
        {
            get { return locationNo; }
            set
            {
                if (locationNo != value)
                {
                    OnPropertyChanging(() => LocationNo);
                    locationNo = value;
                    OnPropertyChanged(() => LocationNo);
                }
            }
        }

        #endregion LocationNo

        #region Result

        private string result;
        public string Result
        {
            get { return result; }
            set
            {
                if (result != value)
                {
                    OnPropertyChanging(() => Result);
                    result = value;
                    OnPropertyChanged(() => Result);
                }
            }
        }

        #endregion Result
    }

    public class UsageSplitterViewModel : ViewModelBase
    {
        public UsageSplitterViewModel()
        {
            // The default "31" falls inside the 1–100 range, so the form starts out valid.
            this.MaxUsagePeriodDaysString = "31";
        }

        #region MaxUsagePeriodDaysString

        private string maxUsagePeriodDaysString;
        [NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations.NordabexIsTruePropertyAttribute("MaxUsagePeriodDaysIsValid", "Max usage period days is invalid")]
        public string MaxUsagePeriodDaysString
        {
            get { return maxUsagePeriodDaysString; }
            set
            {
                if (maxUsagePeriodDaysString != value)
                {
                    // Both names are announced because MaxUsagePeriodDays is computed from this
                    // string; bindings to it would otherwise go stale.
                    OnPropertyChanging(() => MaxUsagePeriodDaysString);
                    OnPropertyChanging(() => MaxUsagePeriodDays);
                    maxUsagePeriodDaysString = value;
                    OnPropertyChanged(() => MaxUsagePeriodDaysString);
                    OnPropertyChanged(() => MaxUsagePeriodDays);
                }
            }
        }

        #endregion MaxUsagePeriodDaysString

        #region Derived Properties

        public int? MaxUsagePeriodDays
        {
            get
            {
                int value;
                // int.TryParse with default styles allows surrounding spaces and a sign. For
                // example, "31" gives 31, " 7 " gives 7, and "0", "101" or "abc" give null.
                if (int.TryParse(maxUsagePeriodDaysString, out value) && value >= 1 && value <= 100)
                    return value;
                else
                    return null;
            }
        }

        public bool MaxUsagePeriodDaysIsValid
        {
            get
            {
                // Valid exactly when the text parses to a whole number from 1 to 100.
                return this.MaxUsagePeriodDays.HasValue;
            }
        }
        #endregion Derived Properties
    }
}
