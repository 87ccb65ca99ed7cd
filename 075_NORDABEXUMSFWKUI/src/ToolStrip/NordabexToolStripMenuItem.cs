/*
 * Gates a toolstrip menu item on a permission lookup. When an activity is set, AccessManager must
 * report at least MinPermission, or clicks are dropped and EnableControl keeps the item disabled.
 * At runtime the item can hide itself whenever it is disabled. Messages travel through the owning
 * strip to that strip's host via StateController, and lazily created binding context and data
 * bindings let the item be data-bound.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    public class NordabexToolStripMenuItem : ToolStripMenuItem, INordabexToolStripItem, IBindableComponent, IComponent, IDisposable, INordabexButtonControl, IButtonControl, IAccessManagement, IStateController, IResourceLabel
    {
        private UMSActivity enmActivity;
        private AccessPermission enmMinPermission;
        private BindingContext bindingContext;
        private ControlBindingsCollection dataBindings;

        /// <summary>
        /// Keeps the default off, matching the DefaultValue attribute.
        /// </summary>
        public NordabexToolStripMenuItem() => this.AvailableSameAsEnabled = false;

        /// <summary>
        /// Each constructor chains to a base constructor rather than to another of these, so each
        /// one repeats the AvailableSameAsEnabled reset.
        /// </summary>
        public NordabexToolStripMenuItem(Image image)
            : base(image)
        {
            this.AvailableSameAsEnabled = false;
        }

        public NordabexToolStripMenuItem(string text)
            : base(text)
        {
            this.AvailableSameAsEnabled = false;
        }

        public NordabexToolStripMenuItem(string text, Image image)
            : base(text, image)
        {
            this.AvailableSameAsEnabled = false;
        }

        public NordabexToolStripMenuItem(
            string text,
            Image image,
            params ToolStripItem[] dropDownItems)
            : base(text, image, dropDownItems)
        {
            this.AvailableSameAsEnabled = false;
        }

        [DefaultValue(false)]
        public bool AvailableSameAsEnabled { get; set; }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // This is skipped at design time so the item stays visible in the designer. At runtime
            // with the option on, Available follows Enabled, so disabling the item removes it from
            // the menu.
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime || !this.AvailableSameAsEnabled)
                return;
            this.Available = this.Enabled;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        UMSActivity IAccessManagement.Activity
        {
            // The interface member and ActivityForm read and write the same field.
            get => this.ActivityForm;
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
        /// must reach MinPermission as integers: a returned 2 against a minimum of 3 denies.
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
                // A true request still leaves the item disabled when permission is missing.
                this.Enabled = isEnabled && this.HasPermission;
            }
        }

        public void SetMessage(Control sender)
        {
            // The item's parent is its ToolStrip. The message goes to that strip's parent with the
            // strip as source, and nothing happens if the item has no strip or the strip has no
            // parent.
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
                // Created on first read with this item as owner.
                if (this.dataBindings == null)
                    this.dataBindings = new ControlBindingsCollection(this);
                return this.dataBindings;
            }
        }

        event EventHandler INordabexButtonControl.Click
        {
            // Subscribing through the interface attaches to the item's own Click event, which
            // OnClick raises only with permission.
            add => this.Click += value;
            remove => this.Click -= value;
        }

        void IButtonControl.PerformClick() => this.PerformClick();
    }
}
