/*
 * Adds permission gating to a toolstrip combo box. With an activity set, clicks are dropped and
 * EnableControl keeps the box disabled unless AccessManager reports at least MinPermission. At
 * runtime it can hide itself when disabled. It routes messages through its strip to the strip's
 * host, and reports every change of owning strip to subscribers together with the old strip.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    /// <summary>
    /// Toolstrip combo box with the same permission, state and binding behaviour as
    /// NordabexToolStripButton, plus a ParentChanged event that carries both the old and the new
    /// strip.
    /// </summary>
    public class NordabexToolStripComboBox : ToolStripComboBox, INordabexToolStripItem, IBindableComponent, IComponent, IDisposable, INordabexButtonControl, IButtonControl, IAccessManagement, IStateController, IResourceLabel
    {
        private UMSActivity enmActivity;
        private AccessPermission enmMinPermission;
        private BindingContext bindingContext;
        private ControlBindingsCollection dataBindings;

        /// <summary>
        /// Raised after base handling each time the owning strip changes, with both strips in the
        /// event arguments.
        /// </summary>
        public event EventHandler<ChangingEventArgs<System.Windows.Forms.ToolStrip>> ParentChanged;

        /// <summary>
        /// Keeps the default off, matching the DefaultValue attribute.
        /// </summary>
        public NordabexToolStripComboBox() => this.AvailableSameAsEnabled = false;

        protected override void OnParentChanged(System.Windows.Forms.ToolStrip oldParent, System.Windows.Forms.ToolStrip newParent)
        {
            base.OnParentChanged(oldParent, newParent);
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot lead to a null call.
            var parentChanged = this.ParentChanged;
            parentChanged?.Invoke(this, new ChangingEventArgs<System.Windows.Forms.ToolStrip>(oldParent, newParent));
        }

        [DefaultValue(false)]
        public bool AvailableSameAsEnabled { get; set; }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // This is skipped at design time so the box stays visible in the designer. At runtime
            // with the option on, Available tracks Enabled and disabling hides the box.
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime || !this.AvailableSameAsEnabled)
                return;
            this.Available = this.Enabled;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        UMSActivity IAccessManagement.Activity
        {
            get => this.ActivityForm;
            // The interface member and ActivityForm share one field.
            set => this.ActivityForm = value;
        }

        [Browsable(false)]
        [DefaultValue(UMSActivity.NONE)]
        public UMSActivity ActivityForm
        {
            get => this.enmActivity;
            set => this.enmActivity = value;
        }

        [Browsable(false)]
        [DefaultValue(AccessPermission.None)]
        public AccessPermission MinPermission
        {
            get => this.enmMinPermission;
            set => this.enmMinPermission = value;
        }

        /// <summary>
        /// True when no activity is set. Otherwise the level AccessManager returns for the activity
        /// must reach MinPermission as integers: a returned 3 against a minimum of 3 allows, and 2
        /// denies.
        /// </summary>
        public bool HasPermission => this.enmActivity == UMSActivity.NONE || AccessManager.GetPermission((int) this.enmActivity) >= (int) this.enmMinPermission;

        protected override void OnClick(EventArgs e)
        {
            // Without permission the Click event is not raised.
            if (!this.HasPermission)
                return;
            base.OnClick(e);
        }

        public bool SelectNextWhenDisabled { get; set; }

        public DialogResult DialogResult { get; set; }

        public void NotifyDefault(bool value)
        {
        }

        public void NotifyStateChange()
        {
        }

        public void EnableControl(bool isEnabled) => this.EnableControl(isEnabled, false);

        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            // Without an activity, isEnabled is applied as given; includeGrid does not affect the
            // outcome.
            if (this.enmActivity == UMSActivity.NONE)
            {
                this.Enabled = isEnabled;
            }
            else
            {
                // Enabling is refused while permission is missing, even if isEnabled is true.
                this.Enabled = isEnabled && this.HasPermission;
            }
        }

        public void SetMessage(Control sender)
        {
            // The item's parent is its ToolStrip. The message goes to that strip's parent with the
            // strip as source, and returns early when the box is not on a strip or the strip is
            // not hosted.
            var toolStrip = this.Parent;
            if (toolStrip == null || toolStrip.Parent == null)
                return;
            StateController.SetMessage(toolStrip.Parent, (Control) toolStrip);
        }

        public void ResetMessage()
        {
            var toolStrip = this.Parent;
            if (toolStrip == null || toolStrip.Parent == null)
                return;
            StateController.ResetMessage(toolStrip.Parent);
        }

        /// <summary>
        /// Only ToolTipText changes; ctl is not consulted.
        /// </summary>
        public void SetToolTip(Control ctl, string strToolTip) => this.ToolTipText = strToolTip;

        public bool IsLabelFromResource { get; set; }

        [Browsable(false)]
        public BindingContext BindingContext
        {
            get
            {
                // Created on first read; assigning a context replaces it.
                if (this.bindingContext == null)
                    this.bindingContext = new BindingContext();
                return this.bindingContext;
            }
            set => this.bindingContext = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ControlBindingsCollection DataBindings
        {
            get
            {
                // Created on first read with this box as owner.
                if (this.dataBindings == null)
                    this.dataBindings = new ControlBindingsCollection(this);
                return this.dataBindings;
            }
        }

        event EventHandler INordabexButtonControl.Click
        {
            // Subscribing through the interface attaches to the box's own Click event, which
            // OnClick raises only with permission.
            add => this.Click += value;
            remove => this.Click -= value;
        }

        void IButtonControl.PerformClick() => this.PerformClick();
    }
}
