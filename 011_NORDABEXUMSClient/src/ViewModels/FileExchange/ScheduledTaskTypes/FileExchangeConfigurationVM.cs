/*
 * Edits and stores the connection settings for moving a file, either by a local path or by a
 * remote protocol with host, user name and password. The constructor asks the service for the
 * available protocols, and the SelectedProtocol setter derives IsFTP from the choice. IsFTP
 * together with the credentials gates the test command, which sends the password encrypted to the
 * service and reports the outcome in a message box. Serialize encrypts the password into Base64
 * before writing all settings as flat child elements. FromSerializedData reverses this, reading
 * the password last and keeping whatever was already set if any step fails.
 */
using Nordabex.Ums.Security.Cryptography;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.FileTransfers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class FileExchangeConfigurationVM : ViewModelBase
    {
        private string filePath;
        private string hostName;
        private string ftpUserName;
        private string ftpPassword;
        private bool isCreatingTimestamp;
        private bool isFTP;
        private bool isExport;
        /// <summary>
        /// Filled once in the constructor and never replaced, so ExchangeMethodOptions has neither
        /// a setter nor a change notification.
        /// </summary>
        private readonly List<FileProtocol> exchangeMethodOptions; 
        private FileProtocol selectedProtocol;

        public DelegateCommand TestConnectionCommand { get; private set; }
        public DelegateCommand BrowseCommand { get; private set; }
        public FileExchangeConfigurationVM()
        {
            BrowseCommand = new DelegateCommand(Browse, CanBrowse);
            TestConnectionCommand = new DelegateCommand(Test, CanTest);

            // This service call runs on every construction, including each call to
            // FromSerializedData.
            exchangeMethodOptions = WcfFactoryController.Invoke<ICommonUtils, List<FileProtocol>>(c => c.GetFileExchangeMethods());
            // Assigned to the field, bypassing the setter, so IsFTP is not derived here and keeps
            // its default of false until SelectedProtocol changes.
            selectedProtocol = exchangeMethodOptions.FirstOrDefault();
        }
         
        public string FilePath
        {
            get { return filePath; }
            set
            {
                if (filePath != value)
                {
                    OnPropertyChanging(() => FilePath);
                    filePath = value;
                    OnPropertyChanged(() => FilePath);
                }
            }
        }

        public string HostName
        {
            get { return hostName; }
            set
            {
                if (hostName != value)
                {
                    OnPropertyChanging(() => HostName);
                    hostName = value;
                    OnPropertyChanged(() => HostName);
                }
            }
        }

        public string FTPUserName
        {
            get { return ftpUserName; }
            set
            {
                if (ftpUserName != value)
                {
                    OnPropertyChanging(() => FTPUserName);
                    ftpUserName = value;
                    OnPropertyChanged(() => FTPUserName);
                }
            }
        }

        public string FTPPassword
        {
            get { return ftpPassword; }
            set
            {
                if (ftpPassword != value)
                {
                    OnPropertyChanging(() => FTPPassword);
                    ftpPassword = value;
                    OnPropertyChanged(() => FTPPassword);
                }
            }
        }

        public bool IsCreatingTimestamp
        {
            get { return isCreatingTimestamp; }
            set
            {
                if (isCreatingTimestamp != value)
                {
                    OnPropertyChanging(() => IsCreatingTimestamp);
                    isCreatingTimestamp = value;
                    OnPropertyChanged(() => IsCreatingTimestamp);
                }
            }
        }

        public bool IsFTP
        {
            get { return isFTP; }
            set
            {
                // Unlike the other setters, this one raises PropertyChanged even when the value is
                // unchanged and raises no PropertyChanging.
                isFTP = value;
                OnPropertyChanged(() => IsFTP);
            }
        }

        public List<FileProtocol> ExchangeMethodOptions
        {
            get { return exchangeMethodOptions; }
        }

        public FileProtocol SelectedProtocol
        {
            get { return selectedProtocol; }
            set
            {
                if (value != selectedProtocol)
                {
                    OnPropertyChanging(() => SelectedProtocol);
                    selectedProtocol = value;
                    // Any protocol other than File counts as remote; for example, FTPS sets IsFTP
                    // to true. This runs only when the selection actually changes.
                    IsFTP = value != FileProtocol.File; 
                    OnPropertyChanged(() => SelectedProtocol);
                }
            }
        }

        public bool IsExport
        {
            get { return isExport; }
            set
            {
                if (isExport != value)
                {
                    OnPropertyChanging(() => IsExport);
                    isExport = value;
                    OnPropertyChanged(() => IsExport);
                }
            }
        }




        private bool CanTest()
        {
            // A remote protocol must be chosen and all three credentials must be non-empty; with
            // File selected, the test command stays disabled.
            return IsFTP && !string.IsNullOrEmpty(HostName) && !string.IsNullOrEmpty(FTPUserName) && !string.IsNullOrEmpty(FTPPassword);
        }

        private void Test()
        {
            using (var encryptor = new TripleDesCryptography())
            {
                // The password is encrypted to Base64 before it leaves the client, the same form
                // that Serialize stores.
                var password = encryptor.EncryptToBase64String(FTPPassword);
                // The call blocks until the service answers, and the result only chooses which
                // localized message is shown.
                var result = WcfFactoryController.Invoke<ICommonUtils, bool>(c => c.TestFileExchangeConnection(HostName, FTPUserName, password, SelectedProtocol));
                if (result)
                {
                    MessageBox.Show(Globalization.GetMessage("MSG_FILE_EXCHANGE_CONNECTION_SUCCESS"));
                }
                else
                {
                    MessageBox.Show(Globalization.GetMessage("MSG_FILE_EXCHANGE_CONNECTION_FAILED"));
                }
            }
        }
        private bool CanBrowse()
        {
            return true; 
        }
        private void Browse()
        {
            // Only an OK result updates FilePath; cancelling keeps the previous path.
            FileDialog dialog = new OpenFileDialog
            {
                Filter = "Text File|*.txt|CSV File|" +
                "*.csv|All File|*.*",
                Title = "Choose a text File",
                AddExtension = true
            };

            if(dialog.ShowDialog() == DialogResult.OK)
            {
                FilePath = dialog.FileName;
            }
        }


        public string Serialize()
        {
            var encryptor = new TripleDesCryptography();
            // A null password is replaced by an empty string before encryption, so the element is
            // always written through the encryptor.
            var password = encryptor.EncryptToBase64String(FTPPassword ?? string.Empty);
             
            var xml = new XElement("root",
             new XElement("FilePath", FilePath),
             new XElement("HostName", HostName),
             new XElement("FTPPassword", password),
             new XElement("FTPUserName", FTPUserName),
             new XElement("IsCreatingTimestamp", IsCreatingTimestamp),
             new XElement("IsFTP", IsFTP),
             new XElement("SelectedProtocol", SelectedProtocol));

            return xml.ToString();
        }
        public static FileExchangeConfigurationVM FromSerializedData(string serializedData)
        {
            var vm = new FileExchangeConfigurationVM();
            // Any exception in this block, from malformed XML, an unparsable boolean or bad Base64
            // in the password, is caught. The instance is then returned with whatever was set
            // before the failure.
            try
            {
                var xml = XElement.Parse(serializedData);
                using (vm.DeferUpdate())
                { 
                    // The ?. chains turn a missing element into null, so these properties are
                    // cleared rather than left untouched.
                    vm.FilePath = xml.Descendants("FilePath")?.FirstOrDefault()?.Value;

                    vm.FTPUserName = xml.Descendants("FTPUserName")?.FirstOrDefault()?.Value;
                    vm.HostName = xml.Descendants("HostName")?.FirstOrDefault()?.Value;

                    // IsFTP is set only when the element exists; otherwise it keeps its value from
                    // construction.
                    var isFTP = xml.Descendants("IsFTP")?.FirstOrDefault();
                    if (isFTP != null)
                        vm.IsFTP = Convert.ToBoolean(isFTP.Value);


                    var isCreatingTimestampValue = xml.Descendants("IsCreatingTimestamp")?.FirstOrDefault()?.Value;
                    // Convert.ToBoolean of a null string gives false, so a missing element means
                    // false; text other than true or false throws and ends reading.
                    vm.IsCreatingTimestamp = Convert.ToBoolean(isCreatingTimestampValue);

                    // IsSecure is used only when the SelectedProtocol element is absent: true
                    // picks FTPS, and anything else picks FTP.
                    var ftpsValue = xml.Descendants("IsSecure")?.FirstOrDefault()?.Value;
                    bool isSecure = Convert.ToBoolean(ftpsValue);
                    // This goes through the setter, which rewrites IsFTP to false whenever the
                    // current protocol differs from File, and the check below reads IsFTP after
                    // that.
                    vm.SelectedProtocol = FileProtocol.File;
                    if (vm.IsFTP)
                    {
                        var protocol = xml.Descendants("SelectedProtocol")?.FirstOrDefault()?.Value;
                        // With a stored name, the first option whose GetDescription() text equals
                        // it is chosen; if nothing matches, the result is the default value of
                        // FileProtocol.
                        if (protocol == null)
                            vm.SelectedProtocol = isSecure? FileProtocol.FTPS : FileProtocol.FTP;
                        else
                            vm.SelectedProtocol =  vm.ExchangeMethodOptions
                                .Where(d => d.GetDescription() == protocol)
                                .FirstOrDefault();
                    }

                    // The password is read last, so one that cannot be decoded leaves only the
                    // password empty rather than the settings above.
                    var encrpytedPassword = xml.Descendants("FTPPassword")?.FirstOrDefault()?.Value;
                    var decrypter = new TripleDesCryptography();
                    // A missing password element leaves FTPPassword null; a present one is
                    // Base64-decoded and then decrypted, mirroring Serialize.
                    if (encrpytedPassword != null)
                        vm.FTPPassword = decrypter.Decrypt(Convert.FromBase64String(encrpytedPassword));
                }
            }
            catch { }
            return vm;
        }
    }
}
