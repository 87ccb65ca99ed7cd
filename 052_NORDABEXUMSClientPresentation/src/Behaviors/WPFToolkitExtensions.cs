using NORDABEX.UMS.Client.Presentation.Controls.DataGrid;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Presentation.EventManagers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// Provides a set of extensions for third-party WPF controls.
    /// </summary>
    public static class WPFToolkitExtensions
    {
        #region DatePicker

        #region MinDate Property

        /// <summary>
        /// Identifies the <see cref="P:MinDateProperty"/> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:MinDateProperty"/> attached property.</value>
        public static readonly DependencyProperty MinDateProperty =
            DependencyProperty.RegisterAttached(
                "MinDate",
                typeof(DateTime),
                typeof(WPFToolkitExtensions),
                new FrameworkPropertyMetadata(
                    DateTime.MinValue,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    MinValue_PropertyChanged));

        /// <summary>
        /// Gets the minimum date.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DatePicker))]
        public static DateTime GetMinDate(System.Windows.Controls.DatePicker DatePicker)
        {
            return (DateTime)(DatePicker.GetValue(MinDateProperty));
        }
        /// <summary>
        /// Sets the minimum date.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <param name="Value">The value.</param>
        public static void SetMinDate(System.Windows.Controls.DatePicker DatePicker, DateTime Value)
        {
            DatePicker.SetValue(MinDateProperty, Value);
        }

        /// <summary>
        /// Identifies the <see cref="P:MinDateWeakEventListenerProperty"/> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:MinDateWeakEventListenerProperty"/> attached property.</value>
        private static readonly DependencyProperty MinDateWeakEventListenerProperty =
            DependencyProperty.RegisterAttached(
                "MinDateWeakEventListener",
                typeof(IWeakEventListener),
                typeof(WPFToolkitExtensions),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Gets the minimum date weak event listener.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DatePicker))]
        private static IWeakEventListener GetMinDateWeakEventListener(System.Windows.Controls.DatePicker DatePicker)
        {
            return (IWeakEventListener)(DatePicker.GetValue(MinDateWeakEventListenerProperty));
        }
        /// <summary>
        /// Sets the minimum date weak event listener.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <param name="Value">The value.</param>
        private static void SetMinDateWeakEventListener(System.Windows.Controls.DatePicker DatePicker, IWeakEventListener Value)
        {
            DatePicker.SetValue(MinDateWeakEventListenerProperty, Value);
        }
        #endregion

        #region MaxDate Property

        /// <summary>
        /// Identifies the <see cref="P:MaxDateProperty"/> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:MaxDateProperty"/> attached property.</value>
        public static readonly DependencyProperty MaxDateProperty =
            DependencyProperty.RegisterAttached(
                "MaxDate",
                typeof(DateTime),
                typeof(WPFToolkitExtensions),
                new FrameworkPropertyMetadata(
                    DateTime.MaxValue,
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    MaxValue_PropertyChanged));

        /// <summary>
        /// Gets the maximum date.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DatePicker))]
        public static DateTime GetMaxDate(System.Windows.Controls.DatePicker DatePicker)
        {
            return (DateTime)(DatePicker.GetValue(MaxDateProperty));
        }
        /// <summary>
        /// Sets the maximum date.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <param name="Value">The value.</param>
        public static void SetMaxDate(System.Windows.Controls.DatePicker DatePicker, DateTime Value)
        {
            DatePicker.SetValue(MaxDateProperty, Value);
        }

        /// <summary>
        /// Identifies the <see cref="P:MaxDateWeakEventListenerProperty"/> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:MaxDateWeakEventListenerProperty"/> attached property.</value>
        private static readonly DependencyProperty MaxDateWeakEventListenerProperty =
            DependencyProperty.RegisterAttached(
                "MaxDateWeakEventListener",
                typeof(IWeakEventListener),
                typeof(WPFToolkitExtensions),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Gets the maximum date weak event listener.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DatePicker))]
        private static IWeakEventListener GetMaxDateWeakEventListener(System.Windows.Controls.DatePicker DatePicker)
        {
            return (IWeakEventListener)(DatePicker.GetValue(MaxDateWeakEventListenerProperty));
        }
        /// <summary>
        /// Sets the maximum date weak event listener.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <param name="Value">The value.</param>
        private static void SetMaxDateWeakEventListener(System.Windows.Controls.DatePicker DatePicker, IWeakEventListener Value)
        {
            DatePicker.SetValue(MaxDateWeakEventListenerProperty, Value);
        }
        #endregion

        #region TodayCommand Property

        /// <summary>
        /// Command implementation for Today.
        /// </summary>
        private static readonly DelegateCommand<System.Windows.Controls.DatePicker> DefaultTodayCommand =
            new DelegateCommand<System.Windows.Controls.DatePicker>(DoTodayCommand, CanDoTodayCommand);

        /// <summary>
        /// Identifies the <see cref="P:TodayCommandProperty"/> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:TodayCommandProperty"/> attached property.</value>
        public static readonly DependencyProperty TodayCommandProperty =
            DependencyProperty.RegisterAttached(
                "TodayCommand",
                typeof(ICommand),
                typeof(WPFToolkitExtensions),
                new FrameworkPropertyMetadata(
                    DefaultTodayCommand));

        /// <summary>
        /// Gets the today command.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DatePicker))]
        public static ICommand GetTodayCommand(System.Windows.Controls.DatePicker DatePicker)
        {
            return (ICommand)(DatePicker.GetValue(TodayCommandProperty));
        }
        /// <summary>
        /// Sets the today command.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <param name="Value">The value.</param>
        public static void SetTodayCommand(System.Windows.Controls.DatePicker DatePicker, ICommand Value)
        {
            DatePicker.SetValue(TodayCommandProperty, Value);
        }
        #endregion
        #endregion


        #region DataGrid

        #region InitializingNewItemCommand Property

        /// <summary>
        /// Identifies the <see cref="P:InitializingNewItemCommandProperty"/> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:InitializingNewItemCommandProperty"/> attached property.</value>
        public static readonly DependencyProperty InitializingNewItemCommandProperty =
            DependencyProperty.RegisterAttached(
                "InitializingNewItemCommand",
                typeof(ICommand),
                typeof(WPFToolkitExtensions),
                new FrameworkPropertyMetadata(
                    null,
                    InitializingNewItemCommand_PropertyChanged));

        /// <summary>
        /// Gets the initializing new item command.
        /// </summary>
        /// <param name="DataGrid">The data grid.</param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DataGrid))]
        public static ICommand GetInitializingNewItemCommand(System.Windows.Controls.DataGrid DataGrid)
        {
            return (ICommand)(DataGrid.GetValue(InitializingNewItemCommandProperty));
        }
        /// <summary>
        /// Sets the initializing new item command.
        /// </summary>
        /// <param name="DataGrid">The data grid.</param>
        /// <param name="Value">The value.</param>
        public static void SetInitializingNewItemCommand(System.Windows.Controls.DataGrid DataGrid, ICommand Value)
        {
            DataGrid.SetValue(InitializingNewItemCommandProperty, Value);
        }

        /// <summary>
        /// Identifies the <see cref="P:InitializingNewItemCommandWeakEventListenerProperty"/> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:InitializingNewItemCommandWeakEventListenerProperty"/> attached property.</value>
        private static readonly DependencyProperty InitializingNewItemCommandWeakEventListenerProperty =
            DependencyProperty.RegisterAttached(
                "InitializingNewItemCommandWeakEventListener",
                typeof(IWeakEventListener),
                typeof(WPFToolkitExtensions),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Gets the initializing new item command weak event listener.
        /// </summary>
        /// <param name="DataGrid">The data grid.</param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DataGrid))]
        private static IWeakEventListener GetInitializingNewItemCommandWeakEventListener(System.Windows.Controls.DataGrid DataGrid)
        {
            return (IWeakEventListener)(DataGrid.GetValue(InitializingNewItemCommandWeakEventListenerProperty));
        }
        /// <summary>
        /// Sets the initializing new item command weak event listener.
        /// </summary>
        /// <param name="DataGrid">The data grid.</param>
        /// <param name="Value">The value.</param>
        private static void SetInitializingNewItemCommandWeakEventListener(System.Windows.Controls.DataGrid DataGrid, IWeakEventListener Value)
        {
            DataGrid.SetValue(InitializingNewItemCommandWeakEventListenerProperty, Value);
        }
        #endregion

        #region IsCustomTextDownHandled Property

        /// <summary>
        /// Identifies the <see cref="P:IsCustomTextDownHandledProperty" /> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:IsCustomTextDownHandledProperty" /> attached property.</value>
        public static readonly DependencyProperty IsCustomTextDownHandledProperty =
            DependencyProperty.RegisterAttached("IsCustomTextDownHandled", typeof(bool), typeof(WPFToolkitExtensions), new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(IsCustomTextDownHandled_PropertyChanged)));

        /// <summary>
        /// Gets the IsCustomTextDownHandled.
        /// </summary>
        public static bool GetIsCustomTextDownHandled(DataGridCell element)
        {
            return (bool)element.GetValue(WPFToolkitExtensions.IsCustomTextDownHandledProperty);
        }
        /// <summary>
        /// Sets the IsCustomTextDownHandled.
        /// </summary>
        public static void SetIsCustomTextDownHandled(DataGridCell element, bool Value)
        {
            element.SetValue(WPFToolkitExtensions.IsCustomTextDownHandledProperty, Value);
        }

        /// <summary>
        /// Identifies the <see cref="P:IsCustomTextDownHandledWeakEventListener" /> attached property.
        /// </summary>
        /// <value>The identifier for the <see cref="P:IsCustomTextDownHandledWeakEventListener" /> attached property.</value>
        private static readonly DependencyProperty IsCustomTextDownHandledWeakEventListenerProperty =
            DependencyProperty.RegisterAttached("IsCustomTextDownHandledWeakEventListener", typeof(IWeakEventListener), typeof(WPFToolkitExtensions), new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Gets the IsCustomTextDownHandledWeakEventListener.
        /// </summary>
        private static IWeakEventListener GetIsCustomTextDownHandledWeakEventListener(DataGridCell element)
        {
            return (IWeakEventListener)element.GetValue(WPFToolkitExtensions.IsCustomTextDownHandledWeakEventListenerProperty);
        }
        /// <summary>
        /// Sets the IsCustomTextDownHandledWeakEventListener.
        /// </summary>
        private static void SetIsCustomTextDownHandledWeakEventListener(DataGridCell element, IWeakEventListener Value)
        {
            element.SetValue(WPFToolkitExtensions.IsCustomTextDownHandledWeakEventListenerProperty, Value);
        }

        /// <summary>
        /// Called when [IsEditingProperty property changed].
        /// </summary>
        /// <param name="o">The dependency object.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/>
        /// instance containing the event data.</param>
        private static void IsCustomTextDownHandled_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var target = o as DataGridCell;
            if (target == null)
            {
                return;
            }
            bool newValue = (bool)e.NewValue;
            IWeakEventListener listener = GetIsCustomTextDownHandledWeakEventListener(target);
            if (newValue)
            {
                if (listener == null)
                {
                    listener = new IsCustomTextDownHandledWeakEventListener();
                }
                SetIsCustomTextDownHandledWeakEventListener(target, listener);
                // Key down, preview key down and text input are all routed to one shared listener
                // for the cell.
                KeyDownEventManager.AddListener(target, listener);
                PreviewKeyDownEventManager.AddListener(target, listener);
                TextInputEventManager.AddListener(target, listener);
            }
            else
            {
                if (listener != null)
                {
                    SetIsCustomTextDownHandledWeakEventListener(target, null);
                    KeyDownEventManager.RemoveListener(target, listener);
                    PreviewKeyDownEventManager.RemoveListener(target, listener);
                    TextInputEventManager.RemoveListener(target, listener);
                }
            }
        }

        /// <summary>
        /// Element_s the text input.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.InputEventArgs"/>
        /// instance containing the event data.</param>
        private static void Element_TextInput(object sender, InputEventArgs e)
        {
            var target = sender as DataGridCell;
            if (target == null)
            {
                return;
            }
            OnCellInput(target, e);
        }

        /// <summary>
        /// Raises the cell input event.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="e">The <see cref="System.Windows.Input.InputEventArgs"/>
        /// instance containing the event data.</param>
        /// <exception cref="System.ArgumentNullException">Throws when cell is null.</exception>
        private static void OnCellInput(DataGridCell cell, InputEventArgs e)
        {
            // A null cell is treated as a caller error and throws, unlike the silent return used
            // for a non-cell sender.
            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }
            // Cells whose column does not implement ICustomTextDownColumn ignore the input, so the
            // property is harmless on ordinary columns.
            ICustomTextDownColumn column = cell.Column as ICustomTextDownColumn;
            if (column == null)
            {
                return;
            }
            column.OnInput(e);
        }
        #endregion
        #endregion

        /// <summary>
        /// MinValue_s the property changed.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/>
        /// instance containing the event data.</param>
        /// <exception cref="System.ArgumentException">Type mismatch;o</exception>
        private static void MinValue_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            System.Windows.Controls.DatePicker target = o as System.Windows.Controls.DatePicker;
            if (target == null)
            {
                throw new ArgumentException("Type mismatch", "o");
            }

            DateTime minDate = GetMinDate(target);
            DateTime maxDate = GetMaxDate(target);

            IWeakEventListener listener = GetMinDateWeakEventListener(target);

            // A listener is needed only when at least one limit differs from its default and the
            // range is not inverted. An inverted range, such as a minimum after the maximum,
            // removes any existing listener.
            if ((minDate != DateTime.MinValue) || (maxDate != DateTime.MaxValue))
            {
                // Min and Max each keep their own listener, so both can be registered at once;
                // each one clamps only its own bound.
                if (minDate <= maxDate)
                {
                    if (listener == null)
                    {
                        listener = new MinDateEventListener();
                    }
                    SetMinDateWeakEventListener(target, listener);
                    SelectedDateChangedEventManager.AddListener(target, listener);
                    return;
                }
            }

            if (listener != null)
            {
                SetMinDateWeakEventListener(target, null);
                SelectedDateChangedEventManager.RemoveListener(target, listener);
            }
        }
        /// <summary>
        /// MaxValue_s the property changed.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/>
        /// instance containing the event data.</param>
        /// <exception cref="System.ArgumentException">Type mismatch;o</exception>
        private static void MaxValue_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            System.Windows.Controls.DatePicker target = o as System.Windows.Controls.DatePicker;
            if (target == null)
            {
                throw new ArgumentException("Type mismatch", "o");
            }

            DateTime minDate = GetMinDate(target);
            DateTime maxDate = GetMaxDate(target);

            IWeakEventListener listener = GetMaxDateWeakEventListener(target);

            if ((minDate != DateTime.MinValue) || (maxDate != DateTime.MaxValue))
            {
                if (minDate <= maxDate)
                {
                    if (listener == null)
                    {
                        listener = new MaxDateEventListener();
                    }
                    SetMaxDateWeakEventListener(target, listener);
                    SelectedDateChangedEventManager.AddListener(target, listener);
                    return;
                }
            }

            if (listener != null)
            {
                SetMaxDateWeakEventListener(target, null);
                SelectedDateChangedEventManager.RemoveListener(target, listener);
            }
        }

        /// <summary>
        /// InitializingNewItemCommand_s the property changed.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/>
        /// instance containing the event data.</param>
        /// <exception cref="System.ArgumentException">Type mismatch;o</exception>
        private static void InitializingNewItemCommand_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            System.Windows.Controls.DataGrid target = o as System.Windows.Controls.DataGrid;
            if (target == null)
            {
                throw new ArgumentException("Type mismatch", "o");
            }

            // Any non-null ICommand keeps the listener attached; only null removes it.
            var newCommand = e.NewValue as ICommand;

            IWeakEventListener listener = GetInitializingNewItemCommandWeakEventListener(target);

            if (newCommand != null)
            {
                if (listener == null)
                {
                    listener = new InitializingNewItemCommandEventListener();
                }
                SetInitializingNewItemCommandWeakEventListener(target, listener);
                // The listener is registered here, but the command itself is not stored on it; the
                // listener reads it back from the grid when the event fires.
                InitializingNewItemCommandEventManager.AddListener(target, listener);
                return;
            }

            if (listener != null)
            {
                SetInitializingNewItemCommandWeakEventListener(target, null);
                InitializingNewItemCommandEventManager.RemoveListener(target, listener);
            }
        }

        /// <summary>
        /// Does the today command.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        private static void DoTodayCommand(System.Windows.Controls.DatePicker DatePicker)
        {
            // Execute re-checks CanExecute because callers may invoke the command directly without
            // asking first.
            if (CanDoTodayCommand(DatePicker))
            {
                DatePicker.SelectedDate = DateTime.Today;
            }
        }

        /// <summary>
        /// Determines whether this instance [can do today command] the specified date picker.
        /// </summary>
        /// <param name="DatePicker">The date picker.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can do today command] the specified date picker; otherwise, <c>false</c>.
        /// </returns>
        private static bool CanDoTodayCommand(System.Windows.Controls.DatePicker DatePicker)
        {
            // A null parameter, such as a missing CommandParameter, makes the command unavailable
            // rather than throwing.
            return (DatePicker != null && DatePicker.IsEnabled);
        }
    }

    /// <summary>
    /// MinDate event listene that gives us an opportunity to 
    /// clean up any references when then target element is unloaded.
    /// </summary>
    class MinDateEventListener : IWeakEventListener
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
            if (managerType != typeof(SelectedDateChangedEventManager))
            {
                return false;
            }
            System.Windows.Controls.DatePicker datePicker = sender as System.Windows.Controls.DatePicker;
            if (datePicker == null)
            {
                return true;
            }

            // A cleared date is allowed to stay empty; only an actual value is clamped.
            if (!datePicker.SelectedDate.HasValue)
            {
                return true;
            }

            DateTime minDate = WPFToolkitExtensions.GetMinDate(datePicker);
            DateTime maxDate = WPFToolkitExtensions.GetMaxDate(datePicker);

            // This repeats the registration rule because the limits may have changed since the
            // listener was attached.
            if (((minDate == DateTime.MinValue) && (maxDate == DateTime.MaxValue)) || (minDate > maxDate))
            {
                return true;
            }

            if (datePicker.SelectedDate.Value < minDate)
            {
                // Setting SelectedDate here raises SelectedDateChanged again; on that pass the
                // value equals minDate, so the clamp stops after one extra round.
                datePicker.SelectedDate = minDate;
            }
            return true;
        }
    }
    /// <summary>
    /// MaxDate event listene that gives us an opportunity to 
    /// clean up any references when then target element is unloaded.
    /// </summary>
    class MaxDateEventListener : IWeakEventListener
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
            if (managerType != typeof(SelectedDateChangedEventManager))
            {
                return false;
            }
            System.Windows.Controls.DatePicker datePicker = sender as System.Windows.Controls.DatePicker;
            if (datePicker == null)
            {
                return true;
            }

            if (!datePicker.SelectedDate.HasValue)
            {
                return true;
            }

            DateTime minDate = WPFToolkitExtensions.GetMinDate(datePicker);
            DateTime maxDate = WPFToolkitExtensions.GetMaxDate(datePicker);

            if (((minDate == DateTime.MinValue) && (maxDate == DateTime.MaxValue)) || (minDate > maxDate))
            {
                return true;
            }

            if (datePicker.SelectedDate.Value > maxDate)
            {
                // Setting SelectedDate raises the event again, but maxDate is then within the
                // range, so there is no loop. A maxDate that carries a time of day is written as
                // it is.
                datePicker.SelectedDate = maxDate;
            }
            return true;
        }
    }
}
