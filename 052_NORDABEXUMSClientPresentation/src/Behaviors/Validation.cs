using System;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NORDABEX.UMS.Client.Presentation.EventManagers;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// Provides a set of behaviors to enhance the validation process.
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// Identifies the <see cref="P:ImageMargin" /> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:ImageMargin" /> attached property.</value>
        public static readonly DependencyProperty ImageMarginProperty =
            DependencyProperty.RegisterAttached("ImageMargin", typeof(Thickness), typeof(Validation),
                new FrameworkPropertyMetadata(
                    new Thickness(-3,-3,0,0),
                    FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Gets the image offset.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static Thickness GetImageMargin(FrameworkElement element)
        {
            return (Thickness)element.GetValue(Validation.ImageMarginProperty);
        }
        /// <summary>
        /// Sets the image offset.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="Value">The value.</param>
        public static void SetImageMargin(FrameworkElement element, Thickness Value)
        {
            element.SetValue(Validation.ImageMarginProperty, Value);
        }


        /// <summary>
        /// Identifies the <see cref="P:Phantom" /> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:Phantom" /> attached property.</value>
        public static readonly DependencyProperty PhantomProperty =
            DependencyProperty.RegisterAttached("Phantom", typeof(object), typeof(Validation),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Gets the Phantom.
        /// </summary>
        public static object GetPhantom(DependencyObject element)
        {
            return element.GetValue(Validation.PhantomProperty);
        }
        /// <summary>
        /// Sets the Phantom.
        /// </summary>
        public static void SetPhantom(DependencyObject element, object Value)
        {
            element.SetValue(Validation.PhantomProperty, Value);
        }


        /// <summary>
        /// Identifies the <see cref="P:RaiseLostFocusOnSelectionChanged" /> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:RaiseLostFocusOnSelectionChanged" /> attached property.</value>
        public static DependencyProperty RaiseLostFocusOnSelectionChangedProperty =
            DependencyProperty.RegisterAttached("RaiseLostFocusOnSelectionChanged", typeof(bool), typeof(Validation), new PropertyMetadata(false, new PropertyChangedCallback(RaiseLostFocusOnSelectionChanged_PropertyChanged)));

        /// <summary>
        /// Gets the RaiseLostFocusOnSelectionChanged.
        /// </summary>
        public static bool GetRaiseLostFocusOnSelectionChanged(Selector element)
        {
            return (bool)element.GetValue(Validation.RaiseLostFocusOnSelectionChangedProperty);
        }
        /// <summary>
        /// Sets the RaiseLostFocusOnSelectionChanged.
        /// </summary>
        public static void SetRaiseLostFocusOnSelectionChanged(Selector element, bool Value)
        {
            element.SetValue(Validation.RaiseLostFocusOnSelectionChangedProperty, Value);
        }

        /// <summary>
        /// Identifies the <see cref="P:RaiseLostFocusOnSelectionChangedWeakEventListener" /> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:RaiseLostFocusOnSelectionChangedWeakEventListener" /> attached property.</value>
        public static DependencyProperty RaiseLostFocusOnSelectionChangedWeakEventListenerProperty =
            DependencyProperty.RegisterAttached("RaiseLostFocusOnSelectionChangedWeakEventListener", typeof(IWeakEventListener), typeof(Validation), new PropertyMetadata(null));

        /// <summary>
        /// Gets the RaiseLostFocusOnSelectionChangedWeakEventListener.
        /// </summary>
        private static IWeakEventListener GetRaiseLostFocusOnSelectionChangedWeakEventListener(FrameworkElement element)
        {
            return (IWeakEventListener)element.GetValue(Validation.RaiseLostFocusOnSelectionChangedWeakEventListenerProperty);
        }
        /// <summary>
        /// Sets the RaiseLostFocusOnSelectionChangedWeakEventListener.
        /// </summary>
        private static void SetRaiseLostFocusOnSelectionChangedWeakEventListener(FrameworkElement element, IWeakEventListener Value)
        {
            element.SetValue(Validation.RaiseLostFocusOnSelectionChangedWeakEventListenerProperty, Value);
        }

        /// <summary>
        /// Called when [raise lost focus on selection changed property changed].
        /// </summary>
        /// <param name="o">The dependency object.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/>
        /// instance containing the event data.</param>
        /// <exception cref="System.ArgumentException">Throws when the dependency
        /// object is not a Selector object.</exception>
        private static void RaiseLostFocusOnSelectionChanged_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // The change callback throws rather than ignoring a non-Selector, so attaching this
            // property to any other element type fails at load time instead of silently doing
            // nothing.
            Selector target = o as Selector;
            if (target == null)
            {
                throw new ArgumentException("Type mismatch", "o");
            }
            bool newValue = (bool)e.NewValue;
            IWeakEventListener listener = GetRaiseLostFocusOnSelectionChangedWeakEventListener(target);
            if (newValue)
            {
                // The listener instance is stored on the element itself so the same object can be
                // handed to RemoveListener later; a fresh instance would not match the registered
                // one and could not be removed.
                if (listener == null)
                {
                    listener = new RaiseLostFocusOnSelectionChangedEventListener();
                }
                SetRaiseLostFocusOnSelectionChangedWeakEventListener(target, listener);
                // Subscribing through a weak event manager means the selector is not kept alive by
                // this static class once its view is discarded.
                SelectionChangedEventManager.AddListener(target, listener);
            }
            else
            {
                // Turning the property off when it was never on leaves nothing to remove, so a
                // missing listener is simply ignored.
                if (listener != null)
                {
                    SetRaiseLostFocusOnSelectionChangedWeakEventListener(target, null);
                    SelectionChangedEventManager.RemoveListener(target, listener);
                }
            }
        }


        /// <summary>
        /// Identifies the <see cref="P:RaiseLostFocusOnClick" /> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:RaiseLostFocusOnClick" /> attached property.</value>
        /// <remarks>
        /// <para>
        /// Lost focus is usually not raised until the user clicks elsewhere to
        /// move focus. This can cause problems if the commit happens after a
        /// button click that is trying to save the object being edited. This
        /// property can be set to True on a button to ensure the focus is
        /// changed before the button's command executes.
        /// </para>
        /// </remarks>
        public static DependencyProperty RaiseLostFocusOnClickProperty =
          DependencyProperty.RegisterAttached("RaiseLostFocusOnClick", typeof(bool), typeof(Validation), new PropertyMetadata(false, new PropertyChangedCallback(RaiseLostFocusOnClick_PropertyChanged)));

        /// <summary>
        /// Gets the RaiseLostFocusOnClick.
        /// </summary>
        public static bool GetRaiseLostFocusOnClick(ButtonBase element)
        {
            return (bool)element.GetValue(Validation.RaiseLostFocusOnClickProperty);
        }
        /// <summary>
        /// Sets the RaiseLostFocusOnClick.
        /// </summary>
        public static void SetRaiseLostFocusOnClick(ButtonBase element, bool Value)
        {
            element.SetValue(Validation.RaiseLostFocusOnClickProperty, Value);
        }

        /// <summary>
        /// Identifies the <see cref="P:RaiseLostFocusOnClickWeakEventListener" /> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:RaiseLostFocusOnClickWeakEventListener" /> attached property.</value>
        public static DependencyProperty RaiseLostFocusOnClickWeakEventListenerProperty =
            DependencyProperty.RegisterAttached("RaiseLostFocusOnClickWeakEventListener", typeof(IWeakEventListener), typeof(Validation), new PropertyMetadata(null));

        /// <summary>
        /// Gets the RaiseLostFocusOnClickWeakEventListener.
        /// </summary>
        private static IWeakEventListener GetRaiseLostFocusOnClickWeakEventListener(FrameworkElement element)
        {
            return (IWeakEventListener)element.GetValue(Validation.RaiseLostFocusOnClickWeakEventListenerProperty);
        }
        /// <summary>
        /// Sets the RaiseLostFocusOnClickWeakEventListener.
        /// </summary>
        private static void SetRaiseLostFocusOnClickWeakEventListener(FrameworkElement element, IWeakEventListener Value)
        {
            element.SetValue(Validation.RaiseLostFocusOnClickWeakEventListenerProperty, Value);
        }

        /// <summary>
        /// Called when [raise lost focus on click property changed].
        /// </summary>
        /// <param name="o">The dependency object.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/>
        /// instance containing the event data.</param>
        /// <exception cref="System.ArgumentException">Throws when the dependency
        /// object is not a ButtonBase object.</exception>
        private static void RaiseLostFocusOnClick_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // As with the selector version, only ButtonBase targets are accepted and anything else
            // throws during property change.
            ButtonBase target = o as ButtonBase;
            if (target == null)
            {
                throw new ArgumentException("Type mismatch", "o");
            }
            bool newValue = (bool)e.NewValue;
            IWeakEventListener listener = GetRaiseLostFocusOnClickWeakEventListener(target);
            if (newValue)
            {
                // Reusing a stored listener keeps one registration object per button across
                // repeated true settings.
                if (listener == null)
                {
                    listener = new RaiseLostFocusOnClickEventListener();
                }
                SetRaiseLostFocusOnClickWeakEventListener(target, listener);
                // The click handler runs through ClickEventManager so the button is held only
                // weakly while the command is waiting to run.
                ClickEventManager.AddListener(target, listener);
            }
            else
            {
                if (listener != null)
                {
                    // The stored listener is cleared before unsubscribing, so a later true setting
                    // always creates and registers a new one.
                    SetRaiseLostFocusOnClickWeakEventListener(target, null);
                    ClickEventManager.RemoveListener(target, listener);
                }
            }
        }
    }
    /// <summary>
    /// RaiseLostFocusOnClick event listene that gives us an opportunity to 
    /// clean up any references when then target element is unloaded.
    /// </summary>
    class RaiseLostFocusOnClickEventListener : IWeakEventListener
    {
        /// <summary>
        /// Receives the weak event.
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance 
        /// containing the event data.</param>
        /// <returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Returning false tells the weak event system that this listener did not handle an
            // event from an unexpected manager.
            if (managerType != typeof(ClickEventManager))
            {
                return false;
            }
            ButtonBase button = sender as ButtonBase;
            if (button == null)
            {
                return true;
            }
            // Raising LostFocus on the currently focused element forces bindings that update on
            // lost focus to commit the pending edit before the click proceeds.
            FrameworkElement element = Keyboard.FocusedElement as FrameworkElement;
            if (element == null)
            {
                // Focus can be on a non-FrameworkElement or nowhere at all; in that case there is
                // nothing to commit and the event still counts as handled.
                return true;
            }
            element.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));
            return true;
        }
    }

    /// <summary>
    /// SelectionChanged event listene that gives us an opportunity to 
    /// clean up any references when then target element is unloaded.
    /// </summary>
    class RaiseLostFocusOnSelectionChangedEventListener : IWeakEventListener
    {
        /// <summary>
        /// Receives the weak event.
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance 
        /// containing the event data.</param>
        /// <returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType != typeof(SelectionChangedEventManager))
            {
                return false;
            }
            Selector selector = sender as Selector;
            if (selector == null)
            {
                return true;
            }
            // Only a real SelectionChangedEventArgs is acted on, which guards against other events
            // that might reach this listener.
            if (!(e is SelectionChangedEventArgs))
            {
                return true;
            }
            FrameworkElement element = Keyboard.FocusedElement as FrameworkElement;
            // Only an editor inside the selector is committed, so a change of selection never
            // forces LostFocus on a control elsewhere in the window.
            if (element == null || !element.IsDescendantOf(selector))
            {
                return true;
            }
            element.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));
            return true;
        }
    }
}
