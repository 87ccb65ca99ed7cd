using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages
{
    /// <summary>
    /// Represents the <see cref="WizardPageViewModel{RouteChangeWizard}"/>
    /// used to manage the Route Combination/Split target route editing process.
    /// </summary>
    public class AddEditRouteInfoPageViewModel : WizardPageViewModel<RouteChangeWizard>
    {
        #region Local Variable(s)

        /// <summary>
        /// Zero until the page is first shown, so a HostRouteId of zero never triggers a rebuild of
        /// the lookup sets.
        /// </summary>
        private int _hostRouteId; // Used to determine when the HostRoute#/Desc become invalid
        /// <summary>
        /// Filled in OnActivated with the numbers of every route except the host, for the duplicate
        /// checks done by the validation attributes.
        /// </summary>
        private HashSet<string> _routeNumbers;
        private HashSet<string> _routeDescriptions;
        #endregion // Local Variable(s)


        #region Constructor(s)

        public AddEditRouteInfoPageViewModel()
        {
            // Our comparison to determine validation will be case insensitive
            _routeNumbers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            _routeDescriptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            Name = Globalization.GetMessage(ClientMessageName.Edit_Target_Route_Info);
            Description = Globalization.GetMessage(ClientMessageName.Edit_Target_Route_Info_Help);
        }

        #endregion // Constructor(s)


        #region Public Propertie(s)

        /// <summary>
        /// Gets the route numbers of the existing routes other than the host route.
        /// </summary>
        public HashSet<string> RouteNumbers => _routeNumbers;

        /// <summary>
        /// Gets the route descriptions of the existing routes other than the host route.
        /// </summary>
        public HashSet<string> RouteDescriptions => _routeDescriptions;

        /// <summary>
        /// Gets the <see cref="SplitRouteRequest"/> of the owning wizard.
        /// </summary>
        public SplitRouteRequest Request => FormModel?.SplitRouteRequest;

        /// <summary>
        /// Gets/sets the existing <see cref="NORDABEX.UMS.Shared.Models.Route.RouteNo"/> to apply to the host (combination) or first <see cref="NewRouteNumber"/> (split).
        /// </summary>
        [NordabexRequired("Route number")]
        [NordabexStringLength(6, ControlEnumerations.ClientExceptionName.UI_Data_Validation_Name_and_Value_Exceed_Maxlength, "Route number", "6")]
        [ValidSplitRouteNoDesc(SplitRouteValidationType.Number)]
        public string HostRouteNumber
        {
            get => Request?.HostRouteNumber ?? string.Empty;
            set
            {
                // Short-circuit when it's the same as it was
                if (Request is null || Request.HostRouteNumber == value) { return; }

                // The paired property is raised too because the split-route validation compares
                // host and new values, so editing one can change the other's error state.
                Request.HostRouteNumber = value;
                OnPropertyChanged(nameof(HostRouteNumber));
                OnPropertyChanged(nameof(NewRouteNumber));
                RaiseCanMoveNextChanged();
            } // set
        } // HostRouteNumber

        /// <summary>
        /// Gets/sets the <see cref="Models.Route.RouteDesc"/> that represents the host (combination) or first <see cref="NewRouteDesc"/> (split) to update.
        /// </summary>
        [NordabexRequired("Route description")]
        [NordabexStringLength(25, ControlEnumerations.ClientExceptionName.UI_Data_Validation_Name_and_Value_Exceed_Maxlength, "Route description", "25")]
        [ValidSplitRouteNoDesc(SplitRouteValidationType.Description)]
        public string HostRouteDesc
        {
            get => Request?.HostRouteDesc ?? string.Empty;
            set
            {
                // Short-circuit when it's the same as it was
                if (Request is null || Request.HostRouteDesc == value) { return; }

                Request.HostRouteDesc = value;
                OnPropertyChanged(nameof(HostRouteDesc));
                OnPropertyChanged(nameof(NewRouteDesc));
                RaiseCanMoveNextChanged();
            } // set
        } // HostRouteDesc

        // Split Only Properties

        /// <summary>
        /// Gets/sets the <see cref="Models.Route.RouteNo"/> to attribute to the 2nd of 2 new routes. Cannot exceed 6 characters.
        /// </summary>
        [NordabexRequired("Route number")]
        [NordabexStringLength(6, ControlEnumerations.ClientExceptionName.UI_Data_Validation_Name_and_Value_Exceed_Maxlength, "Route number", "6")]
        [ValidSplitRouteNoDesc(SplitRouteValidationType.Number)]
        public string NewRouteNumber
        {
            get => Request?.NewRouteNumber ?? string.Empty;
            set
            {
                // Short-circuit when it's the same as it was
                if (Request is null || Request.NewRouteNumber == value) { return; }

                // Raising HostRouteNumber as well re-runs its validation, since the two numbers
                // are checked against each other.
                Request.NewRouteNumber = value;
                OnPropertyChanged(nameof(NewRouteNumber));
                OnPropertyChanged(nameof(HostRouteNumber));
                RaiseCanMoveNextChanged();
            } // set
        } // NewRouteNumber

        /// <summary>
        /// Gets/sets the <see cref="Models.Route.RouteDesc"/> to attribute to the 2nd of 2 new routes. Cannot exceed 25 characters.
        /// </summary>
        [NordabexRequired("Route description")]
        [NordabexStringLength(25, ControlEnumerations.ClientExceptionName.UI_Data_Validation_Name_and_Value_Exceed_Maxlength, "Route description", "25")]
        [ValidSplitRouteNoDesc(SplitRouteValidationType.Description)]
        public string NewRouteDesc
        {
            get => Request?.NewRouteDesc ?? string.Empty;
            set
            {
                // Short-circuit when it's the same as it was
                if (Request is null || Request.NewRouteDesc == value) { return; }

                // Raising HostRouteDesc as well re-runs its validation, since the two descriptions
                // are checked against each other.
                Request.NewRouteDesc = value;
                OnPropertyChanged(nameof(NewRouteDesc));
                OnPropertyChanged(nameof(HostRouteDesc));
                RaiseCanMoveNextChanged();
            } // set
        } // NewRouteDesc

        #endregion // Public Properties


        #region Protected Method(s)

        protected override bool GetCanCancelCore() => true;
        protected override bool GetCanFinishCore() => false;
        protected override bool GetCanMoveBackCore() => true;
        /// <summary>
        /// Next stays disabled while any property has a validation error; the setters call
        /// RaiseCanMoveNextChanged so this is re-evaluated on each edit.
        /// </summary>
        protected override bool GetCanMoveNextCore() => !HasErrors;
        protected override void OnActivated(MoveDirection direction)
        {
            // Coming back from a later page keeps the sets and values as they are; only forward
            // entry refreshes them.
            if (direction != MoveDirection.Forward) return;
            
            // Rebuild available answers if the host // new Route #/Desc has changed
            if (Request is not null && _hostRouteId != Request.HostRouteId 
                    && FormModel.RouteVMs?.Any() == true)
            {
                // Recorded only when routes are available, so if loading failed the sets stay
                // stale and are rebuilt on the next forward entry.
                _hostRouteId = Request.HostRouteId;

                // Cleared first because a different host route must become a valid choice again
                // and the previous host must count as taken.
                _routeNumbers.Clear();
                _routeDescriptions.Clear();

                // Update the list with the existing route
                _routeNumbers.UnionWith(FormModel.RouteVMs.Where(vm => vm.RouteID != Request?.HostRouteId).Select(vm => vm.RouteNo).ToHashSet());
                // Duplicate numbers or descriptions across routes collapse to one entry; matching
                // ignores case, so "r1" collides with "R1".
                _routeDescriptions.UnionWith(FormModel.RouteVMs.Where(vm => vm.RouteID != Request?.HostRouteId).Select(vm => vm.RouteDesc).ToHashSet());
            }

            // Update the values to what's in the Request, if present
            NotifyRoutePropertiesChanged();
        }
        protected override void OnDeactivated(MoveDirection direction) { }
        protected override bool ValidateMoveBackCore() => true;
        protected override bool ValidateMoveNextCore()
        {
            // Checked again here because Next can still be reached while errors are present, and
            // the user is told why instead of moving on silently.
            if (HasErrors)
            {
                FormModel.ShowError(Globalization.GetMessage(ClientExceptionName.UI_General_Validation_Please_Correct));
                return false;
            }

            // Answering No keeps the user on this page; Yes moves on to the processing page, which
            // is why the button reads "Process".
            return FormModel.AskYesNoQuestion(Globalization.GetMessage(ClientMessageName.Edit_Target_Route_Info_Confirm));
        } // ValidateMoveNextCore

        protected override string GetNextButtonText() => "Process";

        #endregion // Protected Method(s)

        #region Private Method(s)

        private void NotifyRoutePropertiesChanged()
        {
            OnPropertyChanged(nameof(HostRouteNumber));
            OnPropertyChanged(nameof(HostRouteDesc));
            OnPropertyChanged(nameof(NewRouteNumber));
            OnPropertyChanged(nameof(NewRouteDesc));
        } // NotifyRoutePropertiesChanged

        #endregion
    } // AddEditRouteInfoPageViewModel
} // NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages
