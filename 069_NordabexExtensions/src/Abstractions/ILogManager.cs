using System;

namespace Nordabex.Extensions.Abstractions
{
	/// <summary>
	/// Offers support for message based logging on client and server.
	/// </summary>
	public interface ILogManager
	{
		/// <summary>
		/// Logs an exception.
		/// </summary>
		/// <param name="ex">The exception to log.</param>
		void Error( Exception ex );

		/// <summary>
		/// Logs a messages together with properties.
		/// </summary>
		/// <param name="messageTemplate">The message template.</param>
		/// <param name="propertyValues">Additional properties.</param>
		void Error( string messageTemplate, params object[] propertyValues );

		/// <summary>
		/// Logs a message with a single property that can be handled dynamically.
		/// </summary>
		/// <param name="messageTemplate">The message template.</param>
		/// <param name="propertyValue">The property value.</param>
		void Error<T>( string messageTemplate, T propertyValue );

		/// <summary>
		/// Logs an exception and messages together with optional properties.
		/// </summary>
		/// <param name="ex">The exception to log.</param>
		/// <param name="messageTemplate">The message template.</param>
		/// <param name="propertyValues">Additional properties.</param>
		void Error( Exception ex, string messageTemplate, params object[] propertyValues );

		/// <summary>
		/// Logs an exception.
		/// </summary>
		/// <param name="ex">The exception to log.</param>
		/// <param name="messageTemplate">The message template to log.</param>
		/// <param name="propertyObject">The property to log.</param>
		void Error<T>( Exception ex, string messageTemplate, T propertyObject );

		/// <summary>
		/// Logs a debug message.
		/// </summary>
		/// <param name="messageTemplate">The message template.</param>
		/// <param name="propertyValues">Additional properties.</param>
		void Debug( string messageTemplate, params object[] propertyValues );
	}
}
