/*
 * Wraps a LocationOwner model for binding, pairing it with view models for its location and its
 * owning customer, and offers a command that raises RequestViewLocation. The constructor first
 * replaces null Location, Owner and UserAltered objects with empty ones, so both child view models
 * start non-null. Setting Location or Owner writes the chosen view model's Model back into the
 * owner model, or an empty model when given null, so the model graph is never left with a null
 * child. A nested comparer orders owners by location number.
 */
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
    public class LocationOwnerViewModel
        : ViewModelBase<LocationOwner>
    {
        public int LocationOwnerID
        {
            get
            {
                return Model.LocationOwnerID;
            }
        }

        private LocationViewModel _Location;
        public LocationViewModel Location
        {
            get
            {
                return _Location;
            }
            set
            {
                // Reference test; assigning the view model already held raises no notifications.
                if (_Location == value) return;

                _Location = value;

                // The model never gets a null Location: a null view model stores a new empty
                // Location while _Location stays null, which is why LocationID and LocationNo
                // check for null.
                if (value != null)
                    Model.Location = value.Model;
                else
                    Model.Location = new Location();

                OnPropertyChanged(() => Location);
                // LocationID and LocationNo are read through Location, so their bindings are told
                // to re-read as well.
                OnPropertyChanged(() => LocationID);
                OnPropertyChanged(() => LocationNo);
            }
        }

        public int LocationID
        {
            get
            {
                var location = Location;

                // A null location gives 0, which also makes CanDoRequestViewLocationCommand return
                // false.
                return location == null
                       ? 0
                       : location.LocationID;
            }
        }

        public string LocationNo
        {
            get
            {
                var location = Location;

                return location == null
                       ? string.Empty
                       : location.LocationNo;
            }
        }

        private CustomerViewModel _Owner;
        public CustomerViewModel Owner
        {
            get
            {
                return _Owner;
            }
            set
            {
                if (_Owner == value) return;

                _Owner = value;

                if (value != null)
                    Model.Owner = value.Model;
                else
                    Model.Owner = new Customer();

                OnPropertyChanged(() => Owner);
            }
        }

        public bool IsOwner
        {
            get
            {
                return Model.IsOwner;
            }
            set
            {
                if (Model.IsOwner == value) return;

                Model.IsOwner = value;

                OnPropertyChanged(() => IsOwner);
            }
        }

        private readonly DelegateCommand _RequestViewLocationCommand;
        public ICommand RequestViewLocationCommand
        {
            get
            {
                return _RequestViewLocationCommand;
            }
        }

        public event EventHandler RequestViewLocation;

        /// <summary>
        /// Fills missing children with empty models before wrapping them, so each child view model
        /// holds the same object as the model.
        /// </summary>
        public LocationOwnerViewModel(LocationOwner LocationOwner) : base(LocationOwner)
        {
            if (Model.UserAltered == null) Model.UserAltered = new Shared.Models.User();

            if (Model.Location == null) Model.Location = new Location();
            if (Model.Owner == null) Model.Owner = new Customer();

            _Location = new LocationViewModel(Model.Location);
            _Owner = new CustomerViewModel(Model.Owner);

            // The second delegate is the can-execute check, so the command is enabled only while
            // LocationID is above 0.
            _RequestViewLocationCommand = new DelegateCommand(DoRequestViewLocationCommand, CanDoRequestViewLocationCommand);
        }

        private void DoRequestViewLocationCommand()
        {
            // Checked again here, so a call made while LocationID is 0 raises nothing.
            if (!CanDoRequestViewLocationCommand()) return;

            this.RaiseEvent(RequestViewLocation);
        }

        private bool CanDoRequestViewLocationCommand()
        {
            return LocationID > 0;
        }

        /// <summary>
        /// Orders owners by LocationNo using NaturalStringComparer, and treats a null owner as
        /// having an empty LocationNo.
        /// </summary>
        public class LocationOwnerNaturalComparer
            : IComparer<LocationOwnerViewModel>, IComparer
        {
            private readonly NaturalStringComparer NaturalStringComparer
                = new NaturalStringComparer();

            public int Compare(LocationOwnerViewModel x, LocationOwnerViewModel y)
            {
                return NaturalStringComparer.Compare(x != null ? x.LocationNo : string.Empty,
                                                     y != null ? y.LocationNo : string.Empty);
            }

            public int Compare(object x, object y)
            {
                // The cast uses `as`, so nulls and objects of other types reach the typed overload
                // as null and compare as an empty LocationNo.
                return Compare(x as LocationOwnerViewModel, y as LocationOwnerViewModel);
            }
        }
    }
}
