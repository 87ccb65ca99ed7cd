/*
 * Pairs a label with an edit control inside a templated UserControl. Most dependency properties
 * are plain values for the template to bind. OnApplyTemplate finds the "Label" and
 * "ContentPresenter" parts, keeps them, and subscribes to the presenter's TemplateApplied event.
 * When that event fires, the handler looks up "EditControl" inside the presenter's content
 * template and makes it the label's Target. The label's access key then moves focus to that
 * control. The LabelPlacement change callback rejects Left by throwing.
 */
using NORDABEX.UMS.Client.Presentation.Controls.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.Groups
{
    using Label = System.Windows.Controls.Label;

    public class ControlGroup : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Defaults to TextBox when nothing is set.
        /// </summary>
        public static readonly DependencyProperty ControlGroupTypeProperty = DependencyProperty.Register("ControlGroupType", typeof(ControlGroupType), typeof(ControlGroup), new UIPropertyMetadata(ControlGroupType.TextBox));
        /// <summary>
        /// Defaults to Top. Its callback throws for Left, so a Left value from XAML, a style or a
        /// binding raises NotSupportedException.
        /// </summary>
        public static DependencyProperty LabelPlacementProperty = DependencyProperty.Register("LabelPlacement", typeof(ControlPlacement), typeof(ControlGroup), new FrameworkPropertyMetadata(ControlPlacement.Top, new PropertyChangedCallback(LabelPlacement_PropertyChanged)));
        public static DependencyProperty LabelSharedGroupNameProperty = DependencyProperty.Register("LabelSharedGroupName", typeof(String), typeof(ControlGroup), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        public static DependencyProperty LabelContentProperty = DependencyProperty.Register("LabelContent", typeof(Object), typeof(ControlGroup), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// Defaults to false; nothing in this class reads it, so its effect comes only from
        /// template bindings.
        /// </summary>
        public static DependencyProperty IsMandatoryProperty = DependencyProperty.Register("IsMandatory", typeof(Boolean), typeof(ControlGroup), new FrameworkPropertyMetadata(false));
        public static DependencyProperty LabelTextAlignmentProperty = DependencyProperty.Register("LabelTextAlignment", typeof(TextAlignment), typeof(ControlGroup), new FrameworkPropertyMetadata(TextAlignment.Left));
        public static readonly DependencyProperty LabelHorizontalAlignmentProperty = DependencyProperty.Register("LabelHorizontalAlignment", typeof(HorizontalAlignment), typeof(ControlGroup), new UIPropertyMetadata(HorizontalAlignment.Left));
        public static readonly DependencyProperty LabelVerticalAlignmentProperty = DependencyProperty.Register("LabelVerticalAlignment", typeof(VerticalAlignment), typeof(ControlGroup), new UIPropertyMetadata(VerticalAlignment.Center));
        public static DependencyProperty LabelToolTipProperty = DependencyProperty.Register("LabelToolTip", typeof(Object), typeof(ControlGroup), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        public static readonly DependencyProperty ControlStyleProperty = DependencyProperty.Register("ControlStyle", typeof(Style), typeof(ControlGroup), new UIPropertyMetadata((PropertyChangedCallback)null));
        public static DependencyProperty ControlSharedGroupNameProperty = DependencyProperty.Register("ControlSharedGroupName", typeof(String), typeof(ControlGroup), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// Unlike IsMandatory this boolean defaults to true, so templates see vertical auto-size on
        /// unless it is turned off.
        /// </summary>
        public static DependencyProperty IsControlAutoSizeVerticalProperty = DependencyProperty.Register("IsControlAutoSizeVertical", typeof(Boolean), typeof(ControlGroup), new FrameworkPropertyMetadata(true));
        #endregion

        #region Private Members

        /// <summary>
        /// Both fields are assigned only in OnApplyTemplate, and only once both template parts are
        /// found. Until then they stay null.
        /// </summary>
        private Label Label;
        private ContentPresenterEx ContentPresenterEx;

        #endregion

        #region CLR Properties

        public ControlGroupType ControlGroupType
        {
            get { return (ControlGroupType)GetValue(ControlGroupTypeProperty); }
            set { SetValue(ControlGroupTypeProperty, value); }
        }

        public ControlPlacement LabelPlacement
        {
            get
            {
                return (ControlPlacement)GetValue(LabelPlacementProperty);
            }
            set
            {
                SetValue(LabelPlacementProperty, value);
            }
        }

        public string LabelSharedGroupName
        {
            get { return (string)GetValue(LabelSharedGroupNameProperty); }
            set { SetValue(LabelSharedGroupNameProperty, value); }
        }

        public object LabelContent
        {
            get { return GetValue(LabelContentProperty); }
            set { SetValue(LabelContentProperty, value); }
        }

        public bool IsMandatory
        {
            get { return (bool)GetValue(IsMandatoryProperty); }
            set { SetValue(IsMandatoryProperty, value); }
        }
        public TextAlignment LabelTextAlignment
        {
            get { return (TextAlignment)GetValue(LabelTextAlignmentProperty); }
            set { SetValue(LabelTextAlignmentProperty, value); }
        }

        public HorizontalAlignment LabelHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(LabelHorizontalAlignmentProperty); }
            set { SetValue(LabelHorizontalAlignmentProperty, value); }
        }

        public VerticalAlignment LabelVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(LabelVerticalAlignmentProperty); }
            set { SetValue(LabelVerticalAlignmentProperty, value); }
        }

        public Style ControlStyle
        {
            get { return (Style)GetValue(ControlStyleProperty); }
            set { SetValue(ControlStyleProperty, value); }
        }

        public string ControlSharedGroupName
        {
            get { return (string)GetValue(ControlSharedGroupNameProperty); }
            set { SetValue(ControlSharedGroupNameProperty, value); }
        }
        public Boolean IsControlAutoSizeVertical
        {
            get { return (Boolean)GetValue(IsControlAutoSizeVerticalProperty); }
            set { SetValue(IsControlAutoSizeVerticalProperty, value); }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Keys the default style to ControlGroup so the theme's style and template, which must
        /// contain the named parts, apply.
        /// </summary>
        static ControlGroup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ControlGroup), new FrameworkPropertyMetadata(typeof(ControlGroup)));
        }

        #endregion

        #region Private Implementations

        /// <summary>
        /// Runs on every LabelPlacement change. Any value other than Left, for example Top, passes
        /// without further action.
        /// </summary>
        private static void LabelPlacement_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o is ControlGroup))
                return;

            if ((ControlPlacement)e.NewValue == ControlPlacement.Left)
            {
                // The message embeds the rejected value, e.g. "Control placement 'Left' not
                // supported."
                throw new NotSupportedException(String.Format("Control placement '{0}' not supported.", e.NewValue.ToString()));
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The handler is subscribed only after both fields are set. It checks the sender's type
        /// but then reads the stored field, which refers to the same presenter it subscribed to.
        /// </summary>
        private void ContentPresenterEx_TemplateApplied(object sender, EventArgs e)
        {
            if (!(sender is ContentPresenterEx))
                return;

            // FindName uses the presenter as the templated parent, so only an element named
            // "EditControl" inside the presenter's content template matches. If none is found or
            // it isn't a UIElement, Target stays as it was.
            UIElement mainUIElement = ContentPresenterEx.ContentTemplate.FindName("EditControl", ContentPresenterEx) as UIElement;
            if (mainUIElement == null)
                return;

            Label.Target = mainUIElement;
        }

        #endregion

        #region Public Overrides

        /// <summary>
        /// The label is checked first, then the presenter. If either is missing, the method returns
        /// before assigning any field or subscribing, so the label never gets a Target.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Label label = Template.FindName("Label", this) as Label;
            if (label == null)
                return;

            ContentPresenterEx contentPresenterEx = Template.FindName("ContentPresenter", this) as ContentPresenterEx;
            if (contentPresenterEx == null)
                return;

            Label = label;
            ContentPresenterEx = contentPresenterEx;
            // Subscribing last ensures both fields are non-null whenever the handler runs.
            contentPresenterEx.TemplateApplied += ContentPresenterEx_TemplateApplied;
        }
        #endregion
    }
}
