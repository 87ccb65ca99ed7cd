/*
 * Edits the shared combine-routes request before the wizard moves on. Each time the page is
 * entered going forward, it rebuilds the cycle choices from the routes being combined, keeping one
 * entry per cycle ID. Every navigation button stays enabled. Moving next is gated only in
 * ValidateMoveNextCore, which defers to the request's own IsValid.
 */
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages
{
    public class EditRouteInfoPageViewModel : WizardPageViewModel<RouteChangeWizard>
    {
        #region Members

        private DeepObservableCollection<CycleVM> cycleChoices;

        #endregion
        #region Constructors

        public EditRouteInfoPageViewModel()
        {
            Name = Globalization.GetMessage("MSG_EDIT_ROUTE_INFO_NAME");
            Description = Globalization.GetMessage("MSG_EDIT_ROUTE_INFO_DESCRIPTION");
        }

        #endregion
        #region Properties

        public DeepObservableCollection<CycleVM> CycleChoices
        {
            get { return cycleChoices; }
            set
            {
                if (cycleChoices != value)
                {
                    // The changing notice fires before the assignment and the changed notice after
                    // it, so bound views see both the old value and the new one.
                    this.OnPropertyChanging(() => CycleChoices);
                    cycleChoices = value;
                    this.OnPropertyChanged(() => CycleChoices);
                }
            }
        }

        #endregion
        #region Overrides

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }


        protected override void OnActivated(MoveDirection direction)
        {
            // Only forward entry rebuilds the list, so returning from a later page keeps the
            // existing collection and anything bound to its items.
            if (direction == MoveDirection.Forward)
            {
                // Example: routes whose cycles have IDs 5, 5 and 7 give two choices, the first
                // cycle object seen for ID 5 and then the one for ID 7, in first-appearance order.
                CycleChoices = FormModel.CombineRoutesRequest.RoutesToCombine.Select(r => r.Cycle).GroupBy(c => c.CycleID).Select(g => g.First()).ToDeepObservableCollection();
            }
        }

        protected override void OnDeactivated(MoveDirection direction)
        {

        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override bool ValidateMoveNextCore()
        {
            // Next is refused while the combine request reports itself invalid.
            return FormModel.CombineRoutesRequest.IsValid;
        }

        #endregion
    }
}
