/*
 * Declares a reusable UserControl for three actions, named add, edit and delete. Each action gets
 * dependency properties for whether its button shows, the command and parameter it runs, its
 * tooltip, its margin and its image. One mouse-over bitmap effect is shared by all three. The
 * class holds no behaviour of its own: values reach the screen only through a style or template
 * that binds to them. The static constructor points WPF at a default style keyed by this type.
 * XAML attributes, styles and bindings write the dependency properties directly, so the CLR
 * wrappers are only conveniences for code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace NORDABEX.UMS.Client.Presentation.Controls.Button
{
    public class NordabexTriBtn : UserControl
    {
        #region - DependencyProperty -
        /// <summary>
        /// Each visibility flag defaults to true, so a button shows unless turned off. They are
        /// bool, not Visibility, so anything that maps them onto an element's Visibility needs a
        /// conversion.
        /// </summary>
        public static DependencyProperty AddButtonVisibleProperty = DependencyProperty.Register(
            "AddButtonVisible",
            typeof(bool),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata(true));
        public static DependencyProperty EditButtonVisibleProperty = DependencyProperty.Register(
            "EditButtonVisible",
            typeof(bool),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata(true));
        public static DependencyProperty DeleteButtonVisibleProperty = DependencyProperty.Register(
            "DeleteButtonVisible",
            typeof(bool),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Commands default to null. The control never invokes them itself, so what a click runs
        /// depends wholly on what the template binds to these.
        /// </summary>
        public static DependencyProperty AddButtonCommandProperty = DependencyProperty.Register(
            "AddButtonCommand",
            typeof(ICommand),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata((ICommand)null));
        public static DependencyProperty EditButtonCommandProperty = DependencyProperty.Register(
            "EditButtonCommand",
            typeof(ICommand),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata((ICommand)null));
        public static DependencyProperty DeleteButtonCommandProperty = DependencyProperty.Register(
            "DeleteButtonCommand",
            typeof(ICommand),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata((ICommand)null));

        /// <summary>
        /// Parameters default to null and go with the matching command. There is one per action so
        /// the three buttons can pass different values.
        /// </summary>
        public static DependencyProperty AddButtonCommandParameterProperty = DependencyProperty.Register(
            "AddButtonCommandParameter",
            typeof(object),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata((object)null));
        public static DependencyProperty EditButtonCommandParameterProperty = DependencyProperty.Register(
            "EditButtonCommandParameter",
            typeof(object),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata((object)null));
        public static DependencyProperty DeleteButtonCommandParameterProperty = DependencyProperty.Register(
            "DeleteButtonCommandParameter",
            typeof(object),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata((object)null));

        /// <summary>
        /// A single effect covers all three actions rather than one per button. It defaults to null
        /// until set.
        /// </summary>
        public static readonly DependencyProperty MouseOverEffectProperty = DependencyProperty.Register(
            "MouseOverEffect",
            typeof(BitmapEffect),
            typeof(NordabexTriBtn),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Tooltip texts default to null. They are only stored; no fallback text is produced here.
        /// </summary>
        public static DependencyProperty AddButtonToolTipProperty = DependencyProperty.Register(
            "AddButtonToolTip",
            typeof(string),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata((string)null));
        public static DependencyProperty EditButtonToolTipProperty = DependencyProperty.Register(
            "EditButtonToolTip",
            typeof(string),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata((string)null));
        public static DependencyProperty DeleteButtonToolTipProperty = DependencyProperty.Register(
            "DeleteButtonToolTip",
            typeof(string),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata((string)null));

        /// <summary>
        /// Margins default to zero on every side. Thickness is a value type, so one control cannot
        /// alter the shared default through a returned copy.
        /// </summary>
        public static DependencyProperty AddButtonMarginProperty = DependencyProperty.Register(
            "AddButtonMargin",
            typeof(Thickness),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata(new Thickness(0)));
        public static DependencyProperty EditButtonMarginProperty = DependencyProperty.Register(
            "EditButtonMargin",
            typeof(Thickness),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata(new Thickness(0)));
        public static DependencyProperty DeleteButtonMarginProperty = DependencyProperty.Register(
            "DeleteButtonMargin",
            typeof(Thickness),
            typeof(NordabexTriBtn),
            new FrameworkPropertyMetadata(new Thickness(0)));

        /// <summary>
        /// Image sources default to null, leaving each button without a picture until one is given.
        /// </summary>
        public static readonly DependencyProperty AddButtonImageProperty = DependencyProperty.Register(
           "AddButtonImage",
           typeof(ImageSource),
           typeof(NordabexTriBtn),
           new UIPropertyMetadata(null));
        public static readonly DependencyProperty EditButtonImageProperty = DependencyProperty.Register(
            "EditButtonImage",
            typeof(ImageSource),
            typeof(NordabexTriBtn),
            new UIPropertyMetadata(null));
        public static readonly DependencyProperty DeleteButtonImageProperty = DependencyProperty.Register(
            "DeleteButtonImage",
            typeof(ImageSource),
            typeof(NordabexTriBtn),
            new UIPropertyMetadata(null));
        #endregion

        #region - Construtor -
        static NordabexTriBtn()
        {
            // Overriding the default style key makes WPF look up a theme style keyed by
            // NordabexTriBtn instead of reusing the UserControl style. The look of this control
            // comes from whatever is registered under that key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NordabexTriBtn), new FrameworkPropertyMetadata(typeof(NordabexTriBtn)));
        }
        #endregion

        #region - Properties -
        /// <summary>
        /// These wrappers only forward to GetValue and SetValue, so logic added to a setter would
        /// be skipped for XAML, style and binding writes. The bool casts never meet null because
        /// each flag has a non-null default.
        /// </summary>
        public bool AddButtonVisible
        {
            get { return (bool)GetValue(AddButtonVisibleProperty); }
            set { SetValue(AddButtonVisibleProperty, value); }
        }
        public bool EditButtonVisible
        {
            get { return (bool)GetValue(EditButtonVisibleProperty); }
            set { SetValue(EditButtonVisibleProperty, value); }
        }
        public bool DeleteButtonVisible
        {
            get { return (bool)GetValue(DeleteButtonVisibleProperty); }
            set { SetValue(DeleteButtonVisibleProperty, value); }
        }

        /// <summary>
        /// The command getters can return null, the registered default, so a caller must check
        /// before calling Execute.
        /// </summary>
        public ICommand AddButtonCommand
        {
            get { return (ICommand)GetValue(AddButtonCommandProperty); }
            set { SetValue(AddButtonCommandProperty, value); }
        }
        public ICommand EditButtonCommand
        {
            get { return (ICommand)GetValue(EditButtonCommandProperty); }
            set { SetValue(EditButtonCommandProperty, value); }
        }
        public ICommand DeleteButtonCommand
        {
            get { return (ICommand)GetValue(DeleteButtonCommandProperty); }
            set { SetValue(DeleteButtonCommandProperty, value); }
        }

        public object AddButtonCommandParameter
        {
            get { return GetValue(AddButtonCommandParameterProperty); }
            set { SetValue(AddButtonCommandParameterProperty, value); }
        }
        public object EditButtonCommandParameter
        {
            get { return GetValue(EditButtonCommandParameterProperty); }
            set { SetValue(EditButtonCommandParameterProperty, value); }
        }
        public object DeleteButtonCommandParameter
        {
            get { return GetValue(DeleteButtonCommandParameterProperty); }
            set { SetValue(DeleteButtonCommandParameterProperty, value); }
        }

        /// <summary>
        /// The property system checks stored values against the registered type, so only a
        /// BitmapEffect or null can be kept here.
        /// </summary>
        public BitmapEffect MouseOverEffect
        {
            get
            {
                return (BitmapEffect)this.GetValue(MouseOverEffectProperty);
            }
            set
            {
                this.SetValue(MouseOverEffectProperty, value);
            }
        }

        public string AddButtonToolTip
        {
            get { return (string)GetValue(AddButtonToolTipProperty); }
            set { SetValue(AddButtonToolTipProperty, value); }
        }
        public string EditButtonToolTip
        {
            get { return (string)GetValue(EditButtonToolTipProperty); }
            set { SetValue(EditButtonToolTipProperty, value); }
        }
        public string DeleteButtonToolTip
        {
            get { return (string)GetValue(DeleteButtonToolTipProperty); }
            set { SetValue(DeleteButtonToolTipProperty, value); }
        }

        /// <summary>
        /// The margin getters return an unboxed copy, so changing a field of the result does not
        /// touch the control. Assign a whole new Thickness instead.
        /// </summary>
        public Thickness AddButtonMargin
        {
            get { return (Thickness)GetValue(AddButtonMarginProperty); }
            set { SetValue(AddButtonMarginProperty, value); }
        }
        public Thickness EditButtonMargin
        {
            get { return (Thickness)GetValue(EditButtonMarginProperty); }
            set { SetValue(EditButtonMarginProperty, value); }
        }
        public Thickness DeleteButtonMargin
        {
            get { return (Thickness)GetValue(DeleteButtonMarginProperty); }
            set { SetValue(DeleteButtonMarginProperty, value); }
        }

        /// <summary>
        /// The image wrappers behave like the others: null is a valid value and is returned as is.
        /// </summary>
        public ImageSource AddButtonImage
        {
            get
            {
                return (ImageSource)this.GetValue(AddButtonImageProperty);
            }
            set
            {
                this.SetValue(AddButtonImageProperty, value);
            }
        }
        public ImageSource EditButtonImage
        {
            get
            {
                return (ImageSource)this.GetValue(EditButtonImageProperty);
            }
            set
            {
                this.SetValue(EditButtonImageProperty, value);
            }
        }
        public ImageSource DeleteButtonImage
        {
            get
            {
                return (ImageSource)this.GetValue(DeleteButtonImageProperty);
            }
            set
            {
                this.SetValue(DeleteButtonImageProperty, value);
            }
        }
        #endregion
    }
}
