/*
 * Wraps an event note model for editing. It adds scheduling data to the note behaviour it
 * inherits: effective and expiration dates, an expiring flag, a repeat interval, a frequency, a
 * set of weekdays and a menu item. Setters write straight into Model and then raise change
 * notifications for every property derived from the changed value, so the split date fields, day
 * checkboxes and validation flags stay in step. Validation is declared with attributes, and the
 * indexer reports per-column results only once IsValidating is set. The constructor makes the
 * nested Frequency and MenuItem models non-null before it builds their view models around them.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common.Notes
{
    public class EventViewModel : NoteViewModel<Shared.Models.Common.Event>
    {
        /// <summary>
        /// Gate for the indexer: until a caller sets it to true, every column query returns an
        /// empty string.
        /// </summary>
        private bool _IsValidating;
        /// <summary>
        /// Cached wrapper around Model.Frequency. The setter can make it null, and Model.Frequency
        /// then holds an empty Frequency instead.
        /// </summary>
        private FrequencyViewModel _Frequency;
        private MenuItemEntryViewModel _MenuItem;

        public int EventID
        { get => Model.EventID; }

        /// <summary>
        /// The override only forwards to the base. Its one effect is to attach the required check
        /// and the 25-length limit that apply to events.
        /// </summary>
        [NordabexRequired("subject")]
        [NordabexStringLength(25, ClientExceptionName._7021_DisplayedValueTooLong, "Subject", "25")]
        public override string Subject
        {
            get => base.Subject;
            set => base.Subject = value;
        }

        [NordabexRequired("note")]
        [NordabexStringLength(4000, ClientExceptionName._7021_DisplayedValueTooLong, "Note", "4000")]
        public override string NoteText
        {
            get => base.NoteText;
            set => base.NoteText = value;
        }

        /// <summary>
        /// Fails when the held priority's PriorityID is below 1, for example 0.
        /// </summary>
        [NordabexRangeProperty("PriorityID", 1, int.MaxValue, ClientExceptionName._7003_RequiredFieldMissing, "priority")]
        public override PriorityViewModel Priority
        {
            get => base.Priority;
            set => base.Priority = value;
        }

        public override DateTime EffectiveDate
        {
            get => base.EffectiveDate;
            // Raises notifications for every property computed from EffectiveDate, even when the
            // base ignored an unchanged value. ExpirationDate is included because its validity
            // rule compares against this date.
            set
            {
                base.EffectiveDate = value;
                OnPropertyChanged(() => EffectiveDateDate);
                OnPropertyChanged(() => EffectiveDateMonth);
                OnPropertyChanged(() => EffectiveDateDay);
                OnPropertyChanged(() => DaysInEffectiveMonth);
                OnPropertyChanged(() => ExpirationDate);
                OnPropertyChanged(() => IsExpirationDateAtLeastEffectiveDate);
            }
        }

        public DateTime EffectiveDateDate
        {
            get => EffectiveDate.Date;
            // Replaces only year, month and day, and keeps time of day, milliseconds and Kind. For
            // example, 05:30 on 1 Mar set to 9 Jul gives 05:30 on 9 Jul.
            set
            {
                var elem = EffectiveDate;
                EffectiveDate = new DateTime(value.Year, value.Month, value.Day,
                    elem.Hour, elem.Minute, elem.Second, elem.Millisecond, elem.Kind);
            }
        }

        public int EffectiveDateMonth
        {
            get => EffectiveDate.Month;
            // Goes through GetNewEffectiveDate so the current day is clamped to the new month. For
            // example, 31 Jan 2023 set to month 2 becomes 28 Feb 2023.
            set
            {
                var elem = EffectiveDate;
                EffectiveDate = GetNewEffectiveDate(elem, value, elem.Day);
            }
        }

        public int EffectiveDateDay
        {
            get => EffectiveDate.Day;
            // Out-of-range days are clamped, not thrown. In April, 31 becomes 30 and 0 becomes 1.
            set
            {
                var elem = EffectiveDate;
                EffectiveDate = GetNewEffectiveDate(elem, elem.Month, value);
            }
        }

        /// <summary>
        /// Computed from the year and month of EffectiveDate. It is re-raised on every
        /// EffectiveDate change, since the month or year may have moved.
        /// </summary>
        public int DaysInEffectiveMonth
        {
            get
            {
                var elem = EffectiveDate;
                return DateTime.DaysInMonth(elem.Year, elem.Month);
            }
        }

        /// <summary>
        /// Validation fails whenever IsExpirationDateAtLeastEffectiveDate is false.
        /// </summary>
        [NordabexIsTrueProperty(nameof(IsExpirationDateAtLeastEffectiveDate), ClientExceptionName._3803_EffectiveDateCannotBeAfterExpirationDate)]
        public override DateTime ExpirationDate
        {
            get => base.ExpirationDate;
            set
            {
                base.ExpirationDate = value;
                OnPropertyChanged(() => IsExpirationDateAtLeastEffectiveDate);
            }
        }

        public bool IsExpiring
        {
            get => Model.IsExpiring;
            // Toggling decides whether the date rule applies, so the date properties are re-raised
            // for bound views.
            set
            {
                if (Model.IsExpiring == value) { return; }
                Model.IsExpiring = value;
                OnPropertyChanged(() => IsExpiring);
                OnPropertyChanged(() => EffectiveDate);
                OnPropertyChanged(() => EffectiveDateDate);
                OnPropertyChanged(() => ExpirationDate);
            }
        }

        /// <summary>
        /// Compares dates only, ignoring time. Effective 10 Mar 15:00 with expiration 10 Mar 09:00
        /// passes. Non-expiring events always pass.
        /// </summary>
        public bool IsExpirationDateAtLeastEffectiveDate
        {
            get
            {
                if (IsExpiring)
                {
                    return ExpirationDate.Date >= EffectiveDate.Date;
                }
                return true;
            }
        }

        /// <summary>
        /// The interval must be at least 1; 0 or a negative value is rejected by the range
        /// attribute.
        /// </summary>
        [NordabexRange(1, int.MaxValue, ClientExceptionName._3810_EntryWasLessThanMinimum, "Interval", "1")]
        public int Interval
        {
            get => Model.Interval;
            set
            {
                if (Model.Interval == value) { return; }
                Model.Interval = value;
                OnPropertyChanged(() => Interval);
            }
        }

        public FrequencyViewModel Frequency
        {
            get => _Frequency;
            // Assigning null clears the cache but puts an empty Frequency into Model, so
            // Model.Frequency stays non-null and FrequencyID reads 0. Day notifications follow
            // because IsAssignedDay depends on FrequencyType.
            set
            {
                if (_Frequency == value) { return; }
                _Frequency = value;
                if (value != null)
                {
                    Model.Frequency = value.Model;
                }
                else
                {
                    Model.Frequency = new Shared.Models.Common.Frequency();
                }
                OnPropertyChanged(() => Frequency);
                OnPropertyChanged(() => FrequencyID);
                OnPropertyChanged(() => FrequencyType);
                RaiseDayEvents();
            }
        }

        public int FrequencyID
        {
            get
            {
                var elem = Frequency;
                if (elem == null) { return 0; }
                return elem.FrequencyID;
            }
        }

        public FrequencyType FrequencyType
        {
            // Converts the numeric ID with the ToEnum extension; with no Frequency held, the ID
            // converted is 0.
            get => FrequencyID.ToEnum<FrequencyType>();
        }

        /// <summary>
        /// Flag set of the selected weekdays. Each IsSunday to IsSaturday property toggles one bit
        /// through this setter.
        /// </summary>
        [NordabexIsTrueProperty(nameof(IsAssignedDay), ClientExceptionName._3804_AtLeastOneDayMustBeAssigned)]
        public EventDayOfWeek DaysOfWeek
        {
            get => Model.DaysOfWeek;
            // Every change, whether made here or through a day property, raises all day
            // notifications so each checkbox and IsAssignedDay re-read the shared flags.
            set
            {
                if (Model.DaysOfWeek == value) { return; }
                Model.DaysOfWeek = value;
                RaiseDayEvents();
            }
        }

        public bool IsAssignedDay
        {
            get
            {
                // A day is required only for a Bimonthly frequency. In that case an empty flag set
                // (0) fails and any set bit passes.
                if (FrequencyType != FrequencyType.Bimonthly) { return true; }
                return ((int)DaysOfWeek == 0) ? false : true;
            }
        }

        public bool IsSunday
        {
            get => DaysOfWeek.HasFlag(EventDayOfWeek.Sunday);
            set
            {
                // Sets or clears just this bit through DaysOfWeek. For example, with Monday
                // selected, IsSunday = true leaves both Monday and Sunday set.
                if (value) { DaysOfWeek |= EventDayOfWeek.Sunday; }
                else { DaysOfWeek &= ~EventDayOfWeek.Sunday; }
            }
        }

        public bool IsMonday
        {
            get => DaysOfWeek.HasFlag(EventDayOfWeek.Monday);
            set
            {
                if (value) { DaysOfWeek |= EventDayOfWeek.Monday; }
                else { DaysOfWeek &= ~EventDayOfWeek.Monday; }
            }
        }

        public bool IsTuesday
        {
            get => DaysOfWeek.HasFlag(EventDayOfWeek.Tuesday);
            set
            {
                if (value) { DaysOfWeek |= EventDayOfWeek.Tuesday; }
                else { DaysOfWeek &= ~EventDayOfWeek.Tuesday; }
            }
        }

        public bool IsWednesday
        {
            get => DaysOfWeek.HasFlag(EventDayOfWeek.Wednesday);
            set
            {
                if (value) { DaysOfWeek |= EventDayOfWeek.Wednesday; }
                else { DaysOfWeek &= ~EventDayOfWeek.Wednesday; }
            }
        }

        public bool IsThursday
        {
            get => DaysOfWeek.HasFlag(EventDayOfWeek.Thursday);
            set
            {
                if (value) { DaysOfWeek |= EventDayOfWeek.Thursday; }
                else { DaysOfWeek &= ~EventDayOfWeek.Thursday; }
            }
        }

        public bool IsFriday
        {
            get => DaysOfWeek.HasFlag(EventDayOfWeek.Friday);
            set
            {
                if (value) { DaysOfWeek |= EventDayOfWeek.Friday; }
                else { DaysOfWeek &= ~EventDayOfWeek.Friday; }
            }
        }

        public bool IsSaturday
        {
            get => DaysOfWeek.HasFlag(EventDayOfWeek.Saturday);
            set
            {
                if (value) { DaysOfWeek |= EventDayOfWeek.Saturday; }
                else { DaysOfWeek &= ~EventDayOfWeek.Saturday; }
            }
        }

        public MenuItemEntryViewModel MenuItem
        {
            get => _MenuItem;
            // Same pattern as Frequency: null leaves the cache null, gives Model an empty
            // MenuItemEntry, and makes MenuItemID read 0.
            set
            {
                if (_MenuItem == value) { return; }
                _MenuItem = value;
                if (value != null)
                {
                    Model.MenuItem = value.Model;
                }
                else
                {
                    Model.MenuItem = new NORDABEX.UMS.Shared.Models.UI.MenuItemEntry();
                }
                OnPropertyChanged(() => MenuItem);
            }
        }

        public int MenuItemID
        {
            get
            {
                var elem = MenuItem;
                if (elem == null) { return 0; }
                return elem.MenuItemID;
            }
        }

        public bool HasAttachments
        { get => Model.HasAttachments; }

        public bool IsOnlyAssignedUser
        { get => Model.IsOnlyAssignedUser; }

        public bool IsNotAssigned
        { get => Model.IsNotAssigned; }

        /// <summary>
        /// A change calls NotifyAllPropertiesChanged so bound views can re-query every property,
        /// including per-column results through the indexer.
        /// </summary>
        public bool IsValidating
        {
            get => _IsValidating;
            set
            {
                if (_IsValidating == value) { return; }
                _IsValidating = value;
                NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Returns the base per-column result only while validating; otherwise it returns an empty
        /// string for every column.
        /// </summary>
        public override string this[string columnName]
        => (IsValidating) ? base[columnName] : string.Empty;

        /// <summary>
        /// The base constructor runs first and fills the shared note parts. Here null MenuItem and
        /// Frequency models are replaced before wrapping, so the cached view models and Model refer
        /// to the same objects.
        /// </summary>
        public EventViewModel(Shared.Models.Common.Event Event) : base(Event)
        {
            if (Model.MenuItem == null)
            {
                Model.MenuItem = new NORDABEX.UMS.Shared.Models.UI.MenuItemEntry();
            }

            if (Model.Frequency == null)
            {
                Model.Frequency = new Shared.Models.Common.Frequency();
            }

            _MenuItem = new MenuItemEntryViewModel(Model.MenuItem);
            _Frequency = new FrequencyViewModel(Model.Frequency);
        }

        /// <summary>
        /// Clamps the month to 1..12 and the day to 1..the length of that month in the current
        /// year. It then rebuilds the date, keeping year, time of day and Kind. The parameter
        /// shadows the property, so the property itself is not read here.
        /// </summary>
        private DateTime GetNewEffectiveDate(DateTime EffectiveDate, int newMonth, int newDay)
        {
            if (newMonth < 1) { newMonth = 1; }
            if (newMonth > 12) { newMonth = 12; }
            if (newDay < 1) { newDay = 1; }
            var newDays = DateTime.DaysInMonth(EffectiveDate.Year, newMonth);
            if (newDay > newDays) { newDay = newDays; }
            return new DateTime(EffectiveDate.Year, newMonth, newDay, EffectiveDate.Hour,
                EffectiveDate.Minute, EffectiveDate.Second, EffectiveDate.Millisecond, EffectiveDate.Kind);
        }

        /// <summary>
        /// Announces all day-related properties together; called from the Frequency and DaysOfWeek
        /// setters.
        /// </summary>
        private void RaiseDayEvents()
        {
            OnPropertyChanged(() => DaysOfWeek);
            OnPropertyChanged(() => IsAssignedDay);
            OnPropertyChanged(() => IsSunday);
            OnPropertyChanged(() => IsMonday);
            OnPropertyChanged(() => IsTuesday);
            OnPropertyChanged(() => IsWednesday);
            OnPropertyChanged(() => IsThursday);
            OnPropertyChanged(() => IsFriday);
            OnPropertyChanged(() => IsSaturday);
        }
    }
}
