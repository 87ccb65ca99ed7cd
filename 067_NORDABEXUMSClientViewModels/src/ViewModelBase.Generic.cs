/*
 * Binds a view model to one model object fixed at construction: either the one passed in, with
 * null rejected, or a new T().
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels
{
	[Serializable]
	public abstract class ViewModelBase<T> : ViewModelBase, IUmsViewModel<T> where T : class, new()
	{
		readonly T ModelObject;

		public T Model { get { return ModelObject; } }

		protected ViewModelBase(T ModelObject)
			: base()
		{
			if (ModelObject == null)
				throw new ArgumentNullException("ModelObject");

			this.ModelObject = ModelObject;
		}

		protected ViewModelBase()
			: base()
		{
			this.ModelObject = new T();
		}

	}
}
