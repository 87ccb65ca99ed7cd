using System;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
	/// <summary>
	/// Viewmodel for a <see cref="String"/> value that supports bidirectional data tranfer and notifications for a UI.
	/// </summary>
	public class StringViewModel : ViewModelBase
	{
		/// <summary>
		/// Holds the value without raising a notification when set through the constructor, so only
		/// later changes through Value reach the UI.
		/// </summary>
		private string _Value;

		/// <summary>
		/// String value
		/// </summary>
		public string Value { get { return _Value; } set { if (_Value == value) return; _Value = value; this.OnPropertyChanged(() => Value); } }

		/// <summary>
		/// Initializes an instance
		/// </summary>
		public StringViewModel() { }

		/// <summary>
		/// Initializes an instance using the specified <paramref name="initialValue"/>
		/// </summary>
		public StringViewModel(string initialValue) { _Value = initialValue; }

		/// <summary>
		/// Overrides ToString() of the base <see cref="Object"/>
		/// </summary>
		public override string ToString() { return Value; }
	}
}
