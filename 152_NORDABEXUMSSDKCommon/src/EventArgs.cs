using System;
using System.ComponentModel;
using System.Diagnostics;
using NORDABEX.UMS.SDK.Common;


namespace NORDABEX.UMS.SDK.Common {
	/// <summary>
	/// Provides a <see cref="EventArgs"/> that contains a value in the specified Type.
	/// </summary>
	/// <typeparam name="T">Specifies the type of data</typeparam>
	public class RequestEventArgs<T> : EventArgs {
		/// <summary>
		/// Retrieves or sets the value of the event.
		/// </summary>
		public T Value { get; set; }
		/// <summary>
		/// Initializes a new instance of the RequestEventArgs class.
		/// </summary>
		[DebuggerStepThrough]
		public RequestEventArgs(T Value) {
			// Stored as given; handlers may replace it because the setter is public.
			this.Value = Value;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RequestEventArgs{T}"/> class.
		/// </summary>
		[DebuggerStepThrough]
		public RequestEventArgs() {
		}
	}

	/// <summary>
	/// Provides a <see cref="EventArgs"/> that contains the old and new value in the specified Type.
	/// </summary>
	/// <typeparam name="T">Specifies the type of data</typeparam>
	public class ChangingEventArgs<T> : EventArgs {
		/// <summary>
		/// Retrives or sets the value of the original value.
		/// </summary>
		public T OldValue { get; private set; }
		/// <summary>
		/// Retrives or sets the value of the new value.
		/// </summary>
		public T NewValue { get; private set; }
		/// <summary>
		/// Initializes a new instance of the ChangingEventArgs class.
		/// </summary>
		/// <param name="OldValue">Specifies the original value.</param>
		/// <param name="NewValue">Specifies the new value.</param>
		[DebuggerStepThrough]
		public ChangingEventArgs(T OldValue, T NewValue) {
			// Both values are fixed at construction; handlers can read them but not change them.
			this.OldValue = OldValue;
			this.NewValue = NewValue;
		}
	}

	/// <summary>
	/// Provides a <see cref="CancelEventArgs" /> that contains the old and new value in the specified Type.
	/// </summary>
	/// <typeparam name="T">Specifies the type of data</typeparam>
	public class CancelChangingEventArgs<T> : CancelEventArgs {
		/// <summary>
		/// Retrives or sets the value of the original value.
		/// </summary>
		public T OldValue { get; private set; }
		/// <summary>
		/// Retrives or sets the value of the new value.
		/// </summary>
		public T NewValue { get; private set; }
		/// <summary>
		/// Initializes a new instance of the CancelChangingEventArgs class.
		/// </summary>
		/// <param name="oldValue">Specifies the original value.</param>
		/// <param name="newValue">Specifies the new value.</param>
		[DebuggerStepThrough]
		public CancelChangingEventArgs(T oldValue, T newValue)
			: this(false, oldValue, newValue) {
		}

		/// <summary>
		/// Initializes a new instance of the CancelChangingEventArgs class.
		/// </summary>
		/// <param name="cancel">Specifies if the event should be canceled.</param>
		/// <param name="oldValue">Specifies the original value.</param>
		/// <param name="newValue">Specifies the new value.</param>
		[DebuggerStepThrough]
		public CancelChangingEventArgs(bool cancel, T oldValue, T newValue)
			: base(cancel) {
			// The cancel flag is passed to the base class first, so a handler can still flip
			// Cancel later while the values stay fixed.
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
	}

	/// <summary>
	/// Provides a <see cref="EventArgs"/> for an event that sets a value.
	/// </summary>
	/// <typeparam name="T">Specifies the type of data</typeparam>
	public class SetEventArgs<T> : EventArgs {
		/// <summary>
		/// Retrieves or sets the value that the event should set.
		/// </summary>	
		public T Value { get; set; }
		/// <summary>
		/// Initializes a new instance of the SetEventArgs class.
		/// </summary>
		/// <param name="Value">Specifies the value to set on the property.</param>
		[DebuggerStepThrough]
		public SetEventArgs(T Value) {
			// Handlers may overwrite Value, so the raiser should read it back after the event
			// returns.
			this.Value = Value;
		}
	}

	/// <summary>
	/// Provides a <see cref="EventArgs"/> foranb event with a value.
	/// </summary>
	/// <typeparam name="T">Specifies the type of the value.</typeparam>
	public class EventArgs<T> : EventArgs {
		/// <summary>
		/// Retrives the value.
		/// </summary>
		public T Value { get; private set; }
		/// <summary>
		/// Intiailizes a new instance of the EventArgs class.
		/// </summary>
		/// <param name="Value">Specifies the value.</param>
		[DebuggerStepThrough]
		public EventArgs(T Value) {
			// Value is read-only after construction, unlike RequestEventArgs and SetEventArgs.
			this.Value = Value;
		}
	}

