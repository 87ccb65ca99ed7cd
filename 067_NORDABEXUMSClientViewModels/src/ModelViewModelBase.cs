/*
 * Relays the model's PropertyChanged notifications as a typed ModelPropertyChanged event that
 * carries the property name and the model. Listening is opt-in: the attach and detach methods add
 * or remove the handler under a lock, so the flag and the subscription stay in step. Disposal also
 * removes the handler.
 */
using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels
{
	/// <summary>
	/// Provides an ability ofr the ViewModel to listen to changes being made to the Model object.
	/// </summary>
	/// <typeparam name="T">Model Type</typeparam>
	[Serializable]
	public abstract class ModelViewModelBase<T> : ViewModelBase<T> where T : NORDABEX.UMS.Shared.Models.ModelBase, new()
	{
		private readonly object AttachLock = new object();

		private bool _IsListening;

		public bool IsListening
		{
			get
			{
				lock (AttachLock)
					return _IsListening;
			}
		}

		protected ModelViewModelBase(T Model)
			: base(Model) { }

		private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnModelPropertyChanged(e);
		}

		public void AttachModelPropertyChangedListener()
		{
			lock (AttachLock)
			{
				// This guard stops the handler from being added twice, which would raise
				// ModelPropertyChanged twice for each model change.
				if (_IsListening)
					return;

				Model.PropertyChanged += Model_PropertyChanged;
				_IsListening = true;
			}
		}

		public void DetachModelPropertyChangedListener()
		{
			lock (AttachLock)
			{
				if (!_IsListening)
					return;

				Model.PropertyChanged -= Model_PropertyChanged;
				_IsListening = false;
			}
		}

		public event EventHandler<SDK.Common.PropertyChangedEventArgs<T>> ModelPropertyChanged;

		protected virtual void OnModelPropertyChanged(PropertyChangedEventArgs e)
		{
			ModelPropertyChanged?.Invoke(this, new NORDABEX.UMS.SDK.Common.PropertyChangedEventArgs<T>(e.PropertyName, Model));
		}

		protected override void OnDispose()
		{
			Model.PropertyChanged -= Model_PropertyChanged;
			base.OnDispose();
		}
	}
}
