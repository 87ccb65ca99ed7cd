using System;

namespace NORDABEX.UMS.Client.ViewModels.Interfaces
{
    /// <summary>
    /// A model identifier that can be picked in a multi-select list.
    /// </summary>
    public interface ISelectableModelIdentifier<T> : IModelIdentifier<T>, ISelectable where T : struct, IConvertible
    {
    }
}