	/// <summary>
	/// Provides a <see cref="CancelEventArgs{T}"/> of the specified type with a value.
	/// </summary>
	/// <typeparam name="T">Specifies the type of the value.</typeparam>
	public class CancelEventArgs<T> : CancelEventArgs {
		/// <summary>
		/// Retrives the value.
		/// </summary>
		public T Value { get; private set; }
		/// <summary>
		/// Intiailizes a new instance of the CancelEventArgs class.
		/// </summary>
		/// <param name="Value">Specifies the value.</param>
		[DebuggerStepThrough]
		public CancelEventArgs(T Value) {
			// Cancel starts false through the parameterless base constructor.
			this.Value = Value;
		}
		/// <summary>
		/// Intiailizes a new instance of the CancelEventArgs class.
		/// </summary>
		/// <param name="Cancel">Specifies if the event should be canceled.</param>
		/// <param name="Value">Specifies the value.</param>
		[DebuggerStepThrough]
		public CancelEventArgs(bool Cancel, T Value) : base(Cancel) {
			// Lets the raiser start the event as already cancelled.
			this.Value = Value;
		}
	}

	/// <summary>
	/// Represents a <see cref="PropertyChangedEventArgs"/> that contains the object that raised the event.
	/// </summary>
	/// <typeparam name="T">The object type.</typeparam>
	public class PropertyChangedEventArgs<T> : PropertyChangedEventArgs {
		/// <summary>
		/// Retrives the object for which the event occured.
		/// </summary>
		public T Object {get; private set;}
		/// <summary>
		/// Intiailizes a new instance of the PropertyChangedEventArgs class.
		/// </summary>
		/// <param name="PropertyName">Specifies the name of the property that changed.</param>
		/// <param name="Object">Specifies the object the property belongs to.</param>
		[DebuggerStepThrough]
		public PropertyChangedEventArgs(string PropertyName, T Object) : base(PropertyName) {
			// The property name goes to the base class so ordinary PropertyChanged handlers still
			// see it.
			this.Object = Object;
		}
	}

	/// <summary>
	/// Provices a <see cref="CanExecuteEventArgs"/> with indicator whether the command can be executed.
	/// </summary>
	public class CanExecuteEventArgs : EventArgs {
		/// <summary>
		/// Gets or sets ,indicates whether the command can be executed
		/// </summary>
		public bool CanExecute { get; set; }
		/// <summary>
		/// Intializes a new instance of the <see cref="CanExecuteEventArgs"/> class.
		/// </summary>
		public CanExecuteEventArgs()
			: this(true) {
		}
		/// <summary>
		/// Intializes a new instance of the <see cref="CanExecuteEventArgs"/> class.
		/// </summary>
		/// <param name="canExecute">Indicates if the command can be executed</param>
		public CanExecuteEventArgs(bool canExecute) {
			// The parameterless constructor passes true, so a command counts as executable unless
			// a handler clears the flag.
			CanExecute = canExecute;
		}
	}
	/// <summary>
	/// Provices a <see cref="CanExecuteEventArgs"/> with indicator whether the command can be executed.
	/// </summary>
	/// <typeparam name="T">The type of the parameter</typeparam>
	public class CanExecuteEventArgs<T> : CanExecuteEventArgs {
		/// <summary>
		/// Gets the typed input parameter.
		/// </summary>
		/// <value>
		/// The parameter.
		/// </value>
		public T Parameter { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="CanExecuteEventArgs&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		public CanExecuteEventArgs(T parameter)
			: this(parameter, true) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CanExecuteEventArgs&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <param name="canExecute">Indicates if the command can be executed</param>
		public CanExecuteEventArgs(T parameter, bool canExecute)
			: base(canExecute) {
			// The parameter is fixed at construction; only CanExecute stays writable for handlers.
			Parameter = parameter;
		}
	}

	/// <summary>
	/// Provides <see cref="HandledEventArgs"/> for an event with a value.
	/// </summary>
	public class HandledEventArgs<T> : HandledEventArgs {
		/// <summary>
		/// Gets the typed value.
		/// </summary>
		/// <value>
		/// The value.
		/// </value>
		public T Value { get; private set; }
		/// <summary>
		/// Initializes a new instance of the <see cref="HandledEventArgs{T}"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		[DebuggerStepThrough]
		public HandledEventArgs(T value) : base() {
			// Handled starts false through the base constructor.
			Value = value;
		}
	}

}
