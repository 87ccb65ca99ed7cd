/*
 * Code-behind for a notes view whose hyperlink column opens an inventory item's document. The
 * click handler takes the row's document view model from the clicked hyperlink and either opens
 * contents it already holds or asks DocumentUtils to open the document by ID. It reports a
 * permission denial or any exception in a message box.
 */
namespace NORDABEX.UMS.Client.Common.Views.Common
{
    using NORDABEX.UMS.Client.Presentation;
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using NORDABEX.UMS.Client.ViewModels.Common.Notes;
    using NORDABEX.UMS.Client.Common.Utils;
    using NORDABEX.UMS.FWK.UI;
    using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;
    /// <summary>
    /// Interaction logic for InventoryItemNoteCommonView.xaml
    /// </summary>
    public partial class InventoryItemNoteCommonView : NordabexUserControl
    {
        public InventoryItemNoteCommonView()
        {
            InitializeComponent();
        }

        private void DataGridHyperlinkColumn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                InventoryItemDocumentViewModel docVM = (e.OriginalSource as
                                                        Hyperlink).DataContext as InventoryItemDocumentViewModel;
                long docId = docVM.DocumentID;
                // A non-null DocumentType marks the document as an attachment for the open-by-ID
                // call.
                bool isAttachment = docVM.DocumentType != null;

                // Held contents are opened by file name when the ID is 0, or when the ID is
                // positive and contents are loaded. For example, ID 42 with null contents falls
                // through to the open-by-ID call.
                if (docId == 0 || 
                    (docId > 0 && 
                     docVM.DocumentContents != null))
                {
                    DocumentUtils.OpenDocument(docVM.FileName, docVM.DocumentContents);
                    
                }
                else if (DocumentUtils.OpenDocument(docVM.DocumentID, isAttachment) ==
                         OpenDocumentResult.NoPermission)
                {
                    MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoPermission));
                }
            }
            catch (Exception ex)
            {
                // This also catches a null dereference when the source is not a Hyperlink or its
                // DataContext is another type.
                ExceptionManager.Publisher.Publish(ex);
                MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DocumentOpenError));
            }
        }
    }
}
