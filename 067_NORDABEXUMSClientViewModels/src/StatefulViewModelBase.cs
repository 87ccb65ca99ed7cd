using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// ViewModel class that supports both save handling and mapping to a model.
    /// The model must be annotated with [DataContruct].
    /// </summary>
    [Serializable]
    public class StatefulViewModelBase<M, VM> : ViewModelBase where VM : class, IUmsViewModel
    {
        /// <summary>
        /// Stored through the property so a new array raises the changing and changed events;
        /// equality is by reference, not by byte content.
        /// </summary>
        private byte[] rowVersion;
        public byte[] RowVersion
        {
            get { return rowVersion; }
            set
            {
                if (RowVersion != value)
                {
                    OnPropertyChanging(() => RowVersion);
                    rowVersion = value;
                    OnPropertyChanged(() => RowVersion);
                }
            }
        }

        /// <summary>
        /// Creates a ViewModel object from the corresponding model. Marks the ViewModel as not changed so its save buttons are disabled until a change is made.
        /// </summary>
        /// <typeparam name="M"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public static VM FromModel(M model, bool resetHasChanges = true)
        {
            // Needs a registered M to VM map; with resetHasChanges the new view model starts
            // unchanged so saving stays off until an edit.
            var viewModel = Mapper.Map<M, VM>(model);
            if (resetHasChanges)
                viewModel.ResetHasChanges();
            return viewModel;
        }

        /// <summary>
        /// Converts a list of models to viewmodel
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public static DeepObservableCollection<VM> CollectionFromModels(IEnumerable<M> models)
        {
            // Every mapped item is reset, so a freshly loaded list starts with no changes.
            var viewModels = Mapper.Map<IEnumerable<M>, DeepObservableCollection<VM>>(models);
            foreach (var vm in viewModels) vm.ResetHasChanges();
            return viewModels;
        }

        /// <summary>
        /// Maps a ViewModel to the corresponding Model
        /// </summary>
        /// <returns>returns: Converted model</returns>
        public virtual M ToModel()
        {
            // If this instance is not a VM, the cast gives null and the map is done from null.
            return Mapper.Map<VM, M>(this as VM);
        }

        /// <summary>
        /// Copies through the model in both directions, so only members the maps carry survive, and
        /// the clone starts with no changes.
        /// </summary>
        public VM DeepClone()
        {
            return StatefulViewModelBase<M, VM>.FromModel(ToModel());
        }
    }

    /// <summary>
    /// Delegate command that also reports a checked state and can raise a notification when that state changes.
    /// </summary>
    public class ToggleDelegateCommand : DelegateCommand, IToggleCommand
    {
        /// <summary>
        /// Called every time the checked state is read; it is never null once constructed.
        /// </summary>
        private readonly Func<bool> GetIsCheckedFunc;

        public event EventHandler GetIsCheckedChanged;

        /// <summary>
        /// No can-execute check is passed on, so that part is left to the base command's handling
        /// of null.
        /// </summary>
        public ToggleDelegateCommand(Func<bool> GetIsCheckedFunc, Action ExecuteMethod) : this(GetIsCheckedFunc, ExecuteMethod, null) { }

        public ToggleDelegateCommand(Func<bool> GetIsCheckedFunc, Action ExecuteMethod, Func<bool> CanExecuteMethod) : base(ExecuteMethod, CanExecuteMethod)
        {
            if (GetIsCheckedFunc == null)
                throw new ArgumentNullException("GetIsCheckedFunc");

            this.GetIsCheckedFunc = GetIsCheckedFunc;
        }

        /// <summary>
        /// The parameter is ignored; the checked state comes only from the function.
        /// </summary>
        public bool GetIsChecked(object parameter) => GetIsCheckedFunc.Invoke();

        /// <summary>
        /// Call this after the state behind GetIsCheckedFunc changes so bound controls read it
        /// again.
        /// </summary>
        public void RaiseGetIsCheckedChanged() { this.RaiseEvent(GetIsCheckedChanged); }
    }

    /// <summary>
    /// Delegate command with a parameter that also reports a checked state and can raise a notification when that state changes.
    /// </summary>
    public class ToggleDelegateCommand<T> : DelegateCommand<T>, IToggleCommand where T : class
    {
        private readonly Func<T, bool> GetIsCheckedFunc;

        public event EventHandler GetIsCheckedChanged;

        public ToggleDelegateCommand(Func<T, bool> GetIsCheckedFunc, Action<T> ExecuteMethod) : this(GetIsCheckedFunc, ExecuteMethod, null) { }

        public ToggleDelegateCommand(Func<T, bool> GetIsCheckedFunc, Action<T> ExecuteMethod, Func<T, bool> CanExecuteMethod) : base(ExecuteMethod, CanExecuteMethod)
        {
            if (GetIsCheckedFunc == null)
                throw new ArgumentNullException("GetIsCheckedFunc");

            this.GetIsCheckedFunc = GetIsCheckedFunc;
        }

        /// <summary>
        /// A parameter that is not a T is passed as null to the function.
        /// </summary>
        public bool GetIsChecked(object parameter) => GetIsCheckedFunc.Invoke(parameter as T);

        public void RaiseGetIsCheckedChanged() { this.RaiseEvent(GetIsCheckedChanged); }
    }
}
