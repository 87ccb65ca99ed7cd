/*
 * Hosts the setup documents grid in WPF and opens a document when its file name link is clicked.
 * The nested column set defines three Windows Forms grid columns with localized, centred headers.
 * The click handler maps the clicked row back to its bound item and passes it to the DataContext
 * view model's OpenDocument. Clicks in any other column, or with a DataContext of another type, do
 * nothing.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using System;
using System.Windows.Controls;
using CheckBoxColumn = System.Windows.Forms.DataGridViewCheckBoxColumn;
using LinkColumn = System.Windows.Forms.DataGridViewLinkColumn;
using SortMode = System.Windows.Forms.DataGridViewColumnSortMode;
using TextAlign = System.Windows.Forms.DataGridViewContentAlignment;
using TextColumn = System.Windows.Forms.DataGridViewTextBoxColumn;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.ApplicationSetup
{
    /// <summary>
    /// Interaction logic for ApplicationSetupDocumentsControl.xaml
    /// </summary>
    public partial class ApplicationSetupDocumentsControl : UserControl
    {
        #region Properties
        public SetupDocumentsGridColumns GridColumns { get; private set; }
        #endregion
        #region Constructors
        public ApplicationSetupDocumentsControl()
        {
            InitializeComponent();
            // Built once here; the private setter keeps the same column set for the life of the
            // control.
            GridColumns = new SetupDocumentsGridColumns();
        }
        #endregion Constructors
        #region Event Handlers
        private void SetupDocumentsGrid_LinkContentClicked(object sender, LinkContentClickedRoutedEventArgs e)
        {
            var dataGrid = sender as NordabexDataGridView;
            // Only the file name link column opens a document; this string must match the
            // DataPropertyName set on FileNameColumn below.
            if (dataGrid != null && e.ViewColumn != null && e.ViewColumn.DataPropertyName == "Filename")
            {
                var viewModel = DataContext as ApplicationSetupDocumentsViewModel;
                if (viewModel != null)
                {
                    var row = dataGrid.DataGridView.Rows[e.RowIndex];
                    if (row != null)
                    {
                        NORDABEX.UMS.Client.ViewModels.Admin.SetupDocumentViewModel setupViewModel = null;
                        // A failed read of the bound item is published rather than rethrown, so
                        // setupViewModel stays null and the click is dropped without a message.
                        try 
                        { 
                            setupViewModel = row.DataBoundItem as NORDABEX.UMS.Client.ViewModels.Admin.SetupDocumentViewModel; 
                        }
                        catch (Exception ex)
                        {
                            NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                        }
                        if (setupViewModel != null)
                        {
                            viewModel.OpenDocument(setupViewModel);
                        }
                    }
                }
            }
        }
        #endregion Event Handlers

        #region Internal classes
        /// <summary>
        /// Where the grid fills its width, FillWeight splits the space by ratio: 75 + 125 + 125 =
        /// 325, so the code column gets about 23% and each of the other two about 38%.
        /// </summary>
        public class SetupDocumentsGridColumns : DataGridViewColumns
        {
            public readonly TextColumn DocumentCodeColumn;
            public readonly TextColumn DescriptionColumn;
            public readonly LinkColumn FileNameColumn;
            
            public SetupDocumentsGridColumns()
            {
                // Each DataPropertyName names the property read from every bound item for that
                // column.
                DocumentCodeColumn = new TextColumn
                {
                    HeaderText = ResourceHolder.GetGridHeaders("ApplicationSetupDocuments.DocumentCode"),
                    HeaderCell = { Style = { Alignment = TextAlign.MiddleCenter } },
                    DataPropertyName = "DocumentCode",
                    FillWeight = 75F
                };
                DescriptionColumn = new TextColumn
                {
                    HeaderText = ResourceHolder.GetGridHeaders("ApplicationSetupDocuments.Description"),
                    HeaderCell = { Style = { Alignment = TextAlign.MiddleCenter } },
                    DataPropertyName = "Description",
                    FillWeight = 125F
                }; 
                // Link columns are not sortable by default, unlike text columns, so Automatic here
                // makes all three columns sortable.
                FileNameColumn = new LinkColumn
                {
                    HeaderText = ResourceHolder.GetGridHeaders("ApplicationSetupDocuments.FileName"),
                    HeaderCell = { Style = { Alignment = TextAlign.MiddleCenter } },
                    SortMode = SortMode.Automatic,
                    DataPropertyName = "Filename",
                    FillWeight = 125F
                }; 
            }
        }
        #endregion
    }
}
