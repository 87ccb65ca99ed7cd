/*
 * Code-behind for a document grid. A click on a hyperlink column becomes a call to the grid view
 * model's ViewDocument, with the document bound to the clicked row passed in.
 */
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Customers.Notes;
using System.Windows;
using System.Windows.Documents;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controls
{
    /// <summary>
    /// Interaction logic for MassAddDocumentsGrid.xaml
    /// </summary>
    public partial class MassAddDocumentsGrid : NordabexUserControl
    {
        public MassAddDocumentsGrid()
        {
            InitializeComponent();
        }

        private void DataGridHyperlinkColumn_Click(object sender, RoutedEventArgs e)
        {
            // The clicked Hyperlink inherits the row's data context, so its DataContext is that
            // row's document; any other click source yields null.
            DocumentViewModel document = (e?.OriginalSource as Hyperlink)?.DataContext as DocumentViewModel;
            MassAddDocumentsGridViewModel massAddDocumentsGridViewModel = DataContext as MassAddDocumentsGridViewModel;

            // If either piece is missing the handler returns quietly, so a click outside a
            // document row, or before a grid view model is bound, does nothing.
            if (document == null || massAddDocumentsGridViewModel == null)
                return;

            massAddDocumentsGridViewModel.ViewDocument(document);
        }
    }
}
