/*
 * A serializable view model for a measure unit type that holds an ID and a description. Each
 * setter raises changing and changed notifications only when the new value differs from the stored
 * one.
 */
using NORDABEX.UMS.Shared.Models.Inventory;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
	[Serializable]
	public class MeasureUnitTypeVM : StatefulViewModelBase<MeasureUnitType, MeasureUnitTypeVM>
    {
		public MeasureUnitTypeVM() {}

		private int measureUnitTypeID;
		public int MeasureUnitTypeID
		{
			get { return measureUnitTypeID; }
			set
			{
				if (measureUnitTypeID != value)
				{
					OnPropertyChanging(() => MeasureUnitTypeID);
					measureUnitTypeID = value;
					OnPropertyChanged(() => MeasureUnitTypeID);
				}
			}
		}

		private string description;
		public string Description
		{
			get { return description; }
			set
			{
				if (description != value)
				{
					OnPropertyChanging(() => Description);
					description = value;
					OnPropertyChanged(() => Description);
				}
			}
		}






	}


}
