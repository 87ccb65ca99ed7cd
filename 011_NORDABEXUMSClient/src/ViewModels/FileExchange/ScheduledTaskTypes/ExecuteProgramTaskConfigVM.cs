/*
 * Holds the settings for a scheduled task that runs a program: the program path, its arguments and
 * email addresses. Each setter raises change notifications through the base class helpers only
 * when the value actually changes. Serialize writes the three values as child elements of one root
 * element. FromSerializedData builds a fresh instance from that text, so the two methods must
 * agree on the element names.
 */
using System.Linq;
using System.Xml.Linq;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class ExecuteProgramTaskConfigVM : ScheduledTaskViewModelBase
    {
        /// <summary>
        /// Constant identifying this task kind to the base class; LockboxImportTaskConfigVM returns
        /// 1 for its own kind.
        /// </summary>
        public override int FileExchangeTypeId
        {
            get { return 4; }
        }

        private string programPath;
        private string arguments;
        private string _emailAddresses;

        public string ProgramPath
        {
            get { return programPath; }
            set
            {
                if (programPath != value)
                {
                    OnPropertyChanging(() => ProgramPath);
                    programPath = value;
                    OnPropertyChanged(() => ProgramPath);
                }
            }
        }

        public string Arguments
        {
            get { return arguments; }
            set
            {
                if (arguments != value)
                {
                    OnPropertyChanging(() => Arguments);
                    arguments = value;
                    OnPropertyChanged(() => Arguments);
                }
            }
        }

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

        public override string Serialize()
        {
            // A null property becomes an empty element, which FromSerializedData reads back as an
            // empty string rather than null.
            var xml = new XElement("root",
             new XElement("ProgramPath", ProgramPath),
             new XElement("Arguments", Arguments ),
             new XElement("EmailAddresses", EmailAddresses));

            return xml.ToString();
        }

        public static ExecuteProgramTaskConfigVM FromSerializedData(string serializedData)
        {
            var vm = new ExecuteProgramTaskConfigVM();
            // Malformed text throws here with no catch around it, unlike
            // FileExchangeConfigurationVM.FromSerializedData, which catches every failure.
            var xml = XElement.Parse(serializedData);
            using (vm.DeferUpdate())
            {
                // Descendants searches every depth and the first match wins; a missing element
                // leaves the property null.
                if (xml.Descendants("ProgramPath").FirstOrDefault() != null)
                    vm.ProgramPath = xml.Descendants("ProgramPath").FirstOrDefault().Value;

                if (xml.Descendants("Arguments").FirstOrDefault() != null)
                    vm.Arguments = xml.Descendants("Arguments").FirstOrDefault().Value;

                if (xml.Descendants("EmailAddresses").FirstOrDefault() != null)
                {
                    var emailAddresses = xml.Descendants("EmailAddresses").FirstOrDefault().Value;
                    vm.EmailAddresses = emailAddresses;
                }
            }
            return vm;
        }
    }
}
