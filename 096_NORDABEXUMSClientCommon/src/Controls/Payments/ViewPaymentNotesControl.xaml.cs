/*
 * Shows a payment's system notes in a two-column grid and highlights the critical ones. The
 * constructor builds the columns from the nested GridColumns class, attaches an empty DataError
 * handler and a highlight rule, then adds the columns. SetManualDataBindings later binds the
 * grid's DataSource to the entry view model's PaymentNotes, and ClearManualDataBindings removes
 * that binding. The view model passed in must be an AccountPaymentEntryViewModel.
 */
#region 

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Skins;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
    /// <summary>
    ///     Interaction logic for ViewPaymentNotesControl.xaml
    /// </summary>
    public partial class ViewPaymentNotesControl
    {
        #region Nested

        #region Nested type: GridColumns

        /// <summary>
        /// Holds the two note columns as private fields; AllColumns finds them by reflection rather
        /// than by name, so a new column field is picked up without touching the constructor.
        /// </summary>
        private class GridColumns
        {
            #region Fields

            private readonly DataGridViewTextBoxColumn SubjectColumn;
            private readonly DataGridViewTextBoxColumn MessageColumn;

            #endregion

            #region GridColumns()

            public GridColumns()
            {
                // Headed Subject but bound to MessageText, with a fixed width of 180; both column
                // headers are centred.
                SubjectColumn = new DataGridViewTextBoxColumn
                                {
                                    HeaderText = "Subject",
                                    DataPropertyName = nameof(PaymentSystemNoteViewModel.MessageText),
                                    HeaderCell = {Style = {Alignment = DataGridViewContentAlignment.MiddleCenter}},
                                    Width = 180
                                };
                MessageColumn = new DataGridViewTextBoxColumn
                                {
                                    HeaderText = "Message",
                                    DataPropertyName = nameof(PaymentSystemNoteViewModel.Remarks),
                                    HeaderCell = {Style = {Alignment = DataGridViewContentAlignment.MiddleCenter}}
                                };
            }

            #endregion

            #region AllColumns

            /// <summary>
            /// Reflects over this instance's public and non-public fields, keeps those whose type
            /// passes TypeIs against DataGridViewColumn and reads their values. Each call reflects
            /// again but returns the same column objects created in the constructor.
            /// </summary>
            public DataGridViewColumn[] AllColumns => GetType()
                                                      .GetFields(BindingFlags.Instance
                                                                 | BindingFlags.NonPublic
                                                                 | BindingFlags.Public)
                                                      .Where(FieldInfo => FieldInfo.FieldType.TypeIs(typeof(DataGridViewColumn)))
                                                      .Select(FieldInfo => FieldInfo.GetValue(this) as DataGridViewColumn)
                                                      .ToArray();

            #endregion
        }

        #endregion

        #endregion Nested

        #region Constructors

        #region ViewPaymentNotesControl()

        public ViewPaymentNotesControl()
        {
            InitializeComponent();

            var columns = new GridColumns();

            // With a handler attached the grid shows no default error dialog for binding or
            // formatting failures; this handler does nothing, so such errors are ignored silently.
            NotesGrid.DataError += NotesGrid_DataError;

            // Rows whose bound item is a PaymentSystemNoteViewModel with IsCritical set get the
            // Error highlight; any other row, including one bound to another type, gets Default.
            NotesGrid.AddHighlightCondition(r =>
                                            {
                                                var row = r as PaymentSystemNoteViewModel;
                                                return row == null ? HighlightType.Default
                                                           : row.IsCritical        ? HighlightType.Error
                                                               : HighlightType.Default;
                                            });

            NotesGrid.Columns.AddRange(columns.AllColumns);
        }

        #endregion

        #endregion Constructors

        #region NotesGrid_DataError()

        private void NotesGrid_DataError(object sender, DataGridViewDataErrorEventArgs e) { }

        #endregion

        #region SetManualDataBindings()

        /// <summary>
        /// Runs the base bindings first, then requires an AccountPaymentEntryViewModel; any other
        /// type, or null, throws ArgumentException once the base call has returned.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            var EntryViewModel = ViewModel as AccountPaymentEntryViewModel;
            if(EntryViewModel == null) throw new ArgumentException("Type mismatch", nameof(ViewModel));

            NotesGrid.DataBindings.Add(() => NotesGrid.DataSource, EntryViewModel, () => EntryViewModel.PaymentNotes, false);
        }

        #endregion

        #region ClearManualDataBindings()

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            // Clears the grid's own bindings before the base cleanup, reversing the order used in
            // SetManualDataBindings.
            NotesGrid.DataBindings.Clear();

            base.ClearManualDataBindings(ViewModel);
        }

        #endregion
    }
}
