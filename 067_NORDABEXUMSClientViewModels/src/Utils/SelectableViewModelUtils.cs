/*
 * Turns any sequence of items into selectable view models, with display text, selection and
 * enabled state taken from functions the caller supplies.
 */
namespace NORDABEX.UMS.Client.ViewModels.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class SelectableViewModelUtils
    {
        public static IEnumerable<SelectableViewModel<T>> CreateSelectableViewModels<T>(this IEnumerable<T> items, Func<T, string> getDisplayName, Func<T, bool> getIsSelected, Func<T, bool> getIsEnabled = null, Action containerPropertyChanged = null) where T : class
        {
            // A null source gives an empty sequence. Select is deferred, so new view models are
            // built and the callbacks run each time the result is enumerated.
            return items?.Select(item =>
            {
                var viewModel = new SelectableViewModel<T>(item, getDisplayName(item), containerPropertyChanged)
                {
                    IsSelected = getIsSelected(item),
                    IsEnabled = getIsEnabled == null || getIsEnabled(item)
                };
                viewModel.ResetHasChanges();
                return viewModel;
            }) ?? Enumerable.Empty<SelectableViewModel<T>>();
        }
    }
}
