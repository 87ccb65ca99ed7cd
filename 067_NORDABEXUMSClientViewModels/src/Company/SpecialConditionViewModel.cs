/*
 * Exposes a SpecialConditionModel's fields as notifying properties for binding, keeping the
 * wrapped instance in a readonly field.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
	public class SpecialConditionViewModel : ViewModelBase<SpecialConditionModel>
	{

		private readonly SpecialConditionModel _specialConditionChanging;

		/// <summary>
		/// Returns the same instance that was handed to the base constructor, so edits made through
		/// the properties are visible here.
		/// </summary>
		public SpecialConditionModel Item
		{
			get { return _specialConditionChanging; }
		}

		public SpecialConditionViewModel(SpecialConditionModel candidate)
			: base(candidate)
		{
			_specialConditionChanging = candidate;
		}


		public int SpecialConditionID
		{
			get { return _specialConditionChanging.SpecialConditionID; }
			// These setters have no equality check, so every assignment raises a notification even
			// when the value is unchanged.
			set
			{
				_specialConditionChanging.SpecialConditionID = value;
				OnPropertyChanged(() => SpecialConditionID);
			}
		}

		public string SpecialConditionCode
		{
			get { return _specialConditionChanging.SpecialConditionCode; }
			set
			{
				_specialConditionChanging.SpecialConditionCode = value;
				OnPropertyChanged(() => SpecialConditionCode);
			}
		}

		public string SpecialConditionDesc
		{
			get { return _specialConditionChanging.SpecialConditionDesc; }
			set
			{
				_specialConditionChanging.SpecialConditionDesc = value;
				OnPropertyChanged(() => SpecialConditionDesc);
			}
		}

		public bool IsActive
		{
			get { return _specialConditionChanging.IsActive; }
			set
			{
				_specialConditionChanging.IsActive = value;
				OnPropertyChanged(() => IsActive);
			}
		}

		public int ImageResourceID
		{
			get { return _specialConditionChanging.ImageResourceID; }
			set
			{
				_specialConditionChanging.ImageResourceID = value;
				OnPropertyChanged(() => ImageResourceID);
			}
		}

		/// <summary>
		/// Auto-property, so assigning it raises no change notification.
		/// </summary>
		public ImageModel ImageModel { get; set; }

		/// <summary>
		/// True only when the wrapped model's SpecialConditionID is above zero; 0 or a negative ID
		/// gives false.
		/// </summary>
		public bool ShouldBeDeleted()
		{
			return Item.SpecialConditionID > 0;
		}

	}
}
