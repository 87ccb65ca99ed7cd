/*
 * Presents one skin held by an ISkinHolder as a property-grid row. The row is named "#" plus the
 * index, labelled with the control type's short name, and its value is the skin object itself, so
 * the grid expands it. SetValue ignores assignments, so changes are made through the skin's own
 * properties rather than by replacing it.
 */
using System;
using System.ComponentModel;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Descriptors
{
	/// <summary>
	/// Summary description for SkinDescriptor.
	/// </summary>
	public class SkinDescriptor : PropertyDescriptor
	{
		ISkin skin;
		int index;
		public SkinDescriptor(ISkin skin, int index) : base("#" +index.ToString(), null)
		{
			this.skin = skin;
			this.index = index;
		}

		public override AttributeCollection Attributes
		{
			get { return new AttributeCollection(null); }
		}

		public override bool CanResetValue(object component)
		{
			return true;
		}

		public override Type ComponentType
		{
			get { return typeof(ISkinHolder); }
		}

		public override string DisplayName
		{
			get
			{
				// Reads ControlType.Name, so a skin with a null ControlType throws here.
				return this.skin.ControlType.Name;
			}
		}

		public override string Description
		{
			get
			{
				return String.Format("Skin provider for {0}", this.skin.ControlType.FullName);
			}
		}
		public override object GetValue(object component)
		{
			return this.skin;
		}

		public override bool IsReadOnly
		{
			get { return false;}
		}

		public override string Name
		{
			get { return "#" + index.ToString();}
		}

		public override Type PropertyType
		{
			// Reports the skin's runtime class, for example TextBoxSkin rather than ISkin, so the
			// grid reads that class's properties.
			get { return this.skin.GetType(); }
		}

		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		public override void SetValue(object component, object value)
		{
		}
	}
}
