/*
 * Extends the standard CheckBox with three layout settings for its caption (wrapping, trimming and
 * alignment), stored as dependency properties a style can bind to. The class adds no behaviour.
 * The values matter only through the style that the static constructor makes WPF look up under
 * this type's key.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.CheckBox
{
    public class AccessTextCheckBox : System.Windows.Controls.CheckBox
    {
        /// <summary>
        /// Defaults match a plain caption: no wrapping, no trimming and left alignment.
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping),
            typeof(AccessTextCheckBox), new UIPropertyMetadata(TextWrapping.NoWrap));

        public static readonly DependencyProperty TextTrimmingProperty = DependencyProperty.Register("TextTrimming", typeof(TextTrimming),
            typeof(AccessTextCheckBox), new UIPropertyMetadata(TextTrimming.None));

        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment),
            typeof(AccessTextCheckBox), new UIPropertyMetadata(TextAlignment.Left));

        static AccessTextCheckBox()
        {
            // Without this override the control keeps the base CheckBox style, which has no use
            // for these three properties.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AccessTextCheckBox), new FrameworkPropertyMetadata(typeof(AccessTextCheckBox)));
        }

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }

        public TextTrimming TextTrimming
        {
            get { return (TextTrimming)GetValue(TextTrimmingProperty); }
            set { SetValue(TextTrimmingProperty, value); }
        }

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
    }
}
