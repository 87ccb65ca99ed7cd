/*
 * Wraps an item with selection, enabled and display-name state for binding in lists. Each setter
 * raises PropertyChanging and PropertyChanged only on a real change, then invokes the optional
 * container callback so an owner can react to any member change.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels
{
    public class SelectableViewModel<T> : ViewModelBase, ISelectable, IDisplayName where T : class
    {
        private bool _isSelected;
        private bool _isEnabled;
        private string _displayName;
        private T _item;
        private Action _containerPropertyChanged;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    OnPropertyChanging("IsSelected");
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                    // The callback runs after this object's own notifications, so when the
                    // container reads the new value it is already stored.
                    _containerPropertyChanged?.Invoke();
                }
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    OnPropertyChanging("IsEnabled");
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                    _containerPropertyChanged?.Invoke();
                }
            }
        }


        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                // String comparison by value, so assigning an equal string raises nothing.
                if (_displayName != value)
                {
                    OnPropertyChanging("DisplayName");
                    _displayName = value;
                    OnPropertyChanged("DisplayName");
                    _containerPropertyChanged?.Invoke();
                }
            }
        }




        public T Item
        {
            get { return _item; }
            set
            {
                // With T constrained to class, != compares references: a different object with
                // equal contents still counts as a change.
                if (_item != value)
                {
                    OnPropertyChanging("Item");
                    _item = value;
                    OnPropertyChanged("Item");
                    _containerPropertyChanged?.Invoke();
                }
            }
        }



        /// <summary>
        /// Sets the fields directly without notifications or the callback. IsSelected and IsEnabled
        /// start false, and displayName defaults to an empty string.
        /// </summary>
        public SelectableViewModel(T item, string displayName = "", Action containerPropertyChanged = null)
        {
            _item = item;
            _displayName = displayName;
            _containerPropertyChanged = containerPropertyChanged;
        }
    }
}
