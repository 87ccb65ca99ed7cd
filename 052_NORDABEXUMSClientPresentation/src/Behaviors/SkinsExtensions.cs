/*
 * Skins a Panel, Border or Control through attached properties, taking brushes from the shared
 * SkinPresentation instance by skin type and element size. Each change of a skin type first clears
 * the handlers left by the previous value, saves the element's own brushes when leaving None and
 * restores them on returning to None. Any other value is applied at once if the element is loaded,
 * or else on Loaded. Handlers for SkinChanged, SizeChanged and Loaded are stored in private
 * attached properties so the next change can unsubscribe exactly those delegates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NORDABEX.UMS.Client.Presentation.Common;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// This is a collection of static attached property methods to enable easy composability for 
    /// skinning various UI elements.
    /// </summary>
    public static class SkinsExtensions
    {

        // use attached properties so we can apply to buttons, textboxes, and anything else with a simple background and foreground.


        #region stuff
        /// <summary>
        /// Set this to apply a UMS skin to a panel element.
        /// </summary>
        public static readonly DependencyProperty PanelSkinTypeProperty = DependencyProperty.RegisterAttached("PanelSkinType", typeof(UMSSkinType), typeof(SkinsExtensions),
            new FrameworkPropertyMetadata(UMSSkinType.None, FrameworkPropertyMetadataOptions.None, PanelSkinTypeProperty_PropertyChanged));
        /// <summary>
        /// Gets the UMS skin type of panel.
        /// </summary>
        /// <param name="Panel">The panel.</param>
        public static UMSSkinType GetPanelSkinType(Panel Panel)
        {
            // The boxed value from the dependency property store is unboxed to the enum; a panel
            // that was never set yields None, the registered default.
            return (UMSSkinType)Panel.GetValue(PanelSkinTypeProperty);
        }

        /// <summary>
        /// Sets the UMS skin type of panel.
        /// </summary>
        /// <param name="Panel">The panel.</param>
        /// <param name="Value">The value.</param>
        public static void SetPanelSkinType(Panel Panel, UMSSkinType Value)
        {
            // As with any dependency property, PanelSkinTypeProperty_PropertyChanged runs only
            // when the new value differs from the current one.
            Panel.SetValue(PanelSkinTypeProperty, Value);
        }

        /// <summary>
        /// Set this to apply a UMS skin to a border element.
        /// </summary>
        public static readonly DependencyProperty BorderSkinTypeProperty = DependencyProperty.RegisterAttached("BorderSkinType", typeof(UMSSkinType), typeof(SkinsExtensions),
            new FrameworkPropertyMetadata(UMSSkinType.None, FrameworkPropertyMetadataOptions.None, BorderSkinTypeProperty_PropertyChanged));
        /// <summary>
        /// Gets the border skin type.
        /// </summary>
        /// <param name="Border">The border.</param>
        public static UMSSkinType GetBorderSkinType(Border Border)
        {
            return (UMSSkinType)Border.GetValue(BorderSkinTypeProperty);
        }

        /// <summary>
        /// Sets the border skin type.
        /// </summary>
        /// <param name="Border">The border.</param>
        /// <param name="Value">The value.</param>
        public static void SetBorderSkinType(Border Border, UMSSkinType Value)
        {
            Border.SetValue(BorderSkinTypeProperty, Value);
        }

        /// <summary>
        /// Set this to apply a UMS skin to a control element.
        /// </summary>
        public static readonly DependencyProperty ControlSkinTypeProperty = DependencyProperty.RegisterAttached("ControlSkinType", typeof(UMSSkinType), typeof(SkinsExtensions),
            new FrameworkPropertyMetadata(UMSSkinType.None, FrameworkPropertyMetadataOptions.None, ControlSkinTypeProperty_PropertyChanged));
        /// <summary>
        /// Gets the UMS skin type of control.
        /// </summary>
        /// <param name="Control">The control.</param>
        public static UMSSkinType GetControlSkinType(Control Control)
        {
            return (UMSSkinType)Control.GetValue(ControlSkinTypeProperty);
        }

        /// <summary>
        /// Sets the UMS skin type of control.
        /// </summary>
        /// <param name="Control">The control.</param>
        /// <param name="Value">The value.</param>
        public static void SetControlSkinType(Control Control, UMSSkinType Value)
        {
            Control.SetValue(ControlSkinTypeProperty, Value);
        }
        #endregion attached property definitions

        #region attached dependency properties and property method wrappers to hold event handlers
        /// <summary>
        /// Holds the per-element delegate given to the SkinChanged subscription so
        /// ClearElementHandlers can remove that same delegate; it is null when no skin has been
        /// applied.
        /// </summary>
        private static readonly DependencyProperty SkinChangedHandlerProperty = DependencyProperty.RegisterAttached("SkinChangedHandler", typeof(EventHandler), typeof(SkinsExtensions),
            new PropertyMetadata(null));

        /// <summary>
        /// Returns null for an element that has never been skinned, which ClearElementHandlers
        /// treats as nothing to remove.
        /// </summary>
        private static EventHandler GetSkinChangedHandler(FrameworkElement Element)
        {
            return (EventHandler)Element.GetValue(SkinChangedHandlerProperty);
        }

        private static void SetSkinChangedHandler(FrameworkElement Element, EventHandler Value)
        {
            Element.SetValue(SkinChangedHandlerProperty, Value);
        }

        /// <summary>
        /// Holds the SizeChanged delegate attached to this element, kept so a later skin change can
        /// detach it.
        /// </summary>
        private static readonly DependencyProperty SizeChangedHandlerProperty = DependencyProperty.RegisterAttached("SizeChangedHandler", typeof(SizeChangedEventHandler), typeof(SkinsExtensions),
            new PropertyMetadata(null));

        private static SizeChangedEventHandler GetSizeChangedHandler(FrameworkElement Element)
        {
            return (SizeChangedEventHandler)Element.GetValue(SizeChangedHandlerProperty);
        }

        private static void SetSizeChangedHandler(FrameworkElement Element, SizeChangedEventHandler Value)
        {
            Element.SetValue(SizeChangedHandlerProperty, Value);
        }

        /// <summary>
        /// Holds the Loaded delegate, which is set only when the skin was assigned before the
        /// element loaded. It stays subscribed until the next skin change clears it, so every
        /// Loaded reapplies the skin.
        /// </summary>
        private static readonly DependencyProperty LoadedHandlerProperty = DependencyProperty.RegisterAttached("LoadedHandler", typeof(RoutedEventHandler), typeof(SkinsExtensions),
            new PropertyMetadata(null));

        private static RoutedEventHandler GetLoadedHandler(FrameworkElement Element)
        {
            return (RoutedEventHandler)Element.GetValue(LoadedHandlerProperty);
        }

        private static void SetLoadedHandler(FrameworkElement Element, RoutedEventHandler Value)
        {
            Element.SetValue(LoadedHandlerProperty, Value);
        }
        #endregion attached dependency property helper methods

        #region attached dependency properties and property method wrappers to hold preskin brushes
        /// <summary>
        /// Background the element had before it was first skinned; it is written only on a change
        /// away from None and read back when the skin returns to None.
        /// </summary>
        private static readonly DependencyProperty PreskinBackgroundProperty = DependencyProperty.RegisterAttached("PreskinBackground", typeof(Brush), typeof(SkinsExtensions),
            new PropertyMetadata(null));

        private static Brush GetPreskinBackground(FrameworkElement Element)
        {
            return (Brush)Element.GetValue(PreskinBackgroundProperty);
        }

        private static void SetPreskinBackground(FrameworkElement Element, Brush Value)
        {
            Element.SetValue(PreskinBackgroundProperty, Value);
        }

        /// <summary>
        /// Foreground saved before skinning; only Controls use it, because panels and borders are
        /// skinned through their background alone.
        /// </summary>
        private static readonly DependencyProperty PreskinForegroundProperty = DependencyProperty.RegisterAttached("PreskinForeground", typeof(Brush), typeof(SkinsExtensions),
            new PropertyMetadata(null));

        private static Brush GetPreskinForeground(FrameworkElement Element)
        {
            return (Brush)Element.GetValue(PreskinForegroundProperty);
        }

        private static void SetPreskinForeground(FrameworkElement Element, Brush Value)
        {
            Element.SetValue(PreskinForegroundProperty, Value);
        }
        #endregion attached dependency property helper methods

        #region attached property change callbacks
        /// <summary>
        /// Example: a Panel with a white background goes from None to A, which saves white. Going
        /// from A to B saves nothing because the old value is not None, so white survives, and B to
        /// None restores white.
        /// </summary>
        private static void PanelSkinTypeProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            Panel Panel = o as Panel;
            if (Panel == null)
                return;

            // Handlers from the previous skin value are removed first, so each element has at most
            // one set subscribed, including after a return to None.
            ClearElementHandlers(Panel);
            if ((UMSSkinType)e.OldValue == UMSSkinType.None)
            {
                // save preskin brushes
                SetPreskinBackground(Panel, Panel.Background);
            }

            UMSSkinType value = (UMSSkinType)e.NewValue;
            // None means unskinned: the saved background goes back even if it was null.
            if (value == UMSSkinType.None)
            {
                // restore preskin brushes
                Panel.Background = GetPreskinBackground(Panel);
                // Returning here leaves no handlers attached, since they were already cleared
                // above.
                return;
            }

            // set skin changed handler
            EventHandler skinChangedHandler = (EventHandler)((sender, args) =>
            {
                // This handler is subscribed on the shared SkinPresentation, so its sender is not
                // the panel; the captured panel is used instead, and its current skin type is read
                // when the event fires.
                UMSSkinType skinType = GetPanelSkinType(Panel);
                SetPanelPresentation(Panel, skinType);
            });

            // Skin brushes depend on size, so each resize fetches a presentation for the new width
            // and height from the event arguments rather than from ActualWidth.
            SizeChangedEventHandler sizeChangedHandler = (SizeChangedEventHandler)((sender, args) =>
            {
                Panel panel_ = sender as Panel;
                // Resizes before the panel has loaded are ignored; the Loaded handler or the
                // immediate apply below covers the first presentation.
                if (!panel_.IsLoaded)
                    return;
                UMSSkinType skinType = GetPanelSkinType(panel_);
                SetPanelPresentation(panel_, skinType, args.NewSize.Width, args.NewSize.Height);
            });

            // Stays null when the panel is already loaded, in which case SetElementHandlers
            // subscribes no Loaded handler.
            RoutedEventHandler loadedHandler = null;
            if (Panel.IsLoaded)
            {
                // A panel that is already loaded gets its brush now, sized by its ActualWidth and
                // ActualHeight.
                SetPanelPresentation(Panel, value);
            }
            else
            {
                // set handler to switch skin once it is loaded
                loadedHandler = (RoutedEventHandler)((sender, args) => 
                {
                    Panel Panel_ = sender as Panel;
                    UMSSkinType skinType = GetPanelSkinType(Panel_);
                    SetPanelPresentation(Panel_, skinType);
                });
            }

            // All handlers are registered after the immediate apply, and null ones are skipped.
            SetElementHandlers(Panel, skinChangedHandler, sizeChangedHandler, loadedHandler);
        }

        /// <summary>
        /// Follows the same sequence as the panel callback, applied to a Border's background.
        /// </summary>
        private static void BorderSkinTypeProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            Border Border = o as Border;
            if (Border == null)
                return;

            ClearElementHandlers(Border);
            // Only the first move away from None records the border's own background; switching
            // between two skins keeps that first saved brush.
            if ((UMSSkinType)e.OldValue == UMSSkinType.None)
            {
                // save preskin brushes
                SetPreskinBackground(Border, Border.Background);
            }

            UMSSkinType value = (UMSSkinType)e.NewValue;
            if (value == UMSSkinType.None)
            {
                // restore preskin brushes
                Border.Background = GetPreskinBackground(Border);
                return;
            }

            // set skin changed handler
            EventHandler skinChangedHandler = (EventHandler)((sender, args) =>
            {
                UMSSkinType skinType = GetBorderSkinType(Border);
                SetBorderPresentation(Border, skinType);
            });

            SizeChangedEventHandler sizeChangedHandler = (SizeChangedEventHandler)((sender, args) =>
            {
                // Unlike the panel version, this applies the skin on every resize without checking
                // IsLoaded.
                Border border = sender as Border;
                UMSSkinType skinType = GetBorderSkinType(border);
                SetBorderPresentation(border, skinType, args.NewSize.Width, args.NewSize.Height);
            });

            RoutedEventHandler loadedHandler = null;
            if (Border.IsLoaded)
            {
                // A border that is not yet loaded defers to the Loaded handler built below.
                SetBorderPresentation(Border, value);
            }
            else
            {
                // set handler to switch skin once it is loaded
                loadedHandler = (RoutedEventHandler)((sender, args) =>
                {
                    Border Border_ = sender as Border;
                    UMSSkinType skinType = GetBorderSkinType(Border_);
                    SetBorderPresentation(Border_, skinType);
                });
            }

            SetElementHandlers(Border, skinChangedHandler, sizeChangedHandler, loadedHandler);
        }

        /// <summary>
        /// Control variant: both Background and Foreground are saved, restored and skinned.
        /// </summary>
        private static void ControlSkinTypeProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            Control Control = o as Control;
            if (Control == null)
                return;

            ClearElementHandlers(Control);
            if ((UMSSkinType)e.OldValue == UMSSkinType.None)
            {
                // save preskin brushes
                SetPreskinBackground(Control, Control.Background);
                // Foreground is saved alongside background because controls are the only skinned
                // type that gets a foreground brush.
                SetPreskinForeground(Control, Control.Foreground);
            }

            UMSSkinType value = (UMSSkinType)e.NewValue;
            if (value == UMSSkinType.None)
            {
                // restore preskin brushes
                Control.Background = GetPreskinBackground(Control);
                Control.Foreground = GetPreskinForeground(Control);
                return;
            }

            // set skin changed handler
            EventHandler skinChangedHandler = (EventHandler)((sender, args) =>
            {
                // The control is captured from the callback because the sender here is the shared
                // SkinPresentation.
                UMSSkinType skinType = GetControlSkinType(Control);
                SetControlPresentation(Control, skinType);
            });

            SizeChangedEventHandler sizeChangedHandler = (SizeChangedEventHandler)((sender, args) =>
            {
                Control control = sender as Control;
                UMSSkinType skinType = GetControlSkinType(control);
                SetControlPresentation(control, skinType, args.NewSize.Width, args.NewSize.Height);
            });

            RoutedEventHandler loadedHandler = null;
            if (Control.IsLoaded)
            {
                SetControlPresentation(Control, value);
            }
            else
            {
                // set handler to switch skin once it is loaded
                loadedHandler = (RoutedEventHandler)((sender, args) =>
                {
                    Control Control_ = sender as Control;
                    UMSSkinType skinType = GetControlSkinType(Control_);
                    SetControlPresentation(Control_, skinType);
                });
            }

            SetElementHandlers(Control, skinChangedHandler, sizeChangedHandler, loadedHandler);
        }

        /// <summary>
        /// Subscribes each non-null handler and records it in the matching private attached
        /// property; callers pass null for Loaded when no deferred apply is needed.
        /// </summary>
        private static void SetElementHandlers(FrameworkElement Element, EventHandler SkinChangedHandler, SizeChangedEventHandler SizeChangedHandler, RoutedEventHandler LoadedHandler)
        {
            if (SkinChangedHandler != null)
            {
                SetSkinChangedHandler(Element, SkinChangedHandler);
                // The skin-changed handler goes on a single shared instance rather than the
                // element, so its stored copy is the only way to unsubscribe it later. It is held
                // weakly so the shared instance does not keep the element alive.
                WeakEventManager<SkinPresentation, EventArgs>.AddHandler(SkinPresentation.Instance, "SkinChanged", SkinChangedHandler.Invoke);
            }
            if (SizeChangedHandler != null)
            {
                // SizeChanged and Loaded are the element's own events, so these subscriptions use
                // plain += and are stored only so they can be undone.
                Element.SizeChanged += SizeChangedHandler;
                SetSizeChangedHandler(Element, SizeChangedHandler);
            }
            if (LoadedHandler != null)
            {
                Element.Loaded += LoadedHandler;
                SetLoadedHandler(Element, LoadedHandler);
            }
        }

        /// <summary>
        /// Undoes SetElementHandlers with the delegates stored on the element, since removal needs
        /// the same delegate instances that were added. The stored values themselves are not
        /// cleared here.
        /// </summary>
        private static void ClearElementHandlers(FrameworkElement Element)
        {
            var skinChangedHandler = GetSkinChangedHandler(Element);
            if (skinChangedHandler != null)
                WeakEventManager<SkinPresentation, EventArgs>.RemoveHandler(SkinPresentation.Instance, "SkinChanged", skinChangedHandler.Invoke);
            // Size and Loaded handlers are removed directly from the element's events.
            var sizeChangedHandler = GetSizeChangedHandler(Element);
            if (sizeChangedHandler != null)
                Element.SizeChanged -= sizeChangedHandler;
            var loadedHandler = GetLoadedHandler(Element);
            if (loadedHandler != null)
                Element.Loaded -= loadedHandler;
        }

        /// <summary>
        /// Shorthand that applies the skin at the panel's current actual size.
        /// </summary>
        private static void SetPanelPresentation(Panel Panel, UMSSkinType Value)
        {
            if (Panel == null)
                throw new System.ArgumentNullException(nameof(Panel));
            SetPanelPresentation(Panel, Value, Panel.ActualWidth, Panel.ActualHeight);
        }

        /// <summary>
        /// Asks the shared SkinPresentation for the presentation matching this skin type and size,
        /// and assigns its background brush.
        /// </summary>
        private static void SetPanelPresentation(Panel Panel, UMSSkinType Value, double ActualWidth, double ActualHeight)
        {
            if (Panel == null)
                throw new System.ArgumentNullException(nameof(Panel));
            ControlSkinPresentation csp = SkinPresentation.Instance.GetSkinPresentation(Value, ActualWidth, ActualHeight);
            Panel.Background = csp.BackgroundBrush;
        }

        private static void SetBorderPresentation(Border Border, UMSSkinType Value)
        {
            if (Border == null)
                throw new System.ArgumentNullException(nameof(Border));
            SetBorderPresentation(Border, Value, Border.ActualWidth, Border.ActualHeight);
        }

        private static void SetBorderPresentation(Border Border, UMSSkinType Value, double ActualWidth, double ActualHeight)
        {
            if (Border == null)
                throw new System.ArgumentNullException(nameof(Border));
            ControlSkinPresentation csp = SkinPresentation.Instance.GetSkinPresentation(Value, ActualWidth, ActualHeight);
            Border.Background = csp.BackgroundBrush;
        }

        /// <summary>
        /// The null check runs before any size is read, so a null control fails with an
        /// ArgumentNullException that names the parameter.
        /// </summary>
        private static void SetControlPresentation(Control Control, UMSSkinType Value)
        {
            if (Control == null)
                throw new System.ArgumentNullException(nameof(Control));
            SetControlPresentation(Control, Value, Control.ActualWidth, Control.ActualHeight);
        }

        /// <summary>
        /// Assigns both brushes, so a control's skin covers its text color as well as its
        /// background.
        /// </summary>
        private static void SetControlPresentation(Control Control, UMSSkinType Value, double ActualWidth, double ActualHeight)
        {
            if (Control == null)
                throw new System.ArgumentNullException(nameof(Control));
            ControlSkinPresentation csp = SkinPresentation.Instance.GetSkinPresentation(Value, ActualWidth, ActualHeight);
            Control.Background = csp.BackgroundBrush;
            Control.Foreground = csp.ForegroundBrush;
        }

        #endregion attached property change callbacks
    }
}
