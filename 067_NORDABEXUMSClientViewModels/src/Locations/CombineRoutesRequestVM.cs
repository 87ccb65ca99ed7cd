/*
 * Holds the input for combining several routes into one: a new route number and description, a
 * target cycle, and the routes to merge, with change notification around each edit. Each setter
 * raises a changing notification before it stores the value and a changed notification after, and
 * only when the new value differs from the current one.
 */
namespace NORDABEX.UMS.Client.ViewModels.Locations
{
	using Collections;
	using Shared.Models;
	using NORDABEX.UMS.FWK.UI;
	using Attributes.DataAnnotations;
	using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

	public class CombineRoutesRequestVM : StatefulViewModelBase<CombineRoutesRequest, CombineRoutesRequestVM>
	{
		string routeNo;
		string routeDesc;
		CycleVM cycle;
		DeepObservableCollection<RouteVM> routesToCombine;

		public CombineRoutesRequestVM()
		{
			// Starting with an empty collection lets bindings and callers add routes without a
			// null check; it stays non-null unless a caller assigns null.
			this.RoutesToCombine = new DeepObservableCollection<RouteVM>();
		}

		/// <summary>
		/// Required, and at most 6 characters; the limit also appears as a message argument, so
		/// change both together.
		/// </summary>
		[NordabexRequired("route number")]
		[NordabexStringLength(6, ClientExceptionName.FieldTooLongMessage, "Route number", "6")]
		public string RouteNo
		{
			get { return this.routeNo; }
			set
			{
				if (this.routeNo != value)
				{
					this.OnPropertyChanging(() => this.RouteNo);
					this.routeNo = value;
					this.OnPropertyChanged(() => this.RouteNo);
				}
			}
		}

		[NordabexRequired("route description")]
		[NordabexStringLength(25, ClientExceptionName.FieldTooLongMessage, "Route description", "25")]
		public string RouteDesc
		{
			get { return this.routeDesc; }
			set
			{
				if (this.routeDesc != value)
				{
					this.OnPropertyChanging(() => this.RouteDesc);
					this.routeDesc = value;
					this.OnPropertyChanged(() => this.RouteDesc);
				}
			}
		}

		public CycleVM Cycle
		{
			get { return this.cycle; }
			set
			{
				if (this.cycle != value)
				{
					this.OnPropertyChanging(() => this.Cycle);
					this.cycle = value;
					this.OnPropertyChanged(() => this.Cycle);
				}
			}
		}

		/// <summary>
		/// Reads through to Cycle on every access and gives 0 when no cycle is chosen, e.g. Cycle
		/// null gives 0 and a cycle with CycleID 12 gives 12.
		/// </summary>
		public int CycleID => this.Cycle?.CycleID ?? 0;

		public DeepObservableCollection<RouteVM> RoutesToCombine
		{
			get { return this.routesToCombine; }
			set
			{
				if (this.routesToCombine != value)
				{
					this.OnPropertyChanging(() => this.RoutesToCombine);
					this.routesToCombine = value;
					this.OnPropertyChanged(() => this.RoutesToCombine);
				}
			}
		}
	}
}
