/*
 * Code-behind of a search window that, while a SearchViewModel is bound, answers its requests to
 * scroll the result grid to an item and to focus the grid.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using System.Windows.Controls;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.SDK.Common;
using System.Windows.Threading;
using System;
using System.Windows;

namespace NORDABEX.UMS.Client.Forms.Common
{
	public partial class SearchEx : NordabexWindow
	{
		public SearchEx ()
		{
			InitializeComponent ();
		}

		private void SearchViewModel_RequestDisplayItem (object sender, EventArgs<CustomerLocationResult> e)
		{
			// Runs on the window's dispatcher at Input priority, scrolling the grid so the item in
			// e.Value is the first one shown.
			Dispatcher.Invoke (new Action<object, bool> (SearchGrid.DataGridView.SetFirstDisplayedScrollingItem), DispatcherPriority.Input, e.Value, true);
		}

		private void SearchViewModel_RequestGridFocus (object sender, EventArgs e)
		{
			// The grid is cast to a Windows Forms control to call its Focus, also on the
			// dispatcher at Input priority.
			Dispatcher.Invoke (new Func<bool> (((System.Windows.Forms.Control)SearchGrid.DataGridView).Focus), DispatcherPriority.Input);
		}

		protected override void SetManualDataBindings (IUmsViewModel ViewModel)
		{
			base.SetManualDataBindings (ViewModel);

			var viewmodel = ViewModel as SearchViewModel;
			// Any other view model, null included, throws before a handler is attached.
			if (!(ViewModel is SearchViewModel))
			{
				throw new ArgumentException ("Type mismatch", nameof (ViewModel));
			}

			viewmodel.RequestDisplayItem += SearchViewModel_RequestDisplayItem;
			viewmodel.RequestGridFocus += SearchViewModel_RequestGridFocus;
		}

		protected override void ClearManualDataBindings (IUmsViewModel ViewModel)
		{
			var viewmodel = ViewModel as SearchViewModel;
			if (!(ViewModel is SearchViewModel))
			{
				throw new ArgumentException ("Type mismatch", nameof (ViewModel));
			}

			viewmodel.RequestDisplayItem -= SearchViewModel_RequestDisplayItem;
			viewmodel.RequestGridFocus -= SearchViewModel_RequestGridFocus;

			// Base bindings are cleared last, the reverse of the order in SetManualDataBindings.
			base.ClearManualDataBindings (ViewModel);
		}

	}
}
