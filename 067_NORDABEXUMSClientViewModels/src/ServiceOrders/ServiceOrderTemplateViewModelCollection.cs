/*
 * Collection of template view models, built either from ready view models or from
 * ServiceOrderTemplate models, which the second constructor wraps one by one in new
 * ServiceOrderTemplateViewModel instances in input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.ServiceOrders;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
	[Serializable]
	public class ServiceOrderTemplateViewModelCollection : DeepObservableCollection<ServiceOrderTemplateViewModel>
	{
		public ServiceOrderTemplateViewModelCollection(IEnumerable<ServiceOrderTemplateViewModel> list)
			: base(list)
		{
		}

		public ServiceOrderTemplateViewModelCollection(IEnumerable<ServiceOrderTemplate> list) : this(list.Select(p => new ServiceOrderTemplateViewModel(p)))
		{

		}
	}
}
