namespace NORDABEX.UMS.FWK.UI.ComboBox
{
	using System;
	using System.Windows.Forms;
	using System.Data;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Drawing;
	using System.Security.Permissions;
	using System.ComponentModel.Design;

	/// <summary>
	/// Summary description for NORDABEX.UMS.FWK.UI.ComboBox.
	/// </summary>
	public class NordabexCombo : System.Windows.Forms.ComboBox, IValidator, IStateController, IResourceLabel
	{
		/// <summary>
		/// Supplies the field caption used in the mandatory-field message when the control is not
		/// inside a DataGrid.
		/// </summary>
		private CompareValidation objCompareValidation = new CompareValidation();
		private bool _isValid = true;

		private System.ComponentModel.Container components = null;
		private bool _isMandatory;
		private bool _addBlankRow;
		private string _messageKey;
		private bool blnViewEnabled;
		private bool blnReadOnly;
		private string strDescription;
		private bool blnShowDescription;
		private int intMaxDisplayWidth;
		private int intMaxDescWidth;
		/// <summary>
		/// Last selected index seen; starts at -1 so the first real selection counts as a change
		/// and raises TextChanged.
		/// </summary>
		private int intIndex = -1;
		private const int WM_KEYUP = 257;

		/// <summary>
		/// Wraps the native edit child window; stays null in DropDownList style, where there is no
		/// edit child.
		/// </summary>
		private EditBox box;
		System.Windows.Forms.CharacterCasing enmCharacterCasing = new System.Windows.Forms.CharacterCasing();

