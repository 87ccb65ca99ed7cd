using System.Collections.Generic;
using System.Xml.Linq;
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.FileTransfers;
using NORDABEX.UMS.Shared.Models.Inventory;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    /// <summary>
    /// Scheduled tasks (Setup > Scheduled Tasks > Edit): each task type's panel reads the task's stored settings back
    /// into its view model, and saving the task serializes that view model again.
    /// </summary>
    public class ScheduledTaskSettingsTests
    {
        private static readonly (string, object) Protocols =
            ("GetFileExchangeMethods", new List<FileProtocol> { FileProtocol.File, FileProtocol.FTP, FileProtocol.SFTP });

        private static readonly (string, object) ActiveUsers =
            ("ListActiveUmsUsers", new ModelCollection<User> { new User { UserID = "ann" } });

        private const string Transfer =
            "<FilePath>in.txt</FilePath><HostName>ftp.example.com</HostName><FTPUserName>bob</FTPUserName><IsFTP>true</IsFTP>";

        // A stored transfer setting without a password, or with one that can't be decoded, still loads its host and
        // user; else the panel shows them empty and the next save writes the empty values over them.
        [Theory]
        [InlineData("")]
        [InlineData("<FTPPassword>not base64!</FTPPassword>")]
        public void TransferSettingsLoadWithoutAReadablePassword(string password)
        {
            using (new ModuleRule.Server(Protocols))
            {
                var settings = FileExchangeConfigurationVM.FromSerializedData("<root>" + Transfer + password + "</root>");

                Assert.Equal("ftp.example.com", settings.HostName);
                Assert.Equal("bob", settings.FTPUserName);
                Assert.True(settings.IsFTP);
            }
        }

        // A lockbox or readings import task whose stored import user (and format) is no longer offered opens with
        // nothing chosen and can be saved again.
        [Fact]
        public void ImportTaskWhoseUserIsGoneCanBeSavedAgain()
        {
            const string stored = "<root><ImportAsUser>gone</ImportAsUser><LockboxFormat>OLD</LockboxFormat>"
                + "<ApplicationType>OLD</ApplicationType><EmailAddresses>ops@example.com</EmailAddresses>" + Transfer + "</root>";
            using (new ModuleRule.Server(Protocols, ActiveUsers, ("ListLockboxFormats", null),
                ("ListAmrTypesAsModels", new ModelCollection<AmrType> { new AmrType { ApplicationType = "NEW" } })))
            {
                var lockbox = XElement.Parse(LockboxImportTaskConfigVM.FromSerializedData(stored).Serialize());
                Assert.Equal("", lockbox.Element("ImportAsUser").Value);
                Assert.Equal("ops@example.com", lockbox.Element("EmailAddresses").Value);

                var readings = XElement.Parse(ReadingsImportTaskConfigVM.FromSerializedData(stored).Serialize());
                Assert.Equal("", readings.Element("ImportAsUser").Value);
                Assert.Equal("ops@example.com", readings.Element("EmailAddresses").Value);
            }
        }

        // A database-query task whose stored procedure is no longer offered keeps its e-mail addresses and transfer
        // settings, and can be saved again.
        [Fact]
        public void QueryTaskWhoseProcedureIsGoneKeepsItsOtherSettings()
        {
            const string stored = "<root><StoredProcedure>dbo.Gone</StoredProcedure><Params><Param><Name>@x</Name><Value>1</Value></Param></Params>"
                + "<EmailAddresses>ops@example.com</EmailAddresses>" + Transfer + "</root>";
            using (new ModuleRule.Server(Protocols, ("GetSqlStoredProcedures", new ModelCollection<SqlStoredProcedure>())))
            {
                var task = DatabaseQueryTaskConfigVM.FromSerializedData(stored);

                Assert.Equal("ops@example.com", task.EmailAddresses);
                Assert.Equal("ftp.example.com", task.FileExchangeConfigurationVM.HostName);
                Assert.Equal("ops@example.com", XElement.Parse(task.Serialize()).Element("EmailAddresses").Value);
            }
        }

        // A close-batches task whose stored user is no longer active opens with no user chosen, and saving it
        // again does not write the old user back.
        [Fact]
        public void CloseBatchesTaskWhoseUserIsGoneSavesNoUser()
        {
            var stored = new NORDABEX.UMS.Shared.Models.Payments.CloseBatchesScheduledTaskParameters(1)
                { UserIDNo = 99, EmailAddresses = "ops@example.com" };
            using (new ModuleRule.Server(("ListActiveUmsUsers", new ModelCollection<User> { new User { UserIDNo = 5, UserID = "ann" } })))
            {
                var task = new CloseBatchesTaskConfigVM();
                task.SetDefaults();
                task.Deserialize("<config>" + NORDABEX.UMS.SDK.Common.Utils.ObjectSerializer.SerializeToDcsXml(stored) + "</config>");

                Assert.Null(task.SelectedUser);
                Assert.Equal("ops@example.com", task.EmailAddresses);
                Assert.Equal("0", XElement.Parse(task.Serialize()).Element("UserIDNo").Value);
            }
        }

        // An expiring-card notification task that names a template opens when the template service returns nothing.
        [Fact]
        public void CardNotificationTaskOpensWhenNoTemplatesAreReturned()
        {
            using (new ModuleRule.Server(("GetMessageTemplateModels", null)))
            {
                var task = new ExpiringCCNotificationsVM("<root><EmailMessageTemplateId>5</EmailMessageTemplateId>"
                    + "<SMSMessageTemplateId>6</SMSMessageTemplateId><EmailAddresses>ops@example.com</EmailAddresses></root>");

                Assert.Equal(0, task.EmailMessageTemplateId);
                Assert.Equal("ops@example.com", task.EmailAddresses);
            }
        }
    }
}
