namespace NORDABEX.UMS.FWK.UI.ComboBox
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// Summary description for NORDABEX.UMS.FWK.UI.ComboBox.
	/// </summary>
	public class NordabexComboBox : ComboBox
	{
		#region Private Variables
		private System.ComponentModel.Container components = null;
		private bool blnViewEnabled;
		private bool blnReadOnly;
		#endregion

		#region public NordabexComboBox(System.ComponentModel.IContainer container) 

		public NordabexComboBox(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// The Enabled read here is this class's own property, which hides the base one, so it
			// reports the read-only flag rather than the Windows Enabled state.
			blnReadOnly = !this.Enabled;
		}

		#endregion

		#region public NordabexComboBox()
		public NordabexComboBox()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			blnReadOnly = !this.Enabled;
		}

		#endregion		

		#region  protected override void Dispose( bool disposing )
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			DropDownStyle = ComboBoxStyle.DropDownList;
			this.TextChanged += new System.EventHandler(this.NordabexComboBox_TextChanged);
			this.SelectedIndexChanged += new System.EventHandler(this.NordabexComboBox_SelectedIndexChanged);
			this.MouseEnter += new System.EventHandler(this.NordabexComboBox_MouseEnter);
			this.Leave += new System.EventHandler(this.NordabexComboBox_Leave);
			this.MouseLeave += new System.EventHandler(this.NordabexComboBox_MouseLeave);
			this.Enter += new System.EventHandler(this.NordabexComboBox_Enter);
		}
		#endregion //Windows Form Designer generated code

		#region protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)

		/// <summary>
		/// Overrides to raise a validation error on press of Enter key.
		/// </summary>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData) 
		{
			// Enter moves focus the way Tab does, unless the list is open.
			if ((keyData == Keys.Return) && (!DroppedDown))
			{
				keyData = Keys.Tab;
				return ProcessDialogKey(keyData);
			}
			
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Gets or sets the viewenabled.
		/// </summary>
		public bool ViewEnabled
		{
			get
			{
				return(blnViewEnabled);
			}
			set
			{
				blnViewEnabled = value;
			}
		}
		#endregion //protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)

		#region  protected override bool ProcessDialogKey(Keys keyData) 
		/// <summary>
		/// See ProcessCmdKey.
		/// </summary>
		/// <param name="keyData"></param> 
		/// <returns></returns>
		protected override bool ProcessDialogKey(Keys keyData) 
		{
			if (DroppedDown) 
			{
				//Need to tell control to not display drop-down list - otherwise
				//tabbing out of control does not restore its previous state.
				if ((keyData == Keys.Tab) || (keyData == (Keys.Tab | Keys.Shift))) 
				{
					// Closing the list before Tab is processed keeps the open list from staying on
					// screen after focus leaves.
					DroppedDown = false;
				}
			}
			return base.ProcessDialogKey(keyData);
		}
		#endregion

		// Event handlers

		#region NordabexComboBox_SelectedIndexChanged

		/// <summary>
		/// Event handles SelectedIndexChanged event .
		/// </summary>
		private void NordabexComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only a change made while the control has focus, and with ViewEnabled off, reports an
			// edit to the form.
			if(this.Focused)
			{
				if(blnViewEnabled)
				{
					return;
				}
				SetupClass.FormControlsStateChange(sender,e,this);
			}
		}
		#endregion

		#region NordabexComboBox_MouseEnter

		/// <summary>
		/// Event handles NordabexComboBox_MouseEnter event .
		/// </summary>
		private void NordabexComboBox_MouseEnter(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region NordabexComboBox_MouseLeave

		/// <summary>
		/// Event handles NordabexComboBox_MouseLeave event .
		/// </summary>
		private void NordabexComboBox_MouseLeave(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region NordabexComboBox_Enter

		// Event handler for the GotFocus event
		/// <summary>
		/// Event handles NordabexComboBox_Enter event .
		/// </summary>
		private void NordabexComboBox_Enter(object sender, System.EventArgs e)
		{
			if(this.Created)
				SetupClass.SetMessage(sender,true);	
		}
		#endregion

		#region NordabexComboBox_Leave

		// Event handler for the Lost focus event

		/// <summary>
		/// Event handles NordabexComboBox_Leave event .
		/// </summary>
		private void NordabexComboBox_Leave(object sender, System.EventArgs e)
		{
			if(this.Created)
				SetupClass.SetMessage(sender,false);
		}
		#endregion

		#region NordabexComboBox_TextChanged

		// Event handler for the Stateful event

		/// <summary>
		/// Event handles NordabexComboBox_TextChanged event .
		/// </summary>
		private void NordabexComboBox_TextChanged(object sender, System.EventArgs e)
		{
			// The Created check keeps text set before the handle exists from counting as an edit.
			if(this.Created && this.Focused && !blnViewEnabled)
				SetupClass.FormControlsStateChange(sender,e,this);
		}
		#endregion

		#region public bool Enabled
		/// <summary>
		/// Enables or disables the control.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return(!blnReadOnly);
			}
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
				// A hosting UserControl is taken in or out of the tab order together with the
				// combo.
				if (this.Parent is UserControl)
				{
					this.Parent.TabStop = value;
				}
			}
		}
		#endregion

		/// <summary>
		/// Called when [data source changed].
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged (e);
		}

		#region protected override void OnKeyDown(KeyEventArgs e) 
		/// <summary>
		/// Raises the key down event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) 
		{
			// While read-only, Up, Down and Delete are swallowed so the selection cannot be
			// changed from the keyboard.
			if (blnReadOnly)
			{
				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete)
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
            //Supress Editing
			if (blnReadOnly)
			{
				// Blocking left clicks while read-only stops the list from opening.
				if (m.Msg == 0x201 /*WM_LBUTTONDOWN*/ || m.Msg == 0x203 /*WM_LBUTTONDBLCLK*/)
				{
					return;
				}
			}
			base.WndProc (ref m);
		}
		#endregion
	}
}
