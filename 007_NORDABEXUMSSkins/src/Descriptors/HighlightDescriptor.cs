/*
 * Exposes one highlight colour as an editable property-grid row. Highlighter.GetProperties makes
 * one of these per HighlightType and passes its own Hashtable, so an edit lands in the
 * highlighter's table under that type and also updates the local copy that GetValue returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Descriptors
{
	/// <summary>
	/// Summary description for HighlightDescriptor.
	/// </summary>
	public class HighlightDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// index is the numeric HighlightType value, so Warning (3) gives the property name "#3".
		/// </summary>
		public HighlightDescriptor(Color value, int index, Hashtable table, HighlightType type) : base("#" + index.ToString(), null)
		{
			this.clrValue = value;
			this.index = index;
			this.table = table;
			this.type = type;
		}
		int index;
		Hashtable table;
		HighlightType type;
		Color clrValue;

		public override AttributeCollection Attributes
		{
			get {return new AttributeCollection(null); }
		}

		public override bool CanResetValue(object component)
		{
			return true;
		}

		public override Type ComponentType
		{
			get { return typeof(IHighlighter); }
		}

		public override object GetValue(object component)
		{
			return this.clrValue;
		}

		public override bool IsReadOnly
		{
			get {  return false; }
		}

		public override Type PropertyType
		{
			// Always Color, because the field is a Color struct, so the grid offers its colour
			// editor for the row.
			get { return this.clrValue.GetType(); }
		}

		public override void ResetValue(object component)
		{
		}

		public override void SetValue(object component, object value)
		{
			if (value is Color)
			{
				this.clrValue = (Color)value;
				// The table is the highlighter's own, held by reference, so the new colour shows
				// through its indexer and Colors at once; values that are not a Color are ignored.
				table[this.type] = this.clrValue;
			}
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		public override string Name
		{
			get
			{
				return "#" + index.ToString();
			}
		}

		public override string DisplayName
		{
			get
			{
				// Parses the number back to its enum name: index 3 gives "Warning", so the grid
				// shows the name instead of "#3".
				return Enum.Parse(typeof(HighlightType), index.ToString()).ToString();
			}
		}

		public override string Description
		{
			get
			{
				return String.Format("Color provider for {0}", Enum.Parse(typeof(HighlightType), index.ToString()));
			}
		}
	}
}
