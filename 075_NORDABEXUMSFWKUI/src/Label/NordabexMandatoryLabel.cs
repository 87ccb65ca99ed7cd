/*
 * A composite label that lays out a text label and a red asterisk side by side in a one-row,
 * two-column table. Text reads and writes the inner text label, and IsMandatory shows or hides the
 * asterisk.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.Label
{
    public class NordabexMandatoryLabel : NordabexUserControl
    {
        #region Private Members
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _Layout;
        private NordabexLabel _TextLabel;
        private System.ComponentModel.IContainer components;
        private NordabexLabel _MandatoryLabel;
        /// <summary>
        /// Starts true, matching both the asterisk being visible after InitializeComponent and the
        /// DefaultValue(true) on IsMandatory.
        /// </summary>
        private bool _IsMandatory = true;
        #endregion

        /// <summary>
        /// Exposes the inner text label so callers can style or bind it directly.
        /// </summary>
        public NordabexLabel TextLabel
        {
            get { return _TextLabel; }
        }
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get
            {
                return _TextLabel.Text;
            }
            set
            {
                _TextLabel.Text = value;
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        public bool IsMandatory
        {
            // Mandatory state is kept in its own field and mirrored to the asterisk's visibility,
            // so a hidden parent does not change what this reads.
            get { return _IsMandatory; }
            set { _IsMandatory = value; _MandatoryLabel.Visible = value; }
        }

        public NordabexMandatoryLabel()
        {
            this.InitializeComponent();
            // The text lives in the inner label, so its TextChanged is raised again here as this
            // control's own event.
            _TextLabel.TextChanged += new EventHandler(TextLabel_TextChanged);
            this.TabStop = false;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._Layout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._TextLabel = new NordabexLabel(this.components);
            this._MandatoryLabel = new NordabexLabel(this.components);
            this._Layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // _Layout
            // 
            this._Layout.AutoSize = true;
            this._Layout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._Layout.ColumnCount = 2;
            this._Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._Layout.Controls.Add(this._TextLabel, 0, 0);
            this._Layout.Controls.Add(this._MandatoryLabel, 1, 0);
            this._Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Layout.Location = new System.Drawing.Point(0, 0);
            this._Layout.Name = "_Layout";
            this._Layout.RowCount = 1;
            this._Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._Layout.Size = new System.Drawing.Size(68, 13);
            this._Layout.TabIndex = 0;
            // 
            // _TextLabel
            // 
            this._TextLabel.AutoSize = true;
            this._TextLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._TextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._TextLabel.IsLabelFromResource = false;
            this._TextLabel.IsValueFromResource = false;
            this._TextLabel.Location = new System.Drawing.Point(0, 0);
            this._TextLabel.Margin = new System.Windows.Forms.Padding(0);
            this._TextLabel.Name = "_TextLabel";
            this._TextLabel.Size = new System.Drawing.Size(57, 13);
            this._TextLabel.TabIndex = 0;
            this._TextLabel.Text = "Label Text";
            // 
            // _MandatoryLabel
            // 
            this._MandatoryLabel.AutoSize = true;
            this._MandatoryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._MandatoryLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._MandatoryLabel.ForeColor = System.Drawing.Color.Red;
            this._MandatoryLabel.IsLabelFromResource = false;
            this._MandatoryLabel.IsValueFromResource = false;
            this._MandatoryLabel.Location = new System.Drawing.Point(57, 0);
            this._MandatoryLabel.Margin = new System.Windows.Forms.Padding(0);
            this._MandatoryLabel.Name = "_MandatoryLabel";
            this._MandatoryLabel.Size = new System.Drawing.Size(11, 13);
            this._MandatoryLabel.TabIndex = 1;
            this._MandatoryLabel.Tag = "lblMandatory";
            this._MandatoryLabel.Text = "*";
            // 
            // NordabexMandatoryLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._Layout);
            this.Name = "NordabexMandatoryLabel";
            this.Size = new System.Drawing.Size(68, 13);
            this._Layout.ResumeLayout(false);
            this._Layout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void TextLabel_TextChanged(object sender, EventArgs e)
        {
            this.OnTextChanged(EventArgs.Empty);
        }
    }
}
