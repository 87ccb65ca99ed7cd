/*
 * Defines a Button subclass that carries image-layout settings as dependency properties and has no
 * behaviour of its own. Each property is registered with a default value and exposed through a
 * wrapper that only calls GetValue or SetValue. The values only take effect through whatever style
 * reads them. The static constructor points the default style key at this type, so WPF looks for a
 * style keyed by ImageButton instead of reusing the plain Button style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace NORDABEX.UMS.Client.Presentation.Controls.Button
{
    public class ImageButton : System.Windows.Controls.Button
    {
        /// <summary>
        /// Overlay is used until ContentLocation is set. Nothing in this class branches on the
        /// value, so what each ControlPlacement means depends entirely on the style that reads it.
        /// </summary>
        public static readonly DependencyProperty ContentLocationProperty =
            DependencyProperty.Register("ContentLocation", typeof(ControlPlacement), typeof(ImageButton), new UIPropertyMetadata(ControlPlacement.Overlay));

        /// <summary>
        /// The default is null, so there is no image to show until a source is assigned.
        /// </summary>
        public static readonly DependencyProperty  ImageProperty =
            DependencyProperty.Register("Image", typeof(ImageSource), typeof(ImageButton), new UIPropertyMetadata(null));

        public static readonly DependencyProperty  ImageMarginProperty =
            DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(ImageButton), new UIPropertyMetadata(new Thickness(0, 0, 0, 0)));

        /// <summary>
        /// PositiveInfinity puts no cap on the width, which is the same default
        /// FrameworkElement.MaxWidth uses. A finite value limits only the element the style binds
        /// it to.
        /// </summary>
        public static readonly DependencyProperty  ImageMaxWidthProperty =
            DependencyProperty.Register("ImageMaxWidth", typeof(double), typeof(ImageButton), new UIPropertyMetadata(double.PositiveInfinity));

        public static readonly DependencyProperty  ImageMaxHeightProperty =
            DependencyProperty.Register("ImageMaxHeight", typeof(double), typeof(ImageButton), new UIPropertyMetadata(double.PositiveInfinity));

        public static readonly DependencyProperty ImageHorizontalAlignmentProperty =
            DependencyProperty.Register("ImageHorizontalAlignment", typeof(HorizontalAlignment), typeof(ImageButton), new UIPropertyMetadata(HorizontalAlignment.Center));

        /// <summary>
        /// The defaults differ by axis: Stretch vertically but Center horizontally, so an element
        /// bound to both fills the height and is centred across the width.
        /// </summary>
        public static readonly DependencyProperty ImageVerticalAlignmentProperty =
            DependencyProperty.Register("ImageVerticalAlignment", typeof(VerticalAlignment), typeof(ImageButton), new UIPropertyMetadata(VerticalAlignment.Stretch));

        /// <summary>
        /// Uniform with StretchDirection.Both scales up or down while keeping the aspect ratio. For
        /// example, a 16x16 source given a 32x24 area by an Image would render at 24x24.
        /// </summary>
        public static readonly DependencyProperty ImageStretchProperty =
            DependencyProperty.Register("ImageStretch", typeof(Stretch), typeof(ImageButton), new UIPropertyMetadata(Stretch.Uniform));

        public static readonly DependencyProperty ImageStretchDirectionProperty =
            DependencyProperty.Register("ImageStretchDirection", typeof(StretchDirection), typeof(ImageButton), new UIPropertyMetadata(StretchDirection.Both));

        /// <summary>
        /// Same name as the property on NordabexUpDownBtn, which is allowed because the owner type
        /// differs.
        /// </summary>
        public static readonly DependencyProperty  MouseOverEffectProperty
            = DependencyProperty.Register("MouseOverEffect", typeof(BitmapEffect), typeof(ImageButton), new UIPropertyMetadata(null));

       
        

        public ControlPlacement ContentLocation
        {
            get { return (ControlPlacement)GetValue(ContentLocationProperty); }
            set { SetValue(ContentLocationProperty, value); }
        }

        /// <summary>
        /// XAML and bindings call SetValue on ImageProperty directly and bypass this wrapper. Any
        /// logic added to the setter would therefore not run for them; put it in property metadata
        /// callbacks instead.
        /// </summary>
        public ImageSource Image
        {
            set { SetValue(ImageProperty, value); }
            get { return (ImageSource)GetValue(ImageProperty); }
        }

        public Thickness ImageMargin
        {
            set { SetValue(ImageMarginProperty, value); }
            get { return (Thickness)GetValue(ImageMarginProperty); }
        }

        /// <summary>
        /// LengthConverter lets XAML give this value with units, so "0.5in" becomes 48
        /// device-independent pixels and "Auto" becomes NaN.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        public double ImageMaxWidth
        {
            get { return (double)this.GetValue(ImageMaxWidthProperty); }
            set { this.SetValue(ImageMaxWidthProperty, value); }
        }

        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        public double ImageMaxHeight
        {
            get { return (double)this.GetValue(ImageMaxHeightProperty); }
            set { this.SetValue(ImageMaxHeightProperty, value); }
        }

        public HorizontalAlignment ImageHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(ImageHorizontalAlignmentProperty); }
            set { SetValue(ImageHorizontalAlignmentProperty, value); }
        }

        public VerticalAlignment ImageVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(ImageVerticalAlignmentProperty); }
            set { SetValue(ImageVerticalAlignmentProperty, value); }
        }

        public Stretch ImageStretch
        {
            get { return (Stretch)GetValue(ImageStretchProperty); }
            set { SetValue(ImageStretchProperty, value); }
        }

        public StretchDirection ImageStretchDirection
        {
            get { return (StretchDirection)GetValue(ImageStretchDirectionProperty); }
            set { SetValue(ImageStretchDirectionProperty, value); }
        }


        public BitmapEffect MouseOverEffect
        {
            set { SetValue(MouseOverEffectProperty, value); }
            get { return (BitmapEffect)GetValue(MouseOverEffectProperty); }
        }

        static ImageButton()
        {
            // Without this override the control keeps Button's style key and looks like an
            // ordinary button, and the image properties are ignored unless a style is applied
            // explicitly.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }
    }
}
