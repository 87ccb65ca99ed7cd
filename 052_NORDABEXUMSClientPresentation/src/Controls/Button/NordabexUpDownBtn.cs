/*
 * Defines a UserControl that holds settings for a pair of up and down buttons as dependency
 * properties. It exposes an orientation, a command, tooltip, margin and image for each button, and
 * a mouse-over effect. None of the properties has a change callback and the class has no logic, so
 * the values only matter to the style or template that binds to them. The static constructor
 * switches the default style key to this type, so WPF looks for a style keyed by NordabexUpDownBtn
 * instead of the UserControl one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media;


namespace NORDABEX.UMS.Client.Presentation.Controls.Button
{
    public class NordabexUpDownBtn : UserControl
    {
       



        #region "Dependency Properties"

        /// <summary>
        /// Vertical is used until Orientation is set.
        /// </summary>
        public static DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(NordabexUpDownBtn), new FrameworkPropertyMetadata(Orientation.Vertical));

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }


        /// <summary>
        /// The cast selects the metadata constructor that takes a change callback rather than a
        /// default value. The default therefore stays null, and no callback runs when the command
        /// is replaced.
        /// </summary>
        public static DependencyProperty UpButtonCommandProperty = DependencyProperty.Register("UpButtonCommand", typeof(System.Windows.Input.ICommand), typeof(NordabexUpDownBtn), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        public System.Windows.Input.ICommand UpButtonCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(UpButtonCommandProperty); }
            set { SetValue(UpButtonCommandProperty, value); }
        }

        /// <summary>
        /// Replacing this command raises nothing here. Any CanExecute handling is left to the
        /// element the style binds it to.
        /// </summary>
        public static DependencyProperty DownButtonCommandProperty = DependencyProperty.Register("DownButtonCommand", typeof(System.Windows.Input.ICommand), typeof(NordabexUpDownBtn), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        public System.Windows.Input.ICommand DownButtonCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(DownButtonCommandProperty); }
            set { SetValue(DownButtonCommandProperty, value); }
        }

        /// <summary>
        /// Because it is registered under this owner type, this is a separate property from
        /// ImageButton.MouseOverEffect. A value set on one never reaches the other unless a binding
        /// links them.
        /// </summary>
        public static readonly DependencyProperty  MouseOverEffectProperty = DependencyProperty.Register("MouseOverEffect", typeof(BitmapEffect), typeof(NordabexUpDownBtn), new UIPropertyMetadata(null));
        public BitmapEffect MouseOverEffect
        {
            set { SetValue(MouseOverEffectProperty, value); }
            get { return (BitmapEffect)GetValue(MouseOverEffectProperty); }
        }

        /// <summary>
        /// Null by default, so there is no tooltip text unless a value is supplied.
        /// </summary>
        public static DependencyProperty UpButtonToolTipProperty = DependencyProperty.Register("UpButtonToolTip", typeof(string), typeof(NordabexUpDownBtn), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        public string UpButtonToolTip
        {
            get { return (string)GetValue(UpButtonToolTipProperty); }
            set { SetValue(UpButtonToolTipProperty, value); }
        }

        public static DependencyProperty DownButtonToolTipProperty =  DependencyProperty.Register("DownButtonToolTip", typeof(string), typeof(NordabexUpDownBtn), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        public string DownButtonToolTip
        {
            get { return (string)GetValue(DownButtonToolTipProperty); }
            set { SetValue(DownButtonToolTipProperty, value); }
        }

        /// <summary>
        /// new Thickness(0.0) gives a zero margin on all four sides.
        /// </summary>
        public static DependencyProperty UpButtonMarginProperty = DependencyProperty.Register("UpButtonMargin", typeof(Thickness), typeof(NordabexUpDownBtn), new FrameworkPropertyMetadata(new Thickness(0.0)));
        public Thickness UpButtonMargin
        {
            get { return (Thickness)GetValue(UpButtonMarginProperty); }
            set { SetValue(UpButtonMarginProperty, value); }
        }


        public static DependencyProperty DownButtonMarginProperty = DependencyProperty.Register("DownButtonMargin", typeof(Thickness), typeof(NordabexUpDownBtn), new FrameworkPropertyMetadata(new Thickness(0.0)));
        public Thickness DownButtonMargin
        {
            get { return (Thickness)GetValue(DownButtonMarginProperty); }
            set { SetValue(DownButtonMarginProperty, value); }
        }

        public static readonly DependencyProperty UpButtonImageProperty =
            DependencyProperty.Register("UpButtonImage", typeof(ImageSource), typeof(NordabexUpDownBtn), new UIPropertyMetadata(null));

        /// <summary>
        /// Like the other wrappers, this only forwards to SetValue and GetValue. Bindings skip it,
        /// so extra logic placed here would not run for them.
        /// </summary>
        public ImageSource UpButtonImage
        {
            set { SetValue(UpButtonImageProperty, value); }
            get { return (ImageSource)GetValue(UpButtonImageProperty); }
        }


        public static readonly DependencyProperty DownButtonImageProperty =
            DependencyProperty.Register("DownButtonImage", typeof(ImageSource), typeof(NordabexUpDownBtn), new UIPropertyMetadata(null));

        public ImageSource DownButtonImage
        {
            set { SetValue(DownButtonImageProperty, value); }
            get { return (ImageSource)GetValue(DownButtonImageProperty); }
        }
        #endregion

        static NordabexUpDownBtn()
        {

            // Without this override a UserControl subclass keeps the UserControl style key, so a
            // theme style written for this type would not be picked up.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NordabexUpDownBtn), new FrameworkPropertyMetadata(typeof(NordabexUpDownBtn)));
        }
    }
}
