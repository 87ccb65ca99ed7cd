/*
 * Runs a route change wizard that combines or splits routes: a welcome page comes first, and
 * choosing a mode through WizardMode swaps in that mode's pages after it. The page view models
 * reach back into this object for shared state: the combine or split request they fill in, the
 * cached list of existing routes, and the message helpers used for errors and confirmations. Route
 * lists and route details are fetched through WcfFactoryController calls on ILocation for the
 * current company. A failed fetch is published and shown to the user, and the caller gets an empty
 * or partial result instead of an exception.
 */
using NORDABEX.UMS.Client.Controls.Wizards.RouteChangeWizard;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Models = NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard
{
    /// <summary>
    /// Represents the <see cref="WizardFormViewModel"/> used to manage the Route Change process.
    /// </summary>
    public class RouteChangeWizard : WizardFormViewModel
    {
        #region Local Variable(s)

        /// <summary>
        /// Assigned only by the object initializer in Show, so ShowError and AskYesNoQuestion rely
        /// on a wizard that was created through Show.
        /// </summary>
        private IUmsErrorService _errorService;
        private IUmsMessageService _messageService;

        /// <summary>
        /// Starts at the enum's default value, so the first assignment of any other mode counts as
        /// a change.
        /// </summary>
        private RouteChangeWizardMode _wizardMode;
        
        /// <summary>
        /// Kept per mode and reused, so page state survives switching from combine to split and
        /// back.
        /// </summary>
        private List<WizardPageViewModel> _combineViewModels;
        private List<WizardPageViewModel> _splitViewModels;

        /// <summary>
        /// Backing cache for RouteVMs; an empty sequence counts as not loaded.
        /// </summary>
        private IEnumerable<RouteVM> _routeVMs;

        #endregion // Local Variable(s)


        #region Constructor(s)

        public RouteChangeWizard()
        {
            FormText = ResourceHolder.GetString("Route-Change-Wizard");
            // The welcome page is added once here, and SetPageModels never removes it, so it
            // always stays the first page.
            PageModels.Add(new WelcomePageViewModel());
        }

        #endregion // Constructor(s)


        #region Public Method(s)

        /// <summary>
        /// Show the <see cref="RouteChangeWizard"/>.
        /// </summary>
        public static void Show()
        {
            var form = new RouteChangeWizardForm();

            // The services are built from the form's owner before the view model is attached to
            // the form and shown.
            RouteChangeWizard viewModel = new RouteChangeWizard()
            {
                _errorService = new UmsErrorService(form.Owner),
                _messageService = new UmsMessageService(form.Owner),
            };

            form.ViewModel = viewModel;
            AccessManager.CUSIMDI.ShowForm(form, false);
        }

        public void ShowError(Exception ex)
        {
            _messageService.ShowError(_errorService.GetErrorMessage(ex), FormText);
        }

        public void ShowError(string error)
        {
            _messageService.ShowError(error, FormText);
        }

        public bool AskYesNoQuestion(string question)
        {
            return _messageService.AskYesNoQuestion(question, FormText);
        }

        /// <summary>
        /// Loads the serialized <see cref="RouteDetail"/>s belonging to the collection of <paramref name="selectedItems"/>.
        /// </summary>
        /// <param name="selectedItems">The selected routes to load.</param>
        public IEnumerable<RouteDetail> LoadDetailsForSelection(IEnumerable<RouteVM> selectedItems)
        {
            // Returned as is on empty or null input, and possibly partly filled if a later route's
            // call fails.
            List<RouteDetail> retVal = new List<RouteDetail>();

            // If no selected items, short-circuit and return
            if (selectedItems is null || !selectedItems.Any()) return retVal;

            try
            {
                // Each route costs one service call, so a selection of three routes makes three
                // calls and concatenates their details.
                foreach (RouteVM route in selectedItems)
                {
                    // Get route details
                    IEnumerable<RouteDetail> details = WcfFactoryController.Invoke<ILocation, ModelCollection<RouteDetail>>(l => l.GetRouteDetails(route.RouteID, AccessManager.CompanyID))
                                                                           .Select(rd =>
                                                                           {
                                                                               // The returned details are stamped with the selected
                                                                               // route's ID and number before they are handed back.
                                                                               rd.RouteID = route.RouteID;
                                                                               rd.RouteNo = route.RouteNo;

                                                                               return rd;
                                                                           });

                    // Add details
                    retVal.AddRange(details);
                }
            }
            catch (Exception ex)
            {
                // The error is published and shown, and the details gathered before the failure
                // are still returned.
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                ShowError(Globalization.GetFailedToLoadMessage("route details", true));            
            }

            return retVal;
        }

        #endregion // Public Method(s)


        #region Properties

        /// <summary>
        /// Gets/sets the <see cref="CombineRoutesRequestVM"/> to use in the Wizard for the combination process.
        /// </summary>
        public CombineRoutesRequestVM CombineRoutesRequest { get; set; }

        /// <summary>
        /// Gets/sets the <see cref="Models.SplitRouteRequest"/> to use in the Wizard for the split process.
        /// </summary>
        public SplitRouteRequest SplitRouteRequest { get; set; }

        /// <summary>
        /// Gets the collection of Route Views Models that represent the existing Routes within the application.
        /// </summary>
        public IEnumerable<RouteVM> RouteVMs
        {
            get
            {
                // A null cache or an empty one triggers a reload, so an empty route list from the
                // service, or a failed load, is fetched again on every get.
                if (_routeVMs is null || _routeVMs.Any() is false)
                {
                    _routeVMs = LoadRouteVMs();
                }

                return _routeVMs;
            } // get
        } // RouteVMs

        /// <summary>
        /// Gets/sets the <see cref="WizardMode"/> to use for this Wizard.
        /// </summary>
        public RouteChangeWizardMode WizardMode
        {
            // Setting a mode builds that mode's request and pages the first time, then advances
            // the wizard.
            get => _wizardMode;
            set
            {
                // Is this a new mode?
                if (_wizardMode != value)
                {
                    _wizardMode = value;

                    InitializeItems();
                    SetPageModels();
                }

                // Runs even when the mode is unchanged, so setting the same mode again still moves
                // the wizard one page forward.
                if (_wizardMode != RouteChangeWizardMode.None)
                {
                    this.MoveNext();
                }
            } // set
        } // WizardMode

        #endregion // Properties


        #region Private Method(s)

        private IEnumerable<RouteVM> LoadRouteVMs()
        {
            try
            {
                // Select is deferred, so each enumeration of the result runs RouteVM.FromModel
                // again and creates new RouteVM objects.
                return WcfFactoryController.Invoke<ILocation, ModelCollection<NORDABEX.UMS.Shared.Models.Route>>(l => l.ListRoutes(AccessManager.CompanyID))
                                           .Select(r => RouteVM.FromModel(r, true));
            } // try
            catch (Exception e)
            {
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(e);
                ShowError(Globalization.GetFailedToLoadMessage("routes", true));

                // Because this is empty, the next read of RouteVMs tries the service again.
                return Enumerable.Empty<RouteVM>();
            } // catch
        } // LoadRouteVMs

        private void InitializeItems()
        {
            // Only a null cache is replaced, with an empty list; the RouteVMs getter still treats
            // that as not loaded and fetches the routes.
            _routeVMs = _routeVMs ?? new List<RouteVM>();

            switch (this.WizardMode)
            {
                case RouteChangeWizardMode.Combine:
                {
                    // A request created earlier is kept, so values entered before a mode switch
                    // are still there when the user returns.
                    CombineRoutesRequest = CombineRoutesRequest ?? new CombineRoutesRequestVM();
                    _combineViewModels = _combineViewModels ?? new List<WizardPageViewModel>();

                    break;
                } // case

                case RouteChangeWizardMode.Split:
                {
                    SplitRouteRequest = SplitRouteRequest ?? new SplitRouteRequest();
                    _splitViewModels = _splitViewModels ?? new List<WizardPageViewModel>();

                    break;
                } // case
            } // switch
        } // InitializeItems

        private void SetPageModels()
        {
            List <WizardPageViewModel> viewModels = null;

            switch (WizardMode)
            {
                case RouteChangeWizardMode.Combine:
                {
                    // Initialize the view models (if needed)
                    if (_combineViewModels.Any() is false)
                    {
                        // Pages are added in wizard order: choose routes, edit the route info,
                        // process, finish.
                        _combineViewModels.AddRange( new List<WizardPageViewModel>()
                        {
                            new RouteCombinerPageViewModel(),
                            new EditRouteInfoPageViewModel(),
                            new ProcessingPageViewModel(),
                            new FinishPageViewModel()
                        });
                    } // if

                    // The same list instance is reused, so later calls see it already filled and
                    // skip creating the pages again.
                    viewModels = _combineViewModels;
                     break;
                } // case

                case RouteChangeWizardMode.Split:
                {
                    // Initialize the view models (if needed)
                    if (_splitViewModels.Any() is false)
                    {
                        _splitViewModels.AddRange(new List<WizardPageViewModel>()
                        {
                            new RouteSplitterPageViewModel(),
                            new AddEditRouteInfoPageViewModel(),
                            new ProcessingPageViewModel(),
                            new FinishPageViewModel()
                        });
                    } // if

                    viewModels = _splitViewModels;
                    break;
                } // case
            } // switch

            // Remove all previously managed PageModels
            PageModels.RemoveRange(PageModels.Where(model => model is not WelcomePageViewModel).ToList());

            // Set/add page models
            foreach (var vm in viewModels)
            {
                // Appended after the welcome page, which gives welcome, then the mode's four pages
                // in order.
                PageModels.Add(vm);
            } // foreach
        } // SetPageModels

        #endregion
    } // RouteChangeWizard
} // NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard
