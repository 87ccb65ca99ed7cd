/*
 * Wraps a ServiceOrderWorker model for binding: ServiceOrderWorkerID reads and writes the model's
 * WorkerCodeID and notifies only on a real change, and Name is a read-only pass-through.
 */
using System;
using NORDABEX.UMS.Shared.Models.ServiceOrders;

namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
	[Serializable]
	public class ServiceOrderWorkerViewModel : ViewModelBase<ServiceOrderWorker>
	{
		public ServiceOrderWorkerViewModel(ServiceOrderWorker model) : base(model)
		{

		}

		public int ServiceOrderWorkerID
		{
			get => Model.WorkerCodeID;
			set
			{
				if (Model.WorkerCodeID != value)
				{
					Model.WorkerCodeID = value;
					OnPropertyChanged(() => ServiceOrderWorkerID);
				}
			}
		}

		public string Name
		{
			get => Model.Name;
		}
	}
}
