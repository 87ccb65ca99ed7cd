/*
 * Collection of service order view models; the model-based constructor wraps every ServiceOrder
 * with the same ServiceOrderMode, so all entries share one mode and its effect on assigner and
 * task completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.ServiceOrders;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
	[Serializable]
	public class ServiceOrderViewModelCollection : DeepObservableCollection<ServiceOrderViewModel>
	{
		public ServiceOrderViewModelCollection(IEnumerable<ServiceOrderViewModel> list)
			: base(list)
		{
		}

		public ServiceOrderViewModelCollection(IEnumerable<ServiceOrder> list, ServiceOrderMode mode) : this(list.Select(p => new ServiceOrderViewModel(p, mode)))
		{
		
		}
	}
}
