/*
 * Shows a popup's notes in a Windows Forms grid with Subject and Message columns, and marks
 * critical notes with a highlight. The constructor builds the columns and the highlight rule, and
 * SetManualDataBindings later binds the grid's data source to the Notes of a PopupViewModel.
 * ClearManualDataBindings undoes that binding in the reverse order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Skins;

namespace NORDABEX.UMS.Client.Common.Controls.Common
{
	/// <summary>
	/// Interaction logic for ViewPopupNotesControl.xaml
	/// </summary>
	public partial class ViewPopupNotesControl : NordabexUserControl
	{
		/// <summary>
		/// Holds the grid's column definitions; Subject reads MessageText at a fixed width of 180,
		/// and Message reads Remarks at the default width.
		/// </summary>
		private class GridColumns
		{
			private readonly DataGridViewTextBoxColumn SubjectColumn;
			private readonly DataGridViewTextBoxColumn MessageColumn;

			public GridColumns()
			{
				SubjectColumn = new DataGridViewTextBoxColumn();
				SubjectColumn.HeaderText = "Subject";
				SubjectColumn.DataPropertyName = "MessageText";
				SubjectColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				SubjectColumn.Width = 180;

				MessageColumn = new DataGridViewTextBoxColumn();
				MessageColumn.HeaderText = "Message";
				MessageColumn.DataPropertyName = "Remarks";
				MessageColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}

			public DataGridViewColumn[] AllColumns
			{
				get
				{
					// Collects every instance field, private ones included through NonPublic,
					// whose type passes the TypeIs check against DataGridViewColumn, so a newly
					// added column field is picked up without listing it here.
					return GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
						.Where(FieldInfo => FieldInfo.FieldType.TypeIs(typeof(DataGridViewColumn)))
						.Select(FieldInfo => FieldInfo.GetValue(this) as DataGridViewColumn)
						.ToArray();
				}
			}
		}

		public ViewPopupNotesControl()
		{
			InitializeComponent();

			GridColumns columns = new GridColumns();

			NotesGrid.DataError += NotesGrid_DataError;

			// A row counts as critical only when it is a PopupNoteViewModel with IsCritical set;
			// any other row, or an object of another type, gets no highlight.
			NotesGrid.AddHighlightCondition(r =>
			{
				var popupNote = r as PopupNoteViewModel;

				if(popupNote == null)
					return HighlightType.Undefined;

				if(popupNote.IsCritical)
					return HighlightType.Critical;

				return HighlightType.Undefined;
			});


			NotesGrid.Columns.AddRange(columns.AllColumns);
		}

		void NotesGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		protected override void SetManualDataBindings(IUmsViewModel ViewModel)
		{
			base.SetManualDataBindings(ViewModel);

			PopupViewModel EntryViewModel = ViewModel as PopupViewModel;
			// Any view model that is not a PopupViewModel is refused with an exception rather than
			// leaving the grid unbound.
			if(EntryViewModel == null)
				throw new ArgumentException("Type mismatch", "ViewModel");

			NotesGrid.DataBindings.Add(() => NotesGrid.DataSource, EntryViewModel, () => EntryViewModel.Notes, false,
				DataSourceUpdateMode.OnPropertyChanged);
		}

		protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
		{
			// The grid's own bindings are removed before the base teardown, reversing the order
			// used when they were set.
			NotesGrid.DataBindings.Clear();
			base.ClearManualDataBindings(ViewModel);
		}
	}
}
