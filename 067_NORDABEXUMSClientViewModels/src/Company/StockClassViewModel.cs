/*
 * Exposes a StockClassModel's ID, code and description as notifying properties, keeping the
 * wrapped instance readonly and returning it through Item.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
	public class StockClassViewModel : ViewModelBase<StockClassModel>
	{

		private readonly StockClassModel _stockOptionChanging;

		public StockClassModel Item
		{
			get { return _stockOptionChanging; }
		}

		public StockClassViewModel(StockClassModel model)
			: base(model)
		{
			_stockOptionChanging = model;
		}


		public int StockClassID
		{
			get { return _stockOptionChanging.StockClassID; }
			// No equality guard, so each assignment raises a notification even if the value is the
			// same.
			set
			{
				_stockOptionChanging.StockClassID = value;
				OnPropertyChanged(() => StockClassID);
			}
		}

		public string StockClassCode
		{
			get { return _stockOptionChanging.StockClassCode; }
			set
			{
				_stockOptionChanging.StockClassCode = value;
				OnPropertyChanged(() => StockClassCode);
			}
		}

		public string StockClassDesc
		{
			get { return _stockOptionChanging.StockClassDesc; }
			set
			{
				_stockOptionChanging.StockClassDesc = value;
				OnPropertyChanged(() => StockClassDesc);
			}
		}

		/// <summary>
		/// True only when StockClassID is above zero; an ID of 0 or below gives false.
		/// </summary>
		public bool ShouldBeDeleted()
		{
			return Item.StockClassID > 0;
		}

	}
}
