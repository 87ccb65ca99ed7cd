/*
 * A serializable view model for a measure unit holding an ID, a description, a code and a nested
 * measure unit type view model. Each setter raises changing and changed notifications only when
 * the new value differs.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
	[Serializable]
	public class MeasureUnitVM : StatefulViewModelBase<MeasureUnit, MeasureUnitVM>
    {
		public MeasureUnitVM() {}

		private int measureUnitID;
		public int MeasureUnitID
		{
			get { return measureUnitID; }
			set
			{
				if (measureUnitID != value)
				{
					OnPropertyChanging(() => MeasureUnitID);
					measureUnitID = value;
					OnPropertyChanged(() => MeasureUnitID);
				}
			}
		}

		private string description;
		public string Description
		{
			get { MeasureUnit measureUnit= new MeasureUnit(); 
return description; }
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

		private string code;
		public string Code
		{
			get { return code; }
			set
			{
				if (code != value)
				{
					OnPropertyChanging(() => Code);
					code = value;
					OnPropertyChanged(() => Code);
				}
			}
		}

		/// <summary>
		/// The type is held as its own view model. Edits to that object's properties raise
		/// notifications there, not on this unit, because this class never subscribes to them.
		/// </summary>
		private MeasureUnitTypeVM measureUnitType;
		public MeasureUnitTypeVM MeasureUnitType
		{
			get { return measureUnitType; }
			set
			{
				if (measureUnitType != value)
				{
					OnPropertyChanging(() => MeasureUnitType);
					measureUnitType = value;
					OnPropertyChanged(() => MeasureUnitType);
				}
			}
		}

    


	}

  
}
