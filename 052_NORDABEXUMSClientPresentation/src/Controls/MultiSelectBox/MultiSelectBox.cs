using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.Presentation.Controls.MultiSelectBox
{
	using TextBox = System.Windows.Controls.TextBox;
	using ListBox = System.Windows.Controls.ListBox;

	/// <summary>
	/// Searchable multi-select: typing in the search box filters Items into FilteredItems shown in
	/// a popup, and picked items are appended to SelectedItems. All five template parts are
	/// dereferenced without null checks, so a template must supply every one of them.
	/// </summary>
	[TemplatePart(Name = PART_searchTextBox, Type = typeof(TextBox))]
	[TemplatePart(Name = PART_filteredItems, Type = typeof(ListBox))]
	[TemplatePart(Name = PART_selectedItems, Type = typeof(ItemsControl))]
	[TemplatePart(Name = PART_dropDown, Type = typeof(Popup))]
	[TemplatePart(Name = PART_scrollViewer, Type = typeof(ScrollViewer))]
	public class MultiSelectBox : ItemsControl
	{
		public static readonly DependencyProperty SelectedItemsProperty;
		public static readonly DependencyProperty SearchTextProperty;
		public static readonly DependencyProperty FilteredItemsProperty;
		public static readonly DependencyProperty IsDropDownOpenProperty;

		private const string PART_searchTextBox = "PART_searchTextBox";
		private const string PART_filteredItems = "PART_filteredItems";
		private const string PART_selectedItems = "PART_selectedItems";
		private const string PART_dropDown = "PART_dropDown";
		private const string PART_scrollViewer = "PART_scrollViewer";

		private TextBox searchTextBox;
		/// <summary>
		/// The setter moves the event subscriptions from the old text box to the new one, so
		/// reapplying the template never leaves handlers attached twice or on a discarded box.
		/// </summary>
		private TextBox SearchTextBox
		{
			get { return searchTextBox; }
			set
			{
				// Subscribe and unsubscribe from the text box
				// events used to manage the MultiSelectBox
				// control, such as GotMouseCapture and LostKeyboardFocus.

				if (searchTextBox != null)
				{
					searchTextBox.GotMouseCapture -= SearchTextBox_GotMouseCapture;
					searchTextBox.LostKeyboardFocus -= InternalElement_LostKeyboardFocus;
				}

				searchTextBox = value;

				if (searchTextBox != null)
				{
					searchTextBox.GotMouseCapture += SearchTextBox_GotMouseCapture;
					searchTextBox.LostKeyboardFocus += InternalElement_LostKeyboardFocus;
				}
			}
		}

		private ListBox filteredItemsListBox;
		private ItemsControl selectedItemsItemsControl;
		private Popup dropDownPopup;
		private ScrollViewer scrollViewer;

		#region Constructor

		static MultiSelectBox()
		{
			// SelectedItems has no default in metadata. The instance constructor gives each
			// control its own collection, which a shared default value could not do.
			SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(IList), typeof(MultiSelectBox));
			SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(MultiSelectBox), new PropertyMetadata(string.Empty, new PropertyChangedCallback(SearchTextChanged)));
			FilteredItemsProperty = DependencyProperty.Register("FilteredItems", typeof(IEnumerable), typeof(MultiSelectBox));
			// IsDropDownOpen binds two-way by default so the template's popup can close itself and
			// push that state back here.
			IsDropDownOpenProperty = DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(MultiSelectBox), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(MultiSelectBox), new FrameworkPropertyMetadata(typeof(MultiSelectBox)));
		}

		public MultiSelectBox()
		{
			// A fresh collection per instance. A caller that replaces SelectedItems must supply an
			// IList that accepts object items.
			SelectedItems = new ObservableCollection<object>();
		}

		#endregion

		#region Properties

		public IList SelectedItems
		{
			get { return (IList)GetValue(SelectedItemsProperty); }
			set { SetValue(SelectedItemsProperty, value); }
		}

		public string SearchText
		{
			get { return (string)GetValue(SearchTextProperty); }
			set { SetValue(SearchTextProperty, value); }
		}

		public IEnumerable FilteredItems
		{
			get { return (IEnumerable)GetValue(FilteredItemsProperty); }
			set { SetValue(FilteredItemsProperty, value); }
		}

		public bool IsDropDownOpen
		{
			get { return (bool)GetValue(IsDropDownOpenProperty); }
			set { SetValue(IsDropDownOpenProperty, value); }
		}

		#endregion

		#region Overrides

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();


			// get ref to the search text box
			this.SearchTextBox = GetTemplateChild(PART_searchTextBox) as TextBox;

			// get ref to the selected items item control
			this.selectedItemsItemsControl = GetTemplateChild(PART_selectedItems) as ItemsControl;

			// get ref for the list that contains the filtered items
			this.filteredItemsListBox = GetTemplateChild(PART_filteredItems) as ListBox;

			// get ref to the dropdown as well as setting AllowsTransparency to true so the dropShadows can be seen
			this.dropDownPopup = GetTemplateChild(PART_dropDown) as Popup;
			// Without transparency the popup's drop shadows would not be visible.
			dropDownPopup.AllowsTransparency = true;

			// get ref to the scrollviewer and scroll to the end when it is loaded for the first time
			this.scrollViewer = GetTemplateChild(PART_scrollViewer) as ScrollViewer;
			// Scrolls to the end so the most recently added selections are the ones in view.
			scrollViewer.ScrollToEnd();

			// required for closing the dropdown control
			Mouse.AddPreviewMouseDownOutsideCapturedElementHandler(this, OnMouseDownOutsideCapturedElementHandler);

			// used when the user clicks a filtered item
			SetFilteredItemsItemContainerStyle();

			// used when the user selects the remove icon embedded in the item datatemplate
			SetSelectedItemsItemContainerStyle();


		}

		// called when the multiselectcontrol is in focus
		protected override void OnGotFocus(RoutedEventArgs e)
		{
			base.OnGotFocus(e);

			// capture the mouse
			this.CaptureMouse();


		}

		// called when focus is transfered away from the multiselect control
		protected override void OnLostFocus(RoutedEventArgs e)
		{
			base.OnLostFocus(e);

			// Release the mouse from the multiselect control after loss of focus
			this.ReleaseMouseCapture();

			// closes the dropdown when focus is transfered away
			CloseDropDown();


		}

		// Method is used to select an item in the list box menu by pressing the key on the keyboard
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Applies if user is using searchbox
			if (e.OriginalSource == searchTextBox)
			{

				// Only non-modifier keys that are not handled below open the dropdown. Tab, Shift
				// and Alt fall through without opening it.
				switch (e.Key)
				{


					// Ignored keys
					case Key.Tab: break;
					case Key.LeftShift: break;
					case Key.RightShift: break;
					case Key.LeftAlt: break;
					case Key.RightAlt: break;


					// Escape key closes out of the MultiSelectBox control
					case Key.Escape:
						CloseDropDown();
						SearchText = string.Empty;
						Keyboard.Focus(searchTextBox);
						e.Handled = true;
						break;


					// Enter key selects the first item in the list box menu basically to mimic the first item being highlighted
					case Key.Return:

						// If FilteredItems is null there is nothing to pick, so the key is
						// swallowed.
						if (FilteredItems == null)
						{
							e.Handled = true;
							break;
						}

						object first = FilteredItems.Cast<object>().FirstOrDefault();
						// Enter takes the first filtered item only while the dropdown is open and
						// the item is not already selected. Otherwise the key is just consumed.
						if (first != null && !SelectedItems.Contains(first) && IsDropDownOpen)
						{
							CloseDropDown();
							AddToSelectedItems(first);
							// The filter is refreshed before SearchText is cleared. Clearing it
							// then resets FilteredItems to all Items through SearchTextChanged.
							UpdateFilteredItems();
							scrollViewer.ScrollToEnd();
							SearchText = string.Empty;


						}
						e.Handled = true;
						break;


					// All other keys that are not functions just open the dropdown
					default:
						OpenDropDown();
						break;
				}
			}

			// Applies if user is using the listboxmenu (usually when the searchbox loses focus)
			if (e.OriginalSource is ListBoxItem || e.OriginalSource is ListBox)

			{
				switch (e.Key)
				{

					// Escape key closes out of the MultiSelectBox control
					case Key.Escape:
						CloseDropDown();
						SearchText = string.Empty;
						Keyboard.Focus(searchTextBox);
						e.Handled = true;
						break;

					// enter key adds the selected item and shifts focus back to the searchbox
					case Key.Return:
						// Nothing is added when no item in the list is selected.
						if (filteredItemsListBox.SelectedItem != null)
						{
							AddToSelectedItems(filteredItemsListBox.SelectedItem);
						}
						UpdateFilteredItems();
						SearchText = string.Empty;
						scrollViewer.ScrollToEnd();
						CloseDropDown();

						Keyboard.Focus(searchTextBox);
						e.Handled = true;
						break;



					// CTRL right, tab key really is necessary here to fix the scenario in which the user
					// is holding controlright to multiselect but needs to shift control to searchbar due to the 
					// page shifting to the left during the multiselect operation.
					case Key.Tab: CloseDropDown(); break;
					// Closing on RightCtrl lets the user leave a Ctrl-held multiselect and go back
					// to the search box.
					case Key.RightCtrl: CloseDropDown(); break;
					default: break;
				}


			}

			base.OnKeyDown(e);
		}

		// use preview key down to allow the press of the down key to open the menu and shift keyboard focus to the listboxmenu
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			// This runs in the preview phase so Down opens the list and moves focus to it before
			// the text box can treat the key as caret movement.
			if (e.OriginalSource == searchTextBox && e.Key == Key.Down)
			{
				OpenDropDown();
				if (filteredItemsListBox.HasItems)
				{
					DependencyObject container = filteredItemsListBox.ItemContainerGenerator.ContainerFromIndex(0);
					Keyboard.Focus(filteredItemsListBox);
					// Clearing the focused element first makes the next call register as a change,
					// even when the first container had been focused before.
					FocusManager.SetFocusedElement(this, null);
					// The container can be null if the first item has not been generated yet.
					FocusManager.SetFocusedElement(this, container as IInputElement);
				}
				e.Handled = true;


			}




		}

		// Workaround for the splash effect when we select an item in listboxmenu using a mouse the entire multiselectbox would highlight
		// in this case we use mouse up instead of mouse down to close the highlight so the user able to see the transition from selecting to selected
		// simulating how a multiselect should be used.

		protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
		{
			// updates the search results automatically  if the mouse left click is triggered
			UpdateFilteredItems();

			// Shifts keyboard focus to the searchbar automaticaly allowing the user to keep rotating through actions both with keyboard and mouse
			Keyboard.Focus(searchTextBox);


			// if the dropdown is open and the source is neither a scroll button nor a thumb, close the dropdown
			// this keeps the dropdown open if the up/down buttons are clicked and they are scrolling in accordance
			// with the scrollbar. without this validation the dropdown would close at the first mouse button scroll.
			if (IsDropDownOpen &&
			   e.OriginalSource.GetType() != typeof(RepeatButton) &&
			   e.OriginalSource.GetType() != typeof(Thumb))
			{
				CloseDropDown();
			}
			else
			{
				OpenDropDown();
			}
			base.OnPreviewMouseUp(e);
		}


		#endregion

		#region Event Handlers

		// called whenever the text is typed or changed in the search text box
		private static void SearchTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			MultiSelectBox multiSelectComboBox = d as MultiSelectBox;
			if (multiSelectComboBox != null)
			{
				if (string.IsNullOrEmpty(multiSelectComboBox.SearchText))
				{
					multiSelectComboBox.FilteredItems = multiSelectComboBox.Items;
				}
				else
				{
					multiSelectComboBox.UpdateFilteredItems();
					multiSelectComboBox.OpenDropDown();



				}
			}
		}

		// called when mouse captures the textbox (searchbox)
		private void SearchTextBox_GotMouseCapture(object sender, MouseEventArgs e)
		{
			// Capture moves from the text box to the popup, so clicks outside the popup still
			// reach the outside-click handler.
			searchTextBox.ReleaseMouseCapture();
			dropDownPopup.CaptureMouse();
		}

		#endregion

		#region Selected items methods and event handlers

		// filters the items by the search text
		private void UpdateFilteredItems()
		{
			// init filtered items in the beginning to Items
			FilteredItems = Items;
			// Matching is a culture-aware, case-insensitive substring test on each item's
			// ToString(). For example, "ber" matches "Berlin".
			string text = SearchText;
			// use linq to query the items that contain the search text
			List<object> toShow = (from x in Items.Cast<object>().ToList() where CultureInfo.CurrentCulture.CompareInfo.IndexOf(x.ToString(), text, CompareOptions.IgnoreCase) >= 0 select x).ToList();

			// close dropdown if there isnt any filtered items
			if (!toShow.Any())
			{
				// Closing here keeps the popup from showing as an empty box.
				CloseDropDown();
			}
			FilteredItems = toShow;
		}

		// called when an user selects the item to be removed in a MultiSelectBoxItem
		private void ItemRemovedFromSelectionHandler(object sender, RoutedEventArgs e)
		{
			// e.OriginalSource keeps the MultiSelectBoxItem that raised the RemovedFromSelectionEvent
			MultiSelectBoxItem item = e.OriginalSource as MultiSelectBoxItem;
			// The removed value is the container's DataContext, which is the selected item itself.
			if (item != null)
			{
				// remove item which is the DataContext of the MultiSelectBoxItem (the item inside the datatemplate)
				SelectedItems.Remove(item.DataContext);
				// updates list to ensure the item removed is viable for selection again
				UpdateFilteredItems();
			}
			CloseDropDown();
			e.Handled = true;
		}

		// called when the user clicks on the corresponding item  hovering the mouse
		private void FilteredItem_MouseDown(object sender, MouseButtonEventArgs e)
		{
			ListBoxItem item = sender as ListBoxItem;
			if (item != null)
			{
				AddToSelectedItems(item.DataContext);
				scrollViewer.ScrollToEnd();
			}

			CloseDropDown();
			SearchText = string.Empty;


		}

		// called when the mouse is captured and pressed outside of the control
		private void OnMouseDownOutsideCapturedElementHandler(object sender, MouseButtonEventArgs e)
		{
			CloseDropDown();
			e.Handled = true;
		}

		
		// called when the dropdown is opened
		private void OpenDropDown()
		{
			// The dropdown opens only when there is at least one item to show. The handler is
			// removed before it is added so repeated opens never stack subscriptions.
			if (!IsDropDownOpen && FilteredItems != null && FilteredItems.Cast<object>().Any())
			{
				dropDownPopup.LostKeyboardFocus -= InternalElement_LostKeyboardFocus;
				dropDownPopup.LostKeyboardFocus += InternalElement_LostKeyboardFocus;
				IsDropDownOpen = true;
			}
		}

		// called when a control loses focus inside the multiselect control
		private void InternalElement_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{

			// checks if the new keyboard focus is located inside the multiselect control
			// if it is not close the dropdown
			for (DependencyObject depObj = e.NewFocus as DependencyObject;
				depObj != null;
				depObj = VisualTreeHelper.GetParent(depObj))
			{

				if (depObj == this.dropDownPopup ||
					depObj == this.SearchTextBox ||
					depObj == this.filteredItemsListBox)
				{
					return;
				}
			}

			CloseDropDown();
		}

		// called when need to close dropdown
		private void CloseDropDown()
		{
			IsDropDownOpen = false;
		}

		// called when user selects an item from the list
		private void AddToSelectedItems(object item)
		{
			// Duplicates are ignored, so each item appears in the selection at most once.
			if (!SelectedItems.Contains(item))
			{
				SelectedItems.Add(item);
			}
		}

		// picks up the remove from selection event which bubbles from the item
		private void SetSelectedItemsItemContainerStyle()
		{
			// The setter is added to the existing style. A sealed style already in use would
			// reject Setters.Add.
			if (selectedItemsItemsControl.ItemContainerStyle == null)
			{
				selectedItemsItemsControl.ItemContainerStyle = new Style();
			}
			selectedItemsItemsControl.ItemContainerStyle.Setters.Add(new EventSetter { Event = MultiSelectBoxItem.RemovedFromSelectionEvent, Handler = new RoutedEventHandler(this.ItemRemovedFromSelectionHandler) });
		}

		// used to handle mouse clicks on the items of the filtered items listbox
		private void SetFilteredItemsItemContainerStyle()
		{
			if (filteredItemsListBox.ItemContainerStyle == null)
			{
				filteredItemsListBox.ItemContainerStyle = new Style();
			}
			// The preview event is used so the pick happens before the ListBox's own selection
			// handling on mouse down.
			filteredItemsListBox.ItemContainerStyle.Setters.Add(new EventSetter { Event = PreviewMouseLeftButtonDownEvent, Handler = new MouseButtonEventHandler(FilteredItem_MouseDown) });
		}

		#endregion
	}
}
