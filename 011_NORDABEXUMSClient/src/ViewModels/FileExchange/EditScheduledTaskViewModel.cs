/*
 * Edits one scheduled file-exchange task: its name, task type, frequency, time of day, weekday and
 * day of month. The constructor loads the available task types from a service call, then fills its
 * state either from defaults or from a FileExchange whose XML config holds the schedule. The three
 * frequency flags and the Frequency string are kept in step by the flag setters. Choosing a task
 * type reruns UpdateSchedulingOptions, which limits the allowed frequencies and picks a help link.
 * The indexer combines attribute-based validation with its own checks and the selected type's own
 * errors.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange
{
    /// <summary>
    /// One choice in the weekday picker: ID runs 1 to 7 from Monday, and Value is the three-letter
    /// code stored in and matched against the ScheduledDayOfTheWeek element of the task XML.
    /// </summary>
    public class DayOfTheWeekOption
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Each call builds a new list, so callers can change the result without affecting other
        /// callers.
        /// </summary>
        public static List<DayOfTheWeekOption> GetOptions()
        {
            return new List<DayOfTheWeekOption>
            {
                new DayOfTheWeekOption { ID=1, Description = "Monday", Value = "MON" },
                new DayOfTheWeekOption { ID=2, Description = "Tuesday", Value = "TUE" },
                new DayOfTheWeekOption { ID=3, Description = "Wednesday", Value = "WED" },
                new DayOfTheWeekOption { ID=4, Description = "Thursday", Value = "THU" },
                new DayOfTheWeekOption { ID=5, Description = "Friday", Value = "FRI" },
                new DayOfTheWeekOption { ID=6, Description = "Saturday", Value = "SAT" },
                new DayOfTheWeekOption { ID=7, Description = "Sunday", Value = "SUN" },
            };
        }
    }

    public class EditScheduledTaskViewModel : ViewModelBase
    {
        private string _fileExchangeName;
        private List<FileExchangeTypeViewModel> _fileExchangeTypes;
        private List<FileExchangeTypeViewModel> _fileExchangeTypeOptions;
        private FileExchangeTypeViewModel _selectedFileExchangeType;
        /// <summary>
        /// Holds one sub-model per task type seen so far; entries are only ever added, so details
        /// typed for one type stay available after switching to another type and back.
        /// </summary>
        private List<ScheduledTaskViewModelBase> _scheduledTaskViewModels = new List<ScheduledTaskViewModelBase>();
        private string _frequency;
        private DateTime? _scheduledTime;
        /// <summary>
        /// Day of the month for monthly schedules; defaults to 1 and has no range check here.
        /// </summary>
        private int _scheduledDay;
        private bool _isWeekly;
        private bool _isMonthly;
        private bool _isDaily;

        private bool _isWeeklyEnabled;
        private bool _isMonthlyEnabled;
        private bool _isDailyEnabled;
        private string _serializedData;
        /// <summary>
        /// Filled once in the constructor; ScheduledDayOfTheWeek is always one of these instances
        /// or null, because matching is done by object reference.
        /// </summary>
        private readonly List<DayOfTheWeekOption> _daysOfTheWeekOptions;
        private DayOfTheWeekOption _scheduledDayOfTheWeek;
        /// <summary>
        /// True unless the constructor received a config carrying schedule XML.
        /// </summary>
        private bool _isAddMode;
        private string _helpLink;

        /// <summary>
        /// Gets or sets the current ScheduledTaskViewModel.
        /// </summary>
        public ScheduledTaskViewModelBase ScheduledTaskViewModel
        {
            // Picks the stored sub-model whose type matches the current selection; returns null
            // when no type is selected or none matches.
            get => _scheduledTaskViewModels?.FirstOrDefault(model => model.FileExchangeTypeId == _selectedFileExchangeType?.FileExchangeTypeID);
            // Adds the model only if it is not already in the list; it never replaces an entry. If
            // two stored models share a type ID, the getter returns the one added first.
            set
            {
                if (!_scheduledTaskViewModels.Contains(value))
                    _scheduledTaskViewModels.Add(value);
            }
        }

        public string SerializedData
        {
            get => _serializedData;
            set
            {
                // Raises PropertyChanging before the write and PropertyChanged after it, unlike
                // the other properties, which raise only PropertyChanged.
                if (_serializedData != value)
                {
                    OnPropertyChanging(() => SerializedData);
                    _serializedData = value;
                    OnPropertyChanged(() => SerializedData);
                }
            }
        }

        /// <summary>
        /// Besides these attributes, an empty name is also checked directly by ValidateData and
        /// HasErrors.
        /// </summary>
        [NordabexRequired("Scheduled Task Name")]
        [NordabexStringLength(100, ClientExceptionName.FieldBoundaryValidationException, new string[] { "Scheduled Task Name", "100" })]
        public String FileExchangeName
        {
            get => _fileExchangeName;
            set
            {
                if (_fileExchangeName != value)
                {
                    _fileExchangeName = value; OnPropertyChanged(() => FileExchangeName);
                }
            }
        }

        [NordabexRequired("Task Type")]
        public FileExchangeTypeViewModel SelectedFileExchangeType
        {
            get => _selectedFileExchangeType;
            set
            {
                if (_selectedFileExchangeType != value)
                {
                    _selectedFileExchangeType = value; OnPropertyChanged(() => SelectedFileExchangeType);
                    // Runs after the change notification, so the enabled frequency options and
                    // HelpLink always follow the new selection, including a change to null.
                    UpdateSchedulingOptions();
                }
            }
        }

        public string HelpLink
        {
            get => _helpLink;
            // Only UpdateSchedulingOptions writes this; it becomes an empty string when there are
            // no remote settings or no type is selected.
            private set
            {
                if (_helpLink != value)
                {
                    _helpLink = value;
                    OnPropertyChanged(() => HelpLink);
                }
            }
        }

        [NordabexRequired("Frequency")]
        public String Frequency
        {
            get => _frequency;
            // Setting Frequency directly does not update IsDaily, IsWeekly or IsMonthly. Only the
            // flag setters and the constructor keep the two in step.
            set
            {
                if (_frequency != value)
                {
                    _frequency = value; OnPropertyChanged(() => Frequency);
                }
            }
        }

        [NordabexRequired("Scheduled Time")]
        public DateTime? ScheduledTime
        {
            get => _scheduledTime;
            set
            {
                if (_scheduledTime != value)
                {
                    _scheduledTime = value; OnPropertyChanged(() => ScheduledTime);
                }
            }
        }

        public List<DayOfTheWeekOption> DaysOfTheWeekOptions
        {
            get => _daysOfTheWeekOptions;
        }

        public DayOfTheWeekOption ScheduledDayOfTheWeek
        {
            get => _scheduledDayOfTheWeek;
            set
            {
                // Compares by reference, so the value should be an item from DaysOfTheWeekOptions.
                if (_scheduledDayOfTheWeek != value)
                {
                    _scheduledDayOfTheWeek = value; OnPropertyChanged(() => ScheduledDayOfTheWeek);
                }
            }
        }

        public Int32 ScheduledDay
        {
            get => _scheduledDay;
            set
            {
                if (_scheduledDay != value)
                {
                    _scheduledDay = value; OnPropertyChanged(() => ScheduledDay);
                }
            }
        }

        public List<FileExchangeTypeViewModel> FileExchangeTypeOptions
        {
            get => _fileExchangeTypeOptions;
            set
            {
                if (_fileExchangeTypeOptions != value)
                {
                    _fileExchangeTypeOptions = value; OnPropertyChanged(() => FileExchangeTypeOptions);
                }
            }
        }

        public bool IsAddMode
        {
            get => _isAddMode;
        }

        public bool IsMonthly
        {
            get => _isMonthly;
            // The setter writes the fields directly rather than going through Frequency and the
            // other flags. Setting true turns both other flags off; setting false clears the
            // frequency.
            set
            {
                if (_isMonthly != value)
                {
                    _frequency = value ? "Monthly" : null;
                    _isMonthly = value;
                    _isDaily = false;
                    _isWeekly = false;
                    RaiseFrequencyChanged();
                }
            }
        }

        public bool IsWeekly
        {
            get => _isWeekly;
            // Same rule as IsMonthly, with "Weekly" stored as the frequency.
            set
            {
                if (_isWeekly != value)
                {
                    _frequency = value ? "Weekly" : null;
                    _isMonthly = false;
                    _isDaily = false;
                    _isWeekly = value;
                    RaiseFrequencyChanged();
                }
            }
        }

        public bool IsDaily
        {
            get => _isDaily;
            // Same rule as IsMonthly, with "Daily" stored as the frequency.
            set
            {
                if (_isDaily != value)
                {
                    _frequency = value ? "Daily" : null;
                    _isMonthly = false;
                    _isDaily = value;
                    _isWeekly = false;
                    RaiseFrequencyChanged();
                }
            }
        }

        /// <summary>
        /// Checks only the task type and name, so a missing scheduled time or errors in the
        /// selected type can leave this false while the indexer still reports messages.
        /// </summary>
        public override bool HasErrors
        {
            get => SelectedFileExchangeType == null ||
                   String.IsNullOrEmpty(FileExchangeName);
        }

        public bool IsDailyEnabled
        {
            get => _isDailyEnabled;
            // Raises a change notification on every set, even when the value is unchanged.
            set
            {
                _isDailyEnabled = value;
                OnPropertyChanged(() => IsDailyEnabled);
            }
        }

        public bool IsWeeklyEnabled
        {
            get => _isWeeklyEnabled;
            set
            {
                _isWeeklyEnabled = value;
                OnPropertyChanged(() => IsWeeklyEnabled);
            }
        }

        public bool IsMonthlyEnabled
        {
            get => _isMonthlyEnabled;
            set
            {
                _isMonthlyEnabled = value;
                OnPropertyChanged(() => IsMonthlyEnabled);
            }
        }

        /// <summary>
        /// With a null config the view model opens in add mode with defaults: empty name, Daily,
        /// the current time, Monday and day 1. A config without schedule XML keeps add mode but
        /// takes its name and type. A config with XML switches to edit mode and reads the schedule
        /// from that XML.
        /// </summary>
        public EditScheduledTaskViewModel(NORDABEX.UMS.Shared.Models.FileExchange config)
        {
            // Both fields share the same list: service results filtered by the controller's
            // availability check, wrapped as view models and sorted by description.
            _fileExchangeTypes = _fileExchangeTypeOptions = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<FileExchangeType>>(c => c.ListFileExchangeTypes()).Where(t => Controllers.FileExchange.EditScheduledTaskController.IsAvailableExchangeType(t)).Select(t => new FileExchangeTypeViewModel(t)).OrderBy(fileExchangeType => fileExchangeType.FileExchangeTypeDesc).ToList();
            _daysOfTheWeekOptions = DayOfTheWeekOption.GetOptions();

            // The field is set directly so that the flag setters called while the XML is read see
            // Daily as the flag currently on.
            _isDaily = true;
            _isAddMode = true;
            // Defaults to the first sorted type; with no types available this is null.
            _selectedFileExchangeType = _fileExchangeTypes.FirstOrDefault();
            if (config != null)
            {
                _fileExchangeName = config.FileExchangeName;

                if (config.Type != null)
                {
                    // Uses the property setter, so UpdateSchedulingOptions runs now. If the
                    // config's type is not among the available options, the selection becomes
                    // null.
                    SelectedFileExchangeType = _fileExchangeTypeOptions.Where(t => t.FileExchangeTypeID == config.Type.FileExchangeTypeID).FirstOrDefault();
                }

                if (config.FileExchangeConfig != null)
                {
                    _isAddMode = false;
                    XDocument doc = XDocument.Parse(config.FileExchangeConfig);
                    // A missing Frequency element gives null here. That value then falls through
                    // to the Daily branch below.
                    _frequency = doc.Descendants("Frequency").FirstOrDefault()?.Value;
                    // The flag setters overwrite _frequency with their own literal and clear the
                    // other flags. For example, "Weekly" sets _isWeekly to true and _isDaily to
                    // false.
                    switch (_frequency)
                    {
                        case "Monthly":
                            IsMonthly = true;
                            break;
                        case "Weekly":
                            IsWeekly = true;
                            break;
                        case "Daily":
                        default:
                            IsDaily = true;
                            break;
                    }

                    // These three elements must be present and parseable; a missing element or bad
                    // text throws out of the constructor.
                    _scheduledTime = DateTime.Parse(doc.Descendants("ScheduledTime").FirstOrDefault().Value);
                    // Matches the element's code against Value, so "WED" selects the Wednesday
                    // option; an unknown code leaves null.
                    _scheduledDayOfTheWeek = _daysOfTheWeekOptions.Where(d => d.Value == doc.Descendants("ScheduledDayOfTheWeek").FirstOrDefault().Value).FirstOrDefault();
                    _scheduledDay = Int32.Parse(doc.Descendants("ScheduledDay").FirstOrDefault().Value);
                }
                else
                {
                    _frequency = "Daily";
                    _scheduledTime = DateTime.Now;
                    _scheduledDayOfTheWeek = _daysOfTheWeekOptions.FirstOrDefault();
                    _scheduledDay = 1;
                }
            }
            else
            {
                _fileExchangeName = "";
                _frequency = "Daily";
                _scheduledTime = DateTime.Now;
                _scheduledDayOfTheWeek = _daysOfTheWeekOptions.FirstOrDefault();
                _scheduledDay = 1;
            }

            // Called again after the schedule is loaded, so a type that allows only monthly
            // scheduling forces IsMonthly even when the XML said otherwise.
            UpdateSchedulingOptions();
        }

        /// <summary>
        /// One flag setter can change up to three flags, so all three are announced. Frequency
        /// itself is not announced.
        /// </summary>
        private void RaiseFrequencyChanged()
        {
            OnPropertyChanged(() => IsMonthly);
            OnPropertyChanged(() => IsWeekly);
            OnPropertyChanged(() => IsDaily);
        }

        /// <summary>
        /// Facilitates validation of the task type, name and scheduled time
        /// </summary>
        /// <param name="columnName">Specific attribute to validate</param>
        /// <returns>Error message.</returns>
        public override String this[String columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }
        /// <summary>
        /// An empty or null column name runs every check below. Otherwise only the check whose name
        /// matches runs, together with the base result and the selected type's errors.
        /// </summary>
        private String ValidateData(String columnName)
        {
            // With annotation validation switched off, this returns null and skips the custom
            // checks too, not just the attribute ones.
            if (!IsDataAnnotationValidationEnabled)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            // A null or empty base result still adds a line break here. The final Trim removes it,
            // so a valid field yields an empty string.
            sb.AppendLine(base[columnName]);

            bool isEmpty = String.IsNullOrEmpty(columnName);

            if (isEmpty || columnName.Equals("FileExchangeType"))
            {
                if (SelectedFileExchangeType == null)
                {
                    sb.AppendLine("Please Enter File Exchange Type");
                }
            }

            if (isEmpty || columnName.Equals("FileExchangeName"))
            {
                if (String.IsNullOrEmpty(FileExchangeName))
                {
                    sb.AppendLine("Please enter task name.");
                }
            }

            if (isEmpty || columnName.Equals("ScheduledTime"))
            {
                if (!ScheduledTime.HasValue)
                {
                    sb.AppendLine("Please enter scheduled time.");
                }
            }

            // Appended for every column name, so an error inside the selected type appears against
            // every field.
            if (SelectedFileExchangeType != null && SelectedFileExchangeType.HasErrors)
            {
                sb.AppendLine(SelectedFileExchangeType.Error);
            }

            // Messages are joined one per line. For example, an empty name and a null time with
            // column "" give the two messages on separate lines.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Called from the constructor and from every change to the selected type. It sets which
        /// frequency options are enabled, and then the help link.
        /// </summary>
        private void UpdateSchedulingOptions()
        {
            // Type ID 8 allows only monthly scheduling: Daily and Weekly are disabled and
            // IsMonthly is forced on, which clears the other flags. Every other type, and no
            // selection, enables all three options and keeps the current frequency.
            if (_selectedFileExchangeType?.FileExchangeTypeID == 8)
            {
                IsDailyEnabled = IsWeeklyEnabled = false;
                IsMonthlyEnabled = true;
                if (!IsMonthly)
                {
                    IsMonthly = true;
                }
            }
            else
            {
                IsDailyEnabled = IsWeeklyEnabled = IsMonthlyEnabled = true;
            }

            // Remote settings may be absent, in which case the help link is cleared below.
            var zendesk = Shared.Settings.RemoteSettingsManager.GetRemoteSettings()?.Zendesk;

            if (zendesk != null && SelectedFileExchangeType != null)
            {
                // The first matching flag in this order decides the link; a type with none of
                // these flags gets the general automated file exchange link.
                if (SelectedFileExchangeType.IsImportLockbox)
                {
                    HelpLink = zendesk.ScheduledTaskImportLockboxURI;
                }
                else if (SelectedFileExchangeType.IsImportReadings)
                {
                    HelpLink = zendesk.ScheduledTaskImportReadingsURI;
                }
                else if (SelectedFileExchangeType.IsDatabaseQuery)
                {
                    HelpLink = zendesk.ScheduledTaskDatabaseQueryURI;
                }
                else if (SelectedFileExchangeType.IsExecuteProgram)
                {
                    HelpLink = zendesk.ScheduledTaskExecuteProgramURI;
                }
                else if (SelectedFileExchangeType.IsCalculateBills)
                {
                    HelpLink = zendesk.ScheduledTaskCalculateBillsURI;
                }
                else if (SelectedFileExchangeType.IsAgedReceivablesReport)
                {
                    HelpLink = zendesk.ScheduledTaskAgedReceivablesURI;
                }
                else if (SelectedFileExchangeType.IsScheduledACH)
                {
                    HelpLink = zendesk.ScheduledTaskExportScheduledACHPaymentsURI;
                }
                else if (SelectedFileExchangeType.IsExpiringCCNotifications)
                {
                    HelpLink = zendesk.ScheduledTaskExpiringCreditCardNotificationURI;
                }
                else if (SelectedFileExchangeType.IsExportGLTransactionDetail)
                {
                    HelpLink = zendesk.ScheduledTaskExportGLTransactionDetailsURI;
                }
                else if (SelectedFileExchangeType.IsCloseBatches)
                {
                    HelpLink = zendesk.ScheduledTaskCloseBatchesURI;
                }
                else
                {
                    HelpLink = zendesk.ScheduledTaskAutomatedFileExchangeURI;
                }
            }
            else
            {
                HelpLink = String.Empty;
            }
        }
    }
}
