/*
 * Keeps a WinForms error provider's own record of which controls hold an error, so that focus can
 * later be sent to the first of them in tab order. SetError updates that record, places the icon
 * at the middle right using ErrorIconPadding, and then hands the text to the base provider.
 * FocusFirstErrorControl searches two groups: the controls bound to DataSource and DataMember, and
 * the recorded set. It picks the one with the lowest TabIndex, selects every tab page that
 * encloses it, and focuses it. Errors set through a base-typed reference skip the new SetError, so
 * they never enter the record.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;



namespace NORDABEX.UMS.FWK.UI.ErrorProvider
{
    public class NordabexErrorProvider : System.Windows.Forms.ErrorProvider
    {
        #region Class Variables
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Controls that were given a non-empty message through SetError. Because this is a
        /// HashSet, setting a second error on the same control still leaves only one entry.
        /// </summary>
        private HashSet<Control> _errors = null;
        #endregion
        #region Constructor
        /// <summary>
        /// container.Add ties the provider's disposal to the owning container, so it is disposed
        /// along with it.
        /// </summary>
        public NordabexErrorProvider(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }
        #endregion
        /// <summary>Padding applied to the error icon</summary>
        /// <remarks>NA</remarks>
        /// <param>NA</param>
        public int ErrorIconPadding { get; set; } = -6;
        #region Constructor
        public NordabexErrorProvider()
        {
            // Designer required.
            InitializeComponent();
            _errors = new HashSet<Control>();
        }
        #endregion
        #region Methods
        /// <summary>Function to Dispose components</summary>
        /// <remarks>NA</remarks>
        /// <param>NA</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>Function to Initialise components</summary>
        /// <remarks>NA</remarks>
        /// <param>NA</param>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>Starts the designer's initialisation, as ErrorProvider does through ISupportInitialize.</summary>
        public void BeginInit()
        {
            ((ISupportInitialize)this).BeginInit();
        }

        /// <summary>Ends the designer's initialisation and binds to the data source set meanwhile.</summary>
        public void EndInit()
        {
            ((ISupportInitialize)this).EndInit();
        }

        /// <summary>
        /// Hides ErrorProvider.SetError with new, so only calls made through this type update
        /// _errors. A null or empty value removes the control from the set, and any other value
        /// adds it. The icon alignment and padding are reapplied on every call, before the base
        /// stores the text.
        /// </summary>
        public new void SetError(Control control, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                _errors.Remove(control);
            }
            else
            {
                _errors.Add(control);
            }
            SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
            // ErrorIconPadding defaults to -6, which draws the icon six pixels closer to the
            // control than a padding of zero would.
            SetIconPadding(control, this.ErrorIconPadding);
            base.SetError(control, value);
        }
        /// <summary>FocusFirstErrorControl</summary>
        /// <remarks>NA</remarks>
        /// <param>NA</param>
        internal protected void FocusFirstErrorControl()
        {
            Control focusTo = null;
            // Bound controls are looked up only when both a data source and a container control
            // are set. Otherwise only the recorded set is searched.
            if (DataSource != null && ContainerControl != null)
            {
                BindingManagerBase bmb = ContainerControl.BindingContext[DataSource, DataMember];
                if (bmb != null)
                {
                    for (int i = 0; i < bmb.Bindings.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(this.GetError(bmb.Bindings[i].Control)))
                        {
                            // The strict comparison keeps the earlier control when two share a
                            // TabIndex. For example, errors at TabIndex 5 and 3 leave the control
                            // at 3 selected.
                            if (focusTo == null
                                    || (focusTo.TabIndex > bmb.Bindings[i].Control.TabIndex))
                            {
                                focusTo = bmb.Bindings[i].Control;
                            }
                        }
                    }
                }
            }
            // Recorded controls compete with the bound ones found above under the same TabIndex
            // rule. For example, a recorded control at 2 beats a bound one at 3.
            foreach (Control ctrl in _errors)
            {
                if (focusTo == null || focusTo.TabIndex > ctrl.TabIndex)
                    focusTo = ctrl;
            }

            if (focusTo != null)
            {
                Control parent;
                // Walks the parents below the top-level control and makes each enclosing tab page
                // the selected tab of its TabControl. This shows a control on a hidden page before
                // Focus is called, and nested tab pages are selected at every level.
                for (parent = focusTo.Parent;
                        parent != null && parent != focusTo.TopLevelControl; parent = parent.Parent)
                {
                    if (parent is System.Windows.Forms.TabPage)
                    {
                        System.Windows.Forms.TabPage clickTab = parent as System.Windows.Forms.TabPage;
                        if (clickTab.Parent is System.Windows.Forms.TabControl)
                        {
                            ((System.Windows.Forms.TabControl)clickTab.Parent).SelectedTab = (System.Windows.Forms.TabPage)clickTab;
                        }
                    }
                }
                focusTo.Focus();
            }
        }
        #endregion
    }
}
