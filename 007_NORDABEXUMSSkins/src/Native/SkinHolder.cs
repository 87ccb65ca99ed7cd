using System;
using System.Collections.Generic;
using System.ComponentModel;
using NORDABEX.UMS.Skins.Descriptors;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// A named set of skins keyed by the control type they dress (typeof(Label) for LabelSkin,
	/// typeof(Form) for the form skin ...). It is what SkinEngine.CurrentSkin holds.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SkinHolder : ISkinHolder
	{
		public SkinHolder() : this(string.Empty)
		{
		}

		public SkinHolder(string name)
		{
			this.strName = name;
			this.skins = new Dictionary<Type, ISkin>();
		}

		#region ISkinHolder Members
		string strName;
		public string Name
		{
			get { return this.strName; }
			set { this.strName = value; }
		}

		/// <summary>
		/// Applies every skin of the set.
		/// </summary>
		public void ApplySkin()
		{
			foreach (ISkin skin in this.skins.Values)
				skin.ApplySkin();
		}

		/// <summary>
		/// Gives null when the set holds no skin for the type.
		/// </summary>
		public ISkin GetSkin(Type controlType)
		{
			ISkin skin;
			return controlType != null && this.skins.TryGetValue(controlType, out skin) ? skin : null;
		}

		public void AddSkin(Type controlType, ISkin skin)
		{
			this.skins.Add(controlType, skin);
		}

		public void SetSkin(Type controlType, ISkin skin)
		{
			this.skins[controlType] = skin;
		}

		public ISkin this[Type controlType]
		{
			get { return this.GetSkin(controlType); }
			set { this.SetSkin(controlType, value); }
		}

		Dictionary<Type, ISkin> skins;
		public IDictionary<Type, ISkin> Skins
		{
			get { return this.skins; }
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// A new holder with the same name and the same skin objects.
		/// </summary>
		public object Clone()
		{
			SkinHolder holder = new SkinHolder(this.strName);
			foreach (KeyValuePair<Type, ISkin> pair in this.skins)
				holder.skins.Add(pair.Key, pair.Value);
			return holder;
		}
		#endregion

		#region ICustomTypeDescriptor Members
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		/// <summary>
		/// One property per skin, named after its control type, for the property grid.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return this.GetProperties(); }
		public PropertyDescriptorCollection GetProperties()
		{
			PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);
			int index = 0;
			foreach (ISkin skin in this.skins.Values)
				pdc.Add(new SkinDescriptor(skin, index++));
			return pdc;
		}
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
		#endregion
	}
}
