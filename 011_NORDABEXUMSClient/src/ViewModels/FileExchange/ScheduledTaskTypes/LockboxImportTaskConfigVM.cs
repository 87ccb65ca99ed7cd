/*
 * Holds the settings for a scheduled lockbox payment import: the lockbox format, the user the
 * import runs as, the email recipients, and a nested FileExchangeConfigurationVM describing where
 * the file comes from. The constructor loads formats and active users from the services, picks the
 * first of each, and relays every change in the nested settings as a HasChanges notification.
 * Serialize merges the nested settings' elements into its own root, so one flat XML document holds
 * both. FromSerializedData hands that same text to the nested class to rebuild it.
 */
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class LockboxImportTaskConfigVM : ScheduledTaskViewModelBase 
    {
        /// <summary>
        /// Whoever assigns a new instance here must attach the HasChanges relay, because the
        /// property setter does not attach it.
        /// </summary>
        private FileExchangeConfigurationVM fileExchangeConfigurationVM;
        private  List<FormatInfo> lockboxFormats;
        private FormatInfo selectedLockboxFormat;
        private List<UserViewModel> users;
        private UserViewModel selectedUser;
        private string _emailAddresses;
        public override int FileExchangeTypeId
        {
            get { return 1; }
        }
        public LockboxImportTaskConfigVM()
        {
            fileExchangeConfigurationVM = new FileExchangeConfigurationVM();
            // Every property change in the nested settings, including IsFTP or the password, is
            // reported as a change of HasChanges on this task.
            fileExchangeConfigurationVM.PropertyChanged += (s, e) =>
            {
                OnPropertyChanged(() => HasChanges);
            }; 

            ListLoxboxFormats();
            // Only active users are offered, each wrapped in a UserViewModel so it can later be
            // matched by UserID.
            Users = WcfFactoryController.Invoke<IAdministration, ModelCollection<NORDABEX.UMS.Shared.Models.User>>(a => a.ListActiveUmsUsers()).Select(u => new UserViewModel(u)).ToList();

            // An empty list leaves the selection null, which Serialize writes as an empty element.
            SelectedLockboxFormat = LockboxFormats.FirstOrDefault();
            SelectedUser = Users.FirstOrDefault();
        }
         

        public List<FormatInfo> LockboxFormats
        {
            get
            {
                return lockboxFormats;
            }
            private set
            {
                if (lockboxFormats != value)
                {
                    OnPropertyChanging(() => LockboxFormats);
                    lockboxFormats = value;
                    OnPropertyChanged(() => LockboxFormats);
                }
            }
        }

        public FormatInfo SelectedLockboxFormat
        {
            get { return selectedLockboxFormat; }
            set
            {
                // Unlike the neighbouring setters, this one raises no PropertyChanging.
                if (selectedLockboxFormat != value)
                {
                    selectedLockboxFormat = value;
                    OnPropertyChanged(() => SelectedLockboxFormat);
                }
            }
        }

        public List<UserViewModel> Users
        {
            get
            {
                return users;
            }
            private set
            {
                if (users != value)
                {
                    OnPropertyChanging(() => Users);
                    users = value;
                    OnPropertyChanged(() => Users);
                }
            }
        }

        public UserViewModel SelectedUser
        {
            get { return selectedUser; }
            set
            {
                if (selectedUser != value)
                {
                    OnPropertyChanging(() => SelectedUser);
                    selectedUser = value;
                    OnPropertyChanged(() => SelectedUser);
                }
            }
        }

        [NordabexRequired("At least one email recipient is required.")] 
        public string EmailAddresses
        {
            get => _emailAddresses;
            set
            {
                if (_emailAddresses != value)
                {
                    OnPropertyChanging(() => EmailAddresses);
                    _emailAddresses = value;
                    OnPropertyChanged(() => EmailAddresses);
                }
            }
        }

        private void ListLoxboxFormats()
        {
            // Maps each row of the service's format table to a FormatInfo for the import payments
            // wizard type. A null table gives an empty list, so LockboxFormats is never null
            // afterwards.
            var formats = new List<FormatInfo>();
            var lockboxFormats= WcfFactoryController.Invoke<IExternalInterfaceUtils, System.Data.DataTable>(ext => ext.ListLockboxFormats());
            if(lockboxFormats !=null)
            {
                foreach(System.Data.DataRow lockboxFormatRecord in lockboxFormats.Rows)
                {
                    var newFormat = new FormatInfo(lockboxFormatRecord.GetValue<string>("LockboxFormat"),
                        lockboxFormatRecord.GetValue<string>("ApplicationType"),
                        PaymentWizardType.ImportPayments,
                        lockboxFormatRecord.GetValue<int>("LockboxFormatID"));
                    formats.Add(newFormat);             
                }
            }
            LockboxFormats = formats;
        }

        public FileExchangeConfigurationVM FileExchangeConfigurationVM
        {
            get
            {
                return fileExchangeConfigurationVM;
            }
            set
            {
                if (fileExchangeConfigurationVM != value)
                {
                    OnPropertyChanging(() => FileExchangeConfigurationVM);
                    fileExchangeConfigurationVM = value;
                    OnPropertyChanged(() => FileExchangeConfigurationVM);
                }
            }
        }

        public override string Serialize()
        {
            // Elements() takes only the children of the nested root, so they sit beside
            // ImportAsUser and the others instead of under a second root.
            var ftpXml = XElement.Parse(FileExchangeConfigurationVM.Serialize()).Elements(); 
            // The user is stored by UserID and the format by ApplicationType; FromSerializedData
            // uses these same keys to find them again.
            var xml = new XElement("root",
             new XElement("ImportAsUser", SelectedUser?.UserID),
             new XElement("LockboxFormat", SelectedLockboxFormat?.ApplicationType),
             new XElement("EmailAddresses", EmailAddresses ),
             ftpXml);

            return xml.ToString();
        }
        public static LockboxImportTaskConfigVM FromSerializedData(string serializedData)
        {
            // The constructor has already called both services and chosen the first entries, which
            // stay selected when the matching elements are missing.
            var vm = new LockboxImportTaskConfigVM();
            var xml = XElement.Parse(serializedData);
            using (vm.DeferUpdate())
            {
                if (xml.Descendants("LockboxFormat").FirstOrDefault() != null)
                {
                    var format = xml.Descendants("LockboxFormat").FirstOrDefault().Value;
                    // Formats are matched by ApplicationType, so when two formats share one, the
                    // first in service order wins; no match sets the selection to null.
                    vm.SelectedLockboxFormat = vm.LockboxFormats.Where(f => f.ApplicationType == format).FirstOrDefault();
                }
              

                if (xml.Descendants("ImportAsUser").FirstOrDefault() != null)
                {
                    var username = xml.Descendants("ImportAsUser").FirstOrDefault().Value;
                    // A stored UserID that is not among the active users sets SelectedUser to
                    // null; an empty ImportAsUser element does the same.
                    vm.SelectedUser = vm.Users.Where(u => u.UserID ==username).FirstOrDefault();
                }

                if (xml.Descendants("EmailAddresses").FirstOrDefault() != null)
                {
                    var emailAddresses = xml.Descendants("EmailAddresses").FirstOrDefault().Value;
                    vm.EmailAddresses = emailAddresses;
                }
                // The whole text is passed on, and the nested reader's Descendants calls find
                // FilePath and the other elements among this root's children.
                vm.FileExchangeConfigurationVM = FileExchangeConfigurationVM.FromSerializedData(serializedData);
                // The new instance replaces the one the constructor subscribed to, so the relay
                // must be attached again here.
                vm.FileExchangeConfigurationVM.PropertyChanged += (s, e) =>
                {
                    vm.OnPropertyChanged(() => vm.HasChanges);
                };
            }
            return vm;
        }
    }
}
