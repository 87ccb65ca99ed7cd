/*
 * Paints tool strips and menus with the colours of a BaseCustomColorTable by extending
 * ToolStripProfessionalRenderer. The table reaches the base class, which exposes it as ColorTable
 * for standard colours, and is also kept in the colorTable field for its own getters. Many
 * overrides pass straight to the base, while the rest pick a fill from the item's pressed,
 * selected, checked or enabled state. Private helpers do the painting: RenderItemInternal chooses
 * a fill by state, RenderOverflowBackground, FillWithDoubleGradient and RenderArrowInternal draw
 * the overflow chevron, and the button-fill helpers switch between gradients and solid highlights.
 * Item text, arrows and hosted combo and text boxes all use one fore colour, read from the table
 * once when the renderer is built.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using NORDABEX.UMS.FWK.UI.ToolStrip.ColorTables;
using NORDABEX.UMS.FWK.UI.Utils;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    public class CustomUMSThemeStripRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Read once in the constructor and reused for text, arrows and hosted text and combo
        /// boxes. A later change in the table's fore colour is not picked up by an existing
        /// renderer.
        /// </summary>
        private readonly Color menuItemForeColor;
        private readonly BaseCustomColorTable colorTable;

        /// <summary>
        /// The item is only checked for null. The colour always comes from the table's main strip
        /// back colour, so every item gets the same value.
        /// </summary>
        private Color GetMenuItemBackColor(ToolStripItem item)
        {
            if (item == null) throw new ArgumentNullException("item");
            return colorTable.GetMainToolStripBackColor();
        }
        /// <summary>
        /// Left 2, top 0, right 1, bottom 0. Passed to LayoutUtils.DeflateRect for items on a
        /// drop-down before their background is painted.
        /// </summary>
        private readonly Padding dropDownMenuItemPaintPadding = new Padding(2, 0, 1, 0);

        /// <summary>
        /// Loaded from the resources once per renderer and drawn by OnRenderItemCheck.
        /// </summary>
        private readonly Image whiteCheckBitmap = NORDABEX.UMS.FWK.UI.Properties.Resources.WhiteCheck;

        /// <summary>
        /// The table goes to the base constructor first, so ColorTable returns it before the fore
        /// colour is read from it here.
        /// </summary>
        public CustomUMSThemeStripRenderer(BaseCustomColorTable colorTable)
            : base(colorTable)
        {
            // RoundedEdges off makes isMenu false in RenderOverflowBackground unless a caller sets
            // it back to true.
            RoundedEdges = false;
            this.colorTable = colorTable;
            this.menuItemForeColor = this.colorTable.GetMenuItemForeColor();
        }

        /// <summary>
        /// True when the table asks for system colours or visual styles are off. In that case the
        /// button-fill helpers paint a solid highlight instead of a vertical gradient.
        /// </summary>
        private bool UseSystemColors
        {
            get { return ColorTable.UseSystemColors || !ToolStripManager.VisualStylesEnabled; }
        }

        /// <summary>
        /// Fills the hot (mouse-over) state of a button-like item. The guard matters because
        /// LinearGradientBrush throws on a rectangle with zero width or height.
        /// </summary>
        private void RenderSelectedButtonFill(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0)
                return;

            if (!UseSystemColors)
                using (Brush b = new LinearGradientBrush(bounds, ColorTable.ButtonSelectedGradientBegin, ColorTable.ButtonSelectedGradientEnd, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(b, bounds);
                }
            else
                using (Brush b = new SolidBrush(ColorTable.ButtonSelectedHighlight))
                {
                    g.FillRectangle(b, bounds);
                }
        }

        /// <summary>
        /// Always uses the pressed menu gradient, whatever UseSystemColors says, and then outlines
        /// it in MenuBorder. DrawRectangle covers width+1 by height+1 pixels, so the outline uses
        /// Width-1 and Height-1 to stay inside. For a 20x10 rectangle the outline runs over x 0..19
        /// and y 0..9.
        /// </summary>
        private void RenderPressedGradient(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0)
                return;

            using (Brush b = new LinearGradientBrush(bounds, ColorTable.MenuItemPressedGradientBegin, ColorTable.MenuItemPressedGradientEnd, LinearGradientMode.Vertical))
            {
                g.FillRectangle(b, bounds);
            }

            using (Pen p = new Pen(ColorTable.MenuBorder))
            {
                g.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
        }

        /// <summary>
        /// Shared background painter for plain buttons and drop-down buttons. A background image
        /// goes down first, then the first matching state wins: pressed, then selected, then a
        /// plain fill. A pressed or selected fill is painted over the image. useHotBorder only adds
        /// a ButtonSelectedBorder outline in the pressed and selected states.
        /// </summary>
        private void RenderItemInternal(ToolStripItemRenderEventArgs e, bool useHotBorder)
        {
            Graphics g = e.Graphics;

            ToolStripItem item = e.Item;
            // Item-local coordinates: the graphics are already set to the item, so painting starts
            // at 0,0.
            Rectangle r = new Rectangle(Point.Empty, item.Size);

            bool drawBorder = false;

            // The image is limited to the content rectangle only while the item is hovered;
            // otherwise it covers the whole item.
            var contentRect = item.Selected ? item.ContentRectangle : r;

            if (item.BackgroundImage != null)
            {
                Utils.ControlPaint.DrawBackgroundImage(g, item.BackgroundImage, item.BackColor, item.BackgroundImageLayout, r, contentRect);
            }

            if (item.Pressed)
            {
                RenderPressedButtonFill(g, r);
                drawBorder = useHotBorder;
            }
            else if (item.Selected)
            {
                RenderSelectedButtonFill(g, r);
                drawBorder = useHotBorder;
            }
            else if (item.Owner != null && item.BackColor != GetMenuItemBackColor(item))
            {
                using (SolidBrush b = new SolidBrush(GetMenuItemBackColor(item)))
                {
                    g.FillRectangle(b, r);
                }
            }

            if (drawBorder)
            {
                using (Pen p = new Pen(ColorTable.ButtonSelectedBorder))
                {
                    g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }
        }

        /// <summary>
        /// Same shape as the selected fill, but uses the pressed gradient pair or
        /// ButtonPressedHighlight.
        /// </summary>
        private void RenderPressedButtonFill(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0)
                return;

            if (!UseSystemColors)
                using (Brush b = new LinearGradientBrush(bounds, ColorTable.ButtonPressedGradientBegin, ColorTable.ButtonPressedGradientEnd, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(b, bounds);
                }
            else
                using (Brush b = new SolidBrush(ColorTable.ButtonPressedHighlight))
                {
                    g.FillRectangle(b, bounds);
                }
        }

        /// <summary>
        /// Used for a checked button that is not hovered: the checked gradient pair, or
        /// ButtonCheckedHighlight under system colours.
        /// </summary>
        private void RenderCheckedButtonFill(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0)
                return;

            if (!UseSystemColors)
                using (Brush b = new LinearGradientBrush(bounds, ColorTable.ButtonCheckedGradientBegin, ColorTable.ButtonCheckedGradientEnd, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(b, bounds);
                }
            else
                using (Brush b = new SolidBrush(ColorTable.ButtonCheckedHighlight))
                {
                    g.FillRectangle(b, bounds);
                }
        }
        /// <summary>
        /// A pressed drop-down button that has items gets the menu-style pressed gradient with a
        /// MenuBorder outline, so it joins visually with its open list. A pressed button with no
        /// items, or any other state, goes through RenderItemInternal with the hot border.
        /// </summary>
        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripDropDownItem ddi = e.Item as ToolStripDropDownItem;

            if (ddi != null && ddi.Pressed && ddi.HasDropDownItems)
            {
                Rectangle bounds = new Rectangle(Point.Empty, ddi.Size);

                RenderPressedGradient(e.Graphics, bounds);
            }
            else
            {
                RenderItemInternal(e, true);
            }
        }

        /// <summary>
        /// This and the following pass-through overrides leave painting to
        /// ToolStripProfessionalRenderer, which still draws with the colour table given to the
        /// constructor.
        /// </summary>
        protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
        {
            base.OnRenderGrip(e);
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            base.OnRenderImageMargin(e);
        }

        protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderItemBackground(e);
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            base.OnRenderItemImage(e);
        }

        protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderLabelBackground(e);
        }

        /// <summary>
        /// Paints the overflow background, then a 9x5 arrow box near the bottom trailing corner.
        /// The arrow is drawn twice: once in ButtonHighlight shifted by (deltaX, 1), then in
        /// ControlText at the original spot, giving a highlight edge. For a 16x24 item, left to
        /// right, r starts at (4,16) and the highlight copy is drawn at (5,17).
        /// </summary>
        protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            Graphics g = e.Graphics;

            bool rightToLeft = (item.RightToLeft == RightToLeft.Yes);

            RenderOverflowBackground(e, rightToLeft);

            bool horz = (e.ToolStrip.Orientation == Orientation.Horizontal);

            Rectangle r = Rectangle.Empty;

            // In right-to-left layout the box sits at x 0. Otherwise it sits 12 pixels in from the
            // right edge, which matches the 12-pixel band painted by RenderOverflowBackground.
            if (rightToLeft)
            {
                r = new Rectangle(0, item.Height - 8, 9, 5);
            }
            else
            {
                r = new Rectangle(item.Width - 12, item.Height - 8, 9, 5);
            }

            // A horizontal strip overflows downwards, so its arrow points down; a vertical strip's
            // arrow points right.
            ArrowDirection dir = (horz ? ArrowDirection.Down : ArrowDirection.Right);

            int deltaX = ((rightToLeft && horz) ? -1 : 1);

            r.Offset(deltaX, 1);
            RenderArrowInternal(g, r, dir, SystemBrushes.ButtonHighlight);
            // This undoes the earlier offset, so r is back at its original spot for the dark arrow
            // and the lines below.
            r.Offset(-1 * deltaX, -1);
            RenderArrowInternal(g, r, dir, SystemBrushes.ControlText);

            // Horizontal strips get two short lines above the arrow. With r at (4,16,9,5), r.Right
            // is 13: the dark line spans x 7..11 at y 14 and the highlight line spans x 8..12 at y
            // 15. In right-to-left layout the highlight line moves two pixels left.
            if (horz)
            {
                deltaX = rightToLeft ? -2 : 0;
                g.DrawLine(SystemPens.ControlText, r.Right - 6, r.Y - 2, r.Right - 2, r.Y - 2);
                g.DrawLine(SystemPens.ButtonHighlight, r.Right - 5 + deltaX, r.Y - 1, r.Right - 1 + deltaX, r.Y - 1);
            }
            else
            {
                g.DrawLine(SystemPens.ControlText, r.X, r.Y, r.X, r.Bottom - 1);
                g.DrawLine(SystemPens.ButtonHighlight, r.X + 1, r.Y + 1, r.X + 1, r.Bottom);
            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            base.OnRenderSeparator(e);
        }

        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderSplitButtonBackground(e);
        }

        protected override void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e)
        {
            base.OnRenderStatusStripSizingGrip(e);
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBackground(e);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBorder(e);
        }

        protected override void OnRenderToolStripContentPanelBackground(ToolStripContentPanelRenderEventArgs e)
        {
            base.OnRenderToolStripContentPanelBackground(e);
        }

        protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e)
        {
            base.OnRenderToolStripPanelBackground(e);
        }

        protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderToolStripStatusLabelBackground(e);
        }

        /// <summary>
        /// Drop-down items and top-level menu items take separate paths. A drop-down item is first
        /// shrunk by dropDownMenuItemPaintPadding. When selected, it gets a solid MenuItemSelected
        /// fill if enabled, or the strip colour if disabled, plus a MenuItemBorder outline. A
        /// top-level item that is pressed gets the pressed gradient. A selected top-level item gets
        /// a gradient only when enabled, but always gets the outline. An item in none of these
        /// states falls through to the image or plain-fill branch.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            Graphics g = e.Graphics;

            Rectangle bounds = new Rectangle(Point.Empty, item.Size);
            if (bounds.Width == 0 || bounds.Height == 0)
                return;

            if (item.IsOnDropDown)
            {
                bounds = LayoutUtils.DeflateRect(bounds, dropDownMenuItemPaintPadding);

                if (item.Selected)
                {
                    Color border = ColorTable.MenuItemBorder;

                    if (item.Enabled)
                        using (Brush b = new SolidBrush(ColorTable.MenuItemSelected))
                        {
                            g.FillRectangle(b, bounds);
                        }
                    else
                        using (Brush b = new SolidBrush(GetMenuItemBackColor(item)))
                        {
                            g.FillRectangle(b, bounds);
                        }

                    using (Pen p = new Pen(border))
                    {
                        g.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                    }
                    return;
                }
                // r is the same rectangle as bounds, so a background image is both placed in and
                // limited to the padded area.
                var r = bounds;

                if (item.BackgroundImage != null)
                {
                    // On a drop-down, the table's strip colour (not the item's BackColor) is what
                    // shows behind the image.
                    Utils.ControlPaint.DrawBackgroundImage(g, item.BackgroundImage, GetMenuItemBackColor(item), item.BackgroundImageLayout, bounds, r);
                }
                else if (item.Owner != null && item.BackColor != GetMenuItemBackColor(item))
                {
                    using (SolidBrush b = new SolidBrush(GetMenuItemBackColor(item)))
                    {
                        g.FillRectangle(b, r);
                    }
                }
            }
            else
            {
                // not on dropdown and pressed 
                if (item.Pressed)
                {
                    RenderPressedGradient(g, bounds);
                    return;
                }

                // A disabled, selected top-level item gets only the border outline, with no fill
                // behind it.
                if (item.Selected)
                {
                    Color border = ColorTable.MenuItemBorder;

                    if (item.Enabled)
                        using (Brush b = new LinearGradientBrush(bounds, ColorTable.MenuItemSelectedGradientBegin, ColorTable.MenuItemSelectedGradientEnd, LinearGradientMode.Vertical))
                        {
                            g.FillRectangle(b, bounds);
                        }

                    using (Pen p = new Pen(border))
                    {
                        g.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                    }
                    return;
                }

                var r = bounds;

                if (item.BackgroundImage != null)
                {
                    // Unlike the drop-down path, a top-level item uses its own BackColor behind
                    // the image.
                    Utils.ControlPaint.DrawBackgroundImage(g, item.BackgroundImage, item.BackColor, item.BackgroundImageLayout, bounds, r);
                }
                else if (item.Owner != null && item.BackColor != GetMenuItemBackColor(item))
                {
                    using (SolidBrush b = new SolidBrush(GetMenuItemBackColor(item)))
                    {
                        g.FillRectangle(b, r);
                    }
                }
            }
        }

        /// <summary>
        /// Every item's text colour is replaced with the cached fore colour before the base class
        /// draws the text.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextColor = menuItemForeColor;
            base.OnRenderItemText(e);
        }

        /// <summary>
        /// Draws the white check image instead of the base glyph. The source rectangle has the same
        /// size as ImageRectangle, so the bitmap's top-left area is copied pixel for pixel, not
        /// scaled. A disabled item gets a greyed copy made by CreateDisabledImage on each paint.
        /// </summary>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            e.Graphics.DrawImage(e.Item.Enabled ? whiteCheckBitmap : ToolStripRenderer.CreateDisabledImage(whiteCheckBitmap), e.ImageRectangle, new Rectangle(Point.Empty, e.ImageRectangle.Size), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Drop-down and submenu arrows take the cached fore colour; the base class then draws
        /// them.
        /// </summary>
        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            e.ArrowColor = menuItemForeColor;
            base.OnRenderArrow(e);
        }

        /// <summary>
        /// An unchecked button uses the shared hot-border path. A checked or indeterminate button
        /// draws its background image, then the pressed fill while hovered or the checked fill
        /// otherwise, and then a ButtonSelectedBorder outline. The fill helpers choose between
        /// gradient and solid from UseSystemColors themselves.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {

            ToolStripButton button = e.Item as ToolStripButton;
            Graphics g = e.Graphics;

            Rectangle bounds = new Rectangle(Point.Empty, button.Size);

            if (button.CheckState == CheckState.Unchecked)
            {
                RenderItemInternal(e, true);
                return;
            }

            var contentRect = button.Selected ? button.ContentRectangle : bounds;

            if (button.BackgroundImage != null)
            {
                Utils.ControlPaint.DrawBackgroundImage(g, button.BackgroundImage, button.BackColor, button.BackgroundImageLayout, bounds, contentRect);
            }
            if (UseSystemColors)
            {
                if (button.Selected)
                {
                    RenderPressedButtonFill(g, bounds);
                }
                else
                {
                    RenderCheckedButtonFill(g, bounds);
                }
                // border
                using (Pen p = new Pen(ColorTable.ButtonSelectedBorder))
                {
                    g.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
            }
            else
            {
                if (button.Selected)
                {
                    RenderPressedButtonFill(g, bounds);
                }
                else
                {
                    RenderCheckedButtonFill(g, bounds);
                }
                // border
                using (Pen p = new Pen(ColorTable.ButtonSelectedBorder))
                {
                    g.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
            }
        }

        /// <summary>
        /// Runs when the renderer sets up an item. After the base setup, hosted combo boxes and
        /// text boxes are recoloured with the strip back colour and the cached fore colour, so
        /// their edit areas match the strip.
        /// </summary>
        protected override void InitializeItem(ToolStripItem item)
        {
            base.InitializeItem(item);
            if (item is ToolStripComboBox || item is ToolStripTextBox)
            {
                item.BackColor = colorTable.GetMainToolStripBackColor();
                item.ForeColor = menuItemForeColor;
            }
        }

        /// <summary>
        /// Paints a 12-pixel band along the trailing edge of the overflow button: the right side on
        /// horizontal strips (mirrored in right-to-left layout) and the bottom on vertical strips.
        /// For a 16-wide horizontal item the band starts at x 5. The colours follow the state:
        /// pressed, then selected, then the normal overflow gradient.
        /// </summary>
        private void RenderOverflowBackground(ToolStripItemRenderEventArgs e, bool rightToLeft)
        {
            Graphics g = e.Graphics;
            ToolStripOverflowButton overflowItem = e.Item as ToolStripOverflowButton;
            Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
            Rectangle origRect = r;

            // Corner pixels are only drawn with rounded edges on and a parent that is not a
            // MenuStrip.
            bool isMenu = RoundedEdges && !(overflowItem.GetCurrentParent() is MenuStrip);
            bool isHorz = e.ToolStrip.Orientation == Orientation.Horizontal;

            if (isHorz)
            {
                r.X += r.Width - 12 + 1;
                r.Width = 12;
                if (rightToLeft)
                {
                    r = LayoutUtils.RTLTranslate(r, origRect);
                }
            }
            else
            {
                // Vertical strips: for a 30-high item the band starts at y 19 and is 12 high.
                r.Y = r.Height - 12 + 1;
                r.Height = 12;
            }

            Color begin, middle, end, topLeftInner, topLeftOuter;

            if (overflowItem.Pressed)
            {
                begin = ColorTable.ButtonPressedGradientBegin;
                middle = ColorTable.ButtonPressedGradientMiddle;
                end = ColorTable.ButtonPressedGradientEnd;
                topLeftInner = ColorTable.ButtonPressedGradientBegin;
                topLeftOuter = topLeftInner;
            }
            else if (overflowItem.Selected)
            {
                begin = ColorTable.ButtonSelectedGradientBegin;
                middle = ColorTable.ButtonSelectedGradientMiddle;
                end = ColorTable.ButtonSelectedGradientEnd;
                topLeftInner = ColorTable.ButtonSelectedGradientMiddle;
                topLeftOuter = topLeftInner;
            }
            else
            {
                begin = ColorTable.OverflowButtonGradientBegin;
                middle = ColorTable.OverflowButtonGradientMiddle;
                end = ColorTable.OverflowButtonGradientEnd;
                topLeftInner = ColorTable.ToolStripBorder;
                topLeftOuter = isHorz ? ColorTable.ToolStripGradientMiddle : ColorTable.ToolStripGradientEnd;
            }

            if (isMenu)
            {
                using (Pen p = new Pen(topLeftInner))
                {
                    Point inner = new Point(r.Left - 1, r.Height - 2);
                    Point outer = new Point(r.Left, r.Height - 2);
                    if (rightToLeft)
                    {
                        inner.X = r.Right + 1;
                        outer.X = r.Right;
                    } g.DrawLine(p, inner, outer);
                }
            }
            // The gradient runs across the strip's length, so its direction is perpendicular to
            // the strip's orientation. With 12 and 12, a band more than 24 pixels long gets three
            // colours; a shorter one gets a single begin-to-end gradient, and the middle colour is
            // not used.
            LinearGradientMode mode = isHorz ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;
            FillWithDoubleGradient(begin, middle, end, g, r, 12, 12, mode, false);

            // Sets single pixels just outside the band's top corner to topLeftOuter and begin,
            // picking sides by orientation and layout direction.
            if (isMenu)
            {
                using (Brush b = new SolidBrush(topLeftOuter))
                {
                    if (isHorz)
                    {
                        Point outer = new Point(r.X - 2, 0);
                        Point inner = new Point(r.X - 1, 1);

                        if (rightToLeft)
                        {
                            outer.X = r.Right + 1;
                            inner.X = r.Right;
                        } g.FillRectangle(b, outer.X, outer.Y, 1, 1);
                        g.FillRectangle(b, inner.X, inner.Y, 1, 1);
                    }
                    else
                    {
                        g.FillRectangle(b, r.Width - 3, r.Top - 1, 1, 1);
                        g.FillRectangle(b, r.Width - 2, r.Top - 2, 1, 1);
                    }
                }
                using (Brush b = new SolidBrush(begin))
                {
                    if (isHorz)
                    {
                        Rectangle pixel = new Rectangle(r.X - 1, 0, 1, 1);
                        if (rightToLeft) { pixel.X = r.Right; }
                        g.FillRectangle(b, pixel);
                    }
                    else
                    {
                        g.FillRectangle(b, r.X, r.Top - 1, 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// The centre's X is rounded up for odd widths. For a box at (4,16) that is 9x5, the centre
        /// is (9,18), and a down arrow fills the triangle (7,17), (12,17), (9,20). The default
        /// branch covers Down and any other direction value.
        /// </summary>
        internal void RenderArrowInternal(Graphics g, Rectangle dropDownRect, ArrowDirection direction, Brush brush)
        {
            Point middle = new Point(dropDownRect.Left + dropDownRect.Width / 2, dropDownRect.Top + dropDownRect.Height / 2)
            { X = dropDownRect.Left + dropDownRect.Width / 2 + dropDownRect.Width % 2 };
            Point[] arrow = null;

            switch (direction)
            {
                case ArrowDirection.Left:
                    arrow = new[] { new Point(middle.X + 2, middle.Y - 3), new Point(middle.X + 2, middle.Y + 3), new Point(middle.X - 1, middle.Y) };
                    break;
                case ArrowDirection.Up:
                    arrow = new[] { new Point(middle.X - 2, middle.Y + 1), new Point(middle.X + 3, middle.Y + 1), new Point(middle.X, middle.Y - 2) };
                    break;
                case ArrowDirection.Right:
                    arrow = new[] { new Point(middle.X - 2, middle.Y - 3), new Point(middle.X - 2, middle.Y + 3), new Point(middle.X + 1, middle.Y) };
                    break;
                default:
                    arrow = new[] { new Point(middle.X - 2, middle.Y - 1), new Point(middle.X + 3, middle.Y - 1), new Point(middle.X, middle.Y + 2) };
                    break;
            }
            g.FillPolygon(brush, arrow);
        }

        /// <summary>
        /// Paints a gradient from beginColor through middleColor to endColor along bounds. The
        /// first band covers firstGradientWidth pixels from the start, the second covers
        /// secondGradientWidth pixels at the far end, and the middle colour fills the space
        /// between. When bounds is no longer than the two widths together, a single begin-to-end
        /// gradient is used instead. flipHorizontal swaps the end colours, but only in horizontal
        /// mode.
        /// </summary>
        private void FillWithDoubleGradient(Color beginColor, Color middleColor, Color endColor, Graphics g, Rectangle bounds, int firstGradientWidth, int secondGradientWidth, LinearGradientMode mode, bool flipHorizontal)
        {
            if (bounds.Width == 0 || bounds.Height == 0)
                return;

            Rectangle firstGradient = bounds;
            Rectangle secondGradient = bounds;

            bool useSingleGradient = true;

            if (mode == LinearGradientMode.Horizontal)
            {
                if (flipHorizontal)
                {
                    Color temp = endColor;
                    endColor = beginColor;
                    beginColor = temp;
                }
                firstGradient.Width = firstGradientWidth;
                // The second rectangle is one pixel longer so its brush starts a pixel before the
                // area actually painted. After the brush is built, the rectangle is trimmed by one
                // pixel at its start.
                secondGradient.Width = secondGradientWidth + 1;
                secondGradient.X = bounds.Right - secondGradient.Width;
                useSingleGradient = bounds.Width <= firstGradientWidth + secondGradientWidth;
            }
            else
            {
                firstGradient.Height = firstGradientWidth;
                secondGradient.Height = secondGradientWidth + 1;
                secondGradient.Y = bounds.Bottom - secondGradient.Height;
                useSingleGradient = bounds.Height <= firstGradientWidth + secondGradientWidth;
            }

            // Example, vertical mode with bounds at y 0 and height 30, both widths 12: the whole
            // area is filled with the middle colour, rows 0..11 get the begin-to-middle gradient,
            // the brush rectangle spans rows 17..29, and rows 18..29 are filled with the
            // middle-to-end gradient.
            if (!useSingleGradient)
            {
                using (Brush b = new SolidBrush(middleColor))
                {
                    g.FillRectangle(b, bounds);
                }
                using (Brush b = new LinearGradientBrush(firstGradient, beginColor, middleColor, mode))
                {
                    g.FillRectangle(b, firstGradient);
                }
                using (LinearGradientBrush b = new LinearGradientBrush(secondGradient, middleColor, endColor, mode))
                {
                    if (mode == LinearGradientMode.Horizontal)
                    {
                        secondGradient.X++;
                        secondGradient.Width--;
                    }
                    else
                    {
                        secondGradient.Y++;
                        secondGradient.Height--;
                    }
                    g.FillRectangle(b, secondGradient);
                }
            }
            else
            {
                using (Brush b = new LinearGradientBrush(bounds, beginColor, endColor, mode))
                {
                    g.FillRectangle(b, bounds);
                }
            }
        }
    }
}
