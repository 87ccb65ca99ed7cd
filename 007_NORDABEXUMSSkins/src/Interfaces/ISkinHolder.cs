/*
 * A named, cloneable set of skins keyed by control type. ICustomTypeDescriptor lets a property
 * grid list the held skins as rows, such as SkinDescriptor, whose ComponentType is this interface.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for ISkinHolder.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface ISkinHolder : ICloneable, ICustomTypeDescriptor
	{
		string Name { get; set; }
		void ApplySkin();
		ISkin GetSkin(Type controlType);
		void AddSkin(Type controlType, ISkin skin);
		void SetSkin(Type controlType, ISkin skin);
		ISkin this[Type controlType] { get; set; }
		IDictionary<Type, ISkin> Skins { get;}
	}
}
