using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Interfaces
{
    /// <summary>
	/// Defines an interface for an object that can be identified through an Enumerator.
	/// </summary>
	public interface IModelIdentifier<T> : IDisplayName, IEquatable<IModelIdentifier<T>>, INotifyPropertyChanged, IDataErrorInfo where T : struct, IConvertible
	{
		/// <summary>
		/// Gets the Model ID of the object.
		/// </summary>
		/// <returns></returns>
		T ModelID { get; }
    }
}
