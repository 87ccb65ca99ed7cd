/*
 * Base text box that reports user edits to StateController, shows the field's message on Enter and
 * mouse hover, clears it on Leave, and selects all text on focus. Enter becomes Tab, or Down
 * inside a DataGrid. The box keeps its own Enabled and ReadOnly flags and maps them onto the
 * framework ReadOnly and TabStop, so a disabled box stays visible but is read-only and out of the
 * tab order. Disabled or read-only boxes skip Leave, Validating and Validated. IsValid and
 * MessageKey hold the validation result that subclasses such as DecimalTextBox write.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.TextBox
{
    /// <summary>
    /// Summary description for NordabexTextBox.
    /// </summary>
    public class NordabexTextBoxBase : System.Windows.Forms.TextBox, IStateController, IResourceLabel, INordabexTextBoxBase
    {
        private bool _IsValid = true;
        private System.ComponentModel.Container components;

        private string _messageKey;
        private bool _IsValidated;
        private bool _IsMandatory;

        private bool blnIsBinding;
        private bool blnViewEnabled;
        private bool blnReadOnly;
        private bool blnEnabled;
        private bool blnProcessEnterAsTab;

        //Control Constructors
        public NordabexTextBoxBase(System.ComponentModel.IContainer container)
            : this()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
        }

        // Control Constructors

        public NordabexTextBoxBase()
        {
            /// This call is required by the Windows.Forms Designer.
            InitializeComponent();
            blnIsBinding = false;
            // The local flags start from the framework values, so the hiding Enabled and ReadOnly
            // properties read the real initial state.
            blnReadOnly = base.ReadOnly;
            blnEnabled = base.Enabled;
            blnProcessEnterAsTab = true;
            DefaultTextAlign = HorizontalAlignment.Left;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Unhooks the handlers that InitializeComponent attached, including MouseHover,
                // which shares the Enter handler.
                base.TextChanged -= NordabexTextBoxBase_TextChanged;
                base.Leave -= NordabexTextBoxBase_Leave;
                base.Enter -= NordabexTextBoxBase_Enter;
                base.MouseHover -= NordabexTextBoxBase_Enter;
                base.GotFocus -= NordabexTextBoxBase_GotFocus;

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Control Events

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            base.TextChanged += NordabexTextBoxBase_TextChanged;
            base.Leave += NordabexTextBoxBase_Leave;
            base.Enter += NordabexTextBoxBase_Enter;
            base.MouseHover += NordabexTextBoxBase_Enter;
            base.GotFocus += NordabexTextBoxBase_GotFocus;
        }

        private void NordabexTextBoxBase_TextChanged(object sender, EventArgs e)
        {
            // Only changes made while the box has focus are reported, so Text set in code on an
            // unfocused box is not reported.
            if (Created && (Focused))
            {
                NotifyStateChange();
            }
        }

        private void NordabexTextBoxBase_Enter(object sender, EventArgs e)
        {
            if (Created)
            {
                SetMessage(this);
            }
        }

        private void NordabexTextBoxBase_Leave(object sender, EventArgs e)
        {
            if (Created)
            {
                ResetMessage();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is rewritten to Tab, or to Down inside a DataGrid, and sent through
            // ProcessDialogKey, so focus moves instead of the key reaching the box; with
            // ProcessEnterAsTab off, Enter goes to the base handler.
            if (blnProcessEnterAsTab && keyData == Keys.Return)
            {
                if (Parent is System.Windows.Forms.DataGrid)
                {
                    keyData = Keys.Down;
                }
                else
                {
                    keyData = Keys.Tab;
                }
                return ProcessDialogKey(keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion Control Events

        #region Implementation of IStateController

        public void NotifyStateChange()
        {
            // ViewEnabled suppresses all reporting. Outside a binding update, a change clears any
            // earlier invalid state and goes to StateController; during a binding update the flag
            // is cleared instead, so exactly one change is skipped.
            if (blnViewEnabled)
            {
                return;
            }

            if (!blnIsBinding)
            {

                if (!IsValid)
                {
                    IsValid = true;
                }

                StateController.NotifyStateChange(this);
            }
            else
            {
                blnIsBinding = false;
            }
        }

        public void EnableControl(bool isEnabled)
        {
            EnableControl(isEnabled, true);
        }

        /// <summary>
        /// Enables or disables the control. TextBoxes do not have children.
        /// </summary>
        /// <param name="isEnabled">Specifies whether or not this control is to be enabled</param>
        /// <param name="includeGrid"></param>
        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            // This goes through the hiding Enabled below, so disabling makes the box read-only
            // rather than disabling the framework control.
            Enabled = isEnabled;
        }

        public void SetMessage(System.Windows.Forms.Control sender)
        {
            StateController.SetMessage(Parent, this);
        }

        public void ResetMessage()
        {
            StateController.ResetMessage(Parent);
        }

        public void SetToolTip(System.Windows.Forms.Control ctl, string strToolTip)
        {
            StateController.SetToolTip(Parent, ctl, strToolTip);
        }


        #endregion

        #region Properties

        [DefaultValue(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool IsLabelFromResource
        {
            // Always reads false; assigned values are discarded.
            get => false;
            set { }
        }

        [DefaultValue(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool IsValid
        {
            get => _IsValid;
            set => _IsValid = value;
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public bool ViewEnabled
        {
            get => blnViewEnabled;
            set => blnViewEnabled = value;
        }

        protected bool IsBinding
        {
            get => blnIsBinding;
            set => blnIsBinding = value;
        }

        [DefaultValue(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool IsValidated
        {
            get => _IsValidated;
            set => _IsValidated = value;
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public bool IsMandatory
        {
            get => _IsMandatory;
            set => _IsMandatory = value;
        }

        [DefaultValue(null)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string MessageKey
        {
            get => _messageKey;
            set => _messageKey = value;
        }

        [Browsable(false)]
        [DefaultValue(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        public bool ProcessEnterAsTab
        {
            get => blnProcessEnterAsTab;
            set => blnProcessEnterAsTab = value;
        }

        private void NordabexTextBoxBase_GotFocus(object sender, EventArgs e)
        {
            if (Created)
            {
                SelectAll();
            }
        }

		/// <summary>
		/// Hides Control.Enabled rather than overriding it: the framework control stays enabled and
		/// a disabled state is shown as read-only. Code that holds the box as a Control or TextBox
		/// reads and sets the framework property, not this flag.
		/// </summary>
		[DefaultValue(true)]
        public new bool Enabled
        {
            get => blnEnabled;
            set
            {
                blnEnabled = value;

                // Framework ReadOnly is true when the box is disabled or ReadOnly was set, and
                // false only when it is enabled and not read-only; the ReadOnly setter uses the
                // same rule, so the two setters can run in either order.
                if (blnEnabled && blnReadOnly)
                {
                    base.ReadOnly = true;
                }
                else if (!blnEnabled)
                {
                    base.ReadOnly = true;
                }
                else
                {
                    base.ReadOnly = false;
                }

                // Tab stop follows the enabled flag, and a UserControl parent is taken in or out
                // of the tab order with it.
                TabStop = value;

                if (Parent is UserControl)
                {
                    Parent.TabStop = value;
                }
            }
        }

		[DefaultValue(false)]
        public new bool ReadOnly
        {
            get => blnReadOnly;
            set
            {
                blnReadOnly = value;

                if (blnEnabled && blnReadOnly)
                {
                    base.ReadOnly = true;
                }
                else if (!blnEnabled)
                {
                    base.ReadOnly = true;
                }
                else
                {
                    base.ReadOnly = false;
                }
                // Tab stop follows Enabled, not ReadOnly, so a read-only but enabled box can still
                // be reached with Tab.
                TabStop = blnEnabled;

                if (Parent is UserControl)
                {
                    Parent.TabStop = blnEnabled;
                }

            }
        }

        [DefaultValue(HorizontalAlignment.Left)]
        public virtual new HorizontalAlignment TextAlign
        {
            get => base.TextAlign;
            set => base.TextAlign = value;
        }

        #endregion

        #region Mouse Events

        /// <summary>
        /// Overriden event for losing focus from mouse
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            // Leave is raised only for an editable box or one inside a DataGrid, so a disabled or
            // read-only box also skips the message reset in NordabexTextBoxBase_Leave.
            if (blnEnabled && !blnReadOnly || Parent is System.Windows.Forms.DataGrid)
            {
                base.OnLeave(e);
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // Disabled or read-only boxes raise no Validating event, so handlers attached to it do
            // not run for them.
            if (!blnEnabled || blnReadOnly)
            {
                return;
            }
            base.OnValidating(e);
        }

        protected override void OnValidated(EventArgs e)
        {
            if (!blnEnabled || blnReadOnly)
            {
                return;
            }
            base.OnValidated(e);
        }

        protected virtual HorizontalAlignment DefaultTextAlign { get; set; }

        /// <summary>
        /// True when TextAlign differs from the default that the subclass set in its constructor
        /// (Left here, Right in DecimalTextBox).
        /// </summary>
        protected internal bool SerializeTextAlign => !(TextAlign == DefaultTextAlign);
        #endregion Mouse Events

        /// <summary>
        /// The interface's Focus forwards to Control.Focus.
        /// </summary>
        bool INordabexTextBoxBase.Focus() => Focus();
    }
}
