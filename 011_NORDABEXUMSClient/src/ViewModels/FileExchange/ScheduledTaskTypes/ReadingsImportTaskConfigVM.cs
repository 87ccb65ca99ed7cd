/*
 * A scheduled-task view model that edits and stores the settings of a readings-import task: which
 * AMR type the readings use, which active user the import runs as, the e-mail recipients, and a
 * nested file-exchange configuration. The constructor loads the AMR types from the IInventory
 * service and the active users from the IAdministration service, then picks the first of each.
 * Serialize merges these choices and the nested configuration's XML into one flat document.
 * FromSerializedData builds a fresh instance and matches the stored values against the lists just
 * loaded. Changes in the nested configuration are forwarded as HasChanges notifications.
 */
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Common;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class ReadingsImportTaskConfigVM : ScheduledTaskViewModelBase
    {
        private List<AmrType> _amrTypes;
        private AmrType _selectedAmrType;
        private string emailAddresses;
        private List<UserViewModel> _users;
        private UserViewModel _selectedUser;

        private FileExchangeConfigurationVM fileExchangeConfigurationVM;

        public override int FileExchangeTypeId
        {
            get { return 2; }
        }

        public ReadingsImportTaskConfigVM()
        {
            fileExchangeConfigurationVM = new FileExchangeConfigurationVM();
            // Any property change on the nested configuration raises HasChanges on this view
            // model, so edits made only there still count as changes to the task.
            fileExchangeConfigurationVM.PropertyChanged += (s, e) => OnPropertyChanged(() => HasChanges);
            ListAmrFormats();
            // Users is filled once, here, from the active users, each wrapped in a UserViewModel;
            // its setter is private, so the list is not replaced later.
            Users = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IAdministration, ModelCollection<NORDABEX.UMS.Shared.Models.User>>(a => a.ListActiveUmsUsers()).Select(u => new UserViewModel(u)).ToList();
            SelectedAmrType = AmrTypes.FirstOrDefault();
            SelectedUser = Users.FirstOrDefault();
        }

        public List<AmrType> AmrTypes
        {
            get { return _amrTypes; }
            set
            {
                // The lists are compared by reference, so assigning a different list instance
                // raises the change events even if it holds the same items.
                if (_amrTypes != value)
                {
                    OnPropertyChanging(() => AmrTypes);
                    _amrTypes = value;
                    OnPropertyChanged(() => AmrTypes);
                }
            }
        }

        public AmrType SelectedAmrType
        {
            get { return _selectedAmrType; }
            set
            {
                // Unlike AmrTypes, selection changes raise only the Changed event, not Changing.
                if (_selectedAmrType != value)
                {
                    _selectedAmrType = value;
                    OnPropertyChanged(() => SelectedAmrType);
                }
            }
        }

        public List<UserViewModel> Users
        {
            get { return _users; }
            private set
            {
                if (_users != value)
                {
                    OnPropertyChanging(() => Users);
                    _users = value;
                    OnPropertyChanged(() => Users);
                }
            }
        }

        public UserViewModel SelectedUser
        {
            get { return _selectedUser; }
            set
            {
                if (_selectedUser != value)
                {
                    _selectedUser = value;
                    OnPropertyChanged(() => SelectedUser);
                }
            }
        }

        [NordabexRequired("At least one email recipient is required.")]
        public string EmailAddresses
        {
            get { return emailAddresses; }
            set
            {
                // The string is stored exactly as entered; it is written to a single XML element
                // without any splitting or checking here.
                if (emailAddresses != value)
                {
                    OnPropertyChanging(() => EmailAddresses);
                    emailAddresses = value;
                    OnPropertyChanged(() => EmailAddresses);
                }
            }
        }

        private void ListAmrFormats()
        {
            AmrTypes = WcfFactoryController.Invoke<IInventory, ModelCollection<AmrType>>(s => s.ListAmrTypesAsModels(true, null, false)).ToList();
            SelectedAmrType = AmrTypes.FirstOrDefault();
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
            // The nested configuration's XML is parsed and only its root's children are kept, so
            // they sit beside this class's elements. For example, if the nested XML is
            // <x><A/><B/></x>, the result is
            // <root><ImportAsUser/><ApplicationType/><EmailAddresses/><A/><B/></root>.
            var childrenNodes = XElement.Parse(FileExchangeConfigurationVM.Serialize()).Elements();
            // A null SelectedUser or SelectedAmrType is written as an empty element.
            return new XElement("root",
                new XElement("ImportAsUser",    SelectedUser?.UserID), 
                new XElement("ApplicationType", SelectedAmrType?.ApplicationType),
                new XElement("EmailAddresses",  EmailAddresses),
                childrenNodes
                ).ToString();
        }

        public static ReadingsImportTaskConfigVM FromSerializedData(string serializedData)
        {
            var vm = new ReadingsImportTaskConfigVM();
            var xml = XElement.Parse(serializedData);
            using (vm.DeferUpdate())
            {
                // Descendants finds elements at any depth. A missing element leaves the first-item
                // default set by the constructor, while a stored ApplicationType that matches no
                // loaded AMR type sets SelectedAmrType to null.
                if (xml.Descendants("ApplicationType").FirstOrDefault() != null)
                {
                    var fileFormat = xml.Descendants("ApplicationType").FirstOrDefault().Value;
                    vm.SelectedAmrType = vm.AmrTypes.Where(f => f.ApplicationType == fileFormat).FirstOrDefault();
                }
                if (xml.Descendants("EmailAddresses").FirstOrDefault() != null)
                {
                    vm.EmailAddresses = xml.Descendants("EmailAddresses").FirstOrDefault().Value;
                }
                if (xml.Descendants("ImportAsUser").FirstOrDefault() != null)
                {
                    var username = xml.Descendants("ImportAsUser").FirstOrDefault().Value;
                    // The element holds a UserID; an inactive or removed user leaves SelectedUser
                    // null.
                    vm.SelectedUser = vm.Users.Where(u => u.UserID == username).FirstOrDefault();
                }

                // The whole document goes to the nested parser, so it reads its own elements from
                // the same flat root written by Serialize. The handler is attached again because
                // the constructor's subscription was on the instance this line replaces.
                vm.FileExchangeConfigurationVM = FileExchangeConfigurationVM.FromSerializedData(serializedData);
                vm.FileExchangeConfigurationVM.PropertyChanged += (s, e) => vm.OnPropertyChanged(() => vm.HasChanges);
            }
            // This runs after the DeferUpdate scope has been disposed, and covers both this view
            // model and the nested configuration.
            vm.NotifyAllPropertiesChanged();
            vm.FileExchangeConfigurationVM.NotifyAllPropertiesChanged();
            return vm;
        }
    }
}
