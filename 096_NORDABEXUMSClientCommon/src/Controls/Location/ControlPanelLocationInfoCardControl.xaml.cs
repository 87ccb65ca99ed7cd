/*
 * Code-behind for a WPF card that turns its button clicks and context-menu choices into bubbling
 * routed events, so an ancestor in the element tree can act on a location request without holding
 * a reference to the card. Each private click handler raises one statically registered event. The
 * matching CLR event passes subscriptions to AddHandler and RemoveHandler with the same
 * identifier, so both ways of listening see the same raise. Read-only properties hand out elements
 * created by the XAML, and the title font size can be set from outside.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Presentation.Controls.TextBox;

namespace NORDABEX.UMS.Client.Common.Controls.Location
{
	/// <summary>
	/// Interaction logic for ControlPanelLocationInfoCardControl.xaml
	/// </summary>
	public partial class ControlPanelLocationInfoCardControl : NordabexUserControl
	{
		#region Public Static Bubbling Events

		/// <summary>
		/// Fires when the LocationSearchButton is clicked.
		/// </summary>
		public static readonly RoutedEvent RequestLocationSearchEvent = EventManager.RegisterRoutedEvent("RequestLocationSearch", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelLocationInfoCardControl));

		/// <summary>
		/// Raised by the change-location-number context-menu item; it bubbles like the other
		/// events, so any ancestor can handle it by attaching to this identifier.
		/// </summary>
		public static readonly RoutedEvent RequestChangeLocationNoEvent = EventManager.RegisterRoutedEvent("RequestChangeLocationNo", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelLocationInfoCardControl));

		/// <summary>
		/// Raised by the bill-group-owner context-menu item with plain RoutedEventArgs, so handlers
		/// receive no data beyond the event itself.
		/// </summary>
		public static readonly RoutedEvent RequestChangeBillGroupOwnerEvent = EventManager.RegisterRoutedEvent("RequestChangeBillGroupOwner", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelLocationInfoCardControl));

		/// <summary>
		/// Fires when the NextLocation is clicked on the ControlPanel HeaderControl.
		/// </summary>
		public static readonly RoutedEvent RequestNextLocationEvent = EventManager.RegisterRoutedEvent("RequestNextLocation", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelLocationInfoCardControl));

		/// <summary>
		/// Fires when the PreviousLocation is clicked on the ControlPanel HeaderControl.
		/// </summary>
		public static readonly RoutedEvent RequestPreviousLocationEvent = EventManager.RegisterRoutedEvent("RequestPreviousLocation", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelLocationInfoCardControl));

		/// <summary>
		/// Fires when the MapLocation is clicked on the ControlPanel HeaderControl.
		/// </summary>
		public static readonly RoutedEvent RequestMapLocationEvent = EventManager.RegisterRoutedEvent("RequestMapLocation", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ControlPanelLocationInfoCardControl));

		#endregion

		/// <summary>
		/// Returns the field that InitializeComponent assigns from the XAML, giving hosts direct
		/// access to the named text box; it is set once the constructor has run.
		/// </summary>
		public NordabexTextBoxBase LocationTextBox { get { return _LocationTextBox; } }

		public MenuItem ChangeLocationNoContextItem { get { return _ChangeLocationNoContextItem; } }

		public MenuItem ChangeBillGroupOwnerContextItem { get { return _ChangeBillGroupOwnerContextItem; } }

		public Client.Common.Controls.Images.ImageRibbonControl ImageRibbonControl { get { return _ImageRibbonControl; } }

		#region Public CLR Events

		/// <summary>
		/// Fires when the LocationSearchButton is clicked.
		/// </summary>
		public event RoutedEventHandler RequestLocationSearch
		{
			// Stores the handler in the element's routed-event store, so it runs whenever
			// RaiseEvent is called with this identifier, whether the click handler below raises it
			// or other code does.
			add { AddHandler(RequestLocationSearchEvent, value); }
			remove { RemoveHandler(RequestLocationSearchEvent, value); }
		}

		public event RoutedEventHandler RequestChangeLocationNo
		{
			add { AddHandler(RequestChangeLocationNoEvent, value); }
			remove { RemoveHandler(RequestChangeLocationNoEvent, value); }
		}

		public event RoutedEventHandler RequestChangeBillGroupOwner
		{
			add { AddHandler(RequestChangeBillGroupOwnerEvent, value); }
			remove { RemoveHandler(RequestChangeBillGroupOwnerEvent, value); }
		}

		/// <summary>
		/// Fires when the NextLocation is clicked on the ControlPanel HeaderControl.
		/// </summary>
		public event RoutedEventHandler RequestNextLocation
		{
			add { AddHandler(RequestNextLocationEvent, value); }
			remove { RemoveHandler(RequestNextLocationEvent, value); }
		}

		/// <summary>
		/// Fires when the PreviousLocation is clicked on the ControlPanel HeaderControl.
		/// </summary>
		public event RoutedEventHandler RequestPreviousLocation
		{
			add { AddHandler(RequestPreviousLocationEvent, value); }
			remove { RemoveHandler(RequestPreviousLocationEvent, value); }
		}

		/// <summary>
		/// Fires when the MapLocation is clicked on the ControlPanel HeaderControl.
		/// </summary>
		public event RoutedEventHandler RequestMapLocation
		{
			add { AddHandler(RequestMapLocationEvent, value); }
			remove { RemoveHandler(RequestMapLocationEvent, value); }
		}

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public ControlPanelLocationInfoCardControl()
		{
			// Loads the XAML and assigns the named fields that the properties and
			// OnTitleTextBlockFontSizeChanged rely on.
			InitializeComponent();
		}

		/// <summary>
		/// Applies the font size to the title text; when the named TextBlock is null the call does
		/// nothing rather than throwing.
		/// </summary>
		public void OnTitleTextBlockFontSizeChanged(double fontSize)
		{
			if (TitleTextBlock != null)
			{
				TitleTextBlock.FontSize = fontSize;
			}
		}

		private void LocationSearchButton_Click(object sender, RoutedEventArgs e)
		{
			// RaiseEvent sets the args' Source to this control, so listeners learn which card made
			// the request, not which button was clicked.
			RaiseEvent(new RoutedEventArgs(RequestLocationSearchEvent));
		}

		private void ChangeLocationNoContextItem_Click(object sender, RoutedEventArgs e)
		{
			RaiseEvent(new RoutedEventArgs(RequestChangeLocationNoEvent));
		}

		private void ChangeBillGroupOwnerContextItem_Click(object sender, RoutedEventArgs e)
		{
			RaiseEvent(new RoutedEventArgs(RequestChangeBillGroupOwnerEvent));
		}

		private void MapLocationButton_Click(object sender, RoutedEventArgs e)
		{
			RaiseEvent(new RoutedEventArgs(RequestMapLocationEvent));
		}

		/// <summary>
		/// The back button maps to the previous-location event rather than to an event of its own.
		/// </summary>
		private void BackLocationButton_Click(object sender, RoutedEventArgs e)
		{
			RaiseEvent(new RoutedEventArgs(RequestPreviousLocationEvent));
		}

		private void NextLocationButton_Click(object sender, RoutedEventArgs e)
		{
			RaiseEvent(new RoutedEventArgs(RequestNextLocationEvent));
		}
	}
}
