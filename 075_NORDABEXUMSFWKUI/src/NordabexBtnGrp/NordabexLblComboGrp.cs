/*
 * Builds its three children in InitializeComponent, then hooks the caption's and combo's events
 * and re-raises them as parameterless events. Placement is computed in code rather than by
 * docking. LabelAlign and caption size changes put the combo beside or below the caption, and
 * SetMandatoryLabelLocation keeps the star against the caption's right edge. Data and selection
 * are read from and written to the inner combo on every access, so these properties always reflect
 * the combo's current state. Dispose clears the public events and unhooks every child handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.ComboBox;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    /// <summary>
    /// Composite control: a caption label, a red star label for mandatory fields and a
    /// NordabexCombo. The ComboBox* members forward to the inner combo, which keeps the real state
    /// (data source, selection, blank row, description column); the wrapper holds only the
    /// alignment and the mandatory/required flags, like NordabexLblIntTxtGrp does for its text box.
    /// </summary>
    public class NordabexLblComboGrp : NordabexUserControl, ILabelText, ILabeledInput
    {
        /// <summary>
        /// LEFT and Before are aliases of Left with the same value, so code cannot tell them apart
        /// and each lays out like Left.
        /// </summary>
        public enum LabelAlignment
        {
            Vertical = 1,
            Horizontal = 2,
            Left = 3,
            Top = 4,
            Right = 5,
            TopLeft = 6,
            TopCenter = 7,
            MiddleLeft = 8,
            Center = 9,
            TextAlignRight = 10,
            LEFT = Left,
            Before = Left
        }

        /// <summary>
        /// Passed to each child's constructor and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Protected so subclasses can reach the caption directly. Label and LabelControl return
        /// this same object.
        /// </summary>
        protected NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private NordabexCombo nordabexCombo;
        /// <summary>
        /// Starts as Vertical, which matches the designer layout: the combo sits at y=16 under the
        /// 16-pixel caption.
        /// </summary>
        private LabelAlignment EnmLabelAlign = LabelAlignment.Vertical;
        private bool ismandatory;
        /// <summary>
        /// Only stored and returned. Unlike IsMandatory, nothing in this control acts on it.
        /// </summary>
        private bool isRequired;

        #region Private Methods
        /// <summary>
        /// Initial layout: the caption is at (0,0), the star at (50,0) just past the caption's
        /// 50-pixel design width, and the combo at (0,16). The control's 37-pixel height is the
        /// caption's 16 plus the combo's 21. The star has no text and zero width until IsMandatory
        /// sets it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexCombo = new NordabexCombo(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.SuspendLayout();
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(50, 16);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "NordabexLabel";
            // 
            // nordabexCombo
            // 
            this.nordabexCombo.Location = new System.Drawing.Point(0, 16);
            this.nordabexCombo.Name = "NordabexCombo";
            this.nordabexCombo.Size = new System.Drawing.Size(121, 21);
            this.nordabexCombo.TabIndex = 2;
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMandatory.ForeColor = System.Drawing.Color.Red;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 16);
            this.lblMandatory.TabIndex = 1;
            // 
            // NordabexLblComboGrp
            // 
            this.Controls.Add(this.nordabexCombo);
            this.Controls.Add(this.NordabexLabel);
            this.Controls.Add(this.lblMandatory);
            this.IsLabelFromResource = true;
            this.Name = "NordabexLblComboGrp";
            this.Size = new System.Drawing.Size(121, 37);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Handlers are attached after InitializeComponent, so the setup of the children raises
        /// none of the re-raised events.
        /// </summary>
        public NordabexLblComboGrp()
        {
            InitializeComponent();
            // Any later caption text or font change that resizes the AutoSize caption re-runs the
            // star and combo placement.
            this.NordabexLabel.SizeChanged += new EventHandler(NordabexLabel_SizeChanged);
            this.nordabexCombo.SelectedIndexChanged += new EventHandler(NordabexCombo_SelectedIndexChanged);
            this.nordabexCombo.SelectedValueChanged += new EventHandler(NordabexCombo_SelectedValueChanged);
            this.nordabexCombo.SelectionChangeCommitted += new EventHandler(NordabexCombo_SelectionChangeCommitted);
            this.nordabexCombo.Validated += new EventHandler(NordabexCombo_Validated);
            // EnabledChanged keeps the group's TabStop in line with the combo.
            this.nordabexCombo.EnabledChanged += new EventHandler(NordabexCombo_EnabledChanged);
        }

        protected override void Dispose(bool disposing)
        {
            // The event fields are nulled so this control holds no references to subscribers after
            // disposal. Each child handler is removed with a new delegate, which matches the one
            // added because delegates compare by target and method.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                this.LabelSizeChanged = null;
                this.ComboBoxSelectedIndexChanged = null;
                this.ComboBoxSelectedValueChanged = null;
                this.ComboBoxSelectionChangeCommitted = null;
                this.ComboBoxValidated = null;
                this.SelectedValueChanged = null;
                this.NordabexLabel.SizeChanged -= new EventHandler(NordabexLabel_SizeChanged);
                this.nordabexCombo.SelectedIndexChanged -= new EventHandler(NordabexCombo_SelectedIndexChanged);
                this.nordabexCombo.SelectedValueChanged -= new EventHandler(NordabexCombo_SelectedValueChanged);
                this.nordabexCombo.SelectionChangeCommitted -= new EventHandler(NordabexCombo_SelectionChangeCommitted);
                this.nordabexCombo.Validated -= new EventHandler(NordabexCombo_Validated);
                this.nordabexCombo.EnabledChanged -= new EventHandler(NordabexCombo_EnabledChanged);
            }
            base.Dispose(disposing);
        }

        #region Events
        [Category("Action")]
        public event LabelsSizeChangedHandler LabelSizeChanged;

        public event ComboBoxSelectedIndexChangedHandler ComboBoxSelectedIndexChanged;

        public event ComboBoxSelectedValueChangedHandler ComboBoxSelectedValueChanged;

        public event ComboBoxSelectionChangeCommittedHandler ComboBoxSelectionChangeCommitted;

        public event ComboBoxValidatedHandler ComboBoxValidated;

        /// <summary>
        /// The inner combo's SelectedValueChanged with this control as sender.
        /// </summary>
        public event EventHandler SelectedValueChanged;

        /// <summary>
        /// Raised after the star and combo have already moved, so handlers see the new layout.
        /// </summary>
        protected virtual void OnLabelSizeChanged()
        {
            LabelsSizeChangedHandler ls = LabelSizeChanged;
            if (ls != null)
            {
                ls();
            }
        }

        protected virtual void OnComboBoxSelectedIndexChanged()
        {
            ComboBoxSelectedIndexChangedHandler cb = ComboBoxSelectedIndexChanged;
            if (cb != null)
            {
                cb();
            }
        }

        /// <summary>
        /// A subclass that overrides this and calls base gets both events. The parameterless
        /// ComboBoxSelectedValueChanged comes first, then SelectedValueChanged with this group, not
        /// the inner combo, as sender.
        /// </summary>
        protected virtual void OnComboBoxSelectedValueChanged()
        {
            ComboBoxSelectedValueChangedHandler cb = ComboBoxSelectedValueChanged;
            if (cb != null)
            {
                cb();
            }
            EventHandler eh = SelectedValueChanged;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        protected virtual void OnComboBoxSelectionChangeCommitted()
        {
            ComboBoxSelectionChangeCommittedHandler cb = ComboBoxSelectionChangeCommitted;
            if (cb != null)
            {
                cb();
            }
        }

        protected virtual void OnComboBoxValidated()
        {
            ComboBoxValidatedHandler cb = ComboBoxValidated;
            if (cb != null)
            {
                cb();
            }
        }
        #endregion

        #region Event Handlers
        private void NordabexLabel_SizeChanged(object sender, EventArgs e)
        {
            // The star moves in every alignment. The combo moves only in a side-by-side layout, to
            // 10 pixels past the caption: a caption widening from 50 to 80 moves it from x=60 to
            // x=90. In a vertical layout the combo stays put even if the caption's height changes.
            this.SetMandatoryLabelLocation();
            if (this.IsHorizontal)
            {
                nordabexCombo.Location = new Point(NordabexLabel.Width + 10, 0);
            }
            this.OnLabelSizeChanged();
        }

        private void NordabexCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnComboBoxSelectedIndexChanged();
        }

        private void NordabexCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            this.OnComboBoxSelectedValueChanged();
        }

        private void NordabexCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.OnComboBoxSelectionChangeCommitted();
        }

        private void NordabexCombo_Validated(object sender, EventArgs e)
        {
            this.OnComboBoxValidated();
        }

        private void NordabexCombo_EnabledChanged(object sender, EventArgs e)
        {
            // A disabled combo also takes the group out of the tab order, and enabling the combo
            // puts the group back.
            this.TabStop = nordabexCombo.Enabled;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Binds the inner combo; see NordabexCombo.Bind for the blank row.
        /// </summary>
        public void Bind(object dataSource, string displayMember, string valueMember)
        {
            this.nordabexCombo.Bind(dataSource, displayMember, valueMember);
        }

        public void Bind(object dataSource, string displayMember)
        {
            this.nordabexCombo.Bind(dataSource, displayMember);
        }

        public void Bind(object dataSource, string displayMember, string valueMember, string descMember)
        {
            this.nordabexCombo.Bind(dataSource, displayMember, valueMember, descMember);
        }

        /// <summary>
        /// Takes the highlight off the inner combo's text (selection length 0), as the location
        /// tab does when it is shown again.
        /// </summary>
        public void ClearSelectionLength()
        {
            this.nordabexCombo.SelectionLength = 0;
        }

        /// <summary>
        /// Only the combo changes state; the caption and star keep theirs. The combo's
        /// EnabledChanged then updates TabStop.
        /// </summary>
        public override void EnableControl(bool isEnabled)
        {
            this.nordabexCombo.Enabled = isEnabled;
        }

        /// <summary>
        /// includeGrid has no effect here, so this overload acts exactly like the one above.
        /// </summary>
        public override void EnableControl(bool isEnabled, bool includeGrid)
        {
            this.nordabexCombo.Enabled = isEnabled;
        }
        #endregion

        #region Public Properties
        [Browsable(false)]
        public NordabexCombo NordabexCombo
        {
            // Hidden from the property window. Its settings are reached through the ComboBox*
            // properties or in code.
            get { return this.nordabexCombo; }
        }

        #region ILabeledInput Members
        [Browsable(false)]
        public NORDABEX.UMS.FWK.UI.Label.NordabexLabel MandatoryLabel
        {
            get { return this.lblMandatory; }
        }

        [Browsable(false)]
        public NORDABEX.UMS.FWK.UI.Label.NordabexLabel Label
        {
            get { return this.NordabexLabel; }
        }

        [Browsable(false)]
        public NORDABEX.UMS.FWK.UI.Label.NordabexLabel LabelControl
        {
            // Returns the same caption label as Label.
            get { return this.NordabexLabel; }
        }

        [Browsable(false)]
        public Control Input
        {
            get { return this.nordabexCombo; }
        }
        #endregion

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ComboBoxDataSource
        {
            // Hidden from designer serialization, so no data source is written into form code. It
            // has to be set at run time, through Bind or this setter.
            get { return nordabexCombo.DataSource; }
            set { nordabexCombo.DataSource = value; }
        }

        public string ComboBoxDisplayMember
        {
            get { return nordabexCombo.DisplayMember; }
            set { nordabexCombo.DisplayMember = value; }
        }

        public string ComboBoxValueMember
        {
            get { return nordabexCombo.ValueMember; }
            set { nordabexCombo.ValueMember = value; }
        }

        public string ComboBoxDescriptionMember
        {
            get { return nordabexCombo.DescriptionMember; }
            set { nordabexCombo.DescriptionMember = value; }
        }

        public bool ComboBoxShowDescription
        {
            get { return nordabexCombo.ShowDescription; }
            set { nordabexCombo.ShowDescription = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ComboBoxSelectedValue
        {
            get { return nordabexCombo.SelectedValue; }
            set { nordabexCombo.SelectedValue = value; }
        }

        /// <summary>
        /// Same as ComboBoxSelectedValue.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValue
        {
            get { return nordabexCombo.SelectedValue; }
            // Same forward as ComboBoxSelectedValue. When setting either one moves the selection,
            // the combo's SelectedValueChanged fires, and with it ComboBoxSelectedValueChanged and
            // SelectedValueChanged.
            set { nordabexCombo.SelectedValue = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ComboBoxSelectedIndex
        {
            // As on any ComboBox, setting -1 clears the selection.
            get { return nordabexCombo.SelectedIndex; }
            set { nordabexCombo.SelectedIndex = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ComboBoxSelectedItem
        {
            get { return nordabexCombo.SelectedItem; }
            set { nordabexCombo.SelectedItem = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ComboBoxSelectedText
        {
            get { return nordabexCombo.SelectedText; }
            set { nordabexCombo.SelectedText = value; }
        }

        public string ComboBoxText
        {
            get { return nordabexCombo.Text; }
            set { nordabexCombo.Text = value; }
        }

        [Browsable(false)]
        public System.Windows.Forms.ComboBox.ObjectCollection ComboBoxItems
        {
            // The combo's live item list. While a data source is bound, a ComboBox does not accept
            // direct changes to it, so bound lists change through Bind or ComboBoxDataSource.
            get { return nordabexCombo.Items; }
        }

        public bool ComboBoxEnabled
        {
            get { return nordabexCombo.Enabled; }
            set { nordabexCombo.Enabled = value; }
        }

        public bool ComboBoxCausesValidation
        {
            get { return nordabexCombo.CausesValidation; }
            set { nordabexCombo.CausesValidation = value; }
        }

        public int ComboBoxMaxLength
        {
            get { return nordabexCombo.MaxLength; }
            set { nordabexCombo.MaxLength = value; }
        }

        public bool ComboBoxSorted
        {
            get { return nordabexCombo.Sorted; }
            set { nordabexCombo.Sorted = value; }
        }

        public int ComboBoxTabIndex
        {
            get { return nordabexCombo.TabIndex; }
            set { nordabexCombo.TabIndex = value; }
        }

        public int ComboBoxMaxDropDownItems
        {
            get { return nordabexCombo.MaxDropDownItems; }
            set { nordabexCombo.MaxDropDownItems = value; }
        }

        public int ComboBoxItemHeight
        {
            get { return nordabexCombo.ItemHeight; }
            set { nordabexCombo.ItemHeight = value; }
        }

        public int ComboBoxWidth
        {
            // Resizes only the combo; the group's own Size is unchanged.
            get { return nordabexCombo.Width; }
            set { nordabexCombo.Width = value; }
        }

        public DockStyle ComboBoxDock
        {
            get { return nordabexCombo.Dock; }
            set { nordabexCombo.Dock = value; }
        }

        public ComboBoxStyle DropDownStyle
        {
            get { return nordabexCombo.DropDownStyle; }
            set { nordabexCombo.DropDownStyle = value; }
        }

        public AutoCompleteMode AutoCompleteMode
        {
            get { return nordabexCombo.AutoCompleteMode; }
            set { nordabexCombo.AutoCompleteMode = value; }
        }

        public AutoCompleteSource AutoCompleteSource
        {
            get { return nordabexCombo.AutoCompleteSource; }
            set { nordabexCombo.AutoCompleteSource = value; }
        }

        public bool AddBlankRow
        {
            get { return nordabexCombo.AddBlankRow; }
            set { nordabexCombo.AddBlankRow = value; }
        }

        public bool ViewEnabled
        {
            get { return nordabexCombo.ViewEnabled; }
            set { nordabexCombo.ViewEnabled = value; }
        }

        public int LabelTabIndex
        {
            get { return this.NordabexLabel.TabIndex; }
            set { NordabexLabel.TabIndex = value; }
        }

        public string LabelText
        {
            get { return this.NordabexLabel.Text; }
            set { NordabexLabel.Text = value; }
        }

        public int LabelWidth
        {
            get { return NordabexLabel.Width; }
            // A width change fires the caption's SizeChanged, so the star follows it, and so does
            // the combo in a side-by-side layout.
            set { NordabexLabel.Width = value; }
        }

        /// <summary>
        /// Vertical (and Top...) keeps the caption above the combo; Horizontal, Left and the other
        /// side placements put the combo to the right of the caption, from its width at the time
        /// of setting (later width changes are handled by NordabexLabel_SizeChanged).
        /// </summary>
        public LabelAlignment LabelAlign
        {
            get { return EnmLabelAlign; }
            set
            {
                EnmLabelAlign = value;
                // The caption is reset to the origin first, so both offsets start from there. Side
                // by side, the gap is 15 pixels: a 50-wide caption puts the combo at x=65. Below
                // the caption, a 16-high caption puts the combo at (0,16).
                this.NordabexLabel.Location = new Point(0, 0);
                if (this.IsHorizontal)
                {
                    this.nordabexCombo.Location = new Point(NordabexLabel.Width + 15, 0);
                }
                else
                {
                    this.nordabexCombo.Location = new Point(0, NordabexLabel.Height);
                }
                this.SetMandatoryLabelLocation();
            }
        }

        public bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }

        /// <summary>
        /// RefreshProperties.All makes the property window re-read every property after this one
        /// changes.
        /// </summary>
        [Category("Mandatory")]
        [RefreshProperties(RefreshProperties.All)]
        public bool IsMandatory
        {
            get { return ismandatory; }
            set
            {
                // Turning it off empties the star's text, so the AutoSize star shrinks away, and
                // restores the default colour. In both cases the flag is also passed on to the
                // combo.
                this.ismandatory = value;
                if (ismandatory)
                {
                    lblMandatory.Text = "*";
                    lblMandatory.ForeColor = Color.Red;
                }
                else
                {
                    lblMandatory.Text = "";
                    lblMandatory.ForeColor = Control.DefaultForeColor;
                }
                this.nordabexCombo.IsMandatory = value;
                this.SetMandatoryLabelLocation();
            }
        }
        #endregion

        private bool IsHorizontal
        {
            get
            {
                // Center, Right, MiddleLeft and TextAlignRight therefore give the same layout as
                // Horizontal. No alignment places the combo to the left of the caption.
                return EnmLabelAlign != LabelAlignment.Vertical && EnmLabelAlign != LabelAlignment.Top
                    && EnmLabelAlign != LabelAlignment.TopLeft && EnmLabelAlign != LabelAlignment.TopCenter;
            }
        }

        /// <summary>
        /// The star sits right after the caption.
        /// </summary>
        private void SetMandatoryLabelLocation()
        {
            // Right is Left plus Width, so a 50-wide caption at the origin puts the star at
            // (50,0), touching the caption's right edge.
            this.lblMandatory.Location = new Point(this.NordabexLabel.Right, this.NordabexLabel.Top);
        }
    }
}
