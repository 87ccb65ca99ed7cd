/*
 * Carries WinForms DataGridView and keyboard event data through WPF routed events, together with
 * general cancel, convert and property-compare payloads. Each type only stores its constructor
 * arguments in properties or fields. The settable members (Cancel, Value, ToolTipText,
 * FormattingApplied, CellStyle, SuppressKeyPress, ThrowException) are the only values a handler
 * can change for the code that raised the event. There are two small hierarchies:
 * CancelRoutedEventArgs is the base for the cell-cancel and property-compare args, and
 * ConvertRoutedEventArgs is the base for the cell-formatting args.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;

namespace NORDABEX.UMS.Client.Presentation.Common
{
    public class CancelRoutedEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }

        /// <summary>
        /// Chains to the two-argument constructor, so Cancel starts as false.
        /// </summary>
        public CancelRoutedEventArgs(RoutedEvent RoutedEvent)
            : this(RoutedEvent, false)
        {
        }

        public CancelRoutedEventArgs(RoutedEvent RoutedEvent, bool Cancel)
            : base(RoutedEvent)
        {
            this.Cancel = Cancel;
        }
    }
    /// <summary>
    /// DesiredType is fixed at construction, but Value is settable, so a handler can replace the
    /// raw value with one converted to DesiredType.
    /// </summary>
    public class ConvertRoutedEventArgs : RoutedEventArgs
    {
        public Type DesiredType { get; }

        public object Value { get; set; }

        public ConvertRoutedEventArgs(RoutedEvent RoutedEvent, object value, Type desiredType)
            : base(RoutedEvent)
        {
            Value = value;
            DesiredType = desiredType;
        }
    }
    /// <summary>
    /// Only Cancel and ThrowException can change after construction; the cell position, context and
    /// exception describe the error and stay fixed.
    /// </summary>
    public class DataGridViewDataErrorRoutedEventArgs : RoutedEventArgs
    {
        public int ColumnIndex { get; }
        public int RowIndex { get; }
        public DataGridViewDataErrorContexts Context { get; }
        public Exception Exception { get; }
        public bool Cancel { get; set; }
        public bool ThrowException { get; set; }

        public DataGridViewDataErrorRoutedEventArgs(RoutedEvent RoutedEvent, int columnIndex, int rowIndex,
            DataGridViewDataErrorContexts context, Exception exception, bool cancel, bool throwException)
            : base(RoutedEvent)
        {
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
            Context = context;
            Exception = exception;
            Cancel = cancel;
            ThrowException = throwException;
        }
    }
    public class LinkContentClickedRoutedEventArgs : RoutedEventArgs
    {
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public DataGridViewColumn ViewColumn { get; }
        public object Value { get; }

        /// <summary>
        /// The constructor takes the column index before the row index, although the properties are
        /// declared row first, so positional callers must pass column then row.
        /// </summary>
        public LinkContentClickedRoutedEventArgs(RoutedEvent RoutedEvent, int ColumnIndex, int RowIndex,
            DataGridViewColumn ViewColumn, object Value)
            : base(RoutedEvent)
        {
            this.ColumnIndex = ColumnIndex;
            this.RowIndex = RowIndex;
            this.ViewColumn = ViewColumn;
            this.Value = Value;
        }
    }
    public class DataGridViewEditingControlShowingRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// CellStyle is settable so a handler can swap the whole style object; Control can only be
        /// read.
        /// </summary>
        public DataGridViewCellStyle CellStyle { get; set; }
        public Control Control { get; }

        public DataGridViewEditingControlShowingRoutedEventArgs(RoutedEvent RoutedEvent, Control control,
            DataGridViewCellStyle cellStyle)
            : base(RoutedEvent)
        {
            Control = control;
            CellStyle = cellStyle;
        }
    }
    public class DataGridViewCellCancelRoutedEventArgs : CancelRoutedEventArgs
    {
        public int ColumnIndex { get; }
        public int RowIndex { get; }

        /// <summary>
        /// The cancel flag is passed up to CancelRoutedEventArgs, so Cancel is the only member here
        /// a handler can change.
        /// </summary>
        public DataGridViewCellCancelRoutedEventArgs(RoutedEvent RoutedEvent, int columnIndex, int rowIndex, bool cancel)
            : base(RoutedEvent, cancel)
        {
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }
    }
    public class DataGridViewCellRoutedEventArgs : RoutedEventArgs
    {
        public int ColumnIndex { get; }
        public int RowIndex { get; }

        public DataGridViewCellRoutedEventArgs(RoutedEvent RoutedEvent, int columnIndex, int rowIndex)
            : base(RoutedEvent)
        {
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }
    }
    public class DataGridViewCellToolTipTextNeededRoutedEventArgs : DataGridViewCellRoutedEventArgs
    {
        /// <summary>
        /// Holds the initial tooltip text from the constructor; a handler may overwrite it.
        /// </summary>
        public string ToolTipText { get; set; }

        public DataGridViewCellToolTipTextNeededRoutedEventArgs(RoutedEvent RoutedEvent, int columnIndex, int rowIndex,
            string toolTipText)
            : base(RoutedEvent, columnIndex, rowIndex)
        {
            ToolTipText = toolTipText;
        }
    }
    public class DataGridViewCellFormattingRoutedEventArgs : ConvertRoutedEventArgs
    {
        public DataGridViewCellStyle CellStyle { get; set; }
        public int ColumnIndex { get; }
        public bool FormattingApplied { get; set; }
        public int RowIndex { get; }

        /// <summary>
        /// The constructor takes the column index before the row index and passes value and
        /// desiredType up to ConvertRoutedEventArgs, where Value stays settable for the formatted
        /// result.
        /// </summary>
        public DataGridViewCellFormattingRoutedEventArgs(RoutedEvent RoutedEvent, int columnIndex, int rowIndex,
            bool formattingApplied, object value, Type desiredType, DataGridViewCellStyle cellStyle)
            : base(RoutedEvent, value, desiredType)
        {
            CellStyle = cellStyle;
            ColumnIndex = columnIndex;
            FormattingApplied = formattingApplied;
            RowIndex = rowIndex;
        }
    }
    public class WinFormsKeyRoutedEventArgs : RoutedEventArgs
    {
        public Keys KeyCode { get; }
        public Keys KeyData { get; }
        public Keys Modifiers { get; }
        public bool Alt { get; }
        public bool Control { get; }
        public bool Shift { get; }
        /// <summary>
        /// SuppressKeyPress is the only key member that stays settable after construction.
        /// </summary>
        public bool SuppressKeyPress { get; set; }

        public WinFormsKeyRoutedEventArgs(RoutedEvent routedEvent, Keys keyCode, Keys keyData, Keys modifiers,
            bool alt, bool control, bool shift, bool suppressKeyPress, bool handled)
            : base(routedEvent)
        {
            KeyCode = keyCode;
            KeyData = keyData;
            Modifiers = modifiers;
            Alt = alt;
            Control = control;
            Shift = shift;
            SuppressKeyPress = suppressKeyPress;
            // Handled is inherited from RoutedEventArgs; passing true means WPF skips handlers
            // that were not registered to receive already-handled events.
            Handled = handled;
        }
    }
    public class DataGridViewColumnRoutedEventArgs : RoutedEventArgs
    {
        public DataGridViewColumn Column { get; }

        public DataGridViewColumnRoutedEventArgs(RoutedEvent routedEvent, DataGridViewColumn column)
            : base(routedEvent)
        {
            Column = column;
        }
    }
    public class PropertyCompareRoutedEventArgs : CancelRoutedEventArgs
    {
        /// <summary>
        /// These are public readonly fields rather than properties, so they are fixed once the
        /// constructor finishes; only Value and the inherited Cancel can change.
        /// </summary>
        public readonly PropertyDescriptor PropertyDescriptor;
        public readonly object X;
        public readonly object Y;
        public readonly ListSortDirection SortDirection;
        /// <summary>
        /// Keeps the starting result, so after handlers run a consumer can compare Value against it
        /// to see whether anything replaced it.
        /// </summary>
        public readonly int DefaultValue;
        public int Value { get; set; }

        /// <summary>
        /// Starts Value equal to defaultValue; for example, defaultValue -1 leaves Value at -1
        /// unless a handler sets it.
        /// </summary>
        public PropertyCompareRoutedEventArgs(RoutedEvent routedEvent, object x, object y,
            PropertyDescriptor propertyDescriptor, ListSortDirection sortDirection, int defaultValue)
            : this(routedEvent, x, y, propertyDescriptor, sortDirection, defaultValue, defaultValue)
        {
        }

        public PropertyCompareRoutedEventArgs(RoutedEvent routedEvent, object x, object y,
            PropertyDescriptor propertyDescriptor, ListSortDirection sortDirection, int defaultValue, int value)
            : base(routedEvent)
        {
            PropertyDescriptor = propertyDescriptor;
            X = x;
            Y = y;
            SortDirection = sortDirection;
            DefaultValue = defaultValue;
            Value = value;
        }
    }
}
