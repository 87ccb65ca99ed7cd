/*
 * Grid column for decimal values built on DataGridViewDecimalTextBoxCell. The allowNulls flag
 * chosen at construction goes to the default cell template and is exposed as IsNullable. Every
 * constructor ends in the two-argument one, which right-aligns the cells and applies the "N"
 * number format. Precision, Scale and the two data-property names are plain settable properties
 * kept on the column.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
	public class DataGridViewDecimalColumn : System.Windows.Forms.DataGridViewColumn
	{
		private readonly bool _allowNulls = true;
		private DataGridViewDecimalTextBoxCell _cell;
		private string _precisionPropertyName;
		private string _scalePropertyName;

		public DataGridViewDecimalColumn() : this(true)
		{
		}

		public DataGridViewDecimalColumn(bool allowNulls) : this(allowNulls, new DataGridViewDecimalTextBoxCell(allowNulls))
		{
		}

		public DataGridViewDecimalColumn(DataGridViewCell cellTemplate) : this(true, cellTemplate)
		{
		}

		public DataGridViewDecimalColumn(bool allowNulls, DataGridViewCell cellTemplate) : base(cellTemplate)
		{
			_allowNulls = allowNulls;
			// "N" shows a number with group separators and the culture's default count of
			// decimals, e.g. 1234.5 as 1,234.50 under en-US.
			DefaultCellStyle.Format = "N";
			DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
		}

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// A null value also fails the is test and throws, so the template cannot be
				// cleared through this setter.
				if (!(value is DataGridViewDecimalTextBoxCell))
					throw new InvalidCastException("Cell Template must be DataGridViewDecimalTextBoxCell or one of its derived classes");
				_cell = value as DataGridViewDecimalTextBoxCell;
				base.CellTemplate = value;
			}
		}

		public virtual bool IsNullable
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return _allowNulls;
			}
		}

		/// <summary>
		/// DefaultValue only guides designer serialization and reset; the auto property itself
		/// starts at 0 until it is assigned.
		/// </summary>
		[DefaultValue(15)]
		public virtual byte Precision { get; set; }

		[DefaultValue(5)]
		public virtual byte Scale { get; set; }

		[DefaultValue(null)]
		[Description("Set this property to dynamically formats the value using the current bound item property")]
		public virtual string PrecisionDataPropertyName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return _precisionPropertyName;
			}
			set
			{
				if (_precisionPropertyName != value)
				{
					_precisionPropertyName = value;
				}
			}
		}

		[DefaultValue(null)]
		[Description("Set this property to dynamically formats the value using the current bound item property")]
		public virtual string ScaleDataPropertyName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return _scalePropertyName;
			}
			set
			{
				if (_scalePropertyName != value)
				{
					_scalePropertyName = value;
				}
			}
		}
	}
}
