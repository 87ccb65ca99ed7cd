/*
 * Extends CheckBox so its glyph can be drawn from images instead of the standard box. There is one
 * image for the normal state, one for checked and one for pressed, plus upper limits on the
 * image's width and height. The class only stores these values as dependency properties. Which
 * image shows in which state is left to the style WPF finds under this type's key, which the
 * static constructor sets. StarCheckBox builds on the two size limits.
 */
using System.Windows;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.Presentation.Controls.CheckBox
{
    public class ImageGlyphCheckBox : System.Windows.Controls.CheckBox
    {
        /// <summary>
        /// Both limits default to positive infinity, which WPF layout treats as no cap. An image
        /// keeps its natural size until a limit is set. For example, if a template binds this to an
        /// image's MaxWidth, ImageMaxWidth = 16 narrows a 32-pixel-wide image to 16.
        /// </summary>
        public static readonly DependencyProperty ImageMaxWidthProperty = DependencyProperty.Register(
           "ImageMaxWidth",
           typeof(double),
           typeof(ImageGlyphCheckBox),
           new UIPropertyMetadata(double.PositiveInfinity));

        public static readonly DependencyProperty ImageMaxHeightProperty = DependencyProperty.Register(
            "ImageMaxHeight",
            typeof(double),
            typeof(ImageGlyphCheckBox),
            new UIPropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// All three images default to null. An unset IsCheckedImage or IsPressedImage stays null
        /// here, with no fallback to Image.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
            "Image",
            typeof(ImageSource),
            typeof(ImageGlyphCheckBox),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty IsCheckedImageProperty = DependencyProperty.Register(
            "IsCheckedImage",
            typeof(ImageSource),
            typeof(ImageGlyphCheckBox),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty IsPressedImageProperty = DependencyProperty.Register(
            "IsPressedImage",
            typeof(ImageSource),
            typeof(ImageGlyphCheckBox),
            new UIPropertyMetadata(null));

        static ImageGlyphCheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageGlyphCheckBox), new FrameworkPropertyMetadata(typeof(ImageGlyphCheckBox)));
        }

        /// <summary>
        /// StarCheckBox writes ImageMaxWidth and ImageMaxHeight through these setters. Code added
        /// here would run on those writes but not on XAML or binding writes.
        /// </summary>
        public double ImageMaxWidth
        {
            get
            {
                return (double)this.GetValue(ImageMaxWidthProperty);
            }
            set
            {
                this.SetValue(ImageMaxWidthProperty, value);
            }
        }

        public double ImageMaxHeight
        {
            get
            {
                return (double)this.GetValue(ImageMaxHeightProperty);
            }
            set
            {
                this.SetValue(ImageMaxHeightProperty, value);
            }
        }

        public ImageSource Image
        {
            get
            {
                return (ImageSource)this.GetValue(ImageProperty);
            }
            set
            {
                this.SetValue(ImageProperty, value);
            }
        }

        public ImageSource IsCheckedImage
        {
            get
            {
                return (ImageSource)this.GetValue(IsCheckedImageProperty);
            }
            set
            {
                this.SetValue(IsCheckedImageProperty, value);
            }
        }

        public ImageSource IsPressedImage
        {
            get
            {
                return (ImageSource)this.GetValue(IsPressedImageProperty);
            }
            set
            {
                this.SetValue(IsPressedImageProperty, value);
            }
        }
    }
}
