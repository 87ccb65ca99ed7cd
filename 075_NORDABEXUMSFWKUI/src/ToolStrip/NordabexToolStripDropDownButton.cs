/*
 * A drop-down toolbar button whose actions depend on an access permission. HasPermission combines
 * ActivityForm and MinPermission through UI.AccessManager, and click handling, drop-down opening,
 * drop-down item clicks and EnableControl all check it. It can also keep Available in step with
 * Enabled at run time. It creates its binding objects on first use and sends state-controller
 * messages to the parent of its owning strip.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    public class NordabexToolStripDropDownButton : ToolStripDropDownButton, INordabexToolStripItem
    {

        private UMSActivity enmActivity;
        private AccessPermission enmMinPermission;

        private BindingContext bindingContext;
        private ControlBindingsCollection dataBindings;

        public NordabexToolStripDropDownButton()
        {
            AvailableSameAsEnabled = false;
        }

        /// <summary>
        /// When true, disabling the button at run time also hides it, and enabling it shows it
        /// again.
        /// </summary>
        [DefaultValue(false)]
        public bool AvailableSameAsEnabled { get; set; }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // In the designer nothing is hidden, so a disabled button stays visible and editable.
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime) return;
            if (AvailableSameAsEnabled)
            {
                this.Available = this.Enabled;
            }
        }

        #region IAccessManagement Members

        /// <summary>
        /// Hidden from serialization so the same value is only saved once, through ActivityForm.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        UMSActivity IAccessManagement.Activity
        {
            get { return ActivityForm; }
            set { ActivityForm = value; }
        }

        [Browsable(false), DefaultValue(UMSActivity.NONE)]
        public UMSActivity ActivityForm
        {
            get { return enmActivity; }
            set { enmActivity = value; }
        }

        [Browsable(false), DefaultValue(AccessPermission.None)]
        public AccessPermission MinPermission
        {
            get { return enmMinPermission; }
            set { enmMinPermission = value; }
        }
        #endregion
        /// <summary>
        /// Always true when no activity is set. Otherwise the level from UI.AccessManager for that
        /// activity must be at least MinPermission, compared as integers. For example, if
        /// GetPermission returns 1 and MinPermission is 2 as an integer, 1 &lt; 2 gives false.
        /// </summary>
        public bool HasPermission
        {
            get
            {
                return enmActivity == UMSActivity.NONE || (UI.AccessManager.GetPermission((int)enmActivity) < (int)enmMinPermission ? false : true);
            }
        }
        /// <summary>
        /// Without permission the base OnClick is skipped, so Click handlers don't run.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (HasPermission)
            {
                base.OnClick(e);
            }
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            // Without permission the drop-down is closed again, so its items can't be clicked.
            if (HasPermission)
            {
                base.OnDropDownOpened(e);
            }
            else
            {
                HideDropDown();
            }
        }

        protected override void OnDropDownItemClicked(ToolStripItemClickedEventArgs e)
        {
            // Without permission no DropDownItemClicked handlers run.
            if (HasPermission)
            {
                base.OnDropDownItemClicked(e);
            }
        }

        public bool SelectNextWhenDisabled { get; set; }

        public DialogResult DialogResult { get; set; }


        #region IStateController Members

        public void NotifyDefault(bool value)
        {

        }

        public void NotifyStateChange()
        {

        }

        public void EnableControl(bool isEnabled)
        {
            EnableControl(isEnabled, false);
        }

        /// <summary>
        /// With an activity set, the button stays disabled without permission even when isEnabled
        /// is true. includeGrid has no effect here.
        /// </summary>
        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            if (enmActivity == UMSActivity.NONE)
            {
                this.Enabled = isEnabled;
            }
            else
            {
                this.Enabled = (isEnabled && HasPermission);
            }
        }

        /// <summary>
        /// Parent here is the owning ToolStrip. The message is set on that strip's parent control,
        /// and nothing happens while the button or its strip is not yet placed.
        /// </summary>
        public void SetMessage(Control sender)
        {
            System.Windows.Forms.ToolStrip container = this.Parent;

            if (container == null || container.Parent == null) return;
            StateController.SetMessage(container.Parent, container);
        }

        public void ResetMessage()
        {
            System.Windows.Forms.ToolStrip container = this.Parent;

            if (container == null || container.Parent == null) return;
            StateController.ResetMessage(container.Parent);
        }



        /// <summary>
        /// Only the item's own tooltip text changes; ctl is ignored.
        /// </summary>
        public void SetToolTip(Control ctl, string strToolTip)
        {
            this.ToolTipText = strToolTip;
        }

        #endregion
        #region IResourceLabel Members

        public bool IsLabelFromResource { get; set; }

        #endregion

        #region IBindableComponent Members

        /// <summary>
        /// Created on first read, so the getter never returns null unless null is set explicitly.
        /// </summary>
        [Browsable(false)]
        public BindingContext BindingContext
        {
            get
            {
                if (bindingContext == null)
                {
                    bindingContext = new BindingContext();
                }

                return bindingContext;
            }
            set
            {
                bindingContext = value;
            }
        }

        /// <summary>
        /// Created on first read with this button as its owner; the designer serializes its
        /// contents.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ControlBindingsCollection DataBindings
        {
            get
            {
                if (dataBindings == null)
                {
                    dataBindings = new ControlBindingsCollection(this);
                }

                return dataBindings;
            }
        }

        #endregion

        #region INordabexButtonControl Members

        /// <summary>
        /// Attaching to the interface event attaches to the button's own Click, so these handlers
        /// are also skipped without permission.
        /// </summary>
        event EventHandler INordabexButtonControl.Click
        {
            add { this.Click += value; }
            remove { this.Click -= value; }
        }

        #endregion

        #region IButtonControl Members

        void IButtonControl.PerformClick()
        {
            this.PerformClick();
        }

        #endregion
    }
}
