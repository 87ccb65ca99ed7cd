/*
 * Group box skin that adds a selectable background kind. Each assignment to BackgroundType
 * replaces Painter with a new instance from BackgroundPainter.Create, so earlier painter settings
 * are lost. Until the first assignment, Painter is null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for GroupBoxSkin.
	/// </summary>
	[Serializable]
	public class GroupBoxSkin : FlatStyleSkin, IGroupBoxSkin
	{
		#region Constructors
		public GroupBoxSkin()
		{
			base.ControlType = typeof(GroupBox);
		}
		#endregion
		#region IGroupBoxSkin Members

		ContainerBackground cbBackgroundType;
		/// <summary>
		/// RefreshProperties.All makes the grid re-read every row, so the Painter row shows the new
		/// painter's settings.
		/// </summary>
		[
		RefreshProperties(RefreshProperties.All)
		]
		public ContainerBackground BackgroundType
		{
			get { return this.cbBackgroundType; }
			set 
			{ 
				this.cbBackgroundType = value;
				this.painter = BackgroundPainter.Create(this.cbBackgroundType);
			}
		}
		IBackgroundPainter painter;
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IBackgroundPainter Painter
		{
			get { return this.painter; }
		}
		#endregion
	}
}
