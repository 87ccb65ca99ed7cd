using System;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.FWK.UI.Splitters
{
	/// <summary>
	/// Split container that routes enabling, messages and tool tips through StateController.
	/// </summary>
	public class NordabexSplitContainer : SplitContainer
		, IStateController
		, IResourceLabel
		, ISkinnable
	{
		private System.ComponentModel.IContainer components;

		#region Constructor
		public NordabexSplitContainer()
			: base()
		{
			InitializeComponent();
		}
		#endregion

		#region Paint Events
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
		#endregion
		#region IStateController Members
		public virtual void NotifyStateChange()
		{
			StateController.NotifyStateChange(this);
		}

		public virtual void EnableControl(bool isEnabled)
		{
			EnableControl(isEnabled, true);
		}
		/// <overloads>
		/// Enable the control according to the application's standard settings.  Overloads can turn off grid enabled, but grids are normally enabled.
		/// Grids that are marked as read only must be enabled, but not writable.
		/// </overloads>
		/// <summary>
		/// Enable the control according to the application's standard settings, but leave the grid enabled.
		/// Grids that are marked as read only must be enabled, but not writable.
		/// </summary>
		/// <param name="isEnabled"></param>
		public virtual void EnableControl(bool isEnabled, bool includeGrid)
		{
			//if we are disabling the control, we need to actually make it visually disabled
			//by taking away the TabStop.  Then reset it when enabling.
			this.TabStop = isEnabled;
			StateController.EnableControl(this, isEnabled, includeGrid);
		}

		public virtual void SetMessage(Control sender)
		{
			// Messages and tool tips are set on the parent control, with this container passed as
			// the source.
			StateController.SetMessage(this.Parent, this);
		}

		public virtual void ResetMessage()
		{
			StateController.ResetMessage(this.Parent);
		}

		public virtual void SetToolTip(Control ctl, string strToolTip)
		{
			StateController.SetToolTip(this.Parent, ctl, strToolTip);
		}
		#endregion
		#region IResourceLabel Members

		/// <summary>
		/// This is used by some designers to indicate if the control's text
		/// is loaded from a resource file.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public virtual bool IsLabelFromResource
		{
			get
			{
				// Always false, and assignments are ignored.
				return false;
			}
			set
			{
				return;
			}
		}
		#endregion
		#region ISkinnable Members

		public void SetSkin(NORDABEX.UMS.Skins.Interfaces.ISkinHolder holder)
		{
			// Skinning is not supported. Code that applies skins must leave this control out or
			// handle NotSupportedException.
			throw new NotSupportedException();
		}

		public void ApplySkin()
		{
			throw new NotSupportedException();
		}

		#endregion
		#region Component
		protected override void Dispose(bool disposing)
		{
			// components is created in the constructor and is disposed before the base releases
			// the control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
