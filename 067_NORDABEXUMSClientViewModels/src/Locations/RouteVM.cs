/*
 * Holds route data in its own fields instead of reading a wrapped Route, within a stateful view
 * model base that also supports selection and a display name. Every setter follows one pattern:
 * return if the value is unchanged, raise OnPropertyChanging while the old value is still stored,
 * write the field, then raise OnPropertyChanged. This lets a handler of the changing event read
 * the old value and a handler of the changed event read the new one. Most data properties are
 * virtual.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
    public class RouteVM : StatefulViewModelBase<Route, RouteVM>, ISelectable, IDisplayName
    {
        // Private backing fields

        private int order;
        private int routeID;
        private string routeNo;
        private string routeDesc;
        private bool isActive;
        private bool willAutomateReading;
        private int windowDays;
        /// <summary>
        /// Typed as CycleVM, the field-backed cycle type, not the model-wrapping CycleViewModel.
        /// </summary>
        private CycleVM cycle;
        private bool isSelected;

        // Public properties

        public int Order
        {
            get { return order; }
            set
            {
                if (order == value) return;

                // Raised before the write, so handlers can still read the old Order.
                OnPropertyChanging(() => Order);
                order = value;
                OnPropertyChanged(() => Order);
            }
        }

        public int RouteID
        {
            get { return routeID; }
            set
            {
                if (routeID == value) return;

                OnPropertyChanging(() => RouteID);
                routeID = value;
                OnPropertyChanged(() => RouteID);
            }
        }

        public virtual string RouteNo
        {
            get { return routeNo; }
            set
            {
                if (routeNo == value) return;

                OnPropertyChanging(() => RouteNo);
                routeNo = value;
                OnPropertyChanged(() => RouteNo);
            }
        }

        public virtual string RouteDesc
        {
            get { return routeDesc; }
            set
            {
                if (routeDesc == value) return;

                OnPropertyChanging(() => RouteDesc);
                routeDesc = value;
                OnPropertyChanged(() => RouteDesc);
            }
        }

        public virtual bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive == value) return;

                OnPropertyChanging(() => IsActive);
                isActive = value;
                OnPropertyChanged(() => IsActive);
            }
        }

        public virtual bool WillAutomateReading
        {
            get { return willAutomateReading; }
            set
            {
                if (willAutomateReading == value) return;

                OnPropertyChanging(() => WillAutomateReading);
                willAutomateReading = value;
                OnPropertyChanged(() => WillAutomateReading);
            }
        }

        public virtual int WindowDays
        {
            get { return windowDays; }
            set
            {
                if (windowDays == value) return;

                OnPropertyChanging(() => WindowDays);
                windowDays = value;
                OnPropertyChanged(() => WindowDays);
            }
        }

        public virtual CycleVM Cycle
        {
            get { return cycle; }
            set
            {
                // Compared with !=, which is a reference test for CycleVM unless that type
                // overloads the operator.
                if (cycle != value)
                {
                    OnPropertyChanging(() => Cycle);
                    cycle = value;
                    OnPropertyChanged(() => Cycle);
                }
            }
        }

        // ISelectable

        public bool IsSelected
        {
            // Part of ISelectable and uses the same changing and changed sequence as the data
            // properties.
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    OnPropertyChanging(() => IsSelected);
                    isSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        // IDisplayName

        public string DisplayName
        {
            // Computed on each read, and null parts concatenate as empty, so RouteNo "R7" with no
            // description gives "R7 - ". The RouteNo and RouteDesc setters notify only their own
            // names.
            get { return RouteNo + " - " + RouteDesc; }
        }

        /// <summary>
        /// Returns the display text, so anything that shows items through ToString lists the route
        /// number and description.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
