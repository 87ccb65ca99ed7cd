/*
 * Event data that carries a single SpecialConditionViewModel, fixed at construction and exposed
 * read-only.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
	public class SpecialConditionViewModelEventArgs : EventArgs
	{
		private readonly SpecialConditionViewModel _vm;

		public SpecialConditionViewModel SpecialConditionViewModel
		{
			get { return _vm; }
		}

		public SpecialConditionViewModelEventArgs(SpecialConditionViewModel arg)
		{
			_vm = arg;
		}
	}
}
