/*
 * Wraps a Route model with a read-only ID, number and description and a settable cycle view model.
 * The constructor gives the route an empty Cycle when none is set, so Cycle is non-null until a
 * caller assigns null. Assigning a cycle writes its model into the route, or an empty Cycle when
 * given null, and notifies CycleDesc. CycleDesc reads through Cycle and returns an empty string
 * while Cycle is null.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
    public class RouteViewModel
        : ViewModelBase<Route>
    {
        public int RouteID
        {
            get
            {
                return Model.RouteID;
            }
        }

        public string RouteNo
        {
            get
            {
                return Model.RouteNo;
            }
        }

        public string RouteDesc
        {
            get
            {
                return Model.RouteDesc;
            }
        }

        private CycleViewModel _Cycle;
        public CycleViewModel Cycle
        {
            get
            {
                return _Cycle;
            }
            set
            {
                if (_Cycle == value) return;

                _Cycle = value;

                // The route model never holds a null Cycle, even when the view model does.
                if (value != null)
                    Model.Cycle = value.Model;
                else
                    Model.Cycle = new Cycle();

                OnPropertyChanged(() => Cycle);
                OnPropertyChanged(() => CycleDesc);
            }
        }

        public string CycleDesc
        {
            get
            {
                var cycle = Cycle;

                return cycle == null
                       ? string.Empty
                       : cycle.CycleDesc;
            }
        }

        public RouteViewModel(Route Route) : base(Route)
        {
            if (Model.Cycle == null) Model.Cycle = new Cycle();

            _Cycle = new CycleViewModel(Model.Cycle);
        }
    }
}
