using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Controls.Button
{
    /// <summary>
    /// Represents a button that opens a popup.
    /// </summary>
    /// <remarks>
    /// <a href="http://stackoverflow.com/questions/25504558/creating-a-dropdownbutton-toggle-with-mahapps-dropdown-button/25707316#25707316">http://stackoverflow.com/questions/25504558/creating-a-dropdownbutton-toggle-with-mahapps-dropdown-button/25707316#25707316</a>
    /// </remarks>
    [TemplatePart(Name = PART_Popup, Type = typeof (Popup))]
    [TemplatePart(Name = PART_ToggleButton, Type = typeof (ToggleButton))]
    public class PopupButton : ContentControl, ICommandSource
    {
        #region Public

        /// <summary>
        /// Static constructor.
        /// </summary>
        static PopupButton()
        {
            // register for PopupContent property changes
            PopupContentProperty = DependencyProperty.Register("PopupContent", typeof (UIElement), typeof (PopupButton),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange,
                    PopupContent_PropertyChanged));

            // register for PopupContentTemplate property changes
            PopupContentTemplateProperty = DependencyProperty.Register("PopupContentTemplate", typeof (DataTemplate),
                typeof (PopupButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                          FrameworkPropertyMetadataOptions.AffectsArrange,
                    PopupContentTemplate_PropertyChanged));

            // register for IsOpen property changes
            IsOpenProperty = DependencyProperty.Register("IsOpen", typeof (bool), typeof (PopupButton),
                new FrameworkPropertyMetadata(false, IsOpen_PropertyChanged));

            // register for Command property changes
            CommandProperty = DependencyProperty.Register("Command", typeof (ICommand), typeof (PopupButton), new PropertyMetadata(null, Command_PropertyChanged));

            // register for CommandParameter property changes
            CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof (object), typeof (PopupButton), new PropertyMetadata(null));

            // register for CommandTarget property changes
            CommandTargetProperty = DependencyProperty.Register("CommandTarget", typeof (IInputElement), typeof (PopupButton), new PropertyMetadata(null));

            // register routed events
            ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (PopupButton));
            // Opened and Closed are raised from IsOpen changes in OnIsOpenChanged, not from the
            // Popup part's own events.
            OpenedEvent = EventManager.RegisterRoutedEvent("Opened", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (PopupButton));
            ClosedEvent = EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (PopupButton));

            // override metadata
            DefaultStyleKeyProperty.OverrideMetadata(typeof (PopupButton), new FrameworkPropertyMetadata(typeof (PopupButton)));
        }

        #endregion

        #region Properties

        /// <summary>
        /// The template's popup part. The setter keeps the Opened handler attached to the current
        /// part only.
        /// </summary>
        private Popup _Popup;

        /// <summary>
        /// Gets or sets the <see cref="Popup"/> part.
        /// </summary>
        public Popup Popup
        {
            get { return _Popup; }
            private set
            {
                // Skipping the same instance keeps a reapplied template from adding the Opened
                // handler twice.
                if (_Popup == value)
                    return;

                // remove handler if needed
                if (_Popup != null)
                    _Popup.Opened -= Popup_Opened;

                _Popup = value;

                // add handler if needed
                if (_Popup != null)
                    _Popup.Opened += Popup_Opened;
            }
        }

        private ToggleButton _ToggleButton;

        /// <summary>
        /// Gets or sets the <see cref="ToggleButton"/> part.
        /// </summary>
        public ToggleButton ToggleButton
        {
            get { return _ToggleButton; }
            private set
            {
                // Same rule as for the popup: the Click handler is attached only to the current
                // toggle button part.
                if (_ToggleButton == value)
                    return;

                // Unsubscribing first means a button from a replaced template no longer reaches
                // OnClick.
                if (_ToggleButton != null)
                    _ToggleButton.Click -= ToggleButton_Click;

                _ToggleButton = value;

                if (_ToggleButton != null)
                    _ToggleButton.Click += ToggleButton_Click;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// These are the part names a template must use. A missing or wrongly typed part leaves its
        /// property null, and the behaviour tied to it stops: no focus on open, or no Click and
        /// command.
        /// </summary>
        public const string PART_Popup = "PART_Popup";
        public const string PART_ToggleButton = "PART_ToggleButton";
        /// <summary>
        /// These are assigned once, in the static constructor.
        /// </summary>
        public static DependencyProperty PopupContentProperty;
        public static DependencyProperty PopupContentTemplateProperty;
        public static DependencyProperty IsOpenProperty;

        #endregion

        #region ICommandsource Members

        /// <summary>
        /// <see cref="ICommandSource.Command"/>
        /// </summary>
        public static readonly DependencyProperty CommandProperty;

        /// <summary>
        /// <see cref="ICommandSource.CommandParameter"/>
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty;

        /// <summary>
        /// <see cref="ICommandSource.CommandTarget"/>
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty;

        /// <summary>
        /// Identifies the routed event fired when the button is clicked.
        /// </summary>
        public static readonly RoutedEvent ClickEvent;

        /// <summary>
        /// Identifies the routed event fired when the popup is opened.
        /// </summary>
        public static readonly RoutedEvent OpenedEvent;

        /// <summary>
        /// Identifies the routed event fired when the popup is closed.
        /// </summary>
        public static readonly RoutedEvent ClosedEvent;

        #endregion

        #region DependencyProperties

        /// <summary>
        /// The static callbacks forward to the virtual instance hooks so that subclasses can react.
        /// The cast makes them do nothing for any other owner type.
        /// </summary>
        private static void PopupContent_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            (o as PopupButton)?.OnPopupContentChanged(e);
        }

        private static void PopupContentTemplate_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            (o as PopupButton)?.OnPopupContentTemplateChanged(e);
        }

        private static void IsOpen_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            (o as PopupButton)?.OnIsOpenChanged(e);
        }

        private static void Command_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            (o as PopupButton)?.OnCommandChanged(e);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The handlers are attached in code, so Escape and outside clicks close the popup whatever
        /// template is used.
        /// </summary>
        public PopupButton()
        {
            IsVisibleChanged += this_IsVisibleChanged;

            // Escape is seen only when the key event reaches this element.
            Keyboard.AddKeyDownHandler(this, this_KeyDown);
            // This event arrives only while an element holds mouse capture, so outside clicks
            // close the popup only during capture.
            Mouse.AddPreviewMouseDownOutsideCapturedElementHandler(this, this_MouseDownOutsideCapturedElement);
        }

        #endregion

        /// <summary>
        /// Only hiding matters here. Becoming visible never reopens the popup.
        /// </summary>
        private void this_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var popup = Popup;
            if (popup == null)
                return;

            var visible = (bool) e.NewValue;
            var open = popup.IsOpen;
            // Closing the part and releasing capture keeps the popup from staying open after its
            // anchor is hidden.
            if (!visible && open)
            {
                popup.IsOpen = false;
                ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Focus is moved only once the popup reports itself open.
        /// </summary>
        private void Popup_Opened(object sender, EventArgs e)
        {
            var popup = sender as Popup;
            if (popup == null || !popup.IsOpen)
                return;

            // Only PopupContent is considered. Content that comes from PopupContentTemplate alone
            // is not focused here.
            var content = PopupContent;
            if (content == null)
                return;
            content.SetElementFocus();
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            OnClick();
        }

        private void this_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are ignored. Handled is never set, so Escape keeps routing after the
            // popup closes.
            if (e.Key == Key.Escape)
                ClosePopup();
        }

        /// <summary>
        /// Any mouse button closes the popup.
        /// </summary>
        private void this_MouseDownOutsideCapturedElement(object sender, MouseButtonEventArgs e)
        {
            ClosePopup();
        }

        /// <summary>
        /// IsEnabled is recomputed here, when the attached command raises CanExecuteChanged, and
        /// when the command itself changes.
        /// </summary>
        private void Command_CanExecuteChanged(object sender, EventArgs e)
        {
            IsEnabled = CanExecuteCommand();
        }

        #region Methods

        /// <summary>
        /// Fired when the user clicks on the button.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        /// <summary>
        /// Fired when the popup gets opened.
        /// </summary>
        public event RoutedEventHandler Opened
        {
            add { AddHandler(OpenedEvent, value); }
            remove { RemoveHandler(OpenedEvent, value); }
        }

        /// <summary>
        /// Fired when the popup gets closed.
        /// </summary>
        public event RoutedEventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="UIElement"/> to display in the popup.
        /// </summary>
        public UIElement PopupContent
        {
            get { return (UIElement) GetValue(PopupContentProperty); }
            set { SetValue(PopupContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> to display as the popup content.
        /// </summary>
        public DataTemplate PopupContentTemplate
        {
            get { return (DataTemplate) GetValue(PopupContentTemplateProperty); }
            set { SetValue(PopupContentTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the popup is open.
        /// </summary>
        public bool IsOpen
        {
            get { return (bool) GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>Provides the behavior for the Control. The Command specifies the action to perform.</summary>
        /// <returns>The command that specifies the action to perform.</returns>
        [TypeConverter(typeof (CommandConverter))]
        public ICommand Command
        {
            get { return (ICommand) GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>Specifies the parameter to pass to the <see cref="P:System.Windows.Controls.Primitives.ButtonBase.Command"/> property of a <see cref="T:System.Windows.Controls.Primitives.ButtonBase"/>. </summary>
        /// <returns>The parameter to pass to the <see cref="P:System.Windows.Controls.Primitives.ButtonBase.Command"/> property. The default value is null.</returns>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>Specifies the element to raise the command on. </summary>
        /// <returns>The element to raise the command on.</returns>
        public IInputElement CommandTarget
        {
            get { return (IInputElement) GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <summary>
        /// <see cref="M:System.Windows.Controls.Control.OnApplyTemplate"/>
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The `as` casts give null for a missing part. The setters then detach the handlers
            // from the previous part.
            Popup = GetTemplateChild(PART_Popup) as Popup;
            ToggleButton = GetTemplateChild(PART_ToggleButton) as ToggleButton;
        }

        protected virtual void OnPopupContentChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        protected virtual void OnPopupContentTemplateChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// These events follow the IsOpen property, so setting IsOpen from code raises them as
        /// well.
        /// </summary>
        protected virtual void OnIsOpenChanged(DependencyPropertyChangedEventArgs e)
        {
            if ((bool) e.NewValue)
                RaiseEvent(new RoutedEventArgs(OpenedEvent));
            else
                RaiseEvent(new RoutedEventArgs(ClosedEvent));
        }

        /// <summary>Occurs when the value of the <see cref="P:System.Windows.Controls.Primitives.ButtonBase.Command"/> property is changed. </summary>
        /// <param name="e"/>
        protected virtual void OnCommandChanged(DependencyPropertyChangedEventArgs e)
        {
            // The old command is unsubscribed before the new one is subscribed, so a replaced
            // command no longer drives IsEnabled. Null on either side is skipped because Attach
            // and Detach throw on null.
            var oldCommand = e.OldValue as ICommand;
            if (oldCommand != null)
                DetachCommand(oldCommand);

            var newCommand = e.NewValue as ICommand;
            if (newCommand != null)
                AttachCommand(newCommand);

            IsEnabled = newCommand == null || CanExecuteCommand();
        }

        /// <summary>Occurs when the <see cref="E:System.Windows.Controls.Primitives.ButtonBase.Click"/> event fires. This method is called any time the <see cref="M:System.Windows.Controls.Primitives.ButtonBase.OnClick"/> implementation is called.</summary>
        protected virtual void OnClick()
        {
            // Click handlers run first, even when no command is set. The command then runs without
            // a CanExecute check at click time.
            RaiseEvent(new RoutedEventArgs(ClickEvent));
            ExecuteCommand();
        }

        /// <summary>Attaches this object as a handler for events from the specified command.</summary>
        /// <param name="command">The command for which to attach this object as a handler.</param>
        private void AttachCommand(ICommand command)
        {
            if (command == null) throw new ArgumentNullException("command");

            command.CanExecuteChanged += Command_CanExecuteChanged;
        }

        /// <summary>Detaches this object as a handler for events from the specified command.</summary>
        /// <param name="command">The command for which to detach this object as a handler.</param>
        private void DetachCommand(ICommand command)
        {
            if (command == null) throw new ArgumentNullException("command");

            command.CanExecuteChanged -= Command_CanExecuteChanged;
        }

        /// <summary>Executes any specified <see cref="P:System.Windows.Controls.Primitives.ButtonBase.Command"/>. This method is called any time the <see cref="M:System.Windows.Controls.Primitives.ButtonBase.OnClick"/> implementation is called.</summary>
        private void ExecuteCommand()
        {
            ICommand command = Command;
            if (command == null)
                return;

            // A RoutedCommand is routed from CommandTarget. When the target is null, WPF routes it
            // from the element with keyboard focus.
            var routedCommand = command as RoutedCommand;
            if (routedCommand != null)
                routedCommand.Execute(CommandParameter, CommandTarget);
            else
                command.Execute(CommandParameter);
        }

        /// <summary>Determines whether the specified <see cref="P:System.Windows.Controls.Primitives.ButtonBase.Command"/> can be executed on the control.</summary>
        /// <returns>true if the command can be executed on the control; otherwise, false if the command is null or cannot be executed.</returns>
        private bool CanExecuteCommand()
        {
            // With no command this returns false, so a later CanExecuteChanged would disable the
            // control.
            ICommand command = Command;
            if (command == null)
                return false;

            var routedCommand = command as RoutedCommand;
            if (routedCommand != null)
                return routedCommand.CanExecute(CommandParameter, CommandTarget);

            return command.CanExecute(CommandParameter);
        }

        private void ClosePopup()
        {
            // The guard leaves IsOpen, and any binding on it, untouched when it is already false.
            // Mouse capture is released either way.
            if (IsOpen)
                IsOpen = false;

            ReleaseMouseCapture();
        }

        #endregion
    }
}
