/*
 * Holds and edits the settings of one scheduled file-exchange task: a notification email address
 * string, a chosen email, SMS and robocall message template, a user id and a set of selected
 * utility statuses. The constructor fetches the company's message templates through a remote AMS
 * call, then restores earlier choices from an XML string. Serialize writes the same element names
 * back, so its output can be passed to the constructor again. IsValid, HasChanges and the string
 * indexer report on the current settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO;
using NORDABEX.UMS.Client.ExternalInterfaces;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Shared.Settings;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using static NORDABEX.UMS.Client.Utils.Globalization;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class ExpiringCCNotificationsVM : ScheduledTaskViewModelBase
    {
        private string _emailAddresses;
        /// <summary>
        /// Every template returned by the service, or null if the call returned null; saved
        /// template IDs are matched against this whole list whatever the template's type.
        /// </summary>
        private List<MessageTemplate> _templates;

        private MessageTemplate _selectedEmailTemplate;
        private MessageTemplate _selectedSMSTemplate;
        private MessageTemplate _selectedRoboCallTemplate;

        /// <summary>
        /// One selectable wrapper per UtilityStatusType entry, whose IsSelected flag marks whether
        /// that status is included in the task.
        /// </summary>
        private List<SelectableViewModel<UtilityStatusCodeFilter>> _utilityStatusCodeFilters;

        public List<MessageTemplate> EmailTemplates { get; set; }
        public List<MessageTemplate> SMSRoboCallTemplates { get; set; }

        /// <summary>
        /// Starts as the logged-in user's id and is replaced only by a positive UserId found in the
        /// saved configuration.
        /// </summary>
        public int UserId { get; set; } = AccessManager.UserIDNo;

        /// <summary> MessageTemplateID associated with an Email template. </summary>
        public int EmailMessageTemplateId => SelectedEmailTemplate?.MessageTemplateID ?? 0;
        /// <summary> MessageTemplateID associated with an SMS template. </summary>
        public int SMSMessageTemplateId => SelectedSMSTemplate?.MessageTemplateID ?? 0;
        /// <summary> MessageTemplateID associated with a RoboCall template. </summary>
        public int RoboCallMessageTemplateId => SelectedRoboCallTemplate?.MessageTemplateID ?? 0;

        /// <summary>
        /// Toggling a status changes only the wrapper's own flag and passes through no setter here,
        /// so the wrappers' HasChanges is checked as well.
        /// </summary>
        public override bool HasChanges => base.HasChanges || UtilityStatusCodeFilters?.Any(uscf => uscf.HasChanges) == true;

        /// <summary>
        /// Both conditions must hold: an email string containing "@" and at least one template
        /// whose MessageTemplateID is above zero.
        /// </summary>
        public override bool IsValid =>
            AreEmailAddressesValid() &&
            IsMessageTemplateSelected();

        public override int FileExchangeTypeId => 8;

        /// <summary> Email template to send with expiring credit card notifications. </summary>
        public MessageTemplate SelectedEmailTemplate
        {
            get { return _selectedEmailTemplate; }
            set
            {
                // Notifications fire only on a real change, so assigning the current template
                // again raises nothing.
                if (_selectedEmailTemplate != value)
                {
                    OnPropertyChanging(() => SelectedEmailTemplate);
                    _selectedEmailTemplate = value;
                    OnPropertyChanged(() => SelectedEmailTemplate);
                }
            }
        }

        /// <summary> SMS template to send with expiring credit card notifications. </summary>
        public MessageTemplate SelectedSMSTemplate
        {
            get { return _selectedSMSTemplate; }
            set
            {
                if (_selectedSMSTemplate != value)
                {
                    OnPropertyChanging(() => SelectedSMSTemplate);
                    _selectedSMSTemplate = value;
                    OnPropertyChanged(() => SelectedSMSTemplate);
                }
            }
        }

        /// <summary> RoboCall template to send with expiring credit card notifications. </summary>
        public MessageTemplate SelectedRoboCallTemplate
        {
            get { return _selectedRoboCallTemplate; }
            set
            {
                if (_selectedRoboCallTemplate != value)
                {
                    OnPropertyChanging(() => SelectedRoboCallTemplate);
                    _selectedRoboCallTemplate = value;
                    OnPropertyChanged(() => SelectedRoboCallTemplate);
                }
            }
        }

        /// <summary> Email addresses to mail processing notifications to. </summary>
        public string EmailAddresses
        {
            get { return _emailAddresses; }
            set
            {
                // Strings compare by value here, so setting identical text raises no events.
                if (_emailAddresses != value)
                {
                    OnPropertyChanging(() => EmailAddresses);
                    _emailAddresses = value;
                    OnPropertyChanged(() => EmailAddresses);
                }
            }
        }

        /// <summary>
        /// Per-property validation message: only EmailAddresses is checked, and an empty string
        /// means no error for that name.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (columnName.Equals(nameof(EmailAddresses)))
                {
                    if (!AreEmailAddressesValid())
                    {
                        return GetMessage(ClientExceptionName.EmailAddressesInvalid);
                    }
                }

                return string.Empty;
            }
        }

        public List<SelectableViewModel<UtilityStatusCodeFilter>> UtilityStatusCodeFilters
        {
            get
            {
                return _utilityStatusCodeFilters;
            }
            set
            {
                if (value != _utilityStatusCodeFilters)
                {
                    OnPropertyChanging(() => UtilityStatusCodeFilters);
                    _utilityStatusCodeFilters = value;
                    OnPropertyChanged(() => UtilityStatusCodeFilters);
                }
            }
        }

        /// <summary>
        /// Lazily evaluated, so it reflects IsSelected at the moment it is enumerated; a null
        /// filter list yields an empty sequence.
        /// </summary>
        public IEnumerable<UtilityStatusCodeFilter> SelectedUtilityStatusCodeFilters => UtilityStatusCodeFilters
                    ?.Where(selectable => selectable.IsSelected)
                    ?.Select(selectable => selectable.Item)
                ?? Enumerable.Empty<UtilityStatusCodeFilter>();

        /// <summary>
        /// An empty configuration skips all parsing and leaves the defaults below.
        /// </summary>
        public ExpiringCCNotificationsVM() : this(string.Empty) { }

        /// <summary> Constructor. </summary>
        public ExpiringCCNotificationsVM(string serializedConfig)
        {
            // A lazy query; it is materialized exactly once, inside
            // GetSelectableUtilityStatusCodes, on whichever path builds the filter list.
            IEnumerable<UtilityStatusCodeFilter> utilityStatusCodeFilters = DescriptiveEnum<UtilityStatusType>
                .Entries
                .Select(s =>
                    new UtilityStatusCodeFilter()
                    {
                        UtilityStatusID = (int)s.Key,
                        UtilityStatus = s.Value
                    }
                );

            // ?.ToList() leaves _templates null when the remote call returns null, and every later
            // use of it is null-guarded.
            _templates = RemoteObjects.Invoke<IAMSService, NORDABEX.UMS.Shared.Models.ModelCollection<MessageTemplate>>(objAMS => objAMS.GetMessageTemplateModels(NORDABEXInit.CompanyID))?.ToList();

            // Each list begins with a blank MessageTemplate ahead of the loaded templates.
            EmailTemplates = new List<MessageTemplate>
            {
                new MessageTemplate()
            };
            SMSRoboCallTemplates = new List<MessageTemplate>
            {
                new MessageTemplate()
            };

            if (_templates?.Any() == true)
            {
                // Email templates fill one list; all other templates, SMS and robocall alike,
                // share the second. Both are sorted by Description and hold the same instances as
                // _templates.
                EmailTemplates.AddRange(_templates.Where(template => template.IsEmail).OrderBy(template => template.Description)?.ToList());
                SMSRoboCallTemplates.AddRange(_templates.Where(template => !template.IsEmail).OrderBy(template => template.Description)?.ToList());
            }


            // XElement.Parse throws on malformed XML, and that exception leaves the constructor
            // unhandled.
            if (!string.IsNullOrEmpty(serializedConfig))
            {
                var element = XElement.Parse(serializedConfig);
                int id = 0;

                // Fields are assigned directly rather than through the properties, so no change
                // events fire while loading.
                using (DeferUpdate())
                {
                    // Descendants searches the whole tree and the first match wins. For example, a
                    // value of 12 selects the template with MessageTemplateID 12, the same
                    // instance shown in EmailTemplates; a missing element, "0" or "abc" leaves no
                    // selection, as does an ID not in _templates.
                    var valueString = element.Descendants(nameof(EmailMessageTemplateId))?.FirstOrDefault()?.Value;
                    if (int.TryParse(valueString, out id) && id > 0)
                    {
                        _selectedEmailTemplate = _templates?.FirstOrDefault(template => template.MessageTemplateID == id);
                    }

                    valueString = element.Descendants(nameof(SMSMessageTemplateId))?.FirstOrDefault()?.Value;

                    if (int.TryParse(valueString, out id) && id > 0)
                    {
                        _selectedSMSTemplate = _templates?.FirstOrDefault(template => template.MessageTemplateID == id);
                    }

                    valueString = element.Descendants(nameof(RoboCallMessageTemplateId))?.FirstOrDefault()?.Value;

                    if (int.TryParse(valueString, out id) && id > 0)
                    {
                        _selectedRoboCallTemplate = _templates?.FirstOrDefault(template => template.MessageTemplateID == id);
                    }

                    // UserId is a plain auto-property, so setting it raises no notification.
                    valueString = element.Descendants(nameof(UserId))?.FirstOrDefault()?.Value;
                    if (int.TryParse(valueString, out id) && id > 0)
                    {
                        UserId = id;
                    }

                    // An element that is present but empty yields an empty string, not null.
                    if (element.Descendants(nameof(EmailAddresses)).Any())
                    {
                        _emailAddresses = element.Descendants(nameof(EmailAddresses)).FirstOrDefault().Value;
                    }

                    // Reads the UtilityStatusID children of the first UtilityStatusCodeFilters
                    // element. A value that fails to parse becomes 0 and then survives only if 0
                    // is itself a defined UtilityStatusType value, and any undefined number is
                    // dropped.
                    IEnumerable<int> utilityStatusIds = element.Descendants(nameof(UtilityStatusCodeFilters))
                                    ?.FirstOrDefault()
                                    ?.Descendants(nameof(UtilityStatusCodeFilter.UtilityStatusID))
                                   ?.Select(x => x != null && int.TryParse(x.Value, out int value) ? value : 0)
                                   ?.Where(x => Enum.IsDefined(typeof(UtilityStatusType), x));

                    // When no valid IDs remain, the list stays null and the default selection
                    // below applies.
                    if (utilityStatusIds != null && utilityStatusIds.Any())
                    {
                        _utilityStatusCodeFilters = GetSelectableUtilityStatusCodes(utilityStatusCodeFilters, utilityStatusIds.ToArray());
                    }
                }
            }

            // Default for new or unsaved configurations: only Active and BillDeliverFailure start
            // selected.
            if (_utilityStatusCodeFilters == null || !_utilityStatusCodeFilters.Any())
            {
                _utilityStatusCodeFilters = GetSelectableUtilityStatusCodes(utilityStatusCodeFilters, (int)UtilityStatusType.Active, (int)UtilityStatusType.BillDeliverFailure);
            }
        }

        /// <summary>
        /// Element names come from nameof, matching what the constructor looks up. No template
        /// selected is written as 0, which the constructor's "id &gt; 0" test ignores. Only
        /// selected statuses are listed, e.g. two selected give two UtilityStatusID children. A
        /// null EmailAddresses becomes an empty element and is read back as an empty string.
        /// </summary>
        public override string Serialize()
        {
            var selectedUtilityStatusXelements = SelectedUtilityStatusCodeFilters.Select(uscf => new XElement(nameof(UtilityStatusCodeFilter.UtilityStatusID), uscf.UtilityStatusID)).ToArray();

            var root = new XElement(
                "root",
                new XElement(nameof(UserId), UserId),
                new XElement(nameof(EmailAddresses), EmailAddresses),
                new XElement(nameof(EmailMessageTemplateId), EmailMessageTemplateId),
                new XElement(nameof(SMSMessageTemplateId), SMSMessageTemplateId),
                new XElement(nameof(RoboCallMessageTemplateId), RoboCallMessageTemplateId),
                new XElement(nameof(UtilityStatusCodeFilters), selectedUtilityStatusXelements));

            return root.ToString();
        }

        /// <summary> Check if email addresses are valid. </summary>
        private bool AreEmailAddressesValid()
        {
            // The whole string is tested at once, so a single "@" anywhere in it satisfies the
            // check.
            return !string.IsNullOrEmpty(EmailAddresses) && EmailAddresses.Contains("@");
        }

        /// <summary> Check that at least one message template has been selected. </summary>
        private bool IsMessageTemplateSelected()
        {
            // Any one of the three channels is enough.
            return EmailMessageTemplateId > 0 ||
                SMSMessageTemplateId > 0 ||
                RoboCallMessageTemplateId > 0;
        }

        /// <summary>
        /// Wraps every filter and marks as selected those whose UtilityStatusID appears in
        /// utilityStatusIds. A null filter sequence gives an empty list.
        /// </summary>
        private static List<SelectableViewModel<UtilityStatusCodeFilter>> GetSelectableUtilityStatusCodes(
            IEnumerable<UtilityStatusCodeFilter> utilityStatusCodeFilters,
            params int[] utilityStatusIds)
        {
            var selectables = utilityStatusCodeFilters?.Select(uscf => new SelectableViewModel<UtilityStatusCodeFilter>(uscf)
            {
                IsSelected = utilityStatusIds.Any(id => id == uscf?.UtilityStatusID)
            })?.Select(vm =>
            {
                // Resetting after IsSelected is set makes the initial selection the baseline, so a
                // freshly built list does not report changes.
                vm.ResetHasChanges();
                return vm;
            });

            if (selectables == null)
            {
                selectables = Enumerable.Empty<SelectableViewModel<UtilityStatusCodeFilter>>();
            }

            // Copying into a List runs the lazy query once, so the wrappers and their reset happen
            // a single time and later reads reuse the same objects.
            return new List<SelectableViewModel<UtilityStatusCodeFilter>>(selectables);
        }
    }
}
