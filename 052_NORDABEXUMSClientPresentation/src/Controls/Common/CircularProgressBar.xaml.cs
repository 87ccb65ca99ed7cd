/*
 * Drives a circular busy indicator with a percentage caption. When loaded it places nine ellipses
 * on a circle. While the control is visible, a dispatcher timer turns a rotate transform one slot
 * per tick, and unloading or hiding stops it. ProgressValue and ProgressMaximum feed SetProgress,
 * which rewrites the percent text from either the property callbacks or the setters.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Shapes;
using System.Globalization;

namespace NORDABEX.UMS.Client.Presentation.Controls.Common
{
    public partial class CircularProgressBar : UserControl
    {
        #region FIELDS
        /// <summary>
        /// Created once in the constructor and reused. Start and Stop attach and detach its Tick
        /// handler around each run.
        /// </summary>
        private readonly DispatcherTimer animationTimer;
        public static DependencyProperty ProgressTextVisibilityProperty = DependencyProperty.Register("ProgressTextVisibility", typeof(Visibility), typeof(CircularProgressBar), new UIPropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// The maximum defaults to 100 and the value to zero, so SetProgress on an untouched
        /// control shows 0 percent.
        /// </summary>
        public static DependencyProperty ProgressMaximumProperty = DependencyProperty.Register("ProgressMaximum", typeof(decimal), typeof(CircularProgressBar), new UIPropertyMetadata((decimal)100, new PropertyChangedCallback(OnProgressMaximumChanged)));
        public static DependencyProperty ProgressValueProperty = DependencyProperty.Register("ProgressValue", typeof(decimal), typeof(CircularProgressBar), new UIPropertyMetadata(decimal.Zero, new PropertyChangedCallback(OnProgressValueChanged)));
        #endregion // FIELDS

        #region EVENT CALLBACKS
        private static void OnProgressValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CircularProgressBar control = d as CircularProgressBar;
            if (control == null) return;
            control.SetProgress();
        }

        private static void OnProgressMaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CircularProgressBar control = d as CircularProgressBar;
            if (control == null) return;
            control.SetProgress();
        }
        #endregion // EVENT CALLBACKS


        #region CONSTRUCTORS
        public CircularProgressBar()
        {
            InitializeComponent();

            // At ContextIdle priority, ticks wait behind higher-priority dispatcher work. The 75
            // ms interval with a 36-degree step gives one full turn in about 750 ms.
            this.animationTimer = new DispatcherTimer(DispatcherPriority.ContextIdle, this.Dispatcher);
            this.animationTimer.Interval = new TimeSpan(0, 0, 0, 0, 75);
        }
        #endregion // CONSTRUCTORS


        #region EVENT HANDLERS

        private void Start()
        {
            this.animationTimer.Tick += new EventHandler(HandleAnimationTick);
            this.animationTimer.Start();
        }

        private void Stop()
        {
            this.animationTimer.Stop();
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method.
            this.animationTimer.Tick -= new EventHandler(HandleAnimationTick);
        }

        private void HandleAnimationTick(object sender, EventArgs e)
        {
            // 36 degrees equals the spacing between ellipses (0.2π), so each tick moves the
            // pattern by one slot. The modulo keeps the angle below 360.
            this.SpinnerRotate.Angle = (this.SpinnerRotate.Angle + 36) % 360;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            int offset = 0;
            // Slots start at π and step by 0.2π, which makes ten slots with nine filled and one
            // gap. Slot 0 gives Left 50, Top 0; slot 1 gives Left about 20.6, Top about 9.5. The
            // empty slot sits near Left 79.4, Top 9.5.
            SetPosition(C0, offset + Math.PI, 0, 0.2 * Math.PI);
            SetPosition(C1, offset + Math.PI, 1, 0.2 * Math.PI);
            SetPosition(C2, offset + Math.PI, 2, 0.2 * Math.PI);
            SetPosition(C3, offset + Math.PI, 3, 0.2 * Math.PI);
            SetPosition(C4, offset + Math.PI, 4, 0.2 * Math.PI);
            SetPosition(C5, offset + Math.PI, 5, 0.2 * Math.PI);
            SetPosition(C6, offset + Math.PI, 6, 0.2 * Math.PI);
            SetPosition(C7, offset + Math.PI, 7, 0.2 * Math.PI);
            SetPosition(C8, offset + Math.PI, 8, 0.2 * Math.PI);
        }

        private void SetPosition(Ellipse ellipse, double offset, double posOffSet, double step)
        {
            // Sine feeds Left and cosine feeds Top on a radius of 50 around (50, 50). These values
            // place each ellipse's top-left corner, not its centre.
            ellipse.SetValue(Canvas.LeftProperty, 50.0 + Math.Sin(offset + (posOffSet * step)) * 50);
            ellipse.SetValue(Canvas.TopProperty, 50.0 + Math.Cos(offset + (posOffSet * step)) * 50);
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            this.Stop();
        }

        private void HandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The timer is never started in the designer.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            bool value = (bool)e.NewValue;
            if (value == true)
                this.Start();
            else
                this.Stop();
        }
        #endregion // EVENT HANDLERS


        #region PROPERTIES

        public Visibility ProgressTextVisibility
        {
            get { return (Visibility)GetValue(ProgressTextVisibilityProperty); }
            set { SetValue(ProgressTextVisibilityProperty, value); }
        }

        public decimal ProgressMaximum
        {
            get { return (decimal)GetValue(ProgressMaximumProperty); }
            set
            {
                // Here SetProgress runs even for an unchanged value, where the callback would not
                // fire. Bindings and styles bypass this setter and rely on the callback alone. A
                // new value set through the wrapper therefore runs SetProgress twice.
                SetValue(ProgressMaximumProperty, value);
                SetProgress();
            }
        }

        public decimal ProgressValue
        {
            get { return (decimal)GetValue(ProgressValueProperty); }
            set
            {
                SetValue(ProgressValueProperty, value);
                SetProgress();
            }
        }

        private void SetProgress()
        {
            var progressPercentage = default(decimal);
            // Values at or above the maximum show 100, which covers a zero maximum with a
            // non-negative value before any division. Otherwise the ratio is rounded with
            // decimal.Round's default banker's rounding: 37 of 120 gives 30.83, shown as 31, and 1
            // of 8 gives 12.5, shown as 12.
            if (this.ProgressValue >= this.ProgressMaximum)
                progressPercentage = 100;
            else
                progressPercentage = decimal.Round((ProgressValue / ProgressMaximum) * 100, 0);

            // The number is followed by the current UI culture's percent symbol, for example 31%.
            this.PART_ProgressPercent.Text = string.Format("{0}{1}", progressPercentage, CultureInfo.CurrentUICulture.NumberFormat.PercentSymbol);
        }
        #endregion // PROPERTIES
    }
}
