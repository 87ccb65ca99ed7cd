/*
 * Adds StarMaxWidth and StarMaxHeight to the image-glyph check box; their change callbacks copy
 * each new value into the inherited ImageMaxWidth and ImageMaxHeight. The link runs one way only.
 * A later direct write to ImageMaxWidth is not reflected back, and whichever property was written
 * last decides the image limit.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace NORDABEX.UMS.Client.Presentation.Controls.CheckBox
{
    public class StarCheckBox : ImageGlyphCheckBox
    {
        /// <summary>
        /// Both default to positive infinity, matching the inherited defaults, so the two pairs
        /// agree before any callback has run.
        /// </summary>
        public static readonly DependencyProperty StarMaxWidthProperty =
            DependencyProperty.Register("StarMaxWidth", typeof(double), typeof(StarCheckBox), new UIPropertyMetadata(double.PositiveInfinity, StarCheckBox_StarMaxWidthChanged));
        public static readonly DependencyProperty StarMaxHeightProperty =
            DependencyProperty.Register("StarMaxHeight", typeof(double), typeof(StarCheckBox), new UIPropertyMetadata(double.PositiveInfinity, StarCheckBox_StarMaxHeightChanged));

        static StarCheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StarCheckBox), new FrameworkPropertyMetadata(typeof(StarCheckBox)));
        }

        /// <summary>
        /// Runs only when the value actually changes; for example, StarMaxWidth = 16 sets
        /// ImageMaxWidth to 16. The copy is stored as a local value, so it outranks any style
        /// setter on ImageMaxWidth.
        /// </summary>
        private static void StarCheckBox_StarMaxWidthChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            StarCheckBox starcheckBox = o as StarCheckBox;
            if (starcheckBox == null)
            {
                return;
            }

            starcheckBox.ImageMaxWidth = (double)e.NewValue;
        }
        /// <summary>
        /// Same copy as for the width, applied to ImageMaxHeight.
        /// </summary>
        private static void StarCheckBox_StarMaxHeightChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            StarCheckBox starcheckBox = o as StarCheckBox;
            if (starcheckBox == null)
            {
                return;
            }

            starcheckBox.ImageMaxHeight = (double)e.NewValue;
        }

        public double StarMaxWidth
        {
            get
            {
                return (double)this.GetValue(StarMaxWidthProperty);
            }
            set
            {
                this.SetValue(StarMaxWidthProperty, value);
            }
        }

        public double StarMaxHeight
        {
            get
            {
                return (double)this.GetValue(StarMaxHeightProperty);
            }
            set
            {
                this.SetValue(StarMaxHeightProperty, value);
            }
        }
    }
}
