using NORDABEX.UMS.Client.ViewModels.Collections;
using CYLAVEL.Config;
using System;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Portal
{
    /// <summary>
    /// VM for <see cref="CYLAVELConfigField"/>.
    /// </summary>
    [Serializable]
    public class PortalConfigurationFieldViewModel
        : ViewModelBase<CYLAVELConfigField>
    {
        #region ctors

        /// <summary>
        /// Initializes an instance of the <see cref="PortalConfigurationFieldViewModel"/> class.
        /// </summary>
        /// <param name="model">The <see cref="CYLAVELConfigField"/> to wrap.</param>
        public PortalConfigurationFieldViewModel(CYLAVELConfigField model)
            : base(model)
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the field ID.
        /// </summary>
        public int FieldID
        {
            // FieldID, Name and Default are read-only here; only Value can be edited through this
            // view model.
            get { return Model.CYLAVELConfigFieldID; }
        }

        /// <summary>
        /// Gets the field name.
        /// </summary>
        public string Name
        {
            get { return Model.FieldName; }
        }

        /// <summary>
        /// Gets/sets the field value.
        /// </summary>
        public string Value
        {
            get { return Model.Value; }
            set
            {
                // The comparison ignores case, so a value that differs only in letter case is
                // neither written nor announced, and the model keeps its old casing.
                if (!string.Equals(Model.Value, value, StringComparison.InvariantCultureIgnoreCase))
                {
                    Model.Value = value;
                    OnPropertyChanged(() => Value);
                }
            }
        }

        /// <summary>
        /// Gets the default value for the field.
        /// </summary>
        public string Default
        {
            // Default is only shown; nothing here puts it into Value when Value is empty.
            get { return Model.DefaultValue; }
        }
        #endregion
    }

    /// <summary>
    /// Collection of <see cref="PortalConfigurationFieldViewModel"/>.
    /// </summary>
    public class PortalConfigurationFieldCollection
        : DeepObservableCollection<PortalConfigurationFieldViewModel>
    {
        #region ctors

        /// <summary>
        /// Initializes an instance of the <see cref="PortalConfigurationFieldCollection"/> class.
        /// </summary>
        /// <param name="list"></param>
        public PortalConfigurationFieldCollection(System.Collections.Generic.IEnumerable<PortalConfigurationFieldViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="PortalConfigurationFieldCollection"/> class.
        /// </summary>
        /// <param name="list"></param>
        public PortalConfigurationFieldCollection(System.Collections.Generic.IEnumerable<CYLAVELConfigField> list)
            : this(list.Select(i => new PortalConfigurationFieldViewModel(i)))
        {
        }

        #endregion
    }
}
