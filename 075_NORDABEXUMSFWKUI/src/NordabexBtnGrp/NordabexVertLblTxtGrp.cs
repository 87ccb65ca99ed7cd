/*
 * Combines a caption label stacked above a single text box into one control, so a form can treat
 * the pair as one field. Wrapper properties pass text-box settings, the label's text and
 * IsLabelFromResource through to the inner controls. Text and LabelText both read and write the
 * inner label, while Value reads and writes the text box. The inner controls exist only after
 * InitializeComponent runs in the constructor, so every forwarding property depends on that having
 * happened.
 */
using System.Windows.Forms;
using System.Drawing;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.Panel;
using System.ComponentModel;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    public class NordabexVertLblTxtGrp : NordabexUserControl, ILabelText, IResourceLabel
    {
        private NordabexTableLayoutPanel _Layout;
        private NordabexLabel _Label;

        private System.ComponentModel.IContainer components;
        private NordabexPanel _TextBoxRegion;
        private NordabexTextBoxBase _TextBox;

        public NordabexTextBoxBase NordabexTextBox
        {
            get
            {
                return _TextBox;
            }
        }

        public NordabexLabel NordabexLabel
        {
            get { return _Label; }
        }

        /// <summary>
        /// Text is redirected to the label caption instead of the control's own text. LabelText is
        /// hidden from the designer, so the caption is serialized once, through this property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override string Text
        {
            get { return LabelText; }
            set { LabelText = value; }
        }



        /// <summary>
        /// Value holds the text-box contents and is kept apart from Text, which is the caption.
        /// </summary>
        public string Value
        {
            get
            {
                return NordabexTextBox.Text;
            }
            set
            {
                NordabexTextBox.Text = value;
            }
        }

        [DefaultValue(true)]
        public bool TextBoxEnabled
        {
            get { return NordabexTextBox.Enabled; }
            set { NordabexTextBox.Enabled = value; }
        }

        [DefaultValue(false)]
        public bool TextBoxReadOnly
        {
            get { return NordabexTextBox.ReadOnly; }
            set { NordabexTextBox.ReadOnly = value; }
        }

        [DefaultValue(false)]
        public bool TextBoxMultiline
        {
            get { return NordabexTextBox.Multiline; }
            set { NordabexTextBox.Multiline = value; }
        }

        [DefaultValue("")]
        public char TextBoxPasswordChar
        {
            get { return NordabexTextBox.PasswordChar; }
            set { NordabexTextBox.PasswordChar = value; }
        }

        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextBoxTextAlign
        {
            get { return NordabexTextBox.TextAlign; }
            set { NordabexTextBox.TextAlign = value; }
        }
        [DefaultValue(ScrollBars.None)]
        public ScrollBars TextBoxScrollBar
        {
            get { return NordabexTextBox.ScrollBars; }
            set { NordabexTextBox.ScrollBars = value; }
        }

        [DefaultValue(true)]
        public bool ProcessEnterAsTab
        {
            get { return NordabexTextBox.ProcessEnterAsTab; }
            set { NordabexTextBox.ProcessEnterAsTab = value; }
        }

        /// <summary>
        /// Exposes the inner text box's bindings so data binds to its properties rather than to
        /// this control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ControlBindingsCollection TextBoxDataBindings
        {
            get { return this.NordabexTextBox.DataBindings; }
        }

        public NordabexVertLblTxtGrp()
        {
            this.InitializeComponent();
            // This is set after InitializeComponent because the setter forwards to _TextBox, which
            // is null before then.
            ProcessEnterAsTab = true;
        }

        /// <summary>
        /// Builds a one-column table with three rows: the label row sized to its content, a fixed
        /// 5-pixel gap, and a row that fills the rest. The last row holds a panel whose 20-pixel
        /// right padding leaves the docked text box 20 pixels narrower than the label (202 versus
        /// 222).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._Layout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._Label = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this._TextBoxRegion = new NORDABEX.UMS.FWK.UI.Panel.NordabexPanel(this.components);
            this._TextBox = new NORDABEX.UMS.FWK.UI.TextBox.NordabexTextBoxBase(this.components);
            this._Layout.SuspendLayout();
            this._TextBoxRegion.SuspendLayout();
            this.SuspendLayout();
            // 
            // _Layout
            // 
            this._Layout.AutoSize = true;
            this._Layout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._Layout.ColumnCount = 1;
            this._Layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._Layout.Controls.Add(this._Label, 0, 0);
            this._Layout.Controls.Add(this._TextBoxRegion, 0, 2);
            this._Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Layout.Location = new System.Drawing.Point(0, 0);
            this._Layout.Name = "_Layout";
            this._Layout.RowCount = 3;
            this._Layout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._Layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._Layout.Size = new System.Drawing.Size(222, 38);
            this._Layout.TabIndex = 0;
            // 
            // _Label
            // 
            this._Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Label.IsLabelFromResource = true;
            this._Label.Location = new System.Drawing.Point(0, 0);
            this._Label.Margin = new System.Windows.Forms.Padding(0);
            this._Label.Name = "_Label";
            this._Label.Size = new System.Drawing.Size(222, 13);
            this._Label.TabIndex = 0;
            this._Label.Text = "Label Text";
            // 
            // _TextBoxRegion
            // 
            this._TextBoxRegion.Controls.Add(this._TextBox);
            this._TextBoxRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this._TextBoxRegion.Location = new System.Drawing.Point(0, 18);
            this._TextBoxRegion.Margin = new System.Windows.Forms.Padding(0);
            this._TextBoxRegion.Name = "_TextBoxRegion";
            this._TextBoxRegion.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this._TextBoxRegion.Size = new System.Drawing.Size(222, 20);
            this._TextBoxRegion.TabIndex = 1;
            // 
            // _TextBox
            // 
            this._TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._TextBox.Location = new System.Drawing.Point(0, 0);
            this._TextBox.Margin = new System.Windows.Forms.Padding(0);
            this._TextBox.Name = "_TextBox";
            this._TextBox.Size = new System.Drawing.Size(202, 20);
            this._TextBox.TabIndex = 2;
            // 
            // NordabexVertLblTxtGrp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._Layout);
            this.Name = "NordabexVertLblTxtGrp";
            this.Size = new System.Drawing.Size(222, 38);
            this._Layout.ResumeLayout(false);
            this._Layout.PerformLayout();
            this._TextBoxRegion.ResumeLayout(false);
            this._TextBoxRegion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LabelText
        {
            get
            {
                return this.NordabexLabel.Text;
            }
            set
            {
                this.NordabexLabel.Text = value;
            }
        }

        [DefaultValue(true)]
        public override bool IsLabelFromResource
        {
            set
            {
                this.NordabexLabel.IsLabelFromResource = value;
            }
            get
            {
                return this.NordabexLabel.IsLabelFromResource;
            }
        }
    }
}
