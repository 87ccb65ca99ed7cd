/*
 * Wraps a Country model for editing its abbreviation, name, address layout text and the address
 * config flags that decide which address parts are required. The model's states are held as
 * StateViewModels in an observable collection. Adds and removes on that collection are copied into
 * Model.States, and each affected state's country back-reference is set or replaced. Validation is
 * gated by IsValidating, with IsValid properties backing the annotation attributes. An extension
 * method exports the ID, abbreviation and name as a one-row DataTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared;
using System.Data;
using System.Diagnostics;
using DataAnnotations = NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
	[DebuggerDisplay("{CountryName}")]
	public class CountryViewModel : ViewModelBase<Country>
	{
		Boolean _IsValidating;

		/// <summary>
		/// Stays null when built through the internal constructor with IgnoreStates true, so States
		/// can then return null.
		/// </summary>
		readonly ObservableCollection<StateViewModel> _States;
		public ICollection<StateViewModel> States
		{
			get { return _States; }
		}

		public Int32 CountryID
		{
			get { return Model.CountryID; }
		}

		[DataAnnotations.NordabexIsTrueProperty("IsValidCountryAbv", ClientExceptionName.X109)]
		public String CountryAbv
		{
			get { return Model.CountryAbv; }
			set
			{
				// These two setters raise the change notice even when the value is unchanged.
				Model.CountryAbv = value;
				OnPropertyChanged(() => CountryAbv);
			}
		}

		[DataAnnotations.NordabexIsTrueProperty("IsValidCountryName", ClientExceptionName.X109)]
		public String CountryName
		{
			get { return Model.CountryName; }
			set
			{
				Model.CountryName = value;
				OnPropertyChanged(() => CountryName);
			}
		}

		public Boolean IsValidCountryAbv
		{
			get
			{
				// Valid only for a non-empty abbreviation of at most 6 characters, so a
				// 7-character one fails. Whitespace-only text still counts as valid.
				if (Model.CountryAbv == String.Empty || Model.CountryAbv == null)
					return false;
				else if (Model.CountryAbv.Length > 6)
					return false;

				return true;
			}
		}

		public Boolean IsValidCountryName
		{
			get
			{
				// Same shape as the abbreviation check, with a 25-character limit on the name.
				if (Model.CountryName == String.Empty || Model.CountryName == null)
					return false;
				else if (Model.CountryName.Length > 25)
					return false;

				return true;
			}
		}

		public Boolean IsValidating
		{
			get { return _IsValidating; }
			set
			{
				if (_IsValidating == value)
					return;

				_IsValidating = value;
				NotifyAllPropertiesChanged();
			}
		}

		public override string this[string columnName]
		{
			get
			{
				// As in the address view model, errors stay hidden until IsValidating is set.
				if (!IsValidating)
					return String.Empty;

				return base[columnName];
			}
		}

		public Boolean RequireAddressLine2
		{
			// The Require properties read and write Model.CountryAddressConfig without a null
			// check, so it must be non-null before any of them is used. AddressViewModel's IsValid
			// checks read these same flags through the model.
			get { return Model.CountryAddressConfig.RequireAddressLine2; }
			set 
			{
				if (Model.CountryAddressConfig.RequireAddressLine2 == value)
					return;

				Model.CountryAddressConfig.RequireAddressLine2 = value;
				OnPropertyChanged(() => RequireAddressLine2);
			}
		}

		public Boolean RequireAddressLine3
		{
			get { return Model.CountryAddressConfig.RequireAddressLine3; }
			set
			{
				if (Model.CountryAddressConfig.RequireAddressLine3 == value)
					return;

				Model.CountryAddressConfig.RequireAddressLine3 = value;
				OnPropertyChanged(() => RequireAddressLine3);
			}
		}

		public Boolean RequireAddressLine4
		{
			get { return Model.CountryAddressConfig.RequireAddressLine4; }
			set
			{
				if (Model.CountryAddressConfig.RequireAddressLine4 == value)
					return;

				Model.CountryAddressConfig.RequireAddressLine4 = value;
				OnPropertyChanged(() => RequireAddressLine4);
			}
		}

		public Boolean RequireState
		{
			get { return Model.CountryAddressConfig.RequireState; }
			set
			{
				if (Model.CountryAddressConfig.RequireState == value)
					return;

				Model.CountryAddressConfig.RequireState = value;
				OnPropertyChanged(() => RequireState);
			}
		}

		public Boolean RequireCounty
		{
			get { return Model.CountryAddressConfig.RequireCounty; }
			set
			{
				if (Model.CountryAddressConfig.RequireCounty == value)
					return;

				Model.CountryAddressConfig.RequireCounty = value;
				OnPropertyChanged(() => RequireCounty);
			}
		}

		[DataAnnotations.NordabexIsTrueProperty("IsValidAddressLayoutText", ClientExceptionName.IsValidCountryAddressLayoutText)]
		public String AddressLayoutText
		{
			get { return Model.AddressLayoutText; }
			set
			{
				if (Model.AddressLayoutText == value)
					return;

				Model.AddressLayoutText = value;
				OnPropertyChanged(() => AddressLayoutText);
			}
		}

		public Boolean IsValidAddressLayoutText
		{
			get
			{
				// Rejects null, empty text and a lone line break in either form. Any other text
				// passes, including spaces only.
				if (AddressLayoutText == String.Empty || AddressLayoutText == null || AddressLayoutText == "\n" || AddressLayoutText == "\r\n")
					return false;

				return true;
			}
		}

		public CountryViewModel(Country Country)
			: this(Country, false)
		{
			if (Model.States == null )
				Model.States = new ModelCollection<State>();

			// Each State gets a StateViewModel pointing back to this country. The handler is
			// attached after the fill, so these initial Adds are not copied into Model.States a
			// second time.
			_States = new ObservableCollection<StateViewModel>();
			foreach (State state in Model.States)
			{
				StateViewModel stateViewModel = new StateViewModel(state);
				stateViewModel.Country = this;
				_States.Add(stateViewModel);
			}
			_States.CollectionChanged += States_CollectionChanged;
		}

		internal CountryViewModel(Country Country, Boolean IgnoreStates) : base(Country)
		{
			if (Model.States == null )
				Model.States = new ModelCollection<State>();

			// With IgnoreStates true, no collection is built and no handler is attached.
			if (!IgnoreStates)
			{
				_States = new ObservableCollection<StateViewModel>();
				foreach (State state in Model.States)
				{
					StateViewModel stateViewModel = new StateViewModel(state);
					stateViewModel.Country = this;
					_States.Add(stateViewModel);
				}
				_States.CollectionChanged += States_CollectionChanged;
			}
		}

		void States_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only Add and Remove are copied into Model.States. Replace, Move and Reset leave the
			// model list unchanged.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (StateViewModel stateViewModel in e.NewItems)
					{
						stateViewModel.Country = this;
						Model.States.Add(stateViewModel.Model);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (StateViewModel stateViewModel in e.OldItems)
					{
						Model.States.Remove(stateViewModel.Model);
						// A removed state gets a fresh empty country rather than null, so its
						// Country reference stays non-null.
						stateViewModel.Country = new CountryViewModel(new Country());
					}
					break;
			}
		}
	}

	public static class CountryViewModelExtensions
	{
		public static DataTable Export(this CountryViewModel CountryViewModel)
		{
			DataTable dataTable = new DataTable("Country");
			dataTable.Columns.Add("CountryID", typeof(Int32));
			dataTable.Columns.Add("CountryAbv", typeof(String));
			dataTable.Columns.Add("CountryName", typeof(String));

			// A null view model yields the table with its three columns and no rows; otherwise the
			// table has exactly one row.
			if (CountryViewModel != null)
			{
				// add the values from the country property
                dataTable.Rows.Add(CountryViewModel.CountryID, CountryViewModel.CountryAbv, CountryViewModel.CountryName);
            }

		    return dataTable;
		}
	}
}
