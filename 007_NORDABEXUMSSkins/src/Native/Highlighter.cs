/*
 * Holds one colour per HighlightType in a Hashtable that the constructor fills, and presents those
 * colours to a property grid. GetProperties makes one HighlightDescriptor for each type except
 * Normal, and each descriptor shares this table, so grid edits write straight into it. The indexer
 * only reads or updates keys that already exist, so the key set is fixed after construction.
 */
using System;
using NORDABEX.UMS.Skins.Interfaces;
using System.ComponentModel;
using System.Collections;
using NORDABEX.UMS.Skins.Descriptors;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for Highlighter.
	/// </summary>
	[Serializable]
	public class Highlighter : IHighlighter
	{
		#region Constructors
		public Highlighter(IControlSkin parent)
		{
			this.parent = parent;
			this.table = new Hashtable();
			foreach(string s in Enum.GetNames(typeof(HighlightType)))
			{
				HighlightType type = (HighlightType)Enum.Parse(typeof(HighlightType), s);
				// Every type starts as Color.Empty, which the getter also returns for a missing
				// key, so an unset colour and an absent type read the same.
				this.table.Add(type, System.Drawing.Color.Empty);
			}
		}
		#endregion
		#region IHighlighter Members

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IControlSkin Parent
		{
			get { return this.parent; }
		}
		IControlSkin parent;
		public System.Drawing.Color this[HighlightType type]
		{
			get { return this.table.Contains(type)? (System.Drawing.Color)table[type]: System.Drawing.Color.Empty; }
			// Setting a type that is not in the table, such as a value cast from 99, is ignored
			// rather than added.
			set{ if (this.table.Contains(type)) this.table[type] = value; }
		}
		Hashtable table;
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Hashtable Colors
		{
			get{ return this.table; }
		}
		#endregion

		#region ICustomTypeDescriptor Members

		/// <summary>
		/// Passing true asks TypeDescriptor for the default description without calling back into
		/// this ICustomTypeDescriptor, which avoids recursion.
		/// </summary>
		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}
		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}
		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}
		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}
		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}
		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}
		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// Attribute filters are ignored; the grid always receives the full per-type list.
			return this.GetProperties();
		}
		public PropertyDescriptorCollection GetProperties()
		{
			PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);
			int index = 0;
			// Rows come out in Hashtable order, not enum order.
			foreach(HighlightType type in this.Colors.Keys)
			{
				// The descriptor derives its name and label from this number: Error gives "#4",
				// displayed as "Error".
				index = (int)type;
				// Normal gets no row, so its colour is changed only through the indexer or the
				// table.
				if(type == HighlightType.Normal) continue;
				HighlightDescriptor pd = new HighlightDescriptor((System.Drawing.Color)Colors[type], index, table, type);
				pdc.Add(pd);
			}
			return pdc;
		}
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// The descriptors act on this object, so it is the component the grid passes to them.
			return this;
		}
		#endregion
	}
}
