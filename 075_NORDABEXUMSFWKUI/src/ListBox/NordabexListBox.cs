/*
 * List box with extended multi-select whose Enabled property is replaced by a read-only mode. In
 * that mode the control stays enabled, but character keys, navigation keys and two window messages
 * are dropped, and the back colour changes. Selection changes go to StateController when
 * WillNotifyStateChange is on and the handle exists. A data source change re-measures the items to
 * show or hide a horizontal scroll bar. Enter is turned into Tab so the user moves on to the next
 * control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;
using System.Drawing;

namespace NORDABEX.UMS.FWK.UI.ListBox
{
    /// <summary>NordabexListBox with a read-only mode and state change notification</summary>
    /// <remarks>NA</remarks>
    /// <param>NA</param>    
    public class NordabexListBox : System.Windows.Forms.ListBox, IStateController, IResourceLabel
    {
        #region Class Variables
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// True while read-only; the new Enabled property returns and sets its inverse.
        /// </summary>
        private bool blnReadOnly;
        private bool blnWillNotifyStateChange;
        private bool blnViewEnabled;
        #endregion

        #region Constructor
        public NordabexListBox(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }
        public NordabexListBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // base.Enabled is true on a fresh control, so a new list box starts editable.
            blnReadOnly = !base.Enabled;
            blnWillNotifyStateChange = true;
            blnViewEnabled = false;
        }
        #endregion
        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>Function to Initialise components</summary>
        /// <remarks>Setting the properties values.</remarks>
        /// <param>NA</param>
        private void InitializeComponent()
        {
            this.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.SelectedIndexChanged += new EventHandler(NordabexListBox_SelectedIndexChanged);
            this.DataSourceChanged += NordabexListBox_Enter;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is handed to ProcessDialogKey as Tab, so it moves focus the way Tab does
            // instead of reaching the list box.
            if (keyData == Keys.Return)
            {
                keyData = Keys.Tab;
                return ProcessDialogKey(keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void NordabexListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (blnWillNotifyStateChange)
            {
                this.NotifyStateChange();
            }
        }

        public void NotifyStateChange()
        {
            // Skips notifications before the window handle exists, such as selection changes
            // raised while the form is still being set up.
            if (this.Created)
            {
                StateController.NotifyStateChange(this);
            }
        }

        public void EnableControl(bool isEnabled)
        {
            EnableControl(isEnabled, true);
        }

        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            // Sets the new Enabled property, so the result becomes the read-only mode.
            // StateController decides the value from the requested state and ViewEnabled;
            // includeGrid is not passed on.
            this.Enabled = StateController.CheckFormMode(this, isEnabled, this.blnViewEnabled);
        }

        public void SetMessage(Control sender)
        {
            StateController.SetMessage(this.Parent, this);
        }

        public void ResetMessage()
        {
            StateController.ResetMessage(this.Parent);
        }

        public void SetToolTip(Control ctl, string strToolTip)
        {
            // Unlike the other methods, this uses the target control's parent rather than the list
            // box's.
            StateController.SetToolTip(ctl.Parent, ctl, strToolTip);
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool IsLabelFromResource
        {
            // Always returns false, and the setter does nothing.
            get { return false; }
            set { }
        }

        private void NordabexListBox_Enter(object sender, EventArgs e)
        {
            DisplayHorizontalScrollBar();
        }
        /// <summary>
        /// Measures each item's display text in the list box font and keeps the widest width,
        /// truncated to whole pixels. For example, items 180 and 250 pixels wide in a 200-pixel
        /// list give a scroll bar with an extent of 250. An empty list gives 0 and removes the
        /// scroll bar. HorizontalExtent is updated only when the scroll bar is shown.
        /// </summary>
        protected void DisplayHorizontalScrollBar()
        {
            // Create a Graphics object for the Listbox.
            int widestString = 0;

            using (Graphics graph = this.CreateGraphics())
            {
                // Get the items from the collection.
                for (int x = 0; x < this.Items.Count; x++)
                {
                    // Get the string
                    string textString = this.GetItemText(this.Items[x]);
                    // Use the graphics object to calculate the width.
                    int currentLength = (int)graph.MeasureString(textString, this.Font).Width;
                    // Check if the width is larger then the currently longest string.
                    if (currentLength > widestString)
                    {
                        widestString = currentLength;
                    }
                }
            }
            // Determine if the longest string exceeds the ListBox width.
            if (widestString > this.Width)
            {
                // Add a horizontal scrollbar.
                this.HorizontalScrollbar = true;
                // Set the maximum scrolling area to the longest string.
                this.HorizontalExtent = widestString;
            }
            else
            {
                // Remove the horizontal scrollbar.
                this.HorizontalScrollbar = false;
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Hides Control.Enabled and never changes base.Enabled, so the control can still take
        /// focus and receive input. Read-only uses the Control system colour, and editable uses
        /// Window.
        /// </summary>
        public new bool Enabled
        {
            get { return (!this.blnReadOnly); }
            set
            {
                this.blnReadOnly = !value;
                if (this.blnReadOnly)
                {
                    this.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                {
                    this.BackColor = System.Drawing.SystemColors.Window;
                }
                // Tab stop follows the value, and a UserControl parent gets the same tab stop, so
                // Tab skips a read-only list inside it.
                this.TabStop = value;

                if (this.Parent is UserControl)
                {
                    this.Parent.TabStop = value;
                }
            }
        }
        [Browsable(false)]
        [Bindable(true)]
        public bool WillNotifyStateChange
        {
            get { return blnWillNotifyStateChange; }
            set { blnWillNotifyStateChange = value; }
        }

        [DefaultValue(false)]
        [Browsable(false)]
        public bool ViewEnabled
        {
            get { return blnViewEnabled; }
            set { blnViewEnabled = value; }
        }
        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // In read-only mode the arrow, Home, End, Page Up, Page Down and Delete keys are
            // swallowed so the selection can't change; other keys still reach the base handler.
            if (this.blnReadOnly
                && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete
                    || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right
                    || e.KeyCode == Keys.Home || e.KeyCode == Keys.End
                    || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown))
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
        /// <summary>
        /// In read-only mode every character key is swallowed, so typing cannot select items.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.blnReadOnly)
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }
        protected override void WndProc(ref Message m)
        {
            // While read-only, these two messages are dropped before the base window procedure
            // sees them; all other messages pass through.
            if ((m.Msg == 0x201 || m.Msg == 0x203) && this.blnReadOnly)
            {
                return;
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
