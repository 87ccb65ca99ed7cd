/*
 * Wraps a State model together with its country and counties. The constructor fills in an empty
 * Country and an empty county collection when the model lacks them. It then builds a
 * CountryViewModel and one CountyViewModel per county, each pointing back to this state. The
 * Country setter keeps Model.Country in step, and the indexer returns no validation message until
 * IsValidating is set. Export flattens the current values into a one-row table inside a DataSet.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
    [DebuggerDisplay("{StateAbv}")]
	public class StateViewModel : ViewModelBase<State>
	{
		private bool _IsValidating;
		private CountryViewModel _Country;
		/// <summary>
		/// Built once in the constructor; nothing in this class copies adds or removals on this
		/// collection back into Model.Counties.
		/// </summary>
		private readonly ObservableCollection<CountyViewModel> _Counties;

		public int StateID
		{
			get { return Model.StateID; }
		}

		public int CountryStateID
		{
			get { return Model.CountryStateID; }
		}

        public ICollection<CountyViewModel> Counties
		{
			get { return _Counties; }
		}

        [NordabexRangeProperty("CountryID", 1, Int32.MaxValue, ClientExceptionName.CLIENT_2031_FIELD_LENGTH_GT_ZERO, "Country")]
		public CountryViewModel Country
		{
            get { return _Country; }
            set
			{
                if (_Country == value) { return; }

                _Country = value;

                // A null country leaves Model.Country as a new empty Country, while CountryID
                // reads 0 from the null view model.
                if (value != null)
                { Model.Country = value.Model; }
                else
                { Model.Country = new Country(); }

                OnPropertyChanged(() => Country);
                // CountryID is derived from Country, so it is notified as well.
                OnPropertyChanged(() => CountryID);
            }
        }
        
        public int CountryID
        {
            get { return (Country == null) ? 0 : Country.CountryID; }
        }

        [NordabexRequired("abbreviation")]
		[NordabexStringLength(6, ClientExceptionName.CLIENT_2032_MAX_LENGTH, "abbreviation", "6")]
		public string StateAbv
		{
			get { return Model.StateAbv; }
			set
			{
				if (Model.StateAbv == value) { return; }

				Model.StateAbv = value;
				OnPropertyChanged(() => StateAbv);
			}
		}

		[NordabexRequired("name")]
		[NordabexStringLength(25, ClientExceptionName.CLIENT_2032_MAX_LENGTH, "name", "25")]
        public string StateName
		{
			get { return Model.StateName; }
			set
			{
				if (Model.StateName == value) { return; }

				Model.StateName = value;
				OnPropertyChanged(() => StateName);
			}
		}

		public bool IsValidating
		{
			get { return _IsValidating; }
			set
			{
				if (_IsValidating == value) { return; }
				_IsValidating = value;
				// Re-raising all notifications makes bound views query the indexer again once
				// validation is turned on or off.
				NotifyAllPropertiesChanged();
			}
		}

		public override string this[string columnName]
		{
			get
			{
				// An empty string means no error while validation is off.
				if (!IsValidating) { return string.Empty; }

				return base[columnName];
			}
		}

        public StateViewModel(State State)
			: base(State)
		{
			if (Model.Country == null) { Model.Country = new Country(); }
			_Country = new CountryViewModel(Model.Country, true);

			// Gives the county loop below a collection to walk when the model had none.
			if (Model.Counties == null) { Model.Counties = new ModelCollection<County>(); }

			_Counties = new ObservableCollection<CountyViewModel>();

            foreach (County County in Model.Counties) 
			{
                CountyViewModel CountyVM = new CountyViewModel(County);
                // Sets the back-reference so each county view model points to this state view
                // model.
                CountyVM.State = this;
                _Counties.Add(CountyVM); 
            }
		}
		
		public DataSet Export()
		{
			DataTable StateTable = new DataTable("State");
			StateTable.Columns.Add("Mode", typeof(short));
			StateTable.Columns.Add("CountryID", typeof(int));
			StateTable.Columns.Add("CountryStateID", typeof(int));
			StateTable.Columns.Add("StateID", typeof(int));
			StateTable.Columns.Add("StateAbv", typeof(string));
			StateTable.Columns.Add("StateName", typeof(string));
			StateTable.Columns.Add("CountryStateRowVersion", typeof(byte[]));
			StateTable.Columns.Add("StateRowVersion", typeof(byte[]));
            StateTable.Columns.Add("UserAltered", typeof(int));
            // Values are added by position, so their order must match the column order above.
            // StateID <= 0 picks CreateMode and anything above picks UpdateMode; for example, a
            // new state with ID 0 is exported for creation and ID 14 for update.
            StateTable.Rows.Add((StateID <= 0) ? (short)FormMode.CreateMode : (short)FormMode.UpdateMode,
				CountryID,
				CountryStateID,
				StateID,
                StateAbv,
				StateName,
				Model.CountryStateRowVersion,
				Model.RowVersion,
                AccessManager.UserIDNo);
			
			// Returns a DataSet holding only the State table.
			DataSet StateDS = new DataSet();
			StateDS.Tables.Add(StateTable);
			return StateDS;
		}
	}
}
