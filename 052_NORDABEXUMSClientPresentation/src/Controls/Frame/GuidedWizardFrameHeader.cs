/*
 * A header control whose look comes from a style keyed by its own type. It exposes three Style
 * properties, for a logo image, a title label and a description label, that a template can apply
 * to its parts.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.Frame
{
    public class GuidedWizardFrameHeader : UserControl
    {
        static GuidedWizardFrameHeader()
        {
            // Overriding DefaultStyleKey makes WPF resolve this control's default style by its own
            // type instead of inheriting UserControl's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GuidedWizardFrameHeader), new FrameworkPropertyMetadata(typeof(GuidedWizardFrameHeader)));
        }

        /// <summary>
        /// Each style property defaults to null, so it carries no style until a caller or theme
        /// sets one.
        /// </summary>
        public static DependencyProperty LogoImageStyleProperty = DependencyProperty.Register("LogoImageStyle", typeof(Style), typeof(GuidedWizardFrameHeader), new FrameworkPropertyMetadata(null));
        public Style LogoImageStyle
        {
            get { return (Style)GetValue(LogoImageStyleProperty); }
            set { SetValue(LogoImageStyleProperty, value); }
        }

        public static DependencyProperty TitleLabelStyleProperty = DependencyProperty.Register("TitleLabelStyle", typeof(Style), typeof(GuidedWizardFrameHeader), new FrameworkPropertyMetadata(null));
        public Style TitleLabelStyle
        {
            get { return (Style)GetValue(TitleLabelStyleProperty); }
            set { SetValue(TitleLabelStyleProperty, value); }
        }

        public static DependencyProperty DescriptionLabelStyleProperty = DependencyProperty.Register("DescriptionLabelStyle", typeof(Style), typeof(GuidedWizardFrameHeader), new FrameworkPropertyMetadata(null));
        public Style DescriptionLabelStyle
        {
            get { return (Style)GetValue(DescriptionLabelStyleProperty); }
            set { SetValue(DescriptionLabelStyleProperty, value); }
        }
    }
}
