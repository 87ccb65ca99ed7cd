/*
 * Picks a DataTemplate for service request items: an item whose request type ID equals the
 * new-customer request type gets NewCustomerTemplate, and any other item falls through to the base
 * selector.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.ViewModels.ServiceRequests;
using NORDABEX.UMS.Shared.Models.ServiceRequests;

namespace NORDABEX.UMS.Client.Common.Views.ServiceRequests
{
	/// <summary>
	/// ServiceRequestTemplateSelector
	/// </summary>
	public class ServiceRequestTemplateSelector : DataTemplateSelector
	{
		#region PROPERTIES

		/// <summary>
		/// Returned for new-customer requests; if it is left unset, those items get null.
		/// </summary>
		public DataTemplate NewCustomerTemplate { get; set; }

		#endregion PROPERTIES

		#region DataTemplateSelector

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// Any item that is not a ServiceRequestViewModel, or that has a null RequestType,
			// yields a null ID and matches no case.
			switch ((item as ServiceRequestViewModel)?.RequestType?.ServiceRequestTypeID)
			{
				case (int) ServiceRequestType.RequestType.NewCustomer:
					return NewCustomerTemplate;
			}

			// The base DataTemplateSelector returns null, so the container uses its default
			// templating.
			return base.SelectTemplate(item, container);
		}

		#endregion DataTemplateSelector
	}
}
