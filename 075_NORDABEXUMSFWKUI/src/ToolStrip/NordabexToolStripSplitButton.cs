/*
 * Gates a split button on a permission lookup. When an activity is set, AccessManager must report
 * at least MinPermission, or the click, the button-part click and drop-down item clicks are
 * dropped, the drop-down is closed as soon as it opens, and EnableControl keeps the button
 * disabled. At runtime it can hide itself whenever disabled. Messages travel through its strip to
 * the strip's host via StateController, and a lazily created binding context and data bindings let
 * it be data-bound.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    public class NordabexToolStripSplitButton : ToolStripSplitButton, INordabexToolStripItem, IBindableComponent, IComponent, IDisposable, INordabexButtonControl, IButtonControl, IAccessManagement, IStateController, IResourceLabel
    {
        private UMSActivity enmActivity;
        private AccessPermission enmMinPermission;
        private BindingContext bindingContext;
        private ControlBindingsCollection dataBindings;

        /// <summary>
        /// Keeps the default off, matching the DefaultValue attribute.
        /// </summary>
        public NordabexToolStripSplitButton() => this.AvailableSameAsEnabled = false;

        [DefaultValue(false)]
        public bool AvailableSameAsEnabled { get; set; }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // This is skipped at design time so the button stays visible in the designer. At
            // runtime with the option on, Available follows Enabled, so disabling hides the
            // button.
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime || !this.AvailableSameAsEnabled)
                return;
            this.Available = this.Enabled;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        UMSActivity IAccessManagement.Activity
        {
            // The interface member and ActivityForm share one field.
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
        /// must reach MinPermission as integers: a returned 2 against a minimum of 3 denies. Every
        /// gate in this class reads this value.
        /// </summary>
        public bool HasPermission => this.enmActivity == UMSActivity.NONE || AccessManager.GetPermission((int) this.enmActivity) >= (int) this.enmMinPermission;

        protected override void OnClick(EventArgs e)
        {
            // Without permission the Click event is not raised.
            if (!this.HasPermission)
                return;
            base.OnClick(e);
        }

        protected override void OnButtonClick(EventArgs e)
        {
            // Blocks ButtonClick handlers for users without permission.
            if (!this.HasPermission)
                return;
            base.OnButtonClick(e);
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            // Closes the drop-down again for users without permission.
            if (!this.HasPermission)
            {
                this.HideDropDown();
                return;
            }
            // Only reached with permission, so DropDownOpened handlers never see a drop-down that
            // is being closed.
            base.OnDropDownOpened(e);
        }

        protected override void OnDropDownItemClicked(ToolStripItemClickedEventArgs e)
        {
            // Blocks DropDownItemClicked handlers for users without permission.
            if (!this.HasPermission)
                return;
            base.OnDropDownItemClicked(e);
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
                // A true request still leaves the button disabled when permission is missing.
                this.Enabled = isEnabled && this.HasPermission;
            }
        }

        public void SetMessage(Control sender)
        {
            // The item's parent is its ToolStrip. The message goes to that strip's parent with the
            // strip as source, and nothing happens if either is missing.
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
                // Created on first read with this button as owner.
                if (this.dataBindings == null)
                    this.dataBindings = new ControlBindingsCollection(this);
                return this.dataBindings;
            }
        }

        event EventHandler INordabexButtonControl.Click
        {
            // Subscribing through the interface attaches to the button's own Click event, which
            // OnClick raises only with permission.
            add => this.Click += value;
            remove => this.Click -= value;
        }

        void IButtonControl.PerformClick() => this.PerformClick();
    }
}
