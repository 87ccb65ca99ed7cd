using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Common
{
    /// <summary>
    /// Interaction logic for EditSpecialConditionWindow.xaml
    /// </summary>
    public partial class EditSpecialConditionWindow : NordabexWindow
  {
    public ListBox ListBox1 { get => _ListBox1; }

		/// <summary>
		/// Population the listbox, we need to register this handler
		/// so that current selected item is scroll into view.
		/// </summary>
		public EditSpecialConditionWindow()
    {
      InitializeComponent();

      var _ = this.ListBox1.Items;
    }

    public void ScrollToSelectedItem(object sender, RoutedEventArgs e)
    {
      // The finally removes the handler even if scrolling throws, so only the first selection
      // change scrolls.
      try
      {
        // An empty selection does nothing, but the handler is still removed.
        if (sender is ListBox lb && lb.SelectedItem is object item)
        {
          // Brings the first selected item into view when the list is first filled.
          lb.ScrollIntoView(item);
        }
      }
      finally
      {
        // Runs only once
        _ListBox1.SelectionChanged -= ScrollToSelectedItem;
      }
    }

  }
}
