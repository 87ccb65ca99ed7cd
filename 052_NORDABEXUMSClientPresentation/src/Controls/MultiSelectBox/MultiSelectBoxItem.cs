/*
 * Represents one selected entry in MultiSelectBox's selected-items list. Its template's remove
 * button raises a bubbling RemovedFromSelection routed event. MultiSelectBox attaches a handler
 * for that event through its selected-items container style and removes the item's DataContext
 * from SelectedItems.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.MultiSelectBox
{
	using Button = System.Windows.Controls.Button;

	[TemplatePart(Name = PART_removeFromSelectionButton, Type = typeof(Button))]
	public class MultiSelectBoxItem : ContentControl
	{
		private const string PART_removeFromSelectionButton = "PART_removeFromSelectionButton";
		/// <summary>
		/// Registered as Bubble so the event reaches the container style's EventSetter in
		/// MultiSelectBox.
		/// </summary>
		public static readonly RoutedEvent RemovedFromSelectionEvent;

		static MultiSelectBoxItem()
		{
			RemovedFromSelectionEvent = EventManager.RegisterRoutedEvent("RemovedFromSelection", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MultiSelectBoxItem));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiSelectBoxItem), new FrameworkPropertyMetadata(typeof(MultiSelectBoxItem)));
		}

		public event RoutedEventHandler RemovedFromSelection
		{
			add { AddHandler(RemovedFromSelectionEvent, value); }
			remove { RemoveHandler(RemovedFromSelectionEvent, value); }
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Keeps the items out of the tab order, so Tab moves past the selected entries.
			IsTabStop = false;

			// The template must supply a Button named PART_removeFromSelectionButton for removal
			// to work.
			Button removeFromSelectionButton = GetTemplateChild(PART_removeFromSelectionButton) as Button;
			removeFromSelectionButton.Click += RemoveFromSelectionButton_Click;
		}

		// raises the event for the removal selection button on the datatemplate
		private void RaiseRemovedFromSelectionEvent()
		{
			RoutedEventArgs e = new RoutedEventArgs(RemovedFromSelectionEvent);
			RaiseEvent(e);
		}

		// Event handler
		private void RemoveFromSelectionButton_Click(object sender, RoutedEventArgs e)
		{
			// Raised from the item itself, so the OriginalSource that MultiSelectBox inspects is
			// this MultiSelectBoxItem.
			RaiseEvent(new RoutedEventArgs(RemovedFromSelectionEvent));
		}


	}
}
