/*
 * A toggle button that holds its image, layout, stretch and checked-state appearance settings as
 * dependency properties, with no behavior beyond what ToggleButton provides. Every property is a
 * plain GetValue/SetValue wrapper, so the values matter only where the control's style template
 * reads them. The default style is looked up under this type's own key. The checked appearance
 * uses three related values: a display mode, a checked background and a checked image, the last
 * two defaulting to null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace NORDABEX.UMS.Client.Presentation.Controls.Button
{
    public class ImageToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        /// <summary>
        /// Defaults to ControlPlacement.Bottom; the value is stored but not interpreted in this
        /// class.
        /// </summary>
        public static readonly DependencyProperty ContentLocationProperty = DependencyProperty.Register("ContentLocation", typeof(ControlPlacement), typeof(ImageToggleButton),
            new UIPropertyMetadata(ControlPlacement.Bottom));

        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(ImageToggleButton),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty ImageMarginProperty = DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(ImageToggleButton),
            new UIPropertyMetadata(new Thickness(0, 0, 0, 0)));

        public static readonly DependencyProperty ImageMaxWidthProperty = DependencyProperty.Register("ImageMaxWidth", typeof(double), typeof(ImageToggleButton),
            new UIPropertyMetadata(Double.PositiveInfinity));

        public static readonly DependencyProperty ImageMaxHeightProperty = DependencyProperty.Register("ImageMaxHeight", typeof(double), typeof(ImageToggleButton),
            new UIPropertyMetadata(Double.PositiveInfinity));

        /// <summary>
        /// Unlike ImagePopupButton, the image is centered horizontally by default rather than
        /// stretched, while vertical alignment stays Stretch.
        /// </summary>
        public static readonly DependencyProperty ImageHorizontalAlignmentProperty = DependencyProperty.Register("ImageHorizontalAlignment", typeof(HorizontalAlignment), typeof(ImageToggleButton),
            new UIPropertyMetadata(HorizontalAlignment.Center));

        public static readonly DependencyProperty ImageVerticalAlignmentProperty = DependencyProperty.Register("ImageVerticalAlignment", typeof(VerticalAlignment), typeof(ImageToggleButton),
            new UIPropertyMetadata(VerticalAlignment.Stretch));

        /// <summary>
        /// Uniform keeps the aspect ratio and the StretchDirection default Both allows scaling up
        /// and down, matching the defaults of a WPF Image element.
        /// </summary>
        public static readonly DependencyProperty ImageStretchProperty = DependencyProperty.Register("ImageStretch", typeof(Stretch), typeof(ImageToggleButton),
            new UIPropertyMetadata(Stretch.Uniform));

        public static readonly DependencyProperty ImageStretchDirectionProperty = DependencyProperty.Register("ImageStretchDirection", typeof(StretchDirection), typeof(ImageToggleButton),
            new UIPropertyMetadata(StretchDirection.Both));

        public static readonly DependencyProperty MouseOverEffectProperty = DependencyProperty.Register("MouseOverEffect", typeof(BitmapEffect), typeof(ImageToggleButton),
            new UIPropertyMetadata(null));

        /// <summary>
        /// The Button qualifier resolves to the enclosing Controls.Button namespace, not the WPF
        /// Button class; the default mode is IsCheckedBackground.
        /// </summary>
        public static readonly DependencyProperty IsCheckedDisplayModeProperty = DependencyProperty.Register("IsCheckedDisplayMode", typeof(Button.IsCheckedDisplayMode), typeof(ImageToggleButton),
            new UIPropertyMetadata(Button.IsCheckedDisplayMode.IsCheckedBackground));

        /// <summary>
        /// Defaults to null, unlike ImagePopupButton's ControlDarkBrush, so the checked state has
        /// no brush of its own until one is set here or by a style.
        /// </summary>
        public static readonly DependencyProperty IsCheckedBackgroundProperty = DependencyProperty.Register("IsCheckedBackground", typeof(System.Windows.Media.Brush), typeof(ImageToggleButton),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Also null by default; this class leaves the choice between the checked brush and the
        /// checked image to IsCheckedDisplayMode and the style.
        /// </summary>
        public static readonly DependencyProperty IsCheckedImageProperty = DependencyProperty.Register("IsCheckedImage", typeof(ImageSource), typeof(ImageToggleButton),
            new UIPropertyMetadata(null));

        static ImageToggleButton()
        {
            // Makes the theme style keyed by ImageToggleButton the default instead of
            // ToggleButton's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageToggleButton), new FrameworkPropertyMetadata(typeof(ImageToggleButton)));
        }

        public ControlPlacement ContentLocation
        {
            get { return (ControlPlacement)this.GetValue(ContentLocationProperty); }
            set { this.SetValue(ContentLocationProperty, value); }
        }

        public ImageSource Image
        {
            get { return (ImageSource)this.GetValue(ImageProperty); }
            set { this.SetValue(ImageProperty, value); }
        }

        public Thickness ImageMargin
        {
            get { return (Thickness)this.GetValue(ImageMarginProperty); }
            set { this.SetValue(ImageMarginProperty, value); }
        }
        /// <summary>
        /// LengthConverter lets XAML give this value with units or as Auto: for example, "1in"
        /// becomes 96 and "Auto" becomes NaN. ImagePopupButton's properties of the same name have
        /// no such attribute.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(System.Windows.LengthConverter))]
        public double ImageMaxWidth
        {
            get { return (double)this.GetValue(ImageMaxWidthProperty); }
            set { this.SetValue(ImageMaxWidthProperty, value); }
        }
        /// <summary>
        /// Uses the same conversion as ImageMaxWidth; the PositiveInfinity default leaves the
        /// height unbounded.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(System.Windows.LengthConverter))]
        public double ImageMaxHeight
        {
            get { return (double)this.GetValue(ImageMaxHeightProperty); }
            set { this.SetValue(ImageMaxHeightProperty, value); }
        }

        public HorizontalAlignment ImageHorizontalAlignment
        {
            get { return (HorizontalAlignment)this.GetValue(ImageHorizontalAlignmentProperty); }
            set { this.SetValue(ImageHorizontalAlignmentProperty, value); }
        }

        public VerticalAlignment ImageVerticalAlignment
        {
            get { return (VerticalAlignment)this.GetValue(ImageVerticalAlignmentProperty); }
            set { this.SetValue(ImageVerticalAlignmentProperty, value); }
        }

        public Stretch ImageStretch
        {
            get { return (Stretch)this.GetValue(ImageStretchProperty); }
            set { this.SetValue(ImageStretchProperty, value); }
        }

        public StretchDirection ImageStretchDirection
        {
            get { return (StretchDirection)this.GetValue(ImageStretchDirectionProperty); }
            set { this.SetValue(ImageStretchDirectionProperty, value); }
        }

        public BitmapEffect MouseOverEffect
        {
            get { return (BitmapEffect)this.GetValue(MouseOverEffectProperty); }
            set { this.SetValue(MouseOverEffectProperty, value); }
        }

        /// <summary>
        /// The property shares its name with its type, and C# still reads the cast in the getter as
        /// the type.
        /// </summary>
        public IsCheckedDisplayMode IsCheckedDisplayMode
        {
            get { return (IsCheckedDisplayMode)this.GetValue(IsCheckedDisplayModeProperty); }
            set { this.SetValue(IsCheckedDisplayModeProperty, value); }
        }

        public System.Windows.Media.Brush IsCheckedBackground
        {
            get { return (System.Windows.Media.Brush)this.GetValue(IsCheckedBackgroundProperty); }
            set { this.SetValue(IsCheckedBackgroundProperty, value); }
        }

        public ImageSource IsCheckedImage
        {
            get { return (ImageSource)this.GetValue(IsCheckedImageProperty); }
            set { this.SetValue(IsCheckedImageProperty, value); }
        }
    }
}
