/*
 * Extends the label-combo group with a second set of parameterless events under CmbBox* names.
 * Each override calls the base first, so the ComboBox* event fires before the matching CmbBox*
 * one. For value changes, SelectedValueChanged also fires before it. CmbBoxLeave comes from the
 * inner combo's Leave, which the base does not re-raise.
 */
using System;
using NORDABEX.UMS.FWK.UI.ComboBox;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    /// <summary>
    /// The older label-combo group: the same control as NordabexLblComboGrp, with its inner combo
    /// named NordabexComboBox and its events raised through the CmbBox* delegates.
    /// </summary>
    public class NordabexLblCmbGrp : NordabexLblComboGrp
    {
        public event CmbBoxSelectedIndexChangedHandler CmbBoxSelectedIndexChanged;

        public event CmbBoxSelectedValueChangedHandler CmbBoxSelectedValueChanged;

        public event CmbBoxSelectionChangeCommittedHandler CmbBoxSelectionChangeCommitted;

        public event CmbBoxLeaveHandler CmbBoxLeave;

        public NordabexLblCmbGrp()
        {
            this.Name = "NordabexLblCmbGrp";
            // The base constructor has already built the inner combo, so it can be hooked here.
            this.NordabexCombo.Leave += new EventHandler(NordabexCombo_Leave);
        }

        public NordabexCombo NordabexComboBox
        {
            get { return this.NordabexCombo; }
        }

        protected override void OnComboBoxSelectedIndexChanged()
        {
            base.OnComboBoxSelectedIndexChanged();
            // The delegate is copied first, so a handler removed between the check and the call
            // cannot leave a null to invoke.
            CmbBoxSelectedIndexChangedHandler cb = CmbBoxSelectedIndexChanged;
            if (cb != null)
            {
                cb();
            }
        }

        protected override void OnComboBoxSelectedValueChanged()
        {
            base.OnComboBoxSelectedValueChanged();
            CmbBoxSelectedValueChangedHandler cb = CmbBoxSelectedValueChanged;
            if (cb != null)
            {
                cb();
            }
        }

        protected override void OnComboBoxSelectionChangeCommitted()
        {
            base.OnComboBoxSelectionChangeCommitted();
            CmbBoxSelectionChangeCommittedHandler cb = CmbBoxSelectionChangeCommitted;
            if (cb != null)
            {
                cb();
            }
        }

        /// <summary>
        /// Virtual so a subclass can act on Leave. An override that skips this base call silences
        /// CmbBoxLeave.
        /// </summary>
        protected virtual void OnCmbBoxLeave()
        {
            CmbBoxLeaveHandler cb = CmbBoxLeave;
            if (cb != null)
            {
                cb();
            }
        }

        private void NordabexCombo_Leave(object sender, EventArgs e)
        {
            this.OnCmbBoxLeave();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the events drops this control's references to its subscribers. The
                // Leave handler is removed with a new delegate, which still matches the one added
                // because delegates compare by target and method.
                this.CmbBoxSelectedIndexChanged = null;
                this.CmbBoxSelectedValueChanged = null;
                this.CmbBoxSelectionChangeCommitted = null;
                this.CmbBoxLeave = null;
                this.NordabexCombo.Leave -= new EventHandler(NordabexCombo_Leave);
            }
            base.Dispose(disposing);
        }
    }
}
