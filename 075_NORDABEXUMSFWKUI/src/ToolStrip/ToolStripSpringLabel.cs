/*
 * Makes a toolstrip label stretch across the width its strip leaves unused, shared equally among
 * all such labels on the strip.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    public class ToolStripSpringLabel : ToolStripLabel
    {
        public override Size GetPreferredSize(Size constrainingSize)
        {
            if (this.IsOnOverflow || this.Owner.Orientation == Orientation.Vertical)
                return this.DefaultSize;
            var freeWidth = this.Owner.DisplayRectangle.Width;
            if (this.Owner.OverflowButton.Visible)
                freeWidth = freeWidth - this.Owner.OverflowButton.Width - this.Owner.OverflowButton.Margin.Horizontal;
            var springLabelCount = 0;
            // Every item not in the overflow subtracts its horizontal margin, and other items also
            // subtract their width; this label counts itself. For example, a width of 500 minus a
            // 100-wide button and margins of 4 on it and on two spring labels gives 388, or 194
            // each.
            foreach (ToolStripItem toolStripItem in this.Owner.Items)
            {
                if (!toolStripItem.IsOnOverflow)
                {
                    if (toolStripItem is ToolStripSpringLabel)
                    {
                        ++springLabelCount;
                        freeWidth -= toolStripItem.Margin.Horizontal;
                    }
                    else
                        freeWidth = freeWidth - toolStripItem.Width - toolStripItem.Margin.Horizontal;
                }
            }

            if (springLabelCount > 1)
                freeWidth /= springLabelCount;
            // The width never drops below the default width, and the height comes from the base
            // preferred size.
            if (freeWidth < DefaultSize.Width)
                freeWidth = DefaultSize.Width;
            var preferredSize = base.GetPreferredSize(constrainingSize);
            preferredSize.Width = freeWidth;
            return preferredSize;
        }
    }
}
