/*
 * Attached properties that add keyboard and focus behaviour to WPF elements: Enter moving focus
 * like Tab, text boxes selecting all their text on keyboard focus, an access-key listener, focus
 * on first load, and focusing, selecting or select-all-text when a named event fires on the
 * element's DataContext. All per-element state lives in private or internal attached properties:
 * the weak event listener and, for the event-name behaviours, the exact EventHandler that was
 * attached. The change callbacks can therefore remove the previous subscription before adding a
 * new one. Boolean behaviours subscribe through weak event managers. Event-name behaviours attach
 * through reflection to a public instance event on the DataContext and register a listener with
 * DataContextChangedEventManager.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using NORDABEX.UMS.Client.Presentation.EventManagers;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

using KeyEventArgs = System.Windows.Input.KeyEventArgs;

#endregion

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
  /// <summary>
  /// Holds no instance state; every subscription is found again through the attached properties of
  /// the element it belongs to, so two elements never share a listener or handler.
  /// </summary>
  public static class Navigation
  {
    #region Dependency Properties and Associated Methods

    #region Process Enter as Tab (Attached) Dependency Property

    /// <summary>
    /// Setting this to true on a FrameworkElement creates a ProcessEnterAsTabEventListener and
    /// registers it with PreviewKeyDownEventManager; setting it back to false unregisters it.
    /// Attaching it to anything that is not a FrameworkElement makes the change callback throw
    /// ArgumentException.
    /// </summary>
    public static readonly DependencyProperty ProcessEnterAsTabProperty = DependencyProperty.RegisterAttached
    (
      "ProcessEnterAsTab",
      typeof(bool),
      typeof(Navigation),
      new FrameworkPropertyMetadata((Boolean)(false), FrameworkPropertyMetadataOptions.None, ProcessEnterAsTab_PropertyChanged)
    );

    public static bool GetProcessEnterAsTab(FrameworkElement element)
    {
      return (bool)element.GetValue(ProcessEnterAsTabProperty);
    }

    public static void SetProcessEnterAsTab(FrameworkElement element, Boolean Value)
    {
      element.SetValue(ProcessEnterAsTabProperty, Value);
    }

    /// <summary>
    /// Keeps the listener instance that was registered, because RemoveListener must be given that
    /// same object to undo the subscription.
    /// </summary>
    private static readonly DependencyProperty ProcessEnterAsTabWeakEventListenerProperty = DependencyProperty.RegisterAttached
    (
      "ProcessEnterAsTabWeakEventListener",
      typeof(IWeakEventListener),
      typeof(Navigation),
      new FrameworkPropertyMetadata((IWeakEventListener)(null), FrameworkPropertyMetadataOptions.None)
    );

    private static IWeakEventListener GetProcessEnterAsTabWeakEventListener(FrameworkElement element)
    {
      return (IWeakEventListener)element.GetValue(ProcessEnterAsTabWeakEventListenerProperty);
    }

    private static void SetProcessEnterAsTabWeakEventListener(FrameworkElement element, IWeakEventListener Value)
    {
      element.SetValue(ProcessEnterAsTabWeakEventListenerProperty, Value);
    }

    #endregion

    #region Select All On Keyboard Focus (Attached) Dependency Property

    /// <summary>
    /// Only valid on TextBoxBase; when true, a SelectAllOnKeyboardFocusEventListener registered
    /// with GotKeyboardFocusEventManager selects the whole text each time the box gains keyboard
    /// focus.
    /// </summary>
    public static readonly DependencyProperty SelectAllOnKeyboardFocusProperty = DependencyProperty.RegisterAttached
    (
      "SelectAllOnKeyboardFocus",
      typeof(bool),
      typeof(Navigation),
      new FrameworkPropertyMetadata((Boolean)(false), FrameworkPropertyMetadataOptions.None, SelectAllOnKeyboardFocus_PropertyChanged)
    );

    public static bool GetSelectAllOnKeyboardFocus(TextBoxBase element)
    {
      return (bool)element.GetValue(SelectAllOnKeyboardFocusProperty);
    }

    public static void SetSelectAllOnKeyboardFocus(TextBoxBase element, Boolean Value)
    {
      element.SetValue(SelectAllOnKeyboardFocusProperty, Value);
    }

    /// <summary>
    /// Stores the registered listener so it can be passed back to
    /// GotKeyboardFocusEventManager.RemoveListener when the property turns false.
    /// </summary>
    private static readonly DependencyProperty SelectAllOnKeyboardFocusWeakEventListenerProperty = DependencyProperty.RegisterAttached
    (
      "SelectAllOnKeyboardFocusWeakEventListener",
      typeof(IWeakEventListener),
      typeof(Navigation),
      new FrameworkPropertyMetadata((IWeakEventListener)(null), FrameworkPropertyMetadataOptions.None)
    );

    private static IWeakEventListener GetSelectAllOnKeyboardFocusWeakEventListener(FrameworkElement element)
    {
      return (IWeakEventListener)element.GetValue(SelectAllOnKeyboardFocusWeakEventListenerProperty);
    }

    private static void SetSelectAllOnKeyboardFocusWeakEventListener(FrameworkElement element, IWeakEventListener Value)
    {
      element.SetValue(SelectAllOnKeyboardFocusWeakEventListenerProperty, Value);
    }

    #endregion

    #region Access Key Requires Alt (Attached) Dependency Property

    /// <summary>
    /// When true, registers an AccessKeyRequiresAltEventListener with AccessKeyPressedEventManager
    /// for this UIElement; false unregisters it.
    /// </summary>
    public static readonly DependencyProperty AccessKeyRequiresAltProperty = DependencyProperty.RegisterAttached
    (
      "AccessKeyRequiresAlt",
      typeof(bool),
      typeof(Navigation),
      new FrameworkPropertyMetadata((Boolean)(false), FrameworkPropertyMetadataOptions.None, AccessKeyRequiresAlt_PropertyChanged)
    );

    public static bool GetAccessKeyRequiresAlt(UIElement element)
    {
      return (bool)element.GetValue(AccessKeyRequiresAltProperty);
    }

    public static void SetAccessKeyRequiresAlt(UIElement element, Boolean Value)
    {
      element.SetValue(AccessKeyRequiresAltProperty, Value);
    }

    /// <summary>
    /// Stores the access-key listener so the exact instance can be removed again.
    /// </summary>
    private static readonly DependencyProperty AccessKeyRequiresAltWeakEventListenerProperty = DependencyProperty.RegisterAttached
    (
      "AccessKeyRequiresAltWeakEventListener",
      typeof(IWeakEventListener),
      typeof(Navigation),
      new FrameworkPropertyMetadata((IWeakEventListener)(null), FrameworkPropertyMetadataOptions.None)
    );

    private static IWeakEventListener GetAccessKeyRequiresAltWeakEventListener(UIElement element)
    {
      return (IWeakEventListener)element.GetValue(AccessKeyRequiresAltWeakEventListenerProperty);
    }

    private static void SetAccessKeyRequiresAltWeakEventListener(UIElement element, IWeakEventListener Value)
    {
      element.SetValue(AccessKeyRequiresAltWeakEventListenerProperty, Value);
    }

    #endregion

    #region Initial Focus (Attached) Dependency Property

    /// <summary>
    /// When true, the element focuses itself, or a named descendant, on its next Loaded event. The
    /// handler then removes itself, so later reloads do not move focus again. Ignored in design
    /// mode.
    /// </summary>
    public static readonly DependencyProperty InitialFocusProperty = DependencyProperty.RegisterAttached
    (
      "InitialFocus",
      typeof(bool),
      typeof(Navigation),
      new FrameworkPropertyMetadata((Boolean)(false), FrameworkPropertyMetadataOptions.None, InitialFocus_PropertyChanged)
    );

    public static bool GetInitialFocus(FrameworkElement element)
    {
      return (bool)element.GetValue(InitialFocusProperty);
    }

    public static void SetInitialFocus(FrameworkElement element, Boolean Value)
    {
      element.SetValue(InitialFocusProperty, Value);
    }

    /// <summary>
    /// Has no change callback; it is read only inside the Loaded handler, so it must be set before
    /// the element loads to take effect.
    /// </summary>
    public static readonly DependencyProperty InitialFocusSpecificElementNameProperty = DependencyProperty.RegisterAttached
    (
      "InitialFocusSpecificElementName",
      typeof(string),
      typeof(Navigation),
      new FrameworkPropertyMetadata((String)(null), FrameworkPropertyMetadataOptions.None)
    );

    public static string GetInitialFocusSpecificElementName(FrameworkElement element)
    {
      return (string)element.GetValue(InitialFocusSpecificElementNameProperty);
    }

    public static void SetInitialFocusSpecificElementName(FrameworkElement element, String Value)
    {
      element.SetValue(InitialFocusSpecificElementNameProperty, Value);
    }

    #endregion

    #region Focus Event Name (Attached) Dependency Property

    /// <summary>
    /// Name of a public instance event on the element's DataContext. When that event fires, the
    /// element, or a named element resolved by SetElementFocus, receives focus. Each change
    /// detaches from the old event name and attaches to the new one.
    /// </summary>
    public static readonly DependencyProperty FocusEventNameProperty = DependencyProperty.RegisterAttached
    (
      "FocusEventName",
      typeof(string),
      typeof(Navigation),
      new FrameworkPropertyMetadata((String)(null), FrameworkPropertyMetadataOptions.None, FocusEventName_PropertyChanged)
    );

    public static string GetFocusEventName(FrameworkElement element)
    {
      return (string)element.GetValue(FocusEventNameProperty);
    }

    public static void SetFocusEventName(FrameworkElement element, String Value)
    {
      element.SetValue(FocusEventNameProperty, Value);
    }

    /// <summary>
    /// Listener registered with DataContextChangedEventManager for the focus-event behaviour; null
    /// whenever no subscription is active.
    /// </summary>
    private static readonly DependencyProperty FocusEventNameWeakEventListenerProperty = DependencyProperty.RegisterAttached
    (
      "FocusEventNameWeakEventListener",
      typeof(IWeakEventListener),
      typeof(Navigation),
      new FrameworkPropertyMetadata((IWeakEventListener)(null), FrameworkPropertyMetadataOptions.None)

    );

    private static IWeakEventListener GetFocusEventNameWeakEventListener(FrameworkElement element)
    {
      return (IWeakEventListener)element.GetValue(FocusEventNameWeakEventListenerProperty);
    }

    private static void SetFocusEventNameWeakEventListener(FrameworkElement element, IWeakEventListener Value)
    {
      element.SetValue(FocusEventNameWeakEventListenerProperty, Value);
    }

    /// <summary>
    /// The exact EventHandler added to the DataContext's event. Reflection-based removal only
    /// succeeds with this same delegate instance, so it must be stored alongside the listener.
    /// </summary>
    internal static readonly DependencyProperty FocusEventNameDelegateProperty = DependencyProperty.RegisterAttached
    (
      "FocusEventNameDelegate",
      typeof(Delegate),
      typeof(Navigation),
      new FrameworkPropertyMetadata((Delegate)(null), FrameworkPropertyMetadataOptions.None)

    );

    internal static Delegate GetFocusEventNameDelegate(FrameworkElement element)
    {
      return (Delegate)element.GetValue(FocusEventNameDelegateProperty);
    }

    internal static void SetFocusEventNameDelegate(FrameworkElement element, Delegate Value)
    {
      element.SetValue(FocusEventNameDelegateProperty, Value);
    }

    /// <summary>
    /// Its value is captured into the handler closure when the subscription is built. The change
    /// callback therefore rebuilds the whole subscription rather than just storing the new name.
    /// </summary>
    public static readonly DependencyProperty FocusEventSpecificElementNameProperty = DependencyProperty.RegisterAttached
    (
      "FocusEventSpecificElementName",
      typeof(string),
      typeof(Navigation),
      new FrameworkPropertyMetadata((String)(null), FrameworkPropertyMetadataOptions.None, FocusEventRelatedProperty_PropertyChanged)
    );

    public static string GetFocusEventSpecificElementName(FrameworkElement element)
    {
      return (string)element.GetValue(FocusEventSpecificElementNameProperty);
    }

    public static void SetFocusEventSpecificElementName(FrameworkElement element, String Value)
    {
      element.SetValue(FocusEventSpecificElementNameProperty, Value);
    }

    /// <summary>
    /// Passed as the second argument to SetElementFocus; like the specific element name, it is
    /// captured at setup and changes trigger a rebuild.
    /// </summary>
    public static readonly DependencyProperty FocusEventOntoSelectedItemProperty = DependencyProperty.RegisterAttached
    (
      "FocusEventOntoSelectedItem",
      typeof(bool),
      typeof(Navigation),
      new FrameworkPropertyMetadata((Boolean)(false), FrameworkPropertyMetadataOptions.None, FocusEventRelatedProperty_PropertyChanged)
    );

    public static bool GetFocusEventOntoSelectedItem(FrameworkElement element)
    {
      return (bool)element.GetValue(FocusEventOntoSelectedItemProperty);
    }

    public static void SetFocusEventOntoSelectedItem(FrameworkElement element, Boolean Value)
    {
      element.SetValue(FocusEventOntoSelectedItemProperty, Value);
    }

    #endregion

    #region Select Event Name (Attached) Dependency Property

    /// <summary>
    /// Name of a DataContext event that, when raised, makes the element the SelectedItem of its
    /// nearest Selector ancestor and moves focus into its content.
    /// </summary>
    public static readonly DependencyProperty SelectEventNameProperty = DependencyProperty.RegisterAttached
    (
      "SelectEventName",
      typeof(string),
      typeof(Navigation),
      new FrameworkPropertyMetadata((String)(null), FrameworkPropertyMetadataOptions.None, SelectEventName_PropertyChanged)
    );

    public static string GetSelectEventName(FrameworkElement element)
    {
      return (string)element.GetValue(SelectEventNameProperty);
    }

    public static void SetSelectEventName(FrameworkElement element, String Value)
    {
      element.SetValue(SelectEventNameProperty, Value);
    }

    /// <summary>
    /// Listener for the select-event behaviour, stored so it can be unregistered from
    /// DataContextChangedEventManager.
    /// </summary>
    private static readonly DependencyProperty SelectEventNameWeakEventListenerProperty = DependencyProperty.RegisterAttached
    (
      "SelectEventNameWeakEventListener",
      typeof(IWeakEventListener),
      typeof(Navigation),
      new FrameworkPropertyMetadata((IWeakEventListener)(null), FrameworkPropertyMetadataOptions.None)

    );

    private static IWeakEventListener GetSelectEventNameWeakEventListener(FrameworkElement element)
    {
      return (IWeakEventListener)element.GetValue(SelectEventNameWeakEventListenerProperty);
    }

    private static void SetSelectEventNameWeakEventListener(FrameworkElement element, IWeakEventListener Value)
    {
      element.SetValue(SelectEventNameWeakEventListenerProperty, Value);
    }

    /// <summary>
    /// The EventHandler attached to the DataContext's select event, kept so DetachFromEventName can
    /// remove that exact delegate.
    /// </summary>
    internal static readonly DependencyProperty SelectEventNameDelegateProperty = DependencyProperty.RegisterAttached
    (
      "SelectEventNameDelegate",
      typeof(Delegate),
      typeof(Navigation),
      new FrameworkPropertyMetadata((Delegate)(null), FrameworkPropertyMetadataOptions.None)
    );

    internal static Delegate GetSelectEventNameDelegate(FrameworkElement element)
    {
      return (Delegate)element.GetValue(SelectEventNameDelegateProperty);
    }

    internal static void SetSelectEventNameDelegate(FrameworkElement element, Delegate Value)
    {
      element.SetValue(SelectEventNameDelegateProperty, Value);
    }

    #endregion

    #region Select All Text Event Name (Attached) Dependency Property

    /// <summary>
    /// Text-box-only variant: when the named DataContext event fires, the text box gets focus and
    /// all its text is selected.
    /// </summary>
    public static readonly DependencyProperty SelectAllTextEventNameProperty = DependencyProperty.RegisterAttached
    (
      "SelectAllTextEventName",
      typeof(string),
      typeof(Navigation),
      new FrameworkPropertyMetadata((String)(null), FrameworkPropertyMetadataOptions.None, SelectAllTextEventName_PropertyChanged)
    );

    public static string GetSelectAllTextEventName(TextBoxBase element)
    {
      return (string)element.GetValue(SelectAllTextEventNameProperty);
    }

    public static void SetSelectAllTextEventName(TextBoxBase element, String Value)
    {
      element.SetValue(SelectAllTextEventNameProperty, Value);
    }

    /// <summary>
    /// Listener for the select-all-text behaviour, stored per text box for later removal.
    /// </summary>
    private static readonly DependencyProperty SelectAllTextEventNameWeakEventListenerProperty = DependencyProperty.RegisterAttached
    (
      "SelectAllTextEventNameWeakEventListener",
      typeof(IWeakEventListener),
      typeof(Navigation),
      new FrameworkPropertyMetadata((IWeakEventListener)(null), FrameworkPropertyMetadataOptions.None)

    );

    private static IWeakEventListener GetSelectAllTextEventNameWeakEventListener(TextBoxBase element)
    {
      return (IWeakEventListener)element.GetValue(SelectAllTextEventNameWeakEventListenerProperty);
    }

    private static void SetSelectAllTextEventNameWeakEventListener(TextBoxBase element, IWeakEventListener Value)
    {
      element.SetValue(SelectAllTextEventNameWeakEventListenerProperty, Value);
    }

    /// <summary>
    /// The attached EventHandler for the select-all-text behaviour, needed to detach it from the
    /// DataContext event.
    /// </summary>
    internal static readonly DependencyProperty SelectAllTextEventNameDelegateProperty = DependencyProperty.RegisterAttached
    (
      "SelectAllTextEventNameDelegate",
      typeof(Delegate),
      typeof(Navigation),
      new FrameworkPropertyMetadata((Delegate)(null), FrameworkPropertyMetadataOptions.None)
    );

    internal static Delegate GetSelectAllTextEventNameDelegate(TextBoxBase element)
    {
      return (Delegate)element.GetValue(SelectAllTextEventNameDelegateProperty);
    }

    internal static void SetSelectAllTextEventNameDelegate(TextBoxBase element, Delegate Value)
    {
      element.SetValue(SelectAllTextEventNameDelegateProperty, Value);
    }

    #endregion

    #endregion

    #region Private Methods

    #region Dependency Properties Changed Methods

    // used to generically update event handler subscriptions
    private static void ProcessEnterAsTab_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      // Pattern match both checks the target type and binds the element; setting the property on a
      // non-FrameworkElement fails loudly here.
      if (!(o is FrameworkElement element))
      {
        throw new ArgumentException("Type mismatch", "o");
      }

      bool newValue = (bool)e.NewValue;
      var listener = GetProcessEnterAsTabWeakEventListener(element);
      if (newValue)
      {
        // The callback fires only when the value actually changes. In the normal false-to-true
        // case the stored listener is null and a new one is created; an existing one would be
        // reused rather than duplicated.
        listener ??= new ProcessEnterAsTabEventListener();
        SetProcessEnterAsTabWeakEventListener(element, listener);
        PreviewKeyDownEventManager.AddListener(element, listener);
      }
      else
      {
        if (listener != null)
        {
          // Clearing the stored listener first means a later true value starts from a fresh
          // listener.
          SetProcessEnterAsTabWeakEventListener(element, null);
          PreviewKeyDownEventManager.RemoveListener(element, listener);
        }
      }
    }

    // used to generically update event handler subscriptions
    private static void SelectAllOnKeyboardFocus_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      // Only TextBoxBase is accepted because the listener calls SelectAll, which exists on that
      // type.
      if (!(o is TextBoxBase element))
      {
        throw new ArgumentException("Type mismatch", "o");
      }

      bool newValue = (bool)e.NewValue;
      var listener = GetSelectAllOnKeyboardFocusWeakEventListener(element);
      if (newValue)
      {
        // Same reuse-or-create rule as the Enter-as-Tab behaviour, one listener per text box.
        listener ??= new SelectAllOnKeyboardFocusEventListener();
        SetSelectAllOnKeyboardFocusWeakEventListener(element, listener);
        GotKeyboardFocusEventManager.AddListener(element, listener);
      }
      else
      {
        if (listener != null)
        {
          SetSelectAllOnKeyboardFocusWeakEventListener(element, null);
          GotKeyboardFocusEventManager.RemoveListener(element, listener);
        }
      }
    }

    // used to generically update event handler subscriptions
    private static void AccessKeyRequiresAlt_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      // The access-key behaviour works on any UIElement, so the check is wider than for the other
      // properties.
      if (!(o is UIElement element))
      {
        throw new ArgumentException("Type mismatch", "o");
      }

      bool newValue = (bool)e.NewValue;
      var listener = GetAccessKeyRequiresAltWeakEventListener(element);
      if (newValue)
      {
        listener ??= new AccessKeyRequiresAltEventListener();
        SetAccessKeyRequiresAltWeakEventListener(element, listener);
        AccessKeyPressedEventManager.AddListener(element, listener);
      }
      else
      {
        if (listener != null)
        {
          SetAccessKeyRequiresAltWeakEventListener(element, null);
          AccessKeyPressedEventManager.RemoveListener(element, listener);
        }
      }
    }

    // used to generically update event handler subscriptions
    private static void InitialFocus_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      if (!(o is FrameworkElement element))
      {
        throw new ArgumentException("Type mismatch", "o");
      }

      // do not process when in design mode
      if (DesignerProperties.GetIsInDesignMode(element)) return;

      // Removing before adding keeps at most one Loaded subscription. For example, true, then
      // false, then true before the element loads still leaves a single handler; removing a
      // handler that was never added does nothing.
      element.Loaded -= Element_InitialFocus_Loaded;
      if ((bool)e.NewValue)
      {
        element.Loaded += Element_InitialFocus_Loaded;
      }
    }

    private static void Element_InitialFocus_Loaded(object? sender, RoutedEventArgs e)
    {
      if (!(sender is FrameworkElement element))
      {
        throw new ArgumentException("Type mismatch", "sender");
      }

      // The finally block removes the handler even if focusing throws, so the initial focus is
      // attempted only on the first Loaded after the property became true.
      try
      {
        element.SetElementFocus(GetInitialFocusSpecificElementName(element));
      }

      finally
      {
        element.Loaded -= Element_InitialFocus_Loaded;
      }
    }

    private static void FocusEventName_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      if (!(o is FrameworkElement element))
      {
        throw new ArgumentException("Type mismatch", "o");
      }

      // Both values may be null, because null is the default of the property metadata;
      // SetupFocusEventName treats null and empty alike.
      var oNewValue = (String)e.NewValue;
      var oOldValue = (String)e.OldValue;

      SetupFocusEventName(element, oNewValue, oOldValue);
    }

    // used to update related event handler subscription
    private static void FocusEventRelatedProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      if (!(o is FrameworkElement element))
      {
        throw new ArgumentException("Type mismatch", "o");
      }

      // The current event name is passed as both old and new, so setup detaches the existing
      // handler and attaches a fresh one capturing the new settings. Example: with FocusEventName
      // "Ready", changing the specific element name to "B" removes the handler from
      // DataContext.Ready and adds a new handler that focuses "B".
      var EventName = GetFocusEventName(element);

      SetupFocusEventName(element, EventName, EventName);
    }

    // Add a new subscription to focus the underlying object for a specific event
    private static void SetupFocusEventName(FrameworkElement Element, String? NewValue, String? OldValue)
    {
      // The element is always non-null when called from the change callbacks; the check guards
      // other callers.
      if (Element == null) throw new ArgumentNullException(nameof(Element));
      var listener = GetFocusEventNameWeakEventListener(Element);
      // The stored delegate is needed here because removal through reflection must receive the
      // instance that was added.
      var hnd = GetFocusEventNameDelegate(Element);

      // de-register old event listener
      if (listener != null)
      {
        // Detaching uses the element's current DataContext; an empty old name means nothing was
        // attached, so there is nothing to remove.
        if (!String.IsNullOrEmpty(OldValue))
        {
          DetachFromEventName(Element.DataContext, OldValue, hnd);
        }

        SetFocusEventNameWeakEventListener(Element, null);
        SetFocusEventNameDelegate(Element, null);
        DataContextChangedEventManager.RemoveListener(Element, listener);

        // Resetting the locals makes the code below always build a new listener and handler
        // instead of reusing the removed ones.
        listener = null;
        hnd = null;
      }

      // abort if no EventName is set
      if (String.IsNullOrEmpty(NewValue)) return;

      // Read once and captured by the closure below; later changes reach the handler only through
      // FocusEventRelatedProperty_PropertyChanged rebuilding it.
      var SpecificElementName = GetFocusEventSpecificElementName(Element);
      var FocusSelected = GetFocusEventOntoSelectedItem(Element);

      listener = new FocusEventNameEventListener();
      // Built as a plain EventHandler, so the DataContext event must use a delegate type
      // compatible with EventHandler for the attach to succeed.
      hnd = new EventHandler((object? s, EventArgs args) =>
      {
        // The DataContext may raise its event on any thread; Invoke runs the focus change on the
        // element's UI thread and blocks the raiser until it finishes.
        Element.Dispatcher.Invoke(() =>
        {
          // Collapsed or hidden elements are skipped, so an event raised while the element is not
          // shown moves no focus.
          if (Element == null || Element.Visibility != Visibility.Visible) return;
          Element.SetElementFocus(SpecificElementName, FocusSelected);
        });
      });

      // If the DataContext is null or lacks a public instance event with this name, nothing is
      // attached, but the listener and delegate are still stored and registered below.
      AttachToEventName(Element.DataContext, NewValue, hnd);

      SetFocusEventNameWeakEventListener(Element, listener);
      SetFocusEventNameDelegate(Element, hnd);

      // subscribe to the generic DataContextChanged handler
      DataContextChangedEventManager.AddListener(Element, listener);
    }

    private static void SelectEventName_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      if (!(o is FrameworkElement element))
      {
        throw new ArgumentException("Type mismatch", "o");
      }

      // Old and new names come from the change arguments so setup can detach from the event that
      // was actually attached before.
      var oNewValue = (String)e.NewValue;
      var oOldValue = (String)e.OldValue;

      SetupSelectEventName(element, oNewValue, oOldValue);
    }

    // Add a new subscription to select the underlying object for a specific event
    private static void SetupSelectEventName(FrameworkElement Element, String? NewValue, String? OldValue)
    {
      // Same sequence as the focus variant: tear down any existing subscription, stop if the new
      // name is empty, then build, attach and store.
      if (Element == null) throw new ArgumentNullException(nameof(Element));
      var listener = GetSelectEventNameWeakEventListener(Element);
      var hnd = GetSelectEventNameDelegate(Element);

      // de-register old event listener
      if (listener != null)
      {
        if (!String.IsNullOrEmpty(OldValue))
        {
          DetachFromEventName(Element.DataContext, OldValue, hnd);
        }

        SetSelectEventNameWeakEventListener(Element, null);
        SetSelectEventNameDelegate(Element, null);
        DataContextChangedEventManager.RemoveListener(Element, listener);

        listener = null;
        hnd = null;
      }

      // abort if no EventName is set
      if (String.IsNullOrEmpty(NewValue)) return;

      listener = new SelectEventNameEventListener();
      // The handler does nothing unless the element is visible and has a Selector ancestor.
      hnd = new EventHandler((object? s, EventArgs args) =>
      {
        Element.Dispatcher.Invoke(() =>
        {
          if (Element == null || Element.Visibility != Visibility.Visible) return;

          // Without a Selector ancestor, such as a ListBox or TabControl, the event is ignored.
          var selector = Element.FindVisualParent<Selector>();
          if (selector == null) return;

          // The element itself, not its DataContext, becomes the selected item.
          selector.SelectedItem = Element;

          // set focus onto the inner content if available, so that also IsKeyboardFocusWithin will be set
          if (Element is not ContentControl ContentControl || !ContentControl.HasContent) return;

          // Content that is not a FrameworkElement, such as a plain string, gets focus moved to
          // its first focusable descendant. FrameworkElement content is focused on its Loaded
          // event instead, since newly selected content may not be loaded yet.
          if (ContentControl.Content is not FrameworkElement InnerContentElement)
          {
            ContentControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
          }
          else
          {
            // Removing before adding prevents the Loaded handler from stacking up when the event
            // fires several times before the content loads.
            InnerContentElement.Loaded -= SelectEventName_InnerContent_Loaded;
            InnerContentElement.Loaded += SelectEventName_InnerContent_Loaded;
          }
        });
      });

      AttachToEventName(Element.DataContext, NewValue, hnd);

      SetSelectEventNameWeakEventListener(Element, listener);
      SetSelectEventNameDelegate(Element, hnd);

      // subscribe to the generic DataContextChanged handler
      DataContextChangedEventManager.AddListener(Element, listener);
    }

    /// <summary>
    /// Unlike the other handlers, an unexpected sender is ignored rather than treated as an error.
    /// </summary>
    private static void SelectEventName_InnerContent_Loaded(object? sender, RoutedEventArgs e)
    {
      if (sender is not FrameworkElement element)
      {
        return;
      }

      // The finally block unhooks the handler even if focusing throws, so each subscription
      // focuses the content at most once.
      try
      {
        element.SetElementFocus();
      }
      
      finally 
      {
        element.Loaded -= SelectEventName_InnerContent_Loaded;
      }
    }

    private static void SelectAllTextEventName_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
      if (!(o is TextBoxBase element))
      {
        throw new ArgumentException("Type mismatch", "o");
      }

      // Both names may be null; SetupSelectAllTextEventName handles null the same as empty.
      var oNewValue = (String)e.NewValue;
      var oOldValue = (String)e.OldValue;

      SetupSelectAllTextEventName(element, oNewValue, oOldValue);
    }

    // Add a new subscription to select the underlying object's text for a specific event
    private static void SetupSelectAllTextEventName(TextBoxBase? Element, String? NewValue, String? OldValue)
    {
      // Follows the same teardown, early return and rebuild order as the focus and select
      // variants, with the text box as the element.
      if (Element == null) throw new ArgumentNullException(nameof(Element));
      var listener = GetSelectAllTextEventNameWeakEventListener(Element);
      var hnd = GetSelectAllTextEventNameDelegate(Element);

      // de-register old event listener
      if (listener != null)
      {
        if (!String.IsNullOrEmpty(OldValue))
        {
          DetachFromEventName(Element.DataContext, OldValue, hnd);
        }

        SetSelectAllTextEventNameWeakEventListener(Element, null);
        SetSelectAllTextEventNameDelegate(Element, null);
        DataContextChangedEventManager.RemoveListener(Element, listener);

        listener = null;
        hnd = null;
      }

      // abort if no EventName is set
      if (String.IsNullOrEmpty(NewValue)) return;

      listener = new SelectAllTextEventNameEventListener();
      hnd = new EventHandler((object? s, EventArgs args) =>
      {
        Element.Dispatcher.Invoke(() =>
        {
          if (Element == null || Element.Visibility != Visibility.Visible) return;

          // Focus is set before SelectAll so that the selection is made in the box that now has
          // focus.
          Element.SetElementFocus();

          Element.SelectAll();
        });
      });

      AttachToEventName(Element.DataContext, NewValue, hnd);

      SetSelectAllTextEventNameWeakEventListener(Element, listener);
      SetSelectAllTextEventNameDelegate(Element, hnd);

      // subscribe to the generic DataContextChanged handler
      DataContextChangedEventManager.AddListener(Element, listener);
    }

    #endregion

    #region Event (De)Subscription Helper Methods

    /// <summary>
    /// Looks up a public instance event by name on the runtime type of the item and adds the
    /// handler. It silently returns when the item is null, the name is empty, the handler is null,
    /// or no such event exists. A handler whose delegate type does not fit the event makes
    /// AddEventHandler throw.
    /// </summary>
    internal static void AttachToEventName(Object? Item, String? EventName, Delegate? Handler)
    {
      if (Item == null || String.IsNullOrEmpty(EventName) || Handler == null) return;

      var ev = Item.GetType().GetEvent(EventName, BindingFlags.Instance | BindingFlags.Public);
      if (ev == null) return;

      ev.AddEventHandler(Item, Handler);
    }

    /// <summary>
    /// Counterpart of AttachToEventName: it resolves the event the same way and removes the given
    /// handler. Removal only has effect when the delegate is the same instance that was added.
    /// </summary>
    internal static void DetachFromEventName(Object? Item, String? EventName, Delegate? Handler)
    {
      if (Item == null || String.IsNullOrEmpty(EventName)) return;

      var ev = Item.GetType().GetEvent(EventName, BindingFlags.Instance | BindingFlags.Public);
      if (ev == null) return;

      ev.RemoveEventHandler(Item, Handler);
    }

    #endregion

    #endregion
  }

  /// <summary>
  /// Registered per element by ProcessEnterAsTab_PropertyChanged and called by
  /// PreviewKeyDownEventManager for that element's PreviewKeyDown events.
  /// </summary>
  internal class ProcessEnterAsTabEventListener : IWeakEventListener
  {
    public bool ReceiveWeakEvent(Type managerType, object? sender, EventArgs args)
    {
      // Events from any other manager are reported as not handled; events of the expected manager
      // return true even when they are ignored below.
      if (managerType != typeof(PreviewKeyDownEventManager))
      {
        return false;
      }

      // element trying to navigate
      if (sender is not FrameworkElement NavigationElement)
      {
        return true;
      }

      // key info
      if (args is not KeyEventArgs e || e == null)
      {
        return true;
      }

      // handle the enter, like a TAB
      if (e.Key == Key.Return)
      {
        // Do not move off of ButtonBase, since the ButtonBase.IsPressed "ghost state" gets confused and won't fully take effect
        var KeyboardFocusedElement = Keyboard.FocusedElement;
        // Only Shift+Enter is left alone while a button has keyboard focus; plain Enter on a
        // button still moves focus on. The Shift state is read through the Windows Forms
        // ModifierKeys property.
        if ((KeyboardFocusedElement != null) && (KeyboardFocusedElement is ButtonBase) && System.Windows.Forms.Control.ModifierKeys.HasFlag(System.Windows.Forms.Keys.Shift))
        {
          return true;
        }

        // Marking the key handled in the preview phase stops the Enter from reaching the focused
        // control's normal key handling.
        e.Handled = true;

        // OriginalSource is the element that actually received the key, possibly a descendant of
        // the element carrying the property. Moving from it continues the tab order from where the
        // user is; the element itself is the fallback.
        if (e.OriginalSource is FrameworkElement fe)
        {
          fe.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
        else
        {
          NavigationElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        return true;
      }

      // Keys other than Enter pass through without being marked handled.
      return true;
    }
  }

  /// <summary>
  /// Registered per text box by SelectAllOnKeyboardFocus_PropertyChanged and invoked for
  /// GotKeyboardFocus events through GotKeyboardFocusEventManager.
  /// </summary>
  internal class SelectAllOnKeyboardFocusEventListener : IWeakEventListener
  {
    public bool ReceiveWeakEvent(Type managerType, object? sender, EventArgs args)
    {
      if (managerType != typeof(GotKeyboardFocusEventManager))
      {
        return false;
      }

      // element gaining keyboard focus
      if (sender is not TextBoxBase NavigationElement)
      {
        return true;
      }

      // Runs on every keyboard focus gain, so any earlier caret position or partial selection is
      // replaced by a full selection.
      NavigationElement.SelectAll();

      return true;
    }
  }
}
