/*
 * Wraps a County model, exposing its ID, abbreviation and name, and links it to a StateViewModel
 * whose model is mirrored into the county's State.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared;
using System.Diagnostics;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
	[DebuggerDisplay("{CountyName}")]
	public class CountyViewModel : ViewModelBase<County>
	{
		StateViewModel _State;

		public Int32 CountyID
		{
			get { return Model.CountyID; }
		}

		public String CountyAbv
		{
			get { return Model.CountyAbv; }
			set
			{
				if (Model.CountyAbv == value)
					return;

				Model.CountyAbv = value;
				OnPropertyChanged(() => CountyAbv);
			}
		}

		public String CountyName
		{
			get { return Model.CountyName; }
			set
			{
				if (Model.CountyName == value)
					return;

				Model.CountyName = value;
				OnPropertyChanged(() => CountyName);
			}
		}

		[NordabexRangeProperty("StateID", 1, Int32.MaxValue, ClientExceptionName.X100, "State")]
		public StateViewModel State
		{
			get { return _State; }
			set
			{
				if (_State == value)
					return;

				_State = value;
				// Clearing the state stores a new empty State in the model, while State and
				// StateID report null and 0. That 0 lies below the lower bound of 1 given to the
				// range attribute on State.
				if (value != null)
					Model.State = value.Model;
				else
					Model.State = new State();
				OnPropertyChanged(() => State);
				OnPropertyChanged(() => StateID);
			}
		}

		public Int32 StateID
		{
			get 
			{
				if (State == null)
					return 0;

				return State.StateID;
			}
		}

		public CountyViewModel(County County)
			: base(County)
		{
		}
	}
}
