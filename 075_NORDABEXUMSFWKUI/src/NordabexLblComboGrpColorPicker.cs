using System;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Drop-down of named colors from System.Drawing.Color, each drawn with its name and a swatch
    /// of that color.
    /// </summary>
    public class NordabexLblComboGrpColorPicker : NordabexLblComboGrp
    {
        public NordabexLblComboGrpColorPicker()
        {
            // DeclaredOnly keeps the list to the static color properties Color itself declares,
            // such as Red or AliceBlue.
            var fields = typeof(Color).GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
            // The leading blank entry is the initial state; the draw handler paints nothing for
            // it.
            ComboBoxItems.Add("");
            foreach (var c in fields)
            {
                // Transparent is left out because its swatch would show no color.
                if (c.Name != "Transparent")
                {
                    ComboBoxItems.Add(c.Name);
                }
            }
            // OwnerDrawFixed is needed for DrawItem to be raised; without it the swatch is never
            // painted.
            NordabexCombo.DrawMode = DrawMode.OwnerDrawFixed;
            NordabexCombo.DrawItem += cmbboxClr_DrawItem;
        }

        #region public properties
        public string LabelText
        {
            get { return NordabexLabel.Text; }
            set { NordabexLabel.Text = value; }
        }

        /// <summary>
        /// This hides the inherited Control.Name and reads and writes the label's name, not the
        /// control's.
        /// </summary>
        public string Name
        {
            get { return NordabexLabel.Name; }
            set { NordabexLabel.Name = value; }
        }
        #endregion

        #region private methods

        private void cmbboxClr_DrawItem(object sender, DrawItemEventArgs e)
        {
            // If the index item value is -1 then the combo box is empty.
            // therefore there will be nothing to paint in the
            // combo box.

            if (e.Index == -1)
                return;
            // Spaces are stripped so Color.FromName gets a name like "AliceBlue"; the regex then
            // adds a space before each capital, giving " Alice Blue" for display.
            string colorName = ((System.Windows.Forms.ComboBox)sender).Items[e.Index].ToString().Replace(" ", "");
            string strColor = Regex.Replace(colorName,  "[A-Z]",  " $0");

            // Get the graphics object for the panel
            Graphics gPanel = e.Graphics;

            // Get the bounding rectangle for the drawing surface
            Rectangle rcPanel = e.Bounds;

            //if the index is valid, associate it with the combobox and
            //if the combo box contains a blank string then we have
            //the initial state of the combo box

            if ((e.Index >= 0) && !String.IsNullOrEmpty(colorName))
            {
                // Redraw the background of the item being
                // drawn. ItemState represents the state of the
                // item being drawn.

                // if the item is currently selected (highlighted)
                // set the background color of the selected
                // item

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {

                    // The brushes made here are not disposed, so every repaint allocates new ones.
                    e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), e.Bounds);

                    //set the text color of the item
                    //being drawn

                    gPanel.DrawString(strColor, Control.DefaultFont, new SolidBrush(SystemColors.HighlightText), rcPanel.X, rcPanel.Top);
                }
                else
                {

                    //fill the item with the background color
                    //of the combo box

                    e.Graphics.FillRectangle(new SolidBrush(((System.Windows.Forms.ComboBox)sender).BackColor), e.Bounds);

                    //set the text color of the item
                    //being drawn

                    gPanel.DrawString(strColor, Control.DefaultFont, new SolidBrush(SystemColors.WindowText), rcPanel.X, rcPanel.Top);
                }

                // Draw the color swatch.

                gPanel.FillRectangle(new SolidBrush(Color.FromName(colorName)), rcPanel.X + 140, rcPanel.Y + 1, rcPanel.Width - 10, rcPanel.Height - 2);
            }
        }
        #endregion
    }
}
