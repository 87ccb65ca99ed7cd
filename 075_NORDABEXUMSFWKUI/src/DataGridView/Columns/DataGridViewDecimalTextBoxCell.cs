/*
 * Text cell that holds a decimal, typed as Nullable<decimal> when nulls are allowed and as decimal
 * otherwise, and edits it with DataGridViewDecimalTextBoxControl. The nullability flag set in the
 * constructor drives ValueType, DefaultNewRowValue and IsNullable, and Clone carries it over.
 * Before the base sets up the editor, InitializeEditingControl pushes the cell's Precision and
 * Scale onto the grid's editing control. Derived cells change those limits by overriding the
 * protected properties.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
	public class DataGridViewDecimalTextBoxCell : DataGridViewTextBoxCell
	{
		private bool _allowNulls = true;

		public DataGridViewDecimalTextBoxCell() : this(true)
		{
		}

		public DataGridViewDecimalTextBoxCell(bool allowNulls)
			: base()
		{
			_allowNulls = allowNulls;
		}

		public override object Clone()
		{
			// The base clone does not copy fields declared in derived cells, so _allowNulls is
			// copied here; otherwise cloned template cells would fall back to true.
			DataGridViewDecimalTextBoxCell cell = (DataGridViewDecimalTextBoxCell)base.Clone();
			cell._allowNulls = _allowNulls;
			return cell;
		}

		public override object DefaultNewRowValue
		{
			get
			{
				// The default new row value is null for a nullable cell, 
				// otherwise zero.
				if (IsNullable)
					return null;
				else
					return decimal.Zero;
			}
		}
		public override Type EditType
		{
			get
			{
				// Return the type of the editing contol that TextBoxCell uses. 
				return typeof(DataGridViewDecimalTextBoxControl);
			}
		}
		public override Type FormattedValueType
		{
			get
			{
				return base.FormattedValueType;
			}
		}
		public override void InitializeEditingControl(int rowIndex,
			object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			// The as cast yields null when the grid hosts another editor type, and then only the
			// base setup runs.
			DataGridViewDecimalTextBoxControl control = DataGridView.EditingControl as DataGridViewDecimalTextBoxControl;
			if (control != null)
			{
				// Set before the base call, so the limits are already in place when the base
				// initialization runs.
				control.Precision = Precision;
				control.Scale = Scale;
			}
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
		}
		public override object ParseFormattedValue(object formattedValue,
			DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter,
			TypeConverter valueTypeConverter)
		{
			return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);

		}

		public override Type ValueType
		{
			get
			{
				if (IsNullable)
					return typeof(Nullable<decimal>);
				else
					return typeof(decimal);
			}
		}
		protected override bool SetValue(int rowIndex, object value)
		{
			return base.SetValue(rowIndex, value);
		}
		protected override object GetValue(int rowIndex)
		{
			return base.GetValue(rowIndex);
		}
		public virtual bool IsNullable
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return _allowNulls;
			}
		}

		protected virtual byte Precision
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return DefaultPrecision;
			}
		}
		/// <summary>
		/// Precision is 15 and Scale is 5 unless a derived cell overrides Precision, Scale or these
		/// defaults.
		/// </summary>
		protected virtual byte DefaultPrecision
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return 15;
			}
		}

		protected virtual byte Scale
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return DefaultScale;
			}
		}

		protected virtual byte DefaultScale
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return 5;
			}
		}
	}
}
