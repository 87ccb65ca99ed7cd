/*
 * Builds a table-layout panel that fills its parent with no margin or padding, keeps a label and
 * an input control in protected properties for subclasses, and sends its Text to the label.
 */
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Label;

namespace NORDABEX.UMS.FWK.UI.Panel
{
    public class LabeledInputPanel : NordabexTableLayoutPanel
    {
        protected NordabexLabel Label { get; set; }

        protected Control Input { get; set; }

        public LabeledInputPanel(NordabexLabel label, Control input, string parentName)
        {
            this.SetOptimizationStyles();
            this.SuspendLayout();
            this.Label = label;
            this.Input = input;
            this.AutoSize = true;
            this.Dock = DockStyle.Fill;
            this.Margin = Padding.Empty;
            this.Padding = Padding.Empty;
            // A parent name of "Customer" gives "CustomerLabeledInputPanel"; a null parent name
            // gives just the suffix.
            this.Name = (parentName ?? string.Empty) + "LabeledInputPanel";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads return null and writes are dropped while no label is set.
        /// </summary>
        public override string Text
        {
            get => this.Label?.Text;
            set
            {
                if (this.Label == null)
                    return;
                this.Label.Text = value;
            }
        }
    }
}
