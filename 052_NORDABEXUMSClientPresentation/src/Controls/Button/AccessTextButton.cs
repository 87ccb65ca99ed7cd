/*
 * A WPF Button subclass that only adds three dependency properties for text wrapping, trimming and
 * alignment, defaulting to NoWrap, None and Left. It has no logic of its own, so these values
 * change the look only where the control's style template binds to them.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.Button
{
    /// <summary>
    /// Button is written fully qualified because, inside this namespace, the bare name Button finds
    /// the enclosing Controls.Button namespace before the WPF class.
    /// </summary>
    public class AccessTextButton : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(AccessTextButton),
            new UIPropertyMetadata(System.Windows.TextWrapping.NoWrap));
        public static readonly DependencyProperty TextTrimmingProperty = DependencyProperty.Register("TextTrimming", typeof(System.Windows.TextTrimming), typeof(AccessTextButton),
            new UIPropertyMetadata(System.Windows.TextTrimming.None));
        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(AccessTextButton),
            new UIPropertyMetadata(System.Windows.TextAlignment.Left));

        static AccessTextButton()
        {
            // Makes WPF look up the default style under the AccessTextButton type key instead of
            // inheriting Button's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AccessTextButton), new FrameworkPropertyMetadata(typeof(AccessTextButton)));
        }

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)this.GetValue(TextWrappingProperty); }
            set { this.SetValue(TextWrappingProperty, value); }
        }

        public TextTrimming TextTrimming
        {
            get { return (TextTrimming)this.GetValue(TextTrimmingProperty); }
            set { this.SetValue(TextTrimmingProperty, value); }
        }

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)this.GetValue(TextAlignmentProperty); }
            set { this.SetValue(TextAlignmentProperty, value); }
        }
    }
}