		public NordabexCombo(System.ComponentModel.IContainer container) : this()
		{
			container.Add(this);
		}
		public NordabexCombo()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// The Enabled read here is this class's own property, which hides the base one, so it
			// reports the read-only flag rather than the Windows Enabled state.
			blnReadOnly = !this.Enabled;
			blnShowDescription = false;
			strDescription = string.Empty;
			enmCharacterCasing = CharacterCasing.Normal;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				if (box != null)
					box.ReleaseHandle();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NordabexCombo_KeyPress);
			this.Validating +=new CancelEventHandler(this.NordabexCombo_Validating);
			this.SelectedIndexChanged += new System.EventHandler(this.NordabexCombo_SelectedIndexChanged);
			this.Leave += new System.EventHandler(this.NordabexCombo_Leave);
			this.Enter += new System.EventHandler(this.NordabexCombo_Enter);
			this.MouseHover += new System.EventHandler(this.NordabexCombo_Enter);
			this.TextChanged += new System.EventHandler(this.NordabexCombo_TextChanged);
		}
		#endregion

		// Property to manage the validation messages from the controls

		/// <summary>
		/// This indicates whether the control is valid or not
		/// </summary>
		/// <value>
		/// boolean
		/// </value>
		public bool IsValid
		{
			get
			{
				return (_isValid);
			}
			set
			{
				_isValid = value;
			}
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

		/// <summary>
		/// Gets or sets the IsMandatory property.
		/// </summary>
		public bool IsMandatory
		{
			get
			{
				return(_isMandatory);
			}
			set
			{
				_isMandatory = value;
			}
		}

		/// <summary>
		/// Gets or sets the AddBlankRow property.
		/// </summary>
		public bool AddBlankRow
		{
			get
			{
				return(_addBlankRow);
			}
			set
			{
				_addBlankRow = value;
			}
		}

		/// <summary>
		/// Gets or sets the MessageKey.
		/// </summary>
		public string MessageKey
		{
			get
			{
				return(_messageKey);
			}
			set
			{
				_messageKey = value;
			}
		}

		public bool ShowDescription
		{
			get
			{
				return(blnShowDescription);
			}
			set
			{
				// Handlers are attached or detached only on a real change of value, so repeated
				// assignments never subscribe twice or remove a handler that was never added.
				if (blnShowDescription && !value)
				{
					DrawMode = DrawMode.Normal;
					this.DrawItem -= new DrawItemEventHandler(ComboBoxDesc_DrawItem);
					this.MeasureItem -= new MeasureItemEventHandler(ComboBoxDesc_MeasureItem);
				}
				else if (!blnShowDescription & value)
				{
					DrawMode = DrawMode.OwnerDrawFixed;
					this.DrawItem += new DrawItemEventHandler(ComboBoxDesc_DrawItem);

					this.MeasureItem += new MeasureItemEventHandler(ComboBoxDesc_MeasureItem);
				}
				blnShowDescription = value;
			}
		}

		public string DescriptionMember
		{
			get
			{
				return(strDescription);
			}
			set
			{
				strDescription = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the Text in the eidt portion of the control is automatically
		/// capitalized as it is typed.
		/// </summary>
		[DefaultValue(System.Windows.Forms.CharacterCasing.Normal)]
		[Category("Behavior")]
		public System.Windows.Forms.CharacterCasing CharacterCasing
		{
			get
			{
				return enmCharacterCasing;
			}
			set
			{
				enmCharacterCasing = value;

				if (this.IsHandleCreated)
				{
					this.RecreateHandle();
				}
			}
		}

		/// <summary>
		/// Binds the data to the control with a description.
		/// </summary>
		/// <param name="dataSource">The data source.</param>
		/// <param name="displayMember">The display member.</param>
		/// <param name="valueMember">The value member.</param>
		/// <param name="descMember">The desc member.</param>
		public void Bind(object dataSource, string displayMember, string valueMember, string descMember)
		{
			// ShowDescription must be on before the three-argument overload runs; that overload
			// switches it off again when the description member is null or blank.
			ShowDescription = true;
			DescriptionMember = descMember;

			Bind(dataSource, displayMember, valueMember);
		}

		/// <summary>
		/// Binds the specified data source.
		/// </summary>
		/// <param name="dataSource">The data source.</param>
		/// <param name="displayMember">The display member.</param>
		/// <param name="valueMember">The value member.</param>
		public void Bind(object dataSource, string displayMember, string valueMember)
		{
			string strValueMember = "";
			string strDisplayMember = "";

			// If the user has null or space as the description, show description will be set to false and the Datagrid 
            // will function like a normal Combobox in term of display.
			if (ShowDescription)
			{
				if (strDescription == null || strDescription.Trim().Length == 0)
					ShowDescription = false;
			}

            // If datasource is not null set the datasource and displaymember and values
			if (dataSource != null)
			{
				// Without a blank row the source is bound as given and is not modified.
				if (!this._addBlankRow)
				{
					DisplayMember = displayMember;
					ValueMember = valueMember;
					DataSource = dataSource;
				}
				else
				{
					// A DataSet is handled only when its type is exactly DataSet; a typed DataSet
					// subclass falls to the final branch and gets no blank row.
					if (dataSource.GetType() == typeof(DataSet))
					{
						DataSet objds = (System.Data.DataSet)dataSource;
						// Take the table name from displaymember
						DataTable objdt = objds.Tables[displayMember.Substring(0,displayMember.IndexOf("."))];
						// The display member has the form "Table.Column"; a value with no dot
						// makes IndexOf return -1 and Substring throw.
						DataRow objdr = objdt.NewRow();

						// Take the column name from displaymember
						strDisplayMember = displayMember.Substring(displayMember.IndexOf(".") + 1);

						// if the datatype is string then add '' else add DBNull.Value to the combobox
						if (objdt.Columns[strDisplayMember].DataType == typeof(string))
							objdr[strDisplayMember] = "";
						else
							objdr[strDisplayMember] = DBNull.Value;

						// With no value member only the display column of the blank row is filled.
						if (valueMember != null)
						{
							// Take the column name from valueMembner
							strValueMember = valueMember.Substring(valueMember.IndexOf(".") + 1);

                            // if datatype is  of the Numeric type then enter -1 else if datatype is string then enter ''
                            // else enter DBNull.Value
							if (objdt.Columns[strValueMember].DataType == typeof(System.Int16) ||
								objdt.Columns[strValueMember].DataType == typeof(System.Int32) ||
								objdt.Columns[strValueMember].DataType == typeof(int) ||
								objdt.Columns[strValueMember].DataType == typeof(System.Int64) ||
								objdt.Columns[strValueMember].DataType == typeof(System.Double) ||
								objdt.Columns[strValueMember].DataType == typeof(System.Decimal))
								objdr[strValueMember] = -1;
							else if (objdt.Columns[strValueMember].DataType == typeof(string))
								objdr[strValueMember] = "";
							else
								objdr[strValueMember] = DBNull.Value;
						}

                        // Insert the blank row to the table and accept the changes.
						objdt.Rows.InsertAt(objdr,0);
						// Accepting changes marks the inserted blank row as unchanged, so it does
						// not show up later as a pending Added row.
						objdt.AcceptChanges();

                        // Remove the table from the dataset before binding
						objds.Tables.Remove(objdt.TableName);

                        // Add the copied table 
						objds.Tables.Add(objdt.Copy());

						// Binds after the copy is in the DataSet; the copy is a separate table
						// object from the one placed in the blank row.
						DisplayMember = displayMember;
						ValueMember = valueMember;
						DataSource = dataSource;
					}
					else if (dataSource is System.Data.DataTable)
					{
						// Here the members are plain column names, with no "Table." prefix.
						DataTable objdt = (DataTable)dataSource;
						DataRow objdr = objdt.NewRow();

						if (objdt.Columns[displayMember].DataType == typeof(string))
							objdr[displayMember] = "";
						else
							objdr[displayMember] = DBNull.Value;

						if (valueMember != null)
						{
							if (objdt.Columns[valueMember].DataType == typeof(System.Int16) ||
								objdt.Columns[valueMember].DataType == typeof(System.Int32) ||
								objdt.Columns[valueMember].DataType== typeof(int) ||
								objdt.Columns[valueMember].DataType == typeof(System.Int64) ||
								objdt.Columns[valueMember].DataType == typeof(System.Double) ||
								objdt.Columns[valueMember].DataType == typeof(System.Decimal))
								objdr[valueMember] = -1;
							else if (objdt.Columns[valueMember].DataType == typeof(string))
								objdr[valueMember] = "";
							else
								objdr[valueMember] = DBNull.Value;
						}

						// The blank row is written into the caller's table itself, and the control
						// then binds to a copy of that table.
						objdt.Rows.InsertAt(objdr,0);
						objdt.AcceptChanges();

						DisplayMember = displayMember;
						ValueMember = valueMember;

						// Because the control binds to a copy, later edits to the caller's table
						// do not reach the list.
						DataSource = ((DataTable)dataSource).Copy();
					}
					else
					{
						DisplayMember = displayMember;
						ValueMember = valueMember;
						DataSource = dataSource;
					}
				}
				// Raises the base event directly so that listeners are told about the new binding
				// even when the index does not change.
				base.OnSelectedIndexChanged(EventArgs.Empty);
			}
		}

		public void Bind(object dataSource, string displayMember)
		{
			string valueMember = null;
			Bind(dataSource, displayMember, valueMember);
		}



		private void NordabexCombo_Enter(object sender, System.EventArgs e)
		{
			// Enter is also hooked to MouseHover, so hovering sets the status message as well; the
			// Created check skips messages raised before the handle exists.
			if (this.Created)
                // Setmessage on Enter
				SetMessage(this);
		}

		private void NordabexCombo_Leave(object sender, System.EventArgs e)
		{
            // Reset Message on reave.
			ResetMessage();
		}

		private void NordabexCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Filters out repeated notifications for the same index, so the form's state change
			// and TextChanged fire once per actual change.
			if (intIndex != SelectedIndex)
			{
				intIndex = SelectedIndex;
				// Only a change made while the control has focus marks the form as edited; changes
				// from binding or from code do not.
				if (Focused && !blnViewEnabled)
					// Changes State to Edit if viewEnabled is false
					NotifyStateChange();
				// Rise Textchanged event.
				base.OnTextChanged(e);
			}
		}

		private void NordabexCombo_Validating(object sender, CancelEventArgs e)
		{
			// Validate Data
			ValidateData();
		}

		private void ComboBoxDesc_DrawItem(object sender, DrawItemEventArgs e)
		{
			// The background and focus rectangle are drawn before the guards, so an index of -1
			// still gets a cleared background.
			e.DrawBackground();
			e.DrawFocusRectangle();

			if(sender == null) return;
			if(e.Index == -1) return;
			System.Windows.Forms.ComboBox cbo = (System.Windows.Forms.ComboBox) sender;
			Graphics g = e.Graphics;

			// Display item Text
			string text = GetItemText(Items[e.Index]);
			g.DrawString(text, Font, new SolidBrush(e.ForeColor), e.Bounds.X, e.Bounds.Y);

			// Draw a rectangle on the drop down panel
			if (((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit))
			{
					// The divider and description column sit at intMaxDisplayWidth + 1, a value
					// worked out by SetDropDownItemsWidth; they are drawn only in the list, never
					// in the edit area.
					g.DrawLine(new Pen(e.ForeColor,0.5F), intMaxDisplayWidth + 1, e.Bounds.Top, 
					intMaxDisplayWidth + 1, e.Bounds.Bottom);

                // Display descpription Text.
					text = GetDescriptionText(Items[e.Index]);
					g.DrawString(text, Font, new SolidBrush(e.ForeColor), e.Bounds.X + intMaxDisplayWidth + 1, e.Bounds.Y);
			}
		}

		private void ComboBoxDesc_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			ComboBox cbo = (ComboBox) sender;
			// Lowers the item height by 2 on each measure; this handler only runs for
			// variable-height draw modes, not for the OwnerDrawFixed mode set in ShowDescription.
			cbo.ItemHeight = e.ItemHeight - 2;
		}

		// Function to validate the data in the control
		/// <summary>
		/// Validates the data of the textbox
		/// </summary>
		public void ValidateData()
		{
			try
			{
				// The Enabled here is this class's read-only flag, so a read-only combo always
				// counts as valid.
				if (!this.Enabled)
				{
                    //If control is disabled assume it is valid
					IsValid = true;
					MessageKey = "";
					return;
				}
				if (!IsMandatory && this.Text.Trim().Length  == 0)
				{
                    //If control is not mandatory and is empty assume it is valid
					IsValid = true;
					MessageKey = "";
					return;
				}
				// A mandatory control with CausesValidation false leaves IsValid and MessageKey as
				// they were.
				if (IsMandatory && this.CausesValidation)
				{
                    // If the control is mandatory and the text is blank then raise the error message
					if (this.Text.Trim() == "")
					{
						// Inside a DataGrid the display member name stands in for the caption,
						// taking the place of the one found from the parent.
						string strCaption = this.objCompareValidation.GetControlCaption(this.Parent).Replace(":", "");
						if (this.Parent is DataGrid)
							strCaption = this.DisplayMember;
						// "~1" in the resource message is the placeholder for the field caption.
						string strMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_ISEMPTY).Replace("~1", strCaption);
						MessageKey = strMessage;
						IsValid = false;
					}
					else
					{
                        // If the control is mandatory and not blank then return it as valid 
						MessageKey = "";
						IsValid = true;
					}
				}
			}
			catch
			{
				// Any exception during validation counts as invalid, and MessageKey keeps its
				// previous value.
				IsValid = false;
			}
		}

		/// <summary>
		/// Function to Enable disable control.
		/// </summary>
		/// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
		public void EnableControl(bool isEnabled)
		{
			EnableControl(isEnabled, true);
		}

		/// <summary>
		/// Function to Enable disable control.
		/// </summary>
		/// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
		/// <param name="includeGrid">if set to <c>true</c> [include grid].</param>
		public void EnableControl(bool isEnabled, bool includeGrid)
		{
			// includeGrid has no effect here; both overloads only set the read-only state.
			Enabled = isEnabled;
		}

		/// <summary>
		/// Function to chanege the state of the control
		/// </summary>
		public void NotifyStateChange()
		{
			StateController.NotifyStateChange(this);
		}

		/// <summary>
		/// Sets the message to the status bar
		/// </summary>
		/// <param name="sender">The sender.</param>
		public void SetMessage(Control sender)
		{
			StateController.SetMessage(this.Parent, this);
		}

		/// <summary>
		/// Resets the message.
		/// </summary>
		public void ResetMessage()
		{
			StateController.ResetMessage(this.Parent);
		}

		/// <summary>
		/// Sets the Tool Tip Text.
		/// </summary>
		/// <param name="ctl">The CTL.</param>
		/// <param name="strToolTip">The Tool Tip Text.</param>
		public void SetToolTip(Control ctl, string strToolTip)
		{
			StateController.SetToolTip(this.Parent, ctl, strToolTip);
		}

		/// <summary>
		///  Abstract Property for checking whether the Text set is from Resources or not
		/// </summary>
		/// <value>
		/// <c>true</c> if [is label from resource]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false),Browsable(false),EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual bool IsLabelFromResource
		{
			set
			{
				//Do Nothing (This is to implement the Interface)
			}
			get
			{
				return (false);
			}
		}
		/// <summary>
		/// Override Method to raise a Vaidation Error message on pressing the Enter Key.
		/// </summary>
		/// <param name="msg">ref Message.</param>
		/// <param name="keyData">Keys.</param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData) 
		{
			// Enter moves focus the way Tab does, unless the list is open; in that case the base
			// handling picks the item.
			if ((keyData == System.Windows.Forms.Keys.Return) && (!DroppedDown))
			{
				keyData = System.Windows.Forms.Keys.Tab;
				return ProcessDialogKey(keyData);
			}
			// Replicate the behavior of the control when the control is in a datagrid.
			else if (this.Parent is DataGrid)
			{
				if (keyData == Keys.Left)
				{
					// Inside a DataGrid, Left and Right move to the previous and next cell rather
					// than changing the selection.
					keyData = Keys.Tab | Keys.Shift;
					return ProcessDialogKey(keyData);
				}
				else if (keyData == Keys.Right)
				{
					keyData = Keys.Tab;
					return ProcessDialogKey(keyData);
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		
		/// <summary>
		/// See ProcessCmdKey.
		/// </summary>
		/// <param name="keyData"></param> 
		/// <returns></returns>
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData) 
		{
			if (DroppedDown) 
			{
				//Need to tell control to not display drop-down list - otherwise
				//tabbing out of control does not restore its previous state.
				if ((keyData == Keys.Tab) || (keyData == (Keys.Tab | Keys.Shift))) 
				{
					// Closing the list before the Tab is processed keeps the open list from
					// staying on screen after focus leaves.
					DroppedDown = false;
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Override the KeyPress Event to inform that there is been a state change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NordabexCombo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		    // Only DropDown style counts keystrokes as edits, and not while ViewEnabled is on; in
		    // DropDownList style a selection change is reported through SelectedIndexChanged.
		    if (this.Created && DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown && !blnViewEnabled)
				NotifyStateChange();
		}

		/// <summary>
		/// Override to capture the Tab event. 
		/// </summary>
		/// <param name="m">ref Message</param>
		/// <returns></returns>
		protected override bool ProcessKeyMessage(ref Message m) 
		{
			// Capture the 'Tab' when inside a datagrid
			if ((this.Parent is DataGrid) && (m.WParam.ToInt32() == (int)Keys.Tab))
			  return (true);

			return base.ProcessKeyMessage(ref m);
		}

		// Override the TextChanged event to inform that there is been a state change in the control
		private void NordabexCombo_TextChanged(object sender, System.EventArgs e)
		{
			// In DropDownList style text changes come from selection, which SelectedIndexChanged
			// already reports; nothing is reported while ViewEnabled is on.
			if (this.Focused && DropDownStyle != ComboBoxStyle.DropDownList && !blnViewEnabled)
				NotifyStateChange();
		}

		// return the description text for the dropdown boxes ie the second selected column
		private string GetDescriptionText(object item)
		{
			if (item is System.Data.DataRowView) 
			{
				try
				{
					// A missing or invalid description column leaves the second column empty
					// instead of throwing while painting.
					return ((System.Data.DataRowView) item)[strDescription].ToString();
				}
				catch{}
			}
			return null;
		}

		/// <summary>
		/// Enables or disables the control.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return !blnReadOnly;
			}
			set
			{
				blnReadOnly = !value;

				if (blnReadOnly)
				{
					this.BackColor = SystemColors.Control;
					if (DroppedDown)
					{
						// Closes a list that is already open so no selection can be made after the
						// switch to read-only.
						DroppedDown = false;
					}
				}
				else
					this.BackColor = SystemColors.Window;

				this.TabStop = value;
				// A UserControl that hosts the combo is taken in or out of the tab order together
				// with it.
				if (this.Parent is UserControl)
				{
					this.Parent.TabStop = value;
				}
				// Passes the flag on to the edit child, which then blocks its context menu while
				// read-only.
				if (box != null)
					box.ReadOnly = blnReadOnly;
			}
		}

		/// <summary>
		/// Raises the dropdown event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnDropDown(EventArgs e) 
		{
			if (blnReadOnly)
			{
				return;
			}
			// While read-only, the DropDown event is not raised to listeners.
			base.OnDropDown(e);
		}

		/// <summary>
		/// Raises the key down event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) 
		{
			// Up, Down, Delete, Left and Right are swallowed only when the control is read-only.
			if (blnReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right))
			{
				e.Handled = true;
				return;
			}
			base.OnKeyDown(e);
		}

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

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			// Get a reference to the nested edit control
			if (box == null && DropDownStyle != ComboBoxStyle.DropDownList)
			{
				IntPtr hWndEdit = NativeMethods.GetWindow(new HandleRef(this, Handle), NativeMethods.GW_CHILD);
				if (hWndEdit == IntPtr.Zero) return;

				if (DropDownStyle == ComboBoxStyle.Simple)
				{
					// In Simple style the edit control is taken as the next window after the first
					// child, not the first child itself.
					hWndEdit = NativeMethods.GetWindow(new HandleRef(this, hWndEdit), NativeMethods.GW_HWNDNEXT);
				}

				box = new NordabexCombo.EditBox(hWndEdit, blnReadOnly, this.CharacterCasing);

				// With a zero lParam, EM_SETMARGINS sets the left and right margins of the edit
				// control to zero.
				NativeMethods.SendMessage(new HandleRef(this, box.Handle), NativeMethods.EM_SETMARGINS,new IntPtr(NativeMethods.EC_LEFTMARGIN |NativeMethods. EC_RIGHTMARGIN), IntPtr.Zero);

				// Set the character casing on the Edit control, the ComboBox's CharacterCasing = CharacterCasing.Normal 
				if (enmCharacterCasing != CharacterCasing.Normal)
				{
					int style = NativeMethods.GetWindowLong(box.Handle, NativeMethods.GWL_STYLE);

					style |= (enmCharacterCasing == CharacterCasing.Lower) ?
						NativeMethods.ES_LOWERCASE :
						NativeMethods.ES_UPPERCASE;

					NativeMethods.SetWindowLong(box.Handle, NativeMethods.GWL_STYLE, style);
				}
			}
		}

		protected override void WndProc(ref Message m)
		{
			// Suppress editing
			if (blnReadOnly)
			{
				// Blocking left clicks while read-only stops the list from opening and the item
				// from changing with the mouse.
				if (m.Msg == 0x201 /*WM_LBUTTONDOWN*/ || m.Msg == 0x203 /*WM_LBUTTONDBLCLK*/)
				{
					return;
				}
			}
			base.WndProc(ref m);

			// The native window is released after the base has handled destruction, so the wrapper
			// never holds a handle that no longer exists.
			if (box != null && m.Msg == NativeMethods.WM_NCDESTROY)
			{
				box.ReleaseHandle();
				box = null;
			}
		}

		protected override void SetItemsCore(IList value)
		{
            //Set the dropdown width
			SetDropDownItemsWidth (value);
			// Widths are worked out before the items are set, so the list width is ready before it
			// is first drawn.
			base.SetItemsCore (value);
		}

		protected virtual void SetDropDownItemsWidth (IList items)
		{
            // if it is a dataview and has a description then define the width
			if (items is DataView && strDescription != null &&
				DisplayMember != null && blnShowDescription)
			{
				using(Graphics g = CreateGraphics())
				{
					intMaxDisplayWidth = 0;
					intMaxDescWidth = 0;
					int stringWidth = 0;
					int stringwidth1 = 0;
					
                //Get the widths of the various width columns in the dataview
					foreach (DataRowView item in items)
					{
						// A null value is not DBNull.ToString, but a missing column throws here.
						stringWidth = Convert.ToInt32(Math.Ceiling(g.MeasureString(item[DisplayMember.Substring(DisplayMember.IndexOf(".") + 1)].ToString(), this.Font).Width));
						if (stringWidth > intMaxDisplayWidth)
							intMaxDisplayWidth = stringWidth;
						stringWidth = 0;
						stringwidth1 = Convert.ToInt32(Math.Ceiling(g.MeasureString(item[strDescription].ToString(),this. Font).Width));
						if (stringwidth1 > intMaxDescWidth)
							intMaxDescWidth = stringwidth1;
						stringwidth1 = 0;
					}

				}
				// The width only ever grows; e.g. widest display 80 px and widest description 120
				// px against a width of 150 sets it to 201.
				if (intMaxDescWidth + intMaxDisplayWidth > this.DropDownWidth)
					DropDownWidth = intMaxDescWidth + intMaxDisplayWidth + 1;
			}
		}

		protected override void OnDataSourceChanged(EventArgs e)
		{
            // Set the itemdropdown width
			SetItemsDropDownWidth();
			base.OnDataSourceChanged (e);
		}

		protected override void OnFontChanged(EventArgs e)
		{
            // Set the itemdropdown width
			SetItemsDropDownWidth();
			base.OnFontChanged (e);
		}

		private void SetItemsDropDownWidth()
		{
			if (DataSource != null)
			{
				// Exact type checks: subclasses of DataView, DataTable or DataSet are not measured
				// here.
				if (DataSource.GetType() == typeof(DataView))
					SetDropDownItemsWidth ((DataView) DataSource);
				else if (DataSource.GetType() == typeof(DataTable))
					SetDropDownItemsWidth (((DataTable) DataSource).DefaultView);
				else if (DataSource.GetType() == typeof(DataSet))
					SetDropDownItemsWidth(((DataSet)DataSource).Tables[this.DisplayMember.Substring(0,this.DisplayMember.IndexOf("."))].DefaultView);
			}
		}

		// Nested NativeWindow used to manage edit control messages.
		internal class EditBox : NativeWindow
		{
			private bool blnReadOnly = false;
			private System.Windows.Forms.CharacterCasing enmCharacterCasing = new System.Windows.Forms.CharacterCasing();

			internal EditBox (IntPtr hWnd, bool readOnly)
			{
				// Subclasses the existing window; the owner has to call ReleaseHandle before the
				// window is gone.
				AssignHandle (hWnd);
				blnReadOnly = readOnly;
			}

			internal EditBox(IntPtr hWnd, bool readOnly, CharacterCasing casing) : this(hWnd, readOnly)
			{
				// Only recorded here; the casing style bits are set by the owning combo.
				enmCharacterCasing = casing;
			}

			protected override void WndProc(ref Message m)
			{
				if (blnReadOnly)
				{
					int msg = m.Msg;
					// Don't allow the context menu
					if (msg == 0x7B /*WM_CONTEXTMENU*/)
					{
						return;
					}
				}
				base.WndProc (ref m);
			}

			internal bool ReadOnly
			{
				get
				{
					return blnReadOnly;
				}
				set
				{
					blnReadOnly = value;
				}
			}
			internal CharacterCasing CharacterCasing
			{
				get
				{
					return enmCharacterCasing;
				}
				set
				{
					enmCharacterCasing = value;
				}
			}
		}
	}
}
