using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
	/// <summary>
	/// Base of the installer view models: raises PropertyChanged by name or from a property expression.
	/// </summary>
	public abstract class PropertyChangeNotificationBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raise PropertyChanged For The Named Property
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Raise PropertyChanged For The Property Named By The Expression, e.g. () => this.State
		/// </summary>
		protected void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
		{
			var body = propertyExpression.Body as MemberExpression;
			if (body == null)
			{
				throw new ArgumentException("The expression must name a property.", nameof(propertyExpression));
			}
			this.OnPropertyChanged(body.Member.Name);
		}
	}
}
