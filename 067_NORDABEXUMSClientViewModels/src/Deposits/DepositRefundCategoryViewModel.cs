/*
 * Exposes a deposit refund category's refund type ID as a change-notifying property, and gathers
 * such view models into a deep observable collection built from view models or from raw models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
	[Serializable]
	public class DepositRefundCategoryViewModel : DescriptionBaseViewModel<DepositRefundCategory>
	{
		public DepositRefundCategoryViewModel(DepositRefundCategory model) : base(model) { }

		public int DepositRefundTypeID
		{
			get { return Model.DepositRefundTypeID; }
			set
			{
				// Equal values are skipped so no change notification fires when nothing changed.
				if (Model.DepositRefundTypeID != value)
				{
					Model.DepositRefundTypeID = value;
					OnPropertyChanged(() => DepositRefundTypeID);
				}
			}
		}
	}

	[Serializable]
	public class DepositRefundCategoryViewModelCollection : Collections.DeepObservableCollection<DepositRefundCategoryViewModel>
	{
		public DepositRefundCategoryViewModelCollection(IEnumerable<DepositRefundCategoryViewModel> list) : base(list)
		{
		}

		/// <summary>
		/// Wraps each model in a new view model and passes that sequence to the other constructor.
		/// </summary>
		public DepositRefundCategoryViewModelCollection(IEnumerable<DepositRefundCategory> list)
			: this(list.Select(p => new DepositRefundCategoryViewModel(p)))
		{
		}
	}
}
