/*
 * Wraps three image buttons (add, pen and delete icons) into one control and re-exposes the
 * buttons' click, key, focus, validation and enabled events as parameterless events of the group.
 * For every event except hover, the inner button's event goes to a private handler, which calls a
 * protected virtual On... method, which raises the matching public event if anyone has subscribed.
 * On dispose, the designer partial detaches these handlers and clears the public events. Three
 * permission flags decide what the Enable... methods may switch on, while the ...BtnEnabled
 * properties set a button directly and ignore the flags. Alignment, the parent WPF element and tab
 * stops are kept in step across all three buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    public partial class NordabexTriBtn : NordabexUserControl, IWPFChildAware
    {

        /// <summary>
        /// The permission flags start true, so until a caller clears one, the Enable... methods
        /// enable every button they touch. Changing a flag does not change any button by itself; it
        /// only takes effect on the next Enable... call.
        /// </summary>
        bool blnIsAddPermissionApplicable = true;
        bool blnIsEditPermissionApplicable = true;
        bool blnIsDeletePermissionApplicable = true;

        /// <summary>
        /// InitializeComponent must run first because it creates the buttons that are subscribed
        /// below. The ToolTip is created here because the hover methods use it.
        /// </summary>
        public NordabexTriBtn()
        {
            InitializeComponent();
            t = new ToolTip();
            // This is the value SetAlignment compares against. Assigning TriButtonAlignment =
            // Horizontal right after construction therefore changes nothing and keeps the designer
            // layout (buttons at x 143, 177 and 211 in a 235-wide control) instead of packing the
            // buttons at the left.
            enmButtonAlignment = ButtonAlignment.Horizontal;
            NordabexAddBtn.Click += NordabexAddBtn_Click;
            NordabexAddBtn.CausesValidationChanged += NordabexAddBtn_CausesValidationChanged;
            NordabexAddBtn.EnabledChanged += NordabexAddBtn_EnabledChanged;
            NordabexAddBtn.KeyDown += NordabexAddBtn_KeyDown;
            NordabexAddBtn.KeyPress += NordabexAddBtn_KeyPress;
            NordabexAddBtn.Leave += NordabexAddBtn_Leave;
            NordabexAddBtn.MouseHover += NordabexAddBtn_MouseHover;
            NordabexAddBtn.Validated += NordabexAddBtn_Validated;
            NordabexAddBtn.Validating += NordabexAddBtn_Validating;

            NordabexEditBtn.Click += NordabexEditBtn_Click;
            NordabexEditBtn.CausesValidationChanged += NordabexEditBtn_CausesValidationChanged;
            NordabexEditBtn.EnabledChanged += NordabexEditBtn_EnabledChanged;
            NordabexEditBtn.KeyDown += NordabexEditBtn_KeyDown;
            NordabexEditBtn.KeyPress += NordabexEditBtn_KeyPress;
            NordabexEditBtn.Leave += NordabexEditBtn_Leave;
            NordabexEditBtn.MouseHover += NordabexEditBtn_MouseHover;
            NordabexEditBtn.Validated += NordabexEditBtn_Validated;
            NordabexEditBtn.Validating += NordabexEditBtn_Validating;

            NordabexDeleteBtn.Click += NordabexDeleteBtn_Click;
            NordabexDeleteBtn.CausesValidationChanged += NordabexDeleteBtn_CausesValidationChanged;
            NordabexDeleteBtn.EnabledChanged += NordabexDeleteBtn_EnabledChanged;
            NordabexDeleteBtn.KeyDown += NordabexDeleteBtn_KeyDown;
            NordabexDeleteBtn.KeyPress += NordabexDeleteBtn_KeyPress;
            NordabexDeleteBtn.Leave += NordabexDeleteBtn_Leave;
            NordabexDeleteBtn.MouseHover += NordabexDeleteBtn_MouseHover;
            NordabexDeleteBtn.Validated += NordabexDeleteBtn_Validated;
            NordabexDeleteBtn.Validating += NordabexDeleteBtn_Validating;

            // Keeps the TabStop of the group and of each button in step with Enabled; see
            // NordabexTriBtn_EnabledChanged.
            EnabledChanged += NordabexTriBtn_EnabledChanged;
            #region ADD Cursor.Hand to buttons

            // UsageMode is Runtime only outside the designer. The hand cursor is therefore applied
            // in the running application but not while the control is edited on a design surface.
            if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
            {
                NordabexAddBtn.Cursor = Cursors.Hand;
                NordabexEditBtn.Cursor = Cursors.Hand;
                NordabexDeleteBtn.Cursor = Cursors.Hand;
            }
            #endregion
        }

        #region Enabling status for buttons by Checking Permission Applicable

        /// <summary>
        /// Each Enable... method copies a permission flag into a button's Enabled. A button whose
        /// flag is false is disabled by the call even if it was enabled before. This method touches
        /// only the add button.
        /// </summary>
        public void EnableAddButton()
        {
            NordabexAddBtn.Enabled = blnIsAddPermissionApplicable;
        }

        /// <summary>
        /// Covers add and edit together; the delete button keeps whatever state it had.
        /// </summary>
        public void EnableEditButton()
        {
            NordabexAddBtn.Enabled = blnIsAddPermissionApplicable;
            NordabexEditBtn.Enabled = blnIsEditPermissionApplicable;
        }

        /// <summary>
        /// Unlike EnableEditButton, this leaves the add button untouched.
        /// </summary>
        public void EnableEditButtonOnly()
        {
            NordabexEditBtn.Enabled = blnIsEditPermissionApplicable;
        }

        /// <summary>
        /// Unlike EnableDeleteButton, this leaves the add and edit buttons untouched.
        /// </summary>
        public void EnableDeleteButtonOnly()
        {
            NordabexDeleteBtn.Enabled = blnIsDeletePermissionApplicable;
        }
        
        /// <summary>
        /// Applies all three flags at once. For example, with add and delete allowed but edit not,
        /// add and delete end up enabled and edit ends up disabled.
        /// </summary>
        public void EnableDeleteButton()
        {
            NordabexAddBtn.Enabled = blnIsAddPermissionApplicable;
            NordabexEditBtn.Enabled = blnIsEditPermissionApplicable;
            NordabexDeleteBtn.Enabled = blnIsDeletePermissionApplicable;
        }

        /// <summary>
        /// Disables all three buttons regardless of the permission flags; a later Enable... call
        /// restores them as far as the flags allow. Each button whose state actually changes also
        /// raises its ...BtnEnabledChanged event through the handlers below.
        /// </summary>
        public void DisableButtons()
        {
            NordabexAddBtn.Enabled=false;
            NordabexEditBtn.Enabled=false;
            NordabexDeleteBtn.Enabled=false;
        }
        #endregion

        #region "Events and Methods - Public and Protected"
        /// <summary>
        /// The public events carry no arguments because the handlers drop the sender and the event
        /// data, so subscribers learn only that the event happened on that button. Category places
        /// AddClicked under Action in the designer's property grid.
        /// </summary>
        [Category("Action")]
        public event AddClickedHandler AddClicked;

        public event AddBtnCausesValidationChangedHandler AddBtnCausesValidationChanged;

        public event AddBtnEnabledChangedHandler AddBtnEnabledChanged;

        public event AddBtnKeyDownHandler AddBtnKeyDown;

        public event AddBtnKeyPressHandler AddBtnKeyPress;

        public event AddBtnLeaveHandler AddBtnLeave;

        public event AddBtnValidatedHandler AddBtnValidated;

        /// <summary>
        /// The button's CancelEventArgs is not passed on, so AddBtnValidating subscribers cannot
        /// cancel validation through this event. The same holds for the edit and delete Validating
        /// events.
        /// </summary>
        public event AddBtnValidatingHandler AddBtnValidating;

        public event EditClickedHandler EditClicked;

        public event EditBtnCausesValidationChangedHandler EditBtnCausesValidationChanged;

        public event EditBtnEnabledChangedHandler EditBtnEnabledChanged;

        public event EditBtnKeyDownHandler EditBtnKeyDown;

        public event EditBtnKeyPressHandler EditBtnKeyPress;

        public event EditBtnLeaveHandler EditBtnLeave;

        public event EditBtnValidatedHandler EditBtnValidated;

        public event EditBtnValidatingHandler EditBtnValidating;

        public event DeleteClickedHandler DeleteClicked;

        public event DeleteBtnCausesValidationChangedHandler DeleteBtnCausesValidationChanged;

        public event DeleteBtnEnabledChangedHandler DeleteBtnEnabledChanged;

        public event DeleteBtnKeyDownHandler DeleteBtnKeyDown;

        public event DeleteBtnKeyPressHandler DeleteBtnKeyPress;

        public event DeleteBtnLeaveHandler DeleteBtnLeave;

        public event DeleteBtnValidatedHandler DeleteBtnValidated;

        public event DeleteBtnValidatingHandler DeleteBtnValidating;


        /// <summary>
        /// Checks for subscribers first because invoking a null event delegate throws; with none
        /// attached, the click raises nothing. Because the method is protected virtual, a derived
        /// control can override it to change or suppress what a click does. Every On... method that
        /// raises a public event follows this pattern.
        /// </summary>
        protected virtual void OnAddClicked()
        {
            if (AddClicked != null)
            {
                AddClicked();
            }
        }

        protected virtual void OnAddBtnCausesValidationChanged()
        {
            if (AddBtnCausesValidationChanged != null)
            {
                AddBtnCausesValidationChanged();
            }
        }

        protected virtual void OnAddBtnEnabledChanged()
        {
            if (AddBtnEnabledChanged != null)
            {
                AddBtnEnabledChanged();
            }
        }

        protected virtual void OnAddBtnKeyDown()
        {
            if (AddBtnKeyDown != null)
            {
                AddBtnKeyDown();
            }
        }

        protected virtual void OnAddBtnKeyPress()
        {
            if (AddBtnKeyPress != null)
            {
                AddBtnKeyPress();
            }
        }

        protected virtual void OnAddBtnLeave()
        {
            if (AddBtnLeave != null)
            {
                AddBtnLeave();
            }
        }

        /// <summary>
        /// Hover is handled here and not re-raised, since there is no public hover event. This
        /// method only shows the text Add as a tooltip over the add button, using the shared
        /// ToolTip t.
        /// </summary>
        protected virtual void OnAddBtnMouseHover()
        {
            if (t.GetToolTip(NordabexAddBtn) != null)
                if (t.GetToolTip(NordabexAddBtn) != "Add" || t.GetToolTip(NordabexAddBtn) != "Add...")

                    t.Show("Add", NordabexAddBtn);
        }

        protected virtual void OnAddBtnValidated()
        {
            if (AddBtnValidated != null)
            {
                AddBtnValidated();
            }
        }

        protected virtual void OnAddBtnValidating()
        {
            if (AddBtnValidating != null)
            {
                AddBtnValidating();
            }
        }

        /// <summary>
        /// Raised from NordabexEditBtn_Click each time the edit button is clicked.
        /// </summary>
        protected virtual void OnEditClicked()
        {
            if (EditClicked != null)
            {
                EditClicked();
            }
        }

        protected virtual void OnEditBtnCausesValidationChanged()
        {
            if (EditBtnCausesValidationChanged != null)
            {
                EditBtnCausesValidationChanged();
            }
        }

        /// <summary>
        /// Also fires when EnableEditButton, EnableEditButtonOnly, EnableDeleteButton or
        /// EditBtnEnabled actually changes the edit button's state, because they all go through its
        /// Enabled property.
        /// </summary>
        protected virtual void OnEditBtnEnabledChanged()
        {
            if (EditBtnEnabledChanged != null)
            {
                EditBtnEnabledChanged();
            }
        }

        protected virtual void OnEditBtnKeyDown()
        {
            if (EditBtnKeyDown != null)
            {
                EditBtnKeyDown();
            }
        }

        protected virtual void OnEditBtnKeyPress()
        {
            if (EditBtnKeyPress != null)
            {
                EditBtnKeyPress();
            }
        }

        protected virtual void OnEditBtnLeave()
        {
            if (EditBtnLeave != null)
            {
                EditBtnLeave();
            }
        }

        /// <summary>
        /// Shows the text Edit over the edit button using the shared ToolTip t; no public event is
        /// raised.
        /// </summary>
        protected virtual void OnEditBtnMouseHover()
        {
            if (t.GetToolTip(NordabexEditBtn) != null)
                if (t.GetToolTip(NordabexAddBtn) != "Edit" || t.GetToolTip(NordabexAddBtn) != "Edit...")

                    t.Show("Edit", NordabexEditBtn);
        }

        protected virtual void OnEditBtnValidated()
        {
            if (EditBtnValidated != null)
            {
                EditBtnValidated();
            }
        }

        protected virtual void OnEditBtnValidating()
        {
            if (EditBtnValidating != null)
            {
                EditBtnValidating();
            }
        }

        /// <summary>
        /// Raised from NordabexDeleteBtn_Click each time the delete button is clicked.
        /// </summary>
        protected virtual void OnDeleteClicked()
        {
            if (DeleteClicked != null)
            {
                DeleteClicked();
            }
        }

        protected virtual void OnDeleteBtnCausesValidationChanged()
        {
            if (DeleteBtnCausesValidationChanged != null)
            {
                DeleteBtnCausesValidationChanged();
            }
        }

        protected virtual void OnDeleteBtnEnabledChanged()
        {
            if (DeleteBtnEnabledChanged != null)
            {
                DeleteBtnEnabledChanged();
            }
        }

        protected virtual void OnDeleteBtnKeyDown()
        {
            if (DeleteBtnKeyDown != null)
            {
                DeleteBtnKeyDown();
            }
        }

        protected virtual void OnDeleteBtnKeyPress()
        {
            if (DeleteBtnKeyPress != null)
            {
                DeleteBtnKeyPress();
            }
        }

        protected virtual void OnDeleteBtnLeave()
        {
            if (DeleteBtnLeave != null)
            {
                DeleteBtnLeave();
            }
        }

        /// <summary>
        /// Shows the text Delete over the delete button using the shared ToolTip t; no public event
        /// is raised.
        /// </summary>
        protected virtual void OnDeleteBtnMouseHover()
        {
            if (t.GetToolTip(NordabexDeleteBtn) != null)
                if (t.GetToolTip(NordabexAddBtn) != "Delete" || t.GetToolTip(NordabexAddBtn) != "Delete...")
                
                    t.Show("Delete", NordabexDeleteBtn);
        }

        protected virtual void OnDeleteBtnValidated()
        {
            if (DeleteBtnValidated != null)
            {
                DeleteBtnValidated();
            }
        }

        protected virtual void OnDeleteBtnValidating()
        {
            if (DeleteBtnValidating != null)
            {
                DeleteBtnValidating();
            }
        }
        #endregion

        #region "Events Handling"
        /// <summary>
        /// Each private handler below only turns one inner button's WinForms event into the
        /// matching On... call. Overriding an On... method is therefore enough to change behaviour,
        /// without touching the subscriptions made in the constructor.
        /// </summary>
        private void NordabexAddBtn_Click(object sender, EventArgs e)
        {
            OnAddClicked();
        }

        private void NordabexAddBtn_CausesValidationChanged(object sender, EventArgs e)
        {
            OnAddBtnCausesValidationChanged();
        }

        private void NordabexAddBtn_EnabledChanged(object sender, EventArgs e)
        {
            OnAddBtnEnabledChanged();
        }

        private void NordabexAddBtn_KeyDown(object sender, KeyEventArgs e)
        {
            OnAddBtnKeyDown();
        }

        private void NordabexAddBtn_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnAddBtnKeyPress();
        }

        private void NordabexAddBtn_Leave(object sender, EventArgs e)
        {
            OnAddBtnLeave();
        }

        private void NordabexAddBtn_MouseHover(object sender, EventArgs e)
        {
            OnAddBtnMouseHover();
        }

        private void NordabexAddBtn_Validated(object sender, EventArgs e)
        {
            OnAddBtnValidated();
        }

        /// <summary>
        /// e.Cancel is left as it was passed in, so this handler never stops focus from leaving the
        /// add button.
        /// </summary>
        private void NordabexAddBtn_Validating(object sender, CancelEventArgs e)
        {
            OnAddBtnValidating();
        }


        private void NordabexEditBtn_Click(object sender, EventArgs e)
        {
            OnEditClicked();
        }

        private void NordabexEditBtn_CausesValidationChanged(object sender, EventArgs e)
        {
            OnEditBtnCausesValidationChanged();
        }

        private void NordabexEditBtn_EnabledChanged(object sender, EventArgs e)
        {
            OnEditBtnEnabledChanged();
        }

        private void NordabexEditBtn_KeyDown(object sender, KeyEventArgs e)
        {
            OnEditBtnKeyDown();
        }

        private void NordabexEditBtn_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnEditBtnKeyPress();
        }

        private void NordabexEditBtn_Leave(object sender, EventArgs e)
        {
            OnEditBtnLeave();
        }

        private void NordabexEditBtn_MouseHover(object sender, EventArgs e)
        {
            OnEditBtnMouseHover();
        }

        private void NordabexEditBtn_Validated(object sender, EventArgs e)
        {
            OnEditBtnValidated();
        }

        private void NordabexEditBtn_Validating(object sender, CancelEventArgs e)
        {
            OnEditBtnValidating();
        }


        private void NordabexDeleteBtn_Click(object sender, EventArgs e)
        {
            OnDeleteClicked();
        }

        private void NordabexDeleteBtn_CausesValidationChanged(object sender, EventArgs e)
        {
            OnDeleteBtnCausesValidationChanged();
        }

        private void NordabexDeleteBtn_EnabledChanged(object sender, EventArgs e)
        {
            OnDeleteBtnEnabledChanged();
        }

        private void NordabexDeleteBtn_KeyDown(object sender, KeyEventArgs e)
        {
            OnDeleteBtnKeyDown();
        }

        private void NordabexDeleteBtn_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnDeleteBtnKeyPress();
        }

        private void NordabexDeleteBtn_Leave(object sender, EventArgs e)
        {
            OnDeleteBtnLeave();
        }

        private void NordabexDeleteBtn_MouseHover(object sender, EventArgs e)
        {
            OnDeleteBtnMouseHover();
        }

        private void NordabexDeleteBtn_Validated(object sender, EventArgs e)
        {
            OnDeleteBtnValidated();
        }

        private void NordabexDeleteBtn_Validating(object sender, CancelEventArgs e)
        {
            OnDeleteBtnValidating();
        }
        #endregion

        #region "Properties"

        /// <summary>
        /// The setter calls SetAlignment before storing the value because SetAlignment compares
        /// against the previous alignment. If the value were stored first, every change would look
        /// like no change and nothing would move.
        /// </summary>
        public ButtonAlignment TriButtonAlignment
        {
            get
            {
                return enmButtonAlignment;
            }

            set
            {
                SetAlignment(value);
                enmButtonAlignment = value;
            }
        }

        /// <summary>
        /// Reads and writes the inner button's Text directly. No copy is kept here, so the getter
        /// always reflects the button's current text.
        /// </summary>
        public string AddBtnText
        {
            get
            {
                return NordabexAddBtn.Text;
            }

            set
            {
                NordabexAddBtn.Text = value;
            }
        }

        public string EditBtnText
        {
            get
            {
                return NordabexEditBtn.Text;
            }

            set
            {
                NordabexEditBtn.Text = value;
            }
        }

        public string DeleteBtnText
        {
            get
            {
                return NordabexDeleteBtn.Text;
            }

            set
            {
                NordabexDeleteBtn.Text = value;
            }
        }

        /// <summary>
        /// Sets the add button immediately and bypasses the permission flag, so true here enables
        /// the button even when IsAddPermissionApplicable is false. The edit and delete variants
        /// behave the same way.
        /// </summary>
        public bool AddBtnEnabled
        {
            get
            {
                return NordabexAddBtn.Enabled;
            }

            set
            {
                NordabexAddBtn.Enabled = value;
            }
        }

        public bool EditBtnEnabled
        {
            get
            {
                return NordabexEditBtn.Enabled;
            }

            set
            {
                NordabexEditBtn.Enabled = value;
            }
        }

        public bool DeleteBtnEnabled
        {
            get
            {
                return NordabexDeleteBtn.Enabled;
            }

            set
            {
                NordabexDeleteBtn.Enabled = value;
            }
        }

        public bool AddBtnCausesValidation
        {
            get
            {
                return NordabexAddBtn.CausesValidation;
            }
            set
            {
                NordabexAddBtn.CausesValidation = value;
            }
        }

        public bool EditBtnCausesValidation
        {
            get
            {
                return NordabexEditBtn.CausesValidation;
            }
            set
            {
                NordabexEditBtn.CausesValidation = value;
            }
        }

        public bool DeleteBtnCausesValidation
        {
            get
            {
                return NordabexDeleteBtn.CausesValidation;
            }
            set
            {
                NordabexDeleteBtn.CausesValidation = value;
            }
        }

        /// <summary>
        /// Forwarded to the add button's DialogResult and declared virtual, so a derived control
        /// can intercept it; the edit and delete variants match.
        /// </summary>
        public virtual DialogResult AddBtnDialogResult
        {
            get
            {
                return NordabexAddBtn.DialogResult;
            }
            set
            {
                NordabexAddBtn.DialogResult = value;
            }
        }

        public virtual DialogResult EditBtnDialogResult
        {
            get
            {
                return NordabexEditBtn.DialogResult;
            }
            set
            {
                NordabexEditBtn.DialogResult = value;
            }
        }

        public virtual DialogResult DeleteBtnDialogResult
        {
            get
            {
                return NordabexDeleteBtn.DialogResult;
            }
            set
            {
                NordabexDeleteBtn.DialogResult = value;
            }
        }

        /// <summary>
        /// Only stores the flag. No button is re-evaluated when it changes; the next Enable... call
        /// applies it.
        /// </summary>
        public bool IsAddPermissionApplicable
        {
            get { return blnIsAddPermissionApplicable; }
            set { blnIsAddPermissionApplicable = value; }
        }

        public bool IsEditPermissionApplicable
        {
            get { return blnIsEditPermissionApplicable; }
            set { blnIsEditPermissionApplicable = value; }
        }

        public bool IsDeletePermissionApplicable
        {
            get { return blnIsDeletePermissionApplicable; }
            set { blnIsDeletePermissionApplicable = value; }
        }

        /// <summary>
        /// Only the edit button's visibility is exposed. Hiding it does not move the delete button,
        /// so a gap remains where the edit button was.
        /// </summary>
        public bool EditBtnVisible
        {
            get { return NordabexEditBtn.Visible; }
            set { NordabexEditBtn.Visible = value; }
        }
        #endregion

        /// <summary>
        /// Mirrors Enabled into TabStop for the group and for each button. A disabled group is then
        /// skipped by Tab navigation and becomes reachable again once it is enabled.
        /// </summary>
        private void NordabexTriBtn_EnabledChanged(object sender, EventArgs e)
        {
            var newValue = Enabled;
            TabStop = newValue;
            NordabexAddBtn.TabStop = newValue;
            NordabexEditBtn.TabStop = newValue;
            NordabexDeleteBtn.TabStop = newValue;
        }

        /// <summary>
        /// The three overrides below have empty bodies, so these base-class notifications have no
        /// effect on this control.
        /// </summary>
        public override void NotifyStateChange()
        {

        }

        public override void SetMessage(Control sender)
        {

        }

        public override void ResetMessage()
        {

        }

        /// <summary>
        /// Fulfils the base class's SetRuntimeStyles hook with the protected Control.SetStyle. The
        /// style is applied to this control only, not to the inner buttons.
        /// </summary>
        protected override void SetRuntimeStyles(ControlStyles style, bool value)
        {
            this.SetStyle(style, value);
        }

        #region IWPFChildAware

        /// <summary>
        /// When a WPF parent element is set, the key is matched against the commands that
        /// GetKeyBindingCommands finds for this control. If any match, each one is executed and
        /// true is returned so the key is treated as input here. With no parent, or no match, the
        /// default handling decides.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (ParentElement == null)
                return base.IsInputKey(keyData);

            var commands = this.GetKeyBindingCommands(keyData);
            if (!commands.Any())
                return base.IsInputKey(keyData);

            // A key can map to several commands. All of them run, in the order
            // GetKeyBindingCommands returns them, and each Key is executed with its paired Value.
            foreach (var kv in commands)
            {
                kv.Key.Execute(kv.Value);
            }

            return true;
        }

        /// <summary>
        /// Compares against the stored alignment and does nothing when it is unchanged. With the
        /// designer's 24 by 23 buttons, Horizontal puts add at (0,0), edit at (34,0) and delete at
        /// (68,0) and resizes the control to 92 by 23. Vertical puts them at (0,0), (0,28) and
        /// (0,56) and resizes it to 24 by 79.
        /// </summary>
        private void SetAlignment(ButtonAlignment value)
        {
            if (enmButtonAlignment == value)
                return;

            switch (value)
            {
                case ButtonAlignment.Horizontal:

                    NordabexAddBtn.Location = new Point(0, 0);
                    // Buttons are spaced 10 pixels apart horizontally, measured from the right
                    // edge of the previous button.
                    NordabexEditBtn.Location = new Point(NordabexAddBtn.Width + 10, 0);
                    NordabexDeleteBtn.Location = new Point(NordabexEditBtn.Location.X + NordabexEditBtn.Width + 10, 0);
                    // The width ends at the delete button's right edge so nothing is clipped; the
                    // height is taken from the add button alone.
                    Size = new Size(NordabexDeleteBtn.Location.X + NordabexDeleteBtn.Width, NordabexAddBtn.Height);
                    break;
                case ButtonAlignment.Vertical:
                    NordabexAddBtn.Location = new Point(0, 0);
                    // Buttons are spaced 5 pixels apart vertically, measured from the bottom edge
                    // of the previous button.
                    NordabexEditBtn.Location = new Point(0, NordabexAddBtn.Height + 5);
                    NordabexDeleteBtn.Location = new Point(0, NordabexEditBtn.Location.Y + NordabexEditBtn.Height + 5);
                    // The width is taken from the add button alone; the height ends at the delete
                    // button's bottom edge.
                    Size = new Size(NordabexAddBtn.Width, NordabexDeleteBtn.Location.Y + NordabexDeleteBtn.Height);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The setter pushes the same element to all three buttons, so the group and its buttons
        /// always share one parent. Setting null turns off the command lookup in IsInputKey.
        /// </summary>
        public System.Windows.UIElement ParentElement
        {
            get { return _ParentElement; }
            set
            {
                _ParentElement = value;
                NordabexAddBtn.ParentElement = value;
                NordabexEditBtn.ParentElement = value;
                NordabexDeleteBtn.ParentElement = value;
            }
        }

        /// <summary>
        /// The one ToolTip shared by all three buttons; the hover methods show their text through
        /// it.
        /// </summary>
        private ToolTip t;
        private System.Windows.UIElement _ParentElement;
        #region RealmModified
        /// <summary>
        /// The last alignment applied. It starts as Horizontal from the constructor, not from any
        /// layout pass, which is why the designer positions survive until a different alignment is
        /// set.
        /// </summary>
        ButtonAlignment enmButtonAlignment;
        #endregion
    }
}
