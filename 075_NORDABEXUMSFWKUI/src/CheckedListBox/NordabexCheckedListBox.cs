namespace NORDABEX.UMS.FWK.UI.CheckedListBox
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections;
	using System.Data;
	using System.ComponentModel;

	/// <summary>
	/// Summary description for NORDABEX.UMS.FWK.UI.CheckedListerView.
	/// </summary>
	public class NordabexCheckedListBox : CheckedListBox
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The item list last passed to SetItemsCore; check changes are written back to its rows.
		/// </summary>
		private IList source = null;
		private bool blnReadOnly;
		private string strCheckMember;
		/// <summary>
		/// True while checks are being applied from the data, so OnItemCheck does not write those
		/// values back.
		/// </summary>
		private bool blnIsBinding;
		private bool blnWillNotifyStateChange;


		#region NordabexCheckedListBox(System.ComponentModel.IContainer container)
		public NordabexCheckedListBox(System.ComponentModel.IContainer container) : this()
		{
			container.Add(this);
		}
		#endregion //NordabexCheckedListBox(System.ComponentModel.IContainer container)

		#region NordabexCheckedListBox()
		public NordabexCheckedListBox()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			blnReadOnly = !this.Enabled;
			blnWillNotifyStateChange = true;

		}
		#endregion //NordabexCheckedListBox()

		#region   protected override void Dispose( bool disposing )
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();

					// source is only cleared when a components container exists.
					source = null;
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Method to initialize component (all objects would be initialized using this method)
		/// </summary>
		private void InitializeComponent()
		{
			this.Leave += new System.EventHandler(this.NordabexCheckedListBox_Leave);
			this.Enter += new System.EventHandler(this.NordabexCheckedListBox_Enter);
			CheckOnClick = true; 

		}
		#endregion //Windows Form Designer generated code

		#region protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)

		/// <summary>
		/// Overrides to raise a validation error on pressing Enter key.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData) 
		{
			// Enter always moves focus on, so it never toggles an item here.
			if (keyData == Keys.Return)
			{
				keyData = Keys.Tab;

				return this.ProcessDialogKey (keyData);
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion //protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)


		#region NordabexCheckedListBox_Enter

		/// <summary>
		/// The event handler for the GotFocus event on the control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NordabexCheckedListBox_Enter(object sender, System.EventArgs e)
		{
			if(this.Created)
				SetupClass.SetMessage(sender,true);	
		}

		#endregion //private void OnGotFocus(object sender, System.EventArgs e)

		#region NordabexCheckedListBox_Leave


		/// <summary>
		/// The event handler for the Lost Focus event on the control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NordabexCheckedListBox_Leave(object sender, System.EventArgs e)
		{
			if(this.Created)
				SetupClass.SetMessage(sender,false);
		}

		#endregion //private void OnLostFocus(object sender, System.EventArgs e)

		#region 		#region public bool Enabled
		/// <summary>
		/// Enables or disables the control.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return(!blnReadOnly);
			}
			// The Enabled read in the constructor is this class's own property, which hides the
			// base one, so it reports the read-only flag rather than the Windows Enabled state.
			set
			{
				blnReadOnly = !value;
				if (blnReadOnly)
				{
					this.BackColor = SystemColors.Control;
				}
				else
					this.BackColor = SystemColors.Window;

				this.TabStop = value;
				if (this.Parent is UserControl)
				{
					this.Parent.TabStop = value;
				}
			}
		}
		#endregion

		#region protected override void OnKeyDown(KeyEventArgs e) 
		/// <summary>
		/// Raises the key down event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) 
		{
			if (blnReadOnly)
			{
				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete
					|| e.KeyCode == Keys.Left || e.KeyCode == Keys.Right
					|| e.KeyCode == Keys.Home || e.KeyCode == Keys.End
					|| e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown)
				{
					e.Handled = true;
					return;
				}
			}
			base.OnKeyDown(e);
		}
		#endregion

		#region protected override void OnKeyPress(KeyPressEventArgs e) 

		/// <summary>
		/// Raises the key press event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnKeyPress(KeyPressEventArgs e) 
		{
			if (blnReadOnly)
			{
				e.Handled = true;
				return;
			}
			base.OnKeyPress (e);
		}
		#endregion

		#region protected override void WndProc(ref Message m)

		protected override void WndProc(ref Message m)
		{
			//Supress editing
			if (blnReadOnly)
			{
				// While read-only, clicks are dropped so CheckOnClick cannot change any item.
				if (m.Msg == 0x201 /*WM_LBUTTONDOWN*/ || m.Msg == 0x203 /*WM_LBUTTONDBLCLK*/)
				{
					return;
				}
			}
			base.WndProc (ref m);
		}
		#endregion //protected override void WndProc(ref Message m)

		#region public new object DataSource

		public new object DataSource
		{
			set
			{
				base.DataSource = value;
			}
			get
			{
				return base.DataSource;
			}
		}
		#endregion //public new object DataSource

		#region public new string DisplayMember

		public new string DisplayMember
		{
			set
			{
				base.DisplayMember = value;
			}
			get
			{
				return base.DisplayMember;
			}
		}
		#endregion //public new string DisplayMember

		#region public new string ValueMember

		public new string ValueMember
		{
			set
			{
				base.ValueMember = value;
			}
			get
			{
				return base.ValueMember;
			}
		}
		#endregion //public new string ValueMember

		#region public string CheckMember

		/// <summary>
		/// The member of the datasource that defines whether an item is checked or not
		/// </summary>
		public string CheckMember
		{
			set
			{
				strCheckMember = value;
			}
			get
			{
				return strCheckMember;
			}
		}
		#endregion //public string CheckMember


		/// <summary>
		/// Gets or sets whether changes in the CheckedListBox, either item's text or checkbox state,
		/// should initiate a state change notification in the parent form
		/// </summary>
		[DefaultValue(true)]
		public bool WillNotifyStateChange
		{
			set
			{
				blnWillNotifyStateChange = value;
			}
			get
			{
				return blnWillNotifyStateChange;
			}
		}


		#region protected override void SetItemsCore(IList items)

		/// <summary>
		/// Sets the data source for the control's items
		/// </summary>
		/// <param name="items">The underlying data</param>
		protected override void SetItemsCore(IList items)
		{
			// source is set after the base call, so the CheckItems that follows works on the new
			// list.
			base.SetItemsCore (items);
			source = items;
			CheckItems ();
		}
		#endregion //protected override void SetItemsCore(IList items)

		#region protected override void OnItemCheck(ItemCheckEventArgs ice)

		/// <summary>
		/// Updates the view if an item's check value is changed
		/// </summary>
		protected override void OnItemCheck (ItemCheckEventArgs ice)
		{
			base.OnItemCheck (ice);
			// While the items are being checked from the data source the data is not written back
			if (!blnIsBinding && source != null && strCheckMember != null && source[ice.Index] is DataRowView)
			{
				((DataRowView) source[ice.Index])[strCheckMember] = ice.NewValue == CheckState.Checked;
			}
			if (blnWillNotifyStateChange)
			{
				// Only a change made while the control has focus is reported, so checks applied
				// from code or from binding do not mark the form as edited.
				if (this.Focused)
				{
					StateController.NotifyStateChange(this);
				}
			}
		}
		#endregion //protected override void OnItemCheck(ItemCheckEventArgs ice)

		#region protected override void OnDataSourceChanged(EventArgs e)

		/// <summary>
		/// Updates the view when the data source property is changed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDataSourceChanged(EventArgs e)
		{
			// A null DataSource clears the list and the stored source.
			if (DataSource == null)
			{
				source = null;
				this.Items.Clear();
			}
			else if (DataSource.GetType() == typeof(DataView))
			{
				this.SetItemsCore((DataView)DataSource);
			}
			else if (DataSource.GetType() == typeof(DataTable))
			{
				this.SetItemsCore(((DataTable)DataSource).DefaultView);
			}
			else
			{
				// Any other source must implement IList, or the cast throws.
				this.SetItemsCore((IList)DataSource);
			}

			// Any failure while refreshing is ignored, so the items are still checked afterwards.
			try
			{
				this.RefreshItems ();
			}
			catch {};

			base.OnDataSourceChanged (e);

			// Runs again after the base handler, in case the base processing has reset the check
			// states.
			CheckItems ();
		}
		#endregion //protected override void OnDataSourceChanged(EventArgs e)

		#region private void CheckItems()

		/// <summary>
		/// Checks the data source members of the checked list box
		/// </summary>
		private void CheckItems ()
		{
			blnIsBinding = true;
			// Checks come from the data only for a DataView source; other lists show no checks.
			if (strCheckMember != null && source != null && source is DataView)
			{
				int index = 0;
				foreach(DataRowView item in source)
				{
					// Only true values set a check; false or DBNull leaves the item as it is and
					// never unchecks it.
					if (item[strCheckMember] != DBNull.Value && (bool)item[strCheckMember])
						this.SetItemCheckState (index, CheckState.Checked);
					index++;
				}
			}
			blnIsBinding = false;
		}
		#endregion //private void CheckItems()
	}
}
