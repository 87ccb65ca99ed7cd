/*
 * Collection of worker view models, built from ready view models or from ServiceOrderWorker
 * models, which the second constructor wraps one by one in new ServiceOrderWorkerViewModel
 * instances in input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.ServiceOrders;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
	[Serializable]
	public class ServiceOrderWorkerViewModelCollection : DeepObservableCollection<ServiceOrderWorkerViewModel>
	{
		public ServiceOrderWorkerViewModelCollection(IEnumerable<ServiceOrderWorkerViewModel> list)
			: base(list)
		{
		}

		public ServiceOrderWorkerViewModelCollection(IEnumerable<ServiceOrderWorker> list) : this(list.Select(p => new ServiceOrderWorkerViewModel(p)))
		{

		}
	}
}
