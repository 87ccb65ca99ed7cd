using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.ExceptionManager;
using WFMB = System.Windows.Forms.MessageBox;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Views
{
    /// <summary>
    /// Interaction logic for TransactionDetailsView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class TransactionDetailsView : NordabexUserControl
    {
        private Grid _metadataGrid;

        /// <summary>
        /// Class constructor
        /// </summary>
        public TransactionDetailsView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets triggered after MetadataGrid is loaded in the UI.
        /// Responsible for setting-up the MetadataGrid's layout
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event parameters</param>
        private void MetadataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            this.SetMetadataGridLayout(sender as Grid);
        }

        /// <summary>
        /// Gets triggered after a MetadataGrid's binding gets updated.
        /// Responsible for re-setting the new Grid's layout
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event parameters</param>
        private void MetadataGrid_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            this.SetMetadataGridLayout(sender as Grid);
        }

        /// <summary>
        /// Gets triggered after MetadataGrid is unloaded from the UI.
        /// Will unsubscribe from the Grid's events
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event parameters</param>
        private void MetadataGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            // The stored grid is the last one laid out. It can differ from the sender if the bound
            // content replaced the grid.
            if (this._metadataGrid != null)
            {
                // Unsubscribe from previous Metadata Grid events
                UnsubscribeFromGridEvents(this._metadataGrid);
            }

            // The sender is skipped when it is the stored grid, so the same grid is not
            // unsubscribed twice.
            if (sender is Grid grid && grid != this._metadataGrid)
            {
                // Unsubscribe from this Metadata Grid events
                UnsubscribeFromGridEvents(grid);
            }
        }

        /// <summary>
        /// This method is responsible for setting-up / customizing the Transaction Metadata Grid based on the current number of items available in the ItemsSource
        /// </summary>
        /// <param name="metadataGrid">The Metadata Grid that will be updated</param>
        private void SetMetadataGridLayout(Grid metadataGrid)
        {
            try
            {
                // Assign the MetadataGrid locally (in this class) to be used accross all methods, in order to avoid passing it as parameter (e.g.  UnsubscribeFromGridEvents())
                if ((this._metadataGrid = metadataGrid) == null)
                {
                    return;
                }

                // The layout is rebuilt from scratch on every Loaded and TargetUpdated. Without
                // clearing, rows would pile up across updates.
                this._metadataGrid.RowDefinitions.Clear();

                // Children are placed column by column: each column is filled top to bottom before
                // moving to the next one.
                int itemCounter = 0, columnCounter = 0;

                // Get current number of columns from the Grid (based on the statically defined columns in the XAML style)
                int maximumColumns = this._metadataGrid.ColumnDefinitions.Count;

                // Get dynamically the expected maximum number of rows
                int maximumRows = (int)System.Math.Ceiling(((double)this._metadataGrid.Children.Count / (double)maximumColumns));

                foreach (UIElement child in this._metadataGrid.Children)
                {
                    // Preconfigure the Metadata Grid to adapt to the actual labels and values (based on a maximum number of columns)
                    if (this._metadataGrid.RowDefinitions.Count < maximumRows)
                    {
                        this._metadataGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                    }

                    // The row is the item's position within its column. For example, with 7
                    // children and 3 columns, maximumRows is ceil(7/3) = 3. Items 0 to 2 go in
                    // column 0, items 3 to 5 in column 1, and item 6 in row 0 of column 2.
                    int currentRow = (itemCounter) % maximumRows;

                    // A row index that wraps back to 0 means the current column is full. The first
                    // item is excluded so it stays in column 0.
                    if (itemCounter > 0 && currentRow == 0)
                    {
                        columnCounter++;
                    }

                    // Rows are added as the loop advances, so currentRow always has a
                    // RowDefinition by the time it is assigned.
                    Grid.SetRow(child, currentRow);
                    Grid.SetColumn(child, columnCounter);

                    itemCounter++;
                }
            }
            catch (Exception ex)
            {
                // Show a message rather than letting the System handle the exception and prevent the GUI form from being displayed
                Publisher.Publish(ex);
                // Row and column assignments made before the exception are left in place. The user
                // gets a message box and the view still opens.
                WFMB.Show(Properties.Resources.TransactionMetadataDisplayError,
                    Properties.Resources.PaymentServicesDashboard,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unsubscribes from the corresponding Metadata Grid events
        /// </summary>
        /// <param name="grid">The Metadata Grid instance that its events will be unsubscribed</param>
        private void UnsubscribeFromGridEvents(Grid grid)
        {
            // Null is accepted so callers can pass the result of a failed cast or an unset field.
            if (grid == null)
            {
                return;
            }

            // Unsubscribe from events
            grid.Loaded -= MetadataGrid_Loaded;
            grid.Unloaded -= MetadataGrid_Unloaded;
            grid.TargetUpdated -= MetadataGrid_TargetUpdated;
        }
    }
}
