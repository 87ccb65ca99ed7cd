/*
 * Holds task view models in a DeepObservableCollection; the second constructor wraps each
 * ServiceOrderTask model in a new ServiceOrderTaskViewModel, in input order, and passes them to
 * the first constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.ServiceOrders;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
	[Serializable]
	public class ServiceOrderTaskViewModelCollection : DeepObservableCollection<ServiceOrderTaskViewModel>
	{
		public ServiceOrderTaskViewModelCollection(IEnumerable<ServiceOrderTaskViewModel> list)
			: base(list)
		{
		}

		public ServiceOrderTaskViewModelCollection(IEnumerable<ServiceOrderTask> list) : this(list.Select(p => new ServiceOrderTaskViewModel(p)))
		{

		}
	}
}
