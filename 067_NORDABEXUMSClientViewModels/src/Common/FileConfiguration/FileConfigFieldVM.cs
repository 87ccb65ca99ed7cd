/*
 * Holds the editable client-side state of one field in a file configuration, with one bindable
 * property per setting. Each setter compares the new value with its backing field. Only when they
 * differ does it announce the property as changing, store the value and announce it as changed, so
 * equal assignments raise nothing. EndPosition is computed from StartPosition and Size, which is
 * why the setters of those two also announce EndPosition. Instances are held in the
 * FileConfigFields list of FileConfigSectionVM, which reads their HasChanges and IsValid, forwards
 * reset, notify and validation switches to them, and zeroes FileConfigFieldID when it clears ids.
 */
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
    /// <summary>
    /// The base class supplies OnPropertyChanging and OnPropertyChanged, used by every setter
    /// below. It also supplies the HasChanges, ResetHasChanges, IsValid, NotifyAllPropertiesChanged
    /// and IsDataAnnotationValidationEnabled members that the owning section calls on each field.
    /// </summary>
    public class FileConfigFieldVM : StatefulViewModelBase<FileConfigField, FileConfigFieldVM>
    {
        /// <summary>
        /// Writes the backing fields directly, so no change events fire during construction. A new
        /// field starts with Size 1, which meets the minimum of the Size range attribute, and with
        /// StartPosition 0, so EndPosition starts at 0 + 1 - 1 = 0. Filler and SplitDate start at
        /// false rather than null.
        /// </summary>
        public FileConfigFieldVM()
        {
            size = 1;
            filler = false;
            splitDate = false;
        }

        private long fileConfigFieldID;
        /// <summary>
        /// FileConfigSectionVM.ClearIdsRecursive writes 0 here through this setter, so a field that
        /// already holds 0 raises no events.
        /// </summary>
        public long FileConfigFieldID
        {
            get { return fileConfigFieldID; }
            set
            {
                if (fileConfigFieldID != value)
                {
                    OnPropertyChanging(() => FileConfigFieldID);
                    fileConfigFieldID = value;
                    OnPropertyChanged(() => FileConfigFieldID);
                }
            }
        }

        private long fileConfigSectionID;
        /// <summary>
        /// The section's ClearIdsRecursive zeroes only FileConfigFieldID, so this value stays as it
        /// was when the ids in a section tree are cleared.
        /// </summary>
        public long FileConfigSectionID
        {
            get { return fileConfigSectionID; }
            set
            {
                if (fileConfigSectionID != value)
                {
                    OnPropertyChanging(() => FileConfigSectionID);
                    fileConfigSectionID = value;
                    OnPropertyChanged(() => FileConfigSectionID);
                }
            }
        }

        /// <summary>
        /// Holds the same type as ActualField at the end of the class, but the two are separate
        /// slots: setting one never changes or announces the other.
        /// </summary>
        private AvailableFileConfigFieldVM availableFileConfigField;

        [Attributes.DataAnnotations.NordabexRequired("field")]
        public AvailableFileConfigFieldVM AvailableFileConfigField
        {
            get { return availableFileConfigField; }
            set
            {
                if (availableFileConfigField != value)
                {
                    OnPropertyChanging(() => AvailableFileConfigField);
                    availableFileConfigField = value;
                    OnPropertyChanged(() => AvailableFileConfigField);
                }
            }
        }
        /// <summary>
        /// Unlike Size, this carries no range attribute and the setter accepts any int, including
        /// negative values.
        /// </summary>
        private int startPosition;
        public int StartPosition
        {
            get { return startPosition; }
            set
            {
                if (startPosition != value)
                {
                    // EndPosition is announced around the start change as well as StartPosition.
                    // Listeners bound to EndPosition then refresh when the start moves.
                    OnPropertyChanging(() => StartPosition);
                    OnPropertyChanging(() => EndPosition);
                    startPosition = value;
                    OnPropertyChanged(() => EndPosition);
                    OnPropertyChanged(() => StartPosition);
                }
            }
        }

        /// <summary>
        /// Has no backing field and is recomputed on each read as the inclusive last position. For
        /// example, StartPosition 10 with Size 5 gives 10 + 5 - 1 = 14, so the field covers
        /// positions 10 through 14. Because nothing stores it, the StartPosition and Size setters
        /// raise its notifications for it.
        /// </summary>
        public int EndPosition
        {
            get { return startPosition + size - 1; }
        }

        private int size;

        /// <summary>
        /// The attributes declare Size as required and limited to 1 through Int32.MaxValue, but the
        /// setter itself stores any value, including 0 or negatives.
        /// </summary>
        [Attributes.DataAnnotations.NordabexRequired("Size")]
        [Attributes.DataAnnotations.NordabexRange(1, Int32.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName._9004, "Size", "1")]
        public int Size
        {
            get { return size; }
            set
            {
                if (size != value)
                {
                    // Here the EndPosition announcements enclose the Size ones, the reverse of the
                    // nesting in StartPosition. In both setters the new value is stored before any
                    // changed event, so a handler reading EndPosition on either changed event sees
                    // the updated sum.
                    OnPropertyChanging(() => EndPosition);
                    OnPropertyChanging(() => Size);
                    size = value;
                    OnPropertyChanged(() => Size);
                    OnPropertyChanged(() => EndPosition);
                }
            }
        }

        private bool isOverride;
        public bool IsOverride
        {
            get { return isOverride; }
            set
            {
                if (isOverride != value)
                {
                    OnPropertyChanging(() => IsOverride);
                    isOverride = value;
                    OnPropertyChanged(() => IsOverride);
                }
            }
        }

        /// <summary>
        /// Declared nullable, yet the getter reports null as false and the setter stores null as
        /// false. Since the constructor also starts it at false, the field never holds null and
        /// readers never receive null.
        /// </summary>
        private bool? filler;
        public bool? Filler
        {
            get { return filler ?? false; }
            set
            {
                // The check compares the raw assigned value. Assigning null while the field holds
                // false therefore passes it and raises both events, even though false is stored
                // again.
                if (filler != value)
                {
                    OnPropertyChanging(() => Filler);
                    filler = value ?? false;
                    OnPropertyChanged(() => Filler);
                }
            }
        }

        private string export;
        public string Export
        {
            get { return export; }
            set
            {
                // String != compares contents, so assigning an equal string raises nothing, while
                // null and an empty string count as different values; the same holds for every
                // string property below.
                if (export != value)
                {
                    OnPropertyChanging(() => Export);
                    export = value;
                    OnPropertyChanged(() => Export);
                }
            }
        }

        /// <summary>
        /// The setter accepts any string, including null or empty; nothing in this class reads or
        /// checks the value beyond returning it.
        /// </summary>
        private string dateFormat;
        public string DateFormat
        {
            get { return dateFormat; }
            set
            {
                if (dateFormat != value)
                {
                    OnPropertyChanging(() => DateFormat);
                    dateFormat = value;
                    OnPropertyChanged(() => DateFormat);
                }
            }
        }

        /// <summary>
        /// OverrideDataPattern and OverrideValue are stored apart from IsOverride, so setting
        /// IsOverride to false leaves both strings in place.
        /// </summary>
        private string overrideDataPattern;
        public string OverrideDataPattern
        {
            get { return overrideDataPattern; }
            set
            {
                if (overrideDataPattern != value)
                {
                    OnPropertyChanging(() => OverrideDataPattern);
                    overrideDataPattern = value;
                    OnPropertyChanged(() => OverrideDataPattern);
                }
            }
        }

        private string overrideValue;
        public string OverrideValue
        {
            get { return overrideValue; }
            set
            {
                if (overrideValue != value)
                {
                    OnPropertyChanging(() => OverrideValue);
                    overrideValue = value;
                    OnPropertyChanged(() => OverrideValue);
                }
            }
        }

        /// <summary>
        /// Any length is accepted here, including empty or several characters; nothing in this
        /// class compares it with Size.
        /// </summary>
        private string padValue;
        public string PadValue
        {
            get { return padValue; }
            set
            {
                if (padValue != value)
                {
                    OnPropertyChanging(() => PadValue);
                    padValue = value;
                    OnPropertyChanged(() => PadValue);
                }
            }
        }

        private PadDirectionEnum padDirection;
        public PadDirectionEnum PadDirection
        {
            get { return padDirection; }
            set
            {
                if (padDirection != value)
                {
                    OnPropertyChanging(() => PadDirection);
                    padDirection = value;
                    OnPropertyChanged(() => PadDirection);
                }
            }
        }

        /// <summary>
        /// MatchValue and MatchReplace are stored independently, so one can be set while the other
        /// stays null.
        /// </summary>
        private string matchValue;
        public string MatchValue
        {
            get { return matchValue; }
            set
            {
                if (matchValue != value)
                {
                    OnPropertyChanging(() => MatchValue);
                    matchValue = value;
                    OnPropertyChanged(() => MatchValue);
                }
            }
        }

        private string matchReplace;
        public string MatchReplace
        {
            get { return matchReplace; }
            set
            {
                if (matchReplace != value)
                {
                    OnPropertyChanging(() => MatchReplace);
                    matchReplace = value;
                    OnPropertyChanged(() => MatchReplace);
                }
            }
        }

        /// <summary>
        /// The five transform settings are independent strings; setting one never clears, checks or
        /// announces any of the others.
        /// </summary>
        private string transformInputType;
        public string TransformInputType
        {
            get { return transformInputType; }
            set
            {
                if (transformInputType != value)
                {
                    OnPropertyChanging(() => TransformInputType);
                    transformInputType = value;
                    OnPropertyChanged(() => TransformInputType);
                }
            }
        }

        private string transformOutputType;
        public string TransformOutputType
        {
            get { return transformOutputType; }
            set
            {
                if (transformOutputType != value)
                {
                    OnPropertyChanging(() => TransformOutputType);
                    transformOutputType = value;
                    OnPropertyChanged(() => TransformOutputType);
                }
            }
        }

        private string transformOperator;
        public string TransformOperator
        {
            get { return transformOperator; }
            set
            {
                if (transformOperator != value)
                {
                    OnPropertyChanging(() => TransformOperator);
                    transformOperator = value;
                    OnPropertyChanged(() => TransformOperator);
                }
            }
        }

        private string transformOperationType;
        public string TransformOperationType
        {
            get { return transformOperationType; }
            set
            {
                if (transformOperationType != value)
                {
                    OnPropertyChanging(() => TransformOperationType);
                    transformOperationType = value;
                    OnPropertyChanged(() => TransformOperationType);
                }
            }
        }

        private string transformOutputFormat;
        public string TransformOutputFormat
        {
            get { return transformOutputFormat; }
            set
            {
                if (transformOutputFormat != value)
                {
                    OnPropertyChanging(() => TransformOutputFormat);
                    transformOutputFormat = value;
                    OnPropertyChanged(() => TransformOutputFormat);
                }
            }
        }

        /// <summary>
        /// ExpressionBase and ExpressionField have no link between them in this class; each is
        /// stored and announced on its own.
        /// </summary>
        private string expressionBase;
        public string ExpressionBase
        {
            get { return expressionBase; }
            set
            {
                if (expressionBase != value)
                {
                    OnPropertyChanging(() => ExpressionBase);
                    expressionBase = value;
                    OnPropertyChanged(() => ExpressionBase);
                }
            }
        }

        private string expressionField;
        public string ExpressionField
        {
            get { return expressionField; }
            set
            {
                if (expressionField != value)
                {
                    OnPropertyChanging(() => ExpressionField);
                    expressionField = value;
                    OnPropertyChanged(() => ExpressionField);
                }
            }
        }

        private string exclude;
        public string Exclude
        {
            get { return exclude; }
            set
            {
                if (exclude != value)
                {
                    OnPropertyChanging(() => Exclude);
                    exclude = value;
                    OnPropertyChanged(() => Exclude);
                }
            }
        }

        private string ecodeType;
        public string EcodeType
        {
            get { return ecodeType; }
            set
            {
                if (ecodeType != value)
                {
                    OnPropertyChanging(() => EcodeType);
                    ecodeType = value;
                    OnPropertyChanged(() => EcodeType);
                }
            }
        }

        /// <summary>
        /// Same null-to-false handling as Filler: never null after construction, and a null
        /// assignment over false still raises both events.
        /// </summary>
        private bool? splitDate;
        public bool? SplitDate
        {
            get { return splitDate ?? false; }
            set
            {
                if (splitDate != value)
                {
                    OnPropertyChanging(() => SplitDate);
                    splitDate = value ?? false;
                    OnPropertyChanged(() => SplitDate);
                }
            }
        }

        /// <summary>
        /// InvalidDataPattern and InvalidDataValue are stored independently with no check between
        /// them.
        /// </summary>
        private string invalidDataPattern;
        public string InvalidDataPattern
        {
            get { return invalidDataPattern; }
            set
            {
                if (invalidDataPattern != value)
                {
                    OnPropertyChanging(() => InvalidDataPattern);
                    invalidDataPattern = value;
                    OnPropertyChanged(() => InvalidDataPattern);
                }
            }
        }

        private string invalidDataValue;
        public string InvalidDataValue
        {
            get { return invalidDataValue; }
            set
            {
                if (invalidDataValue != value)
                {
                    OnPropertyChanging(() => InvalidDataValue);
                    invalidDataValue = value;
                    OnPropertyChanged(() => InvalidDataValue);
                }
            }
        }

        /// <summary>
        /// Unlike Filler and SplitDate, null is stored and returned as is, so this flag keeps three
        /// states: true, false and null.
        /// </summary>
        private bool? isTrackingField;
        public bool? IsTrackingField
        {
            get { return isTrackingField; }
            set
            {
                if (isTrackingField != value)
                {
                    OnPropertyChanging(() => IsTrackingField);
                    isTrackingField = value;
                    OnPropertyChanged(() => IsTrackingField);
                }
            }
        }

        private string formatter;
        public string Formatter
        {
            get { return formatter; }
            set
            {
                if (formatter != value)
                {
                    OnPropertyChanging(() => Formatter);
                    formatter = value;
                    OnPropertyChanged(() => Formatter);
                }
            }
        }

        /// <summary>
        /// DataType and CryptoProvider hold view-model references and are swapped whole; the setter
        /// does not copy or inspect them.
        /// </summary>
        private DataTypeVM dataType;
        public DataTypeVM DataType
        {
            get { return dataType; }
            set
            {
                if (dataType != value)
                {
                    OnPropertyChanging(() => DataType);
                    dataType = value;
                    OnPropertyChanged(() => DataType);
                }
            }
        }

        private CryptoProviderVM cryptoProvider;
        public CryptoProviderVM CryptoProvider
        {
            get { return cryptoProvider; }
            set
            {
                if (cryptoProvider != value)
                {
                    OnPropertyChanging(() => CryptoProvider);
                    cryptoProvider = value;
                    OnPropertyChanged(() => CryptoProvider);
                }
            }
        }

        /// <summary>
        /// Keeps null like IsTrackingField, so an unset value reads as null rather than false.
        /// </summary>
        private bool? quoteString;
        public bool? QuoteString
        {
            get { return quoteString; }
            set
            {
                if (quoteString != value)
                {
                    OnPropertyChanging(() => QuoteString);
                    quoteString = value;
                    OnPropertyChanged(() => QuoteString);
                }
            }
        }
        /// <summary>
        /// Carries no required attribute, unlike AvailableFileConfigField, so null here leaves that
        /// attribute's checks unaffected.
        /// </summary>
        private AvailableFileConfigFieldVM actualField;
        public AvailableFileConfigFieldVM ActualField
        {
            get { return actualField; }
            set
            {
                if (actualField != value)
                {
                    OnPropertyChanging(() => ActualField);
                    actualField = value;
                    OnPropertyChanged(() => ActualField);
                }
            }
        }

    }
}
