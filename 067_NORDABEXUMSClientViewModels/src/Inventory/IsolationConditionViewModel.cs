using System;
using System.Linq;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

using AutoMapper;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// An instance of this viewmodel represents an isolation condition.
    /// </summary>
    public class IsolationConditionViewModel : ViewModelBase
    {
        #region Private properties

        private Nullable<int> isolationConditionID { get; set; }
        private string isolationDescription { get; set; }
        private string isolationCode { get; set; }
        private byte[] _RowVersion { get; set; }

        #endregion Private properties

        #region Public Properties

        /// <summary>
        /// Gets the isolation condition ID
        /// </summary>
        public Nullable<int> IsolationConditionID
        {
            get { return isolationConditionID; }
            set
            {
                // Setters skip the change notifications when the value is unchanged, so bindings
                // are not refreshed and change tracking is not raised for a no-op assignment.
                if (isolationConditionID != value)
                {
                    // Changing is raised before the field is written and Changed after, so
                    // listeners see the old value first and then the new one.
                    OnPropertyChanging(() => IsolationConditionID);
                    isolationConditionID = value;
                    OnPropertyChanged(() => IsolationConditionID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [NordabexRequired("description")]
        [NordabexStringLength(50, ControlEnumerations.ClientExceptionName.MaxCharAllowed, "Description", "50")]
        public string IsolationDescription
        {
            get { return isolationDescription; }
            set
            {
                if (isolationDescription != value)
                {
                    OnPropertyChanging(() => IsolationDescription);
                    isolationDescription = value;
                    OnPropertyChanged(() => IsolationDescription);
                }
            }
        }

        /// <summary>
        /// Get the RowVersion for the record that this ViewModel represents, 
        /// or null if the record is not yet persisted.
        /// </summary>
        public byte[] RowVersion
        {
            get { return _RowVersion; }
            set
            {
                // Byte arrays compare by reference here, so a new array with the same bytes still
                // counts as a change and raises notifications.
                if (_RowVersion != value)
                {
                    OnPropertyChanging(() => RowVersion);
                    _RowVersion = value;
                    OnPropertyChanged(() => RowVersion);
                }
                _RowVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the short code
        /// </summary>
        [NordabexRequired("code")]
        [NordabexStringLength(12, ControlEnumerations.ClientExceptionName.MaxCharAllowed, "Code", "12")]
        public string IsolationCode
        {
            get { return isolationCode; }
            set
            {
                if (isolationCode != value)
                {
                    OnPropertyChanging(() => IsolationCode);
                    isolationCode = value;
                    OnPropertyChanged(() => IsolationCode);
                }
            }
        }
        #endregion

        #region Overidden Methods

        /// <summary>
        /// Returns an empty string unless both code and description are present, so a half-filled
        /// record shows blank in lists rather than a dangling "CODE-" or "-Desc".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(IsolationCode) || string.IsNullOrEmpty(IsolationDescription))
            {
                return string.Empty;
            }

            // For example, code "DRY" and description "Dry pit" give "DRY-Dry pit".
            return IsolationCode + "-" + IsolationDescription;
        }

        /// <summary>
        /// Two view models are equal by ID only when both IDs are set; an unsaved record falls back
        /// to reference equality, so two new records never match each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is IsolationConditionViewModel)
            {
                IsolationConditionViewModel condition = obj as IsolationConditionViewModel;

                if (IsolationConditionID != null && condition.IsolationConditionID != null)
                {
                    return IsolationConditionID == condition.IsolationConditionID;
                }
            }
            return base.Equals(obj);
        }


        /// <summary>
        /// Hashes by ID when it is set, to agree with Equals. Setting the ID after the object is in
        /// a hashed collection changes its hash and strands it in the wrong bucket.
        /// </summary>
        public override int GetHashCode()
        {
            if (IsolationConditionID != null)
            {
                return IsolationConditionID.GetHashCode();
            }

            return base.GetHashCode();
        }

        #endregion
        #region Static Methods

        /// <summary>
        /// Create a new ViewModel by ViewModelizing a model.
        /// </summary>
        /// <param name="condition">The model to ViewModelize.</param>
        /// <returns>The created ViewModel or null.</returns>
        public static IsolationConditionViewModel FromModel(IsolationCondition condition)
        {
            // Conversion relies on an AutoMapper map registered elsewhere between
            // IsolationCondition and this type; without it the call throws at run time.
            IsolationConditionViewModel conditionItemModel = Mapper.Map<IsolationCondition, IsolationConditionViewModel>(condition);

            return conditionItemModel;
        }
        /// <summary>
        /// Get an UMS Model from this ViewModel
        /// </summary>
        public IsolationCondition ToModel()
        {
            IsolationCondition conditionItemModel = Mapper.Map<IsolationConditionViewModel, IsolationCondition>(this);

            return conditionItemModel; 
        }

        #endregion
    }

    /// <summary>
    /// A collection of <see cref="IsolationConditionViewModel"/>s.
    /// </summary>
    [Serializable]
    public class IsolationConditionViewModelCollection : NORDABEX.UMS.Client.ViewModels.Collections.DeepObservableCollection<IsolationConditionViewModel>
    {
        /// <summary>
        /// Initializes a new instance of <see cref="IsolationConditionViewModelCollection"/>.
        /// </summary>
        /// <param name="list">The list of ViewModels to add to this ViewModelCollection.</param>
        public IsolationConditionViewModelCollection(System.Collections.Generic.IEnumerable<IsolationConditionViewModel> list) : base(list) { }

        /// <summary>
        /// Initializes a new instance of <see cref="IsolationConditionViewModelCollection"/>.
        /// </summary>
        /// <param name="list">A list of models to ViewModelize and add to this ViewModelCollection.</param>
        public IsolationConditionViewModelCollection(System.Collections.Generic.IEnumerable<IsolationCondition> list)
            : this(list.Select(p => IsolationConditionViewModel.FromModel(p)))
        { }

    }
}
