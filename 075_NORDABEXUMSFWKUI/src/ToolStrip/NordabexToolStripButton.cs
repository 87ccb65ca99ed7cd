/*
 * Gates a toolstrip button on a permission lookup. When an activity is set, AccessManager must
 * report at least MinPermission, or clicks are dropped and EnableControl keeps the button
 * disabled. At runtime it can hide itself whenever it is disabled. Messages go through its strip
 * to the strip's host via StateController, and a lazily created binding context and data bindings
 * let it be data-bound.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    public class NordabexToolStripButton : ToolStripButton, INordabexToolStripItem, IBindableComponent, IComponent, IDisposable, INordabexButtonControl, IButtonControl, IAccessManagement, IStateController, IResourceLabel
    {
        private UMSActivity enmActivity;
        private AccessPermission enmMinPermission;
        private BindingContext bindingContext;
        private ControlBindingsCollection dataBindings;

        public NordabexToolStripButton() => this.AvailableSameAsEnabled = false;

        [DefaultValue(false)]
        public bool AvailableSameAsEnabled { get; set; }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // This is skipped at design time, so disabled items stay visible in the designer. At
            // runtime with the option on, Available follows Enabled, so disabling the item hides
            // it.
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime || !this.AvailableSameAsEnabled)
                return;
            this.Available = this.Enabled;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        UMSActivity IAccessManagement.Activity
        {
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
        /// True when no activity is set. Otherwise the level returned for the activity must be at
        /// least MinPermission, compared as integers: a returned 2 against a minimum of 3 denies.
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
            // Items without an activity follow isEnabled as given; includeGrid does not change the
            // outcome.
            if (this.enmActivity == UMSActivity.NONE)
            {
                this.Enabled = isEnabled;
            }
            else
            {
                // A true request still leaves the button disabled when permission is missing.
                this.Enabled = isEnabled && this.HasPermission;
            }
        }

        public void SetMessage(Control sender)
        {
            // The item's parent is its ToolStrip. The message goes to the strip's own parent with
            // the strip as source, and nothing happens if either is missing.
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
        /// Stored as the item's ToolTipText; ctl is not consulted.
        /// </summary>
        public void SetToolTip(Control ctl, string strToolTip) => this.ToolTipText = strToolTip;

        public bool IsLabelFromResource { get; set; }

        [Browsable(false)]
        public BindingContext BindingContext
        {
            get
            {
                // Created on first read; a value assigned later replaces it.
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
            add => this.Click += value;
            remove => this.Click -= value;
        }

        void IButtonControl.PerformClick() => this.PerformClick();
    }
}
