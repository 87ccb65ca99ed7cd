/*
 * Opens the customer and location search dialog and returns what the user picked, remembering the
 * last search type and the last search text per type across calls. Every public overload funnels
 * into CustomerLocationSearchCore, passing either a WinForms owner or a WPF owner, and casts its
 * object result back: a single result for single selection, a sequence for multiple selection. A
 * handler on the view model's Initialized event fills in the search type and text and may start
 * the search at once, while Search_Loaded requests focus on the search box when the window loads
 * after initialization has finished. The remembered type and text are updated only when the dialog
 * is accepted.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using SearchForms = NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Search;
using CommonSearchModel = NORDABEX.UMS.Shared.Models.Search.CustomerLocation.CustomerLocationResult;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Utils
{
    public static class SearchUtils
    {
        private static SearchType _LastUserSearchType;

        public static SearchType LastSearchType
        {
            get => _LastUserSearchType;
            set
            {
                if (_LastUserSearchType == value) return;
                _LastUserSearchType = value;
            }
        }

        /// <summary>
        /// Last accepted search text per search type; every access is made under a lock on the
        /// dictionary itself.
        /// </summary>
        private static Dictionary<SearchType, string> LastSearchTextCache;

        static SearchUtils()
        {
            LastSearchTextCache = new Dictionary<SearchType, string>();
        }
        
        public static CommonSearchModel SearchCustomerLocation(SearchType SearchType, string SearchText, SearchType AdditionalSearchType, string AdditionalSearchText, Window OwnerWindow)
            => CustomerLocationSearchCore(false, SearchType, SearchText, AdditionalSearchType, AdditionalSearchText, null, OwnerWindow) as CommonSearchModel;

        /// <summary>
        /// Passes SearchType.None and an empty text, so no additional filter is applied.
        /// </summary>
        public static CommonSearchModel SearchCustomerLocation(SearchType SearchType, string SearchText, IWin32Window OwnerForm)
            => SearchCustomerLocation(SearchType, SearchText, SearchType.None, string.Empty, OwnerForm);

        public static CommonSearchModel SearchCustomerLocation(SearchType SearchType, string SearchText, SearchType AdditionalSearchType, string AdditionalSearchText, IWin32Window OwnerForm)
            => CustomerLocationSearchCore(false, SearchType, SearchText, AdditionalSearchType, AdditionalSearchText, OwnerForm, null) as CommonSearchModel;

        public static IEnumerable<CommonSearchModel> SearchMultipleCustomerLocations(SearchType SearchType, string SearchText, SearchType AdditionalSearchType, string AdditionalSearchText, Window OwnerWindow)
            => CustomerLocationSearchCore(true, SearchType, SearchText, AdditionalSearchType, AdditionalSearchText, null, OwnerWindow) as IEnumerable<CommonSearchModel>;
        
        public static IEnumerable<CommonSearchModel> SearchMultipleCustomerLocations(SearchType SearchType, string SearchText, SearchType AdditionalSearchType, string AdditionalSearchText, IWin32Window OwnerForm)
            => CustomerLocationSearchCore(true, SearchType, SearchText, AdditionalSearchType, AdditionalSearchText, OwnerForm, null) as IEnumerable<CommonSearchModel>;
        
        /// <summary>
        /// Returns a CommonSearchModel or null for single selection; for multiple selection it
        /// returns the selected results, or an empty array when the dialog is cancelled. The
        /// overloads pass at most one of OwnerForm and OwnerWindow.
        /// </summary>
        private static object CustomerLocationSearchCore(bool IsMultiSelect, SearchType SearchType, string SearchText, SearchType AdditionalSearchType, string AdditionalSearchText, IWin32Window OwnerForm, Window OwnerWindow)
        {
            object ReturnValue = null;

            using (SearchViewModel vm = new SearchViewModel())
            {
                // Attached before Initialize is called so it can react to the Initialized event;
                // the finally block removes it so the view model does not keep the captured
                // parameters after this call.
                System.EventHandler handler = new System.EventHandler((s, e) =>
                {
                    bool requestTextFocus = false;

                    vm.IsMultiSelect = IsMultiSelect;

                    // Priority of parameters
                    // 1. LastUserSearchType when SearchText is null or empty
                    // 2. Explicitly supplied SearchType
                    // 3. LastUserSearchType
                    if (LastSearchType != SearchType.None && string.IsNullOrEmpty(SearchText))
                        vm.SelectedSearchType = LastSearchType;
                    else if (SearchType != SearchType.None) // None value is not supplied
                        vm.SelectedSearchType = SearchType;
                    else if (LastSearchType != SearchType.None)
                        vm.SelectedSearchType = LastSearchType;

                    // Priority of parameters
                    // 1. Explicitly supplied SearchText
                    // 2. Last search text used of the selected search type
                    if (!string.IsNullOrEmpty(SearchText))
                        vm.SearchText = SearchText;
                    else
                    {
                        // Reached only when SearchText is empty; the remembered text for the
                        // selected type is used only if it is non-empty.
                        lock (LastSearchTextCache)
                        {
                            if (LastSearchTextCache.TryGetValue(vm.SelectedSearchType, out string lastText)
                                && !string.IsNullOrEmpty(lastText))
                                vm.SearchText = lastText;
                        }
                    }

                    // With an additional filter the search starts only when both texts are
                    // non-empty; SearchText "abc" with an empty additional text applies no filter
                    // and starts on "abc" alone.
                    if (AdditionalSearchType != SearchType.None && !string.IsNullOrEmpty(AdditionalSearchText))
                    {
                        vm.AdditionalSearchType = AdditionalSearchType;
                        vm.AdditionalSearchText = AdditionalSearchText;
                        requestTextFocus = !string.IsNullOrEmpty(vm.SearchText) && !string.IsNullOrEmpty(vm.AdditionalSearchText);
                    }
                    else requestTextFocus = !string.IsNullOrEmpty(vm.SearchText);

                    if (requestTextFocus)
                    {
                        // When there is text to search, the search runs straight away and focus
                        // moves to the text box.
                        vm.StartSearch();
                        WPFs.Execute(vm.RequestSearchTextFocusCommand);
                    }
                });

                vm.Initialized += handler;

                try
                {
                    vm.Initialize();

                    using (SearchForms.SearchEx search = new SearchForms.SearchEx())
                    {
                        search.ViewModel = vm;
                        // Focus is also requested on Loaded, which covers a window that loads
                        // after initialization has completed.
                        search.Loaded += Search_Loaded;

                        // Order of determination of how parent window is set
                        // 1. Owner form - WindowStartupPosition = CenterOwner
                        // 2. Owner window - WindowStartupPosition = CenterOwner
                        // 3. Main app window - WindowStartupPosition = CenterScreen - we really do not care setting since this form is modal
                        if (OwnerForm != null)
                        {
                            search.OwnerForm = OwnerForm;
                            search.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        }
                        else if (OwnerWindow != null)
                        {
                            search.Owner = OwnerWindow;
                            search.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        }
                        else search.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                        if (search.ShowDialog() == true)
                        {
                            LastSearchType = vm.SelectedSearchType;
                            lock (LastSearchTextCache)
                            {
                                // An empty accepted text is stored too and replaces the earlier
                                // one, but it is never reused, since the lookup above skips empty
                                // entries.
                                if (LastSearchTextCache.ContainsKey(vm.SelectedSearchType))
                                    LastSearchTextCache[vm.SelectedSearchType] = vm.SearchText;
                                else LastSearchTextCache.Add(vm.SelectedSearchType, vm.SearchText);
                            }

                            // For single selection, a SelectedResult that is not a
                            // CommonSearchModel becomes null through the as cast in the calling
                            // overload.
                            ReturnValue = IsMultiSelect ? vm.SelectedResults.Cast<CommonSearchModel>() : vm.SelectedResult as object;
                        }
                        else if (IsMultiSelect)
                            ReturnValue = new CommonSearchModel[] { };
                    }
                }
                finally
                {
                    vm.Initialized -= handler;
                }
            }

            return ReturnValue;
        }

        private static void Search_Loaded(object sender, RoutedEventArgs e)
        {
            if (!(sender is SearchForms.SearchEx sourceWindow)) return;

            // The handler is removed in finally, so it runs at most once per window even when the
            // view model check returns early.
            try
            {
                // Sanity check for View Model availability
                if (!(sourceWindow.ViewModel is SearchViewModel sourceViewModel)) return;

                // While the view model is still initializing, no focus is requested here.
                if (!sourceViewModel.IsInitializing)
                    WPFs.Execute(sourceViewModel.RequestSearchTextFocusCommand);
            }
            finally
            {
                sourceWindow.Loaded -= Search_Loaded;
            }
        }
    }
}
