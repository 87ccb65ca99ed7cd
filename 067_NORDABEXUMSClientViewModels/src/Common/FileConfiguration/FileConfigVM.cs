/*
 * View model for one file configuration: it wraps a FileConfig model through
 * StatefulViewModelBase, exposes the scalar settings with change notification, and gathers change
 * tracking, validation and notification over its child view models (context, root section, AMR
 * settings and preprocessors). The root section and the preprocessor collection are
 * event-subscribed, so their changes re-raise HasChanges here. HasChanges, ResetHasChanges,
 * IsValid, IsDataAnnotationValidationEnabled and NotifyAllPropertiesChanged all fan out to those
 * same children. ToModel converts back to the model and, for non-fixed types, fills each field's
 * end position from its start and size.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
    /// <summary>
    /// View Model for FileConfig
    /// </summary> 
    public class FileConfigVM : StatefulViewModelBase<FileConfig, FileConfigVM>
    {
        #region Member Declarations
        private long fileConfigID;
        private string name;
        private bool isSystem;
        private FileConfigTypeVM fileConfigType;
        private FileConfigContextVM fileConfigContext;
        private FileConfigSectionVM rootFileConfigSection;
        private string delimiter;
        private int lines;
        private bool isResequence;
        private string client;
        /// <summary>
        /// Created empty in the constructor; replaced only through the ConfigPreprocessors setter,
        /// which also moves the change subscription.
        /// </summary>
        private DeepObservableCollection<ConfigPreprocessorVM> configPreprocessors;
        private int? recordIdLengthValue;
        private string recordIdLengthValidValues;
        /// <summary>
        /// Starts as a fresh AmrFileConfigVM, so it is non-null unless a caller assigns null; the
        /// members that use it still null-check it.
        /// </summary>
        private AmrFileConfigVM amrFileConfig;
        private bool autoFillMissingRange;
        private bool alwaysUseCarriageReturn;
        private bool isEnabled;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for FileConfigVM
        /// </summary>
        public FileConfigVM()
        {
            configPreprocessors = new DeepObservableCollection<ConfigPreprocessorVM>();
            amrFileConfig = new AmrFileConfigVM();
            // Defaults to 1, the lowest value the NordabexRange on Lines accepts, so a new config
            // starts valid on that rule.
            lines = 1;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the file Config ID
        /// </summary>
        public long FileConfigID
        {
            get { return fileConfigID; }
            set
            {
                // Setters in this class notify only when the value actually changes, raising
                // Changing before the assignment and Changed after it.
                if (this.fileConfigID != value)
                {
                    this.OnPropertyChanging(() => FileConfigID);
                    this.fileConfigID = value;
                    this.OnPropertyChanged(() => FileConfigID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Name associated with the file config
        /// </summary>        
        [NordabexRequired("name")]
        public string Name
        {
            get { return name; }
            set
            {
                if (this.name != value)
                {
                    this.OnPropertyChanging(() => Name);
                    this.name = value;
                    this.OnPropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// Gets or sets the file config type
        /// </summary>        
        [NordabexRequired("type")]
        public FileConfigTypeVM FileConfigType
        {
            get { return fileConfigType; }
            set
            {
                if (fileConfigType != value)
                {
                    // IsDelimited and TypeIsFixed are computed from FileConfigType's ID, so their
                    // Changing events are raised before the swap and their Changed events after it
                    // (in reverse order), letting bound views refresh the derived values too.
                    this.OnPropertyChanging(() => IsDelimited);
                    this.OnPropertyChanging(() => FileConfigType);
                    this.OnPropertyChanging(() => TypeIsFixed);
                    this.fileConfigType = value;
                    this.OnPropertyChanged(() => TypeIsFixed);
                    this.OnPropertyChanged(() => FileConfigType);
                    this.OnPropertyChanged(() => IsDelimited);
                }
            }
        }

        /// <summary>
        /// Gets or sets it's a system config
        /// </summary>
        public bool IsSystem
        {
            get { return this.isSystem; }
            set
            {
                if (this.isSystem != value)
                {
                    this.OnPropertyChanging(() => IsSystem);
                    this.isSystem = value;
                    this.OnPropertyChanged(() => IsSystem);
                }
            }
        }

        /// <summary>
        /// Flag used to indicate if the missing file range should be automatically filled in upon import
        /// </summary>
        public bool AutoFillMissingRange
        {
            get { return autoFillMissingRange; }
            set
            {
                if (this.autoFillMissingRange != value)
                {
                    this.OnPropertyChanging(() => AutoFillMissingRange);
                    this.autoFillMissingRange = value;
                    this.OnPropertyChanged(() => AutoFillMissingRange);
                }
            }
        }

        /// <summary>
        /// Always use carriage return as the final character of the file when exporting
        /// </summary>
        public bool AlwaysUseCarriageReturn
        {
            get { return alwaysUseCarriageReturn; }
            set
            {
                if (this.alwaysUseCarriageReturn != value)
                {
                    this.OnPropertyChanging(() => AlwaysUseCarriageReturn);
                    this.alwaysUseCarriageReturn = value;
                    this.OnPropertyChanged(() => AlwaysUseCarriageReturn);
                }
            }
        }

        /// <summary>
        /// Gets or sets the FileConfigSection's for the File Config
        /// </summary>        
        [NordabexRequired("root file config section")]
        public FileConfigSectionVM RootFileConfigSection
        {
            get { return rootFileConfigSection; }
            set
            {
                if (rootFileConfigSection != value)
                {
                    // The handler is removed from the outgoing section and attached to the
                    // incoming one, so only the current root section forwards its HasChanges
                    // notifications; a null on either side is skipped.
                    this.OnPropertyChanging(() => RootFileConfigSection);
                    if (this.rootFileConfigSection != null)
                    {
                        this.rootFileConfigSection.PropertyChanged -= RootFileConfigSection_PropertyChanged;
                    }
                    this.rootFileConfigSection = value;
                    if (this.rootFileConfigSection != null)
                    {
                        this.rootFileConfigSection.PropertyChanged += RootFileConfigSection_PropertyChanged;
                    }
                    this.OnPropertyChanged(() => RootFileConfigSection);
                }
            }
        }

        /// <summary>
        /// Get access to the <see cref="IEnumerable<FileConfigSectionVM>"/> of the Root FileConfigSection
        /// </summary>
        public IEnumerable<FileConfigSectionVM> RootFileConfigSectionAsCollection
        {
            get
            {
                // Wraps the root section in a new one-element list on every get, for views that
                // bind to a collection; when no root section is set, the list holds a single null.
                return new List<FileConfigSectionVM>() { RootFileConfigSection };
            }
        }

        /// <summary>
        /// Gets or sets the FileConfigContext for the File Config
        /// </summary>        
        [NordabexRequired("context")]
        public FileConfigContextVM FileConfigContext
        {
            get { return fileConfigContext; }
            set
            {
                if (this.fileConfigContext != value)
                {
                    this.OnPropertyChanging(() => FileConfigContext);
                    this.fileConfigContext = value;
                    this.OnPropertyChanged(() => FileConfigContext);
                }
            }
        }

        /// <summary>
        /// Gets the collection of config preprocessors
        /// </summary>
        public DeepObservableCollection<ConfigPreprocessorVM> ConfigPreprocessors
        {
            get
            {
                return configPreprocessors;
            }
            set
            {
                if (this.configPreprocessors != value)
                {
                    // The outgoing collection is detached first, so its changes stop raising
                    // HasChanges here; the new collection is attached only after the change
                    // notification.
                    this.configPreprocessors.CollectionOrItemChanged -= ConfigPreprocessors_CollectionOrItemChanged;
                    this.OnPropertyChanging(() => ConfigPreprocessors);
                    this.configPreprocessors = value;
                    this.OnPropertyChanged(() => ConfigPreprocessors);
                    this.configPreprocessors.CollectionOrItemChanged += ConfigPreprocessors_CollectionOrItemChanged;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [type is fixed].
        /// </summary>
        /// <value><c>true</c> if [type is fixed]; otherwise, <c>false</c>.</value>
        public bool TypeIsFixed
        {
            get
            {
                if (this == null)
                {
                    return false;
                }

                // ID 1 marks the fixed type; a missing type gives null, which does not equal 1, so
                // the result is false.
                return FileConfigType?.FileConfigTypeID == 1;
            }
        }

        /// <summary>
        /// Gets a flag to know if the model has unsaved changes
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                // The config counts as changed when it or any tracked child has changed,
                // including the preprocessors.
                return base.HasChanges ||
                    ConfigPreprocessors.Any(p => p.HasChanges) ||
                    (AmrFileConfig?.HasChanges ?? false) ||
                    (RootFileConfigSection?.HasChanges ?? false) ||
                    (FileConfigContext?.HasChanges ?? false);
            }
        }

        /// <summary>
        /// Resets HasChanges if property is being tracked
        /// </summary>
        public override void ResetHasChanges()
        {
            // Each child that HasChanges consults is reset, preprocessors included, before this
            // object's own tracking, so every term of HasChanges is cleared.
            AmrFileConfig?.ResetHasChanges();
            RootFileConfigSection?.ResetHasChanges();
            FileConfigContext?.ResetHasChanges();

            foreach (var preProcessor in ConfigPreprocessors)
            {
                preProcessor.ResetHasChanges();
            }

            base.ResetHasChanges();
        }
        #endregion

        #region Event Handlers

        public override string ToString()
        {
            // A blank or whitespace name yields an empty string; a system config gets a suffix, so
            // "Meters" becomes "Meters (System)".
            if (!string.IsNullOrWhiteSpace(Name))
            {
                if (IsSystem)
                {
                    return Name + " (System)";
                }
                return Name;
            }

            return string.Empty;
        }

        public override int GetHashCode()
        {
            // A saved config (nonzero ID) hashes by its ID, matching Equals; an unsaved config
            // falls back to the base hash, in line with Equals treating distinct ID-0 configs as
            // unequal.
            if (FileConfigID != 0)
            {
                return FileConfigID.GetHashCode();
            }

            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is FileConfigVM)
            {
                // Two configs are equal when they are the same instance or share the same nonzero
                // ID; distinct configs with ID 0 are never equal.
                return ReferenceEquals(this, obj) || (obj as FileConfigVM).FileConfigID == FileConfigID && FileConfigID != 0;
            }

            // Objects that are not a FileConfigVM are left to the base comparison.
            return base.Equals(obj);
        }

        public override bool IsValid
        {
            get
            {
                // Combines this object's own validity with the context's and the root section's,
                // which are read without a null check and so must be set; the AMR settings count
                // only when present.
                return
                    base.IsValid &&
                    FileConfigContext.IsValid &&
                    RootFileConfigSection.IsValid &&
                    (this.AmrFileConfig == null || this.AmrFileConfig.IsValid);
            }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                // Setting the flag pushes it to the context and AMR settings when they are
                // present, and to the root section unconditionally, before storing it here; the
                // getter reads only this object's own flag.
                if (FileConfigContext != null)
                {
                    FileConfigContext.IsDataAnnotationValidationEnabled = value;
                }
                if (this.AmrFileConfig != null)
                {
                    this.AmrFileConfig.IsDataAnnotationValidationEnabled = value;
                }
                RootFileConfigSection.IsDataAnnotationValidationEnabled = value;
                base.IsDataAnnotationValidationEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the delimiter
        /// </summary>
        [NordabexIsTrueProperty("DelimiterIsValid", ClientExceptionName.InvalidFileConfigurationDelimiter)]
        public string Delimiter
        {
            get { return delimiter; }
            set
            {
                if (this.delimiter != value)
                {
                    this.OnPropertyChanging(() => Delimiter);
                    this.delimiter = value;
                    this.OnPropertyChanged(() => Delimiter);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [delimiter is valid].
        /// </summary>
        /// <value><c>true</c> if [delimiter is valid]; otherwise, <c>false</c>.</value>
        public bool DelimiterIsValid
        {
            get
            {
                // Only a delimited type (ID 2) needs a delimiter. Any other type, or no type at
                // all, passes, while a delimited config with a null, empty or whitespace delimiter
                // fails. The NordabexIsTrueProperty on Delimiter refers to this property by name.
                return FileConfigType?.FileConfigTypeID != 2 || !string.IsNullOrWhiteSpace(Delimiter);
            }
        }

        /// <summary>
        /// Gets or sets the number of lines before a delimited file where we should start looking for columns and data.
        /// </summary>
        [NordabexRequired("lines")]
        [NordabexRange(1, int.MaxValue, ClientExceptionName.NumericGreaterthan1, "Lines", "1")]
        public int Lines
        {
            get { return lines; }
            set
            {
                if (this.lines != value)
                {
                    this.OnPropertyChanging(() => Lines);
                    this.lines = value;
                    this.OnPropertyChanged(() => Lines);
                }
            }
        }

        public bool IsResequence
        {
            get
            {
                return isResequence;
            }
            set
            {
                if (isResequence != value)
                {
                    OnPropertyChanging(() => IsResequence);
                    this.isResequence = value;
                    OnPropertyChanged(() => IsResequence);
                }
            }
        }

        public string Client
        {
            get
            {
                return client;
            }
            set
            {
                if (client != value)
                {
                    OnPropertyChanging(() => Client);
                    client = value;
                    OnPropertyChanged(() => Client);
                }
            }
        }

        /// <summary>
        /// Gets or sets the record id length value
        /// </summary>
        public int? RecordIdLengthValue
        {
            get { return recordIdLengthValue; }
            set
            {
                if (this.recordIdLengthValue != value)
                {
                    this.OnPropertyChanging(() => RecordIdLengthValue);
                    this.recordIdLengthValue = value;
                    this.OnPropertyChanged(() => RecordIdLengthValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the record id length Valid Values
        /// </summary>
        public string RecordIdLengthValidValues
        {
            get { return recordIdLengthValidValues; }
            set
            {
                if (this.recordIdLengthValidValues != value)
                {
                    this.OnPropertyChanging(() => RecordIdLengthValidValues);
                    this.recordIdLengthValidValues = value;
                    this.OnPropertyChanged(() => RecordIdLengthValidValues);
                }
            }
        }

        /// <summary>
        /// Determines whether this instance is enabled.
        /// </summary>
        /// <returns></returns>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                if (isEnabled != value)
                {
                    this.OnPropertyChanging(() => IsEnabled);
                    this.isEnabled = value;
                    this.OnPropertyChanged(() => IsEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets the AmrFileConfig
        /// </summary>
        public AmrFileConfigVM AmrFileConfig
        {
            get { return amrFileConfig; }
            set
            {
                if (this.amrFileConfig != value)
                {
                    this.OnPropertyChanging(() => AmrFileConfig);
                    this.amrFileConfig = value;
                    this.OnPropertyChanged(() => AmrFileConfig);
                }
            }
        }

        /// <summary>
        /// Gets whether the FileConfigContext is AMR Export
        /// </summary>
        public bool IsAmrExport
        {
            get
            {
                // ID 1 is the AMR export context; with no context set, the comparison is false.
                return FileConfigContext?.FileConfigContextID == 1; //hard coded id for this context
            }
        }

        /// <summary>
        /// Gets whether the FileConfigType is delimited
        /// </summary>
        public bool IsDelimited
        {
            get
            {
                // ID 2 is the delimited type, the same ID that DelimiterIsValid checks; with no
                // type set, the result is false.
                return FileConfigType?.FileConfigTypeID == 2; //hard coded id for this type
            }
        }

        #endregion        

        /// <summary>
        /// Notifies all properties changed
        /// </summary>
        public override void NotifyAllPropertiesChanged()
        {
            // Context and root section are called without null checks, so both must be set; AMR
            // settings are skipped when null. Children are notified before this object's own
            // properties.
            FileConfigContext.NotifyAllPropertiesChanged();
            foreach (var preProcessor in ConfigPreprocessors)
            {
                preProcessor.NotifyAllPropertiesChanged();
            }
            AmrFileConfig?.NotifyAllPropertiesChanged();
            RootFileConfigSection.NotifyAllPropertiesChanged();
            base.NotifyAllPropertiesChanged();
        }

        private void FileConfigContexts_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            OnPropertyChanged(() => IsAmrExport);
            OnPropertyChanged(() => HasChanges);
        }

        private void ConfigPreprocessors_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            // Any add, remove or item change in the preprocessor collection can alter HasChanges,
            // so bindings are told to re-read it.
            OnPropertyChanged(() => HasChanges);
        }

        private void RootFileConfigSection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the root section's HasChanges notifications are forwarded; its other property
            // changes do not affect this object's bindings.
            if (e.PropertyName == nameof(HasChanges))
            {
                OnPropertyChanged(() => HasChanges);
            }
        }

        public override FileConfig ToModel()
        {
            // A new config, shown by ID 0 in the produced model, is always saved as enabled
            // regardless of the IsEnabled property.
            var model = base.ToModel();
            if (model.FileConfigID == 0)
            {
                model.IsEnabled = true;
            }

            // TypeIsFixed is false for every non-fixed type and also when no type is set, so both
            // cases get their end positions computed.
            if (!TypeIsFixed)
            {
                SetValuesForDelimitedFieldsRecursive(model.RootFileConfigSection);
            }

            return model;
        }

        /// <summary>
        /// Walks the section tree depth-first and sets each field's inclusive EndPosition from its
        /// StartPosition and Size. For example, StartPosition 5 and Size 3 give EndPosition 7,
        /// covering positions 5, 6 and 7.
        /// </summary>
        private void SetValuesForDelimitedFieldsRecursive(FileConfigSection section)
        {
            foreach (FileConfigField field in section.FileConfigFields)
            {
                field.EndPosition = field.StartPosition + field.Size - 1;
            }

            foreach (FileConfigSection child in section.ChildSections)
            {
                SetValuesForDelimitedFieldsRecursive(child);
            }
        }
    }
}
