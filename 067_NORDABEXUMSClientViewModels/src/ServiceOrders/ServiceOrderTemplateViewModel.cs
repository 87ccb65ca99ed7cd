/*
 * Wraps a ServiceOrderTemplate model for binding and adds its template ID as a property whose
 * setter writes through to the model and raises a change notification only when the value actually
 * differs.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.ServiceOrders;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
	[Serializable]
	public class ServiceOrderTemplateViewModel : CodeLibraryBaseViewModel<ServiceOrderTemplate>
	{
		public ServiceOrderTemplateViewModel(ServiceOrderTemplate model) : base(model)
		{
		}

		public int ServiceOrderTemplateID
		{
			get => Model.ServiceOrderTemplateID;
			set
			{
				if (Model.ServiceOrderTemplateID != value)
				{
					Model.ServiceOrderTemplateID = value;
					OnPropertyChanged(() => ServiceOrderTemplateID);
				}
			}
		}
	}
}
