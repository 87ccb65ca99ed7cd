/*
 * Declares a read-only WPF attached property whose default is true when the OS major version is 6
 * or higher. The check runs once and its result is cached.
 */
using System;
using System.Windows;

namespace Nordabex.Ums.Deployment.Shared.Behaviors
{
	public static class BehaviorExtensions
	{
		private static bool? _isVistaOrGreater;

		public static bool GetIsVistaOrGreaterWrapper()
		{
			if (!_isVistaOrGreater.HasValue)
			{
				_isVistaOrGreater = (Environment.OSVersion.Version.Major >= 6);
			}
			return _isVistaOrGreater.Value;
		}

		/// <summary>
		/// The default is evaluated once, when this static initializer runs. Elements that have no
		/// value set through the key all read that default.
		/// </summary>
		public static readonly DependencyPropertyKey IsVistaOrGreaterPropertyKey = DependencyProperty.RegisterAttachedReadOnly("IsVistaOrGreater", typeof(bool), typeof(BehaviorExtensions), new PropertyMetadata(GetIsVistaOrGreaterWrapper()));
		public static readonly DependencyProperty IsVistaOrGreaterProperty = IsVistaOrGreaterPropertyKey.DependencyProperty;

		public static bool GetIsVistaOrGreater(DependencyObject o)
		{
			return (bool)o.GetValue(IsVistaOrGreaterProperty);
		}
	}
}
