/*
 * Builds the columns of the customer notes grid. Each column is bound through DataPropertyName to
 * a property of the row's note view model, and header texts come from ResourceHolder grid-header
 * resources under EditCustomerNotes keys. The three combo columns display one member of each item
 * and use the item itself, "Self", as the cell value. Their DataSource is not set here: the
 * hosting grid control fills it from its view model. The fields are public and readonly, so they
 * are fixed once the constructor returns and the host can reach individual columns by name.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Controls.Customer
{
    /// <summary>
    /// Defines the columns in the customer notes grid
    /// </summary>
    public class EditCustomerNotesGridColumns : DataGridViewColumns
    {
        /// <summary>
        /// The has attachments column.
        /// </summary>
        public readonly DataGridViewImageColumn HasAttachmentsColumn;
        /// <summary>
        /// The note type column.
        /// </summary>
        public readonly DataGridViewComboBoxColumn NoteTypeColumn;
        /// <summary>
        /// The note category column.
        /// </summary>
        public readonly DataGridViewComboBoxColumn NoteCategoryColumn;
        /// <summary>
        /// The note subject column.
        /// </summary>
        public readonly DataGridViewTextBoxColumn NoteSubjectColumn;
        /// <summary>
        /// The date created column.
        /// </summary>
        public readonly DataGridViewCalendarColumn DateCreatedColumn;
        /// <summary>
        /// The message center check box column.
        /// </summary>
        public readonly DataGridViewCheckBoxColumn MessageCenterColumn;
        /// <summary>
        /// The payment message check box column.
        /// </summary>
        public readonly DataGridViewCheckBoxColumn PaymentMessageColumn;
        /// <summary>
        /// The grace date check box column.
        /// </summary>
        public readonly DataGridViewCheckedCalendarColumn GraceDateColumn;
        /// <summary>
        /// The note used for column.
        /// </summary>
        public readonly DataGridViewComboBoxColumn NoteUsedForColumn; 
        /// <summary>
        /// The expiration date column.
        /// </summary>
        public readonly DataGridViewCalendarColumn ExpirationDateColumn; 

        /// <summary>
        /// Initializes a new instance of the EditCustomerNotesGridColumns class.
        /// </summary>
        public EditCustomerNotesGridColumns()
        {
            // Bound to HasAttachmentsImage, with a fixed 20-pixel width that cannot be resized and
            // read-only cells. There is no header text, only a tooltip. Sorting it compares the
            // HasAttachments bool through the host's compare handler.
            HasAttachmentsColumn = new DataGridViewImageColumn();
            HasAttachmentsColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            HasAttachmentsColumn.DataPropertyName = "HasAttachmentsImage";
            HasAttachmentsColumn.HeaderText = string.Empty;
            HasAttachmentsColumn.ToolTipText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.HasAttachmentsImage");
            HasAttachmentsColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            HasAttachmentsColumn.Resizable = DataGridViewTriState.False;
            HasAttachmentsColumn.MinimumWidth = 20;
            HasAttachmentsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            HasAttachmentsColumn.Width = 20;
            HasAttachmentsColumn.ReadOnly = true;

            // Shows each item's CONST_NAME, while the cell value is the item itself, because
            // ValueMember is "Self". With DisplayStyleForCurrentCellOnly, the drop-down button is
            // drawn only on the current cell. The width is fixed at 80 with no auto-sizing.
            NoteTypeColumn = new DataGridViewComboBoxColumn();
            NoteTypeColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            NoteTypeColumn.DataPropertyName = "NoteFor";
            NoteTypeColumn.HeaderText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.NoteLevel");
            NoteTypeColumn.DisplayStyleForCurrentCellOnly = true;
            NoteTypeColumn.DisplayMember = "CONST_NAME";
            NoteTypeColumn.ValueMember = "Self";
            NoteTypeColumn.MinimumWidth = 80;
            NoteTypeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            NoteTypeColumn.Width = 80;

            // Shows each category's Description with the item itself as value. No width is set
            // here, so its sizing is left to the grid's defaults.
            NoteCategoryColumn = new DataGridViewComboBoxColumn();
            NoteCategoryColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            NoteCategoryColumn.DataPropertyName = "NoteCategory";
            NoteCategoryColumn.DisplayStyleForCurrentCellOnly = true;
            NoteCategoryColumn.HeaderText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.NoteType");
            NoteCategoryColumn.DisplayMember = "Description";
            NoteCategoryColumn.ValueMember = "Self";

            // Plain text bound to NoteSubject. SortMode is not set here, unlike the combo and
            // checkbox columns.
            NoteSubjectColumn = new DataGridViewTextBoxColumn();
            NoteSubjectColumn.DataPropertyName = "NoteSubject";
            NoteSubjectColumn.HeaderText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.NoteSubject");

            // The only column given a Name. It is read-only and typed as DateTime, and the
            // standard "g" format shows the culture's short date followed by its short time. It is
            // at least 115 pixels wide so that text fits.
            DateCreatedColumn = new DataGridViewCalendarColumn();
            DateCreatedColumn.Name = "DateCreated";
            DateCreatedColumn.DataPropertyName = "DateCreated";
            DateCreatedColumn.HeaderText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.DateCreated");
            DateCreatedColumn.ValueType = typeof(DateTime);
            DateCreatedColumn.ReadOnly = true;
            DateCreatedColumn.MinimumWidth = 115;
            DateCreatedColumn.DefaultCellStyle.Format = "g";

          
            // Checkbox bound to IsDisplayed, with a centred header only.
            MessageCenterColumn = new DataGridViewCheckBoxColumn();
            MessageCenterColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            MessageCenterColumn.DataPropertyName = "IsDisplayed";
            MessageCenterColumn.HeaderText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.IsDisplayed");
            // Set the header alignment - note, to prevent stretching in the grid you can't set the CellStyle.Alignment property.
            MessageCenterColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Checkbox bound to IsPaymentCenter, with the same header-only centring as the column
            // above.
            PaymentMessageColumn = new DataGridViewCheckBoxColumn();
            PaymentMessageColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            PaymentMessageColumn.DataPropertyName = "IsPaymentCenter";
            PaymentMessageColumn.HeaderText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.IsPaymentCenter");
            // Set the header alignment - note, to prevent stretching in the grid you can't set the CellStyle.Alignment property.
            PaymentMessageColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The host blanks this cell when the note's IsGrace is false. When its editor is
            // shown, the host links the checkbox to IsGrace.
            GraceDateColumn = new DataGridViewCheckedCalendarColumn();
            GraceDateColumn.DataPropertyName = "GraceDate";
            GraceDateColumn.HeaderText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.GraceDate");

            // Shows PrintOn text with the item itself as value. The host fills the column-wide
            // list from AllPrintOn and narrows it per cell when an edit begins.
            NoteUsedForColumn = new DataGridViewComboBoxColumn();
            NoteUsedForColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            NoteUsedForColumn.DataPropertyName = "NotePrintOn";
            NoteUsedForColumn.HeaderText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.NotePrintOn");
            NoteUsedForColumn.DisplayStyleForCurrentCellOnly = true;
            NoteUsedForColumn.DisplayMember = "PrintOn";
            NoteUsedForColumn.ValueMember = "Self";

            // The host leaves this cell blank unless the note's PrintOnID is positive.
            ExpirationDateColumn = new DataGridViewCalendarColumn();
            ExpirationDateColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            ExpirationDateColumn.DataPropertyName = "ExpirationDate";
            ExpirationDateColumn.HeaderText = (string)ResourceHolder.GetGridHeaders("EditCustomerNotes.ExpirationDate");
        }
    }
}
