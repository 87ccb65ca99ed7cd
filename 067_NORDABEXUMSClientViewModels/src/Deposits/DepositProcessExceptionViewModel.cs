/*
 * Wraps a deposit process exception model for binding, exposing its deposit ID and an
 * exception-type view model kept in step with the model's exception type; the collection builds
 * these wrappers from ready view models or from raw models.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
	[Serializable]
	public class DepositProcessExceptionViewModel : CalculationExceptionBaseViewModel<DepositProcessException>
	{
		private DepositExceptionTypeViewModel _exceptionType;

		public DepositProcessExceptionViewModel(DepositProcessException model) : base(model)
		{
			// Built from the model at construction, so the getter normally returns this instance
			// rather than an empty default.
			_exceptionType = new DepositExceptionTypeViewModel(model.ExceptionType);
		}

		public int DepositID
		{
			get { return Model.DepositID; }
		}

		public DepositExceptionTypeViewModel ExceptionType
		{
			get
			{
				if (_exceptionType == null)
				{
					_exceptionType = new DepositExceptionTypeViewModel(new DepositExceptionType());
				}

				return _exceptionType;
			}
			set
			{
				if (_exceptionType != value)
				{
					_exceptionType = value;
					// Reads back through the getter, so assigning null stores a new empty
					// exception type in both the field and the model.
					Model.ExceptionType = ExceptionType.Model;
					OnPropertyChanged(() => ExceptionType);
				}
			}
		}

	}

	[Serializable]
	public class DepositProcessExceptionViewModelCollection :
		CalculationExceptionBaseViewModelCollection<DepositProcessExceptionViewModel, DepositProcessException>
	{
		public DepositProcessExceptionViewModelCollection(IEnumerable<DepositProcessExceptionViewModel> list) : base(list)
		{
		}

		public DepositProcessExceptionViewModelCollection(IEnumerable<DepositProcessException> list)
			: base(list, p => new DepositProcessExceptionViewModel(p))
		{
		}

	}

}
