/*
 * Holds the settings of a scheduled bill-calculation task and turns them into XML and back. The
 * constructor builds the limit-options model for the current company and loads the active users
 * through a synchronous WCF call, so every instance, including one made by FromSerializedData,
 * performs that call. Serialize writes the two offsets, the email addresses, the selected user's
 * id and the limit-options XML under one root element. FromSerializedData starts from a fresh
 * instance, overwrites only the values whose elements are present, falls back to the first user
 * when the saved id is not found, and then imports the limit options through a DataSet.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class CalculateBillsTaskConfigVM : ScheduledTaskViewModelBase
    {
        private int billingDateOffset;
        private int readEndDateOffset;
        private string emailAddresses;
        private List<UserViewModel> users;
        private UserViewModel selectedUser;

        private BaseLimitOptionsViewModel baseLimitOptionsViewModel;

        /// <summary>
        /// Returns a fixed type id and ignores the settable value kept by the base class.
        /// </summary>
        public override int FileExchangeTypeId { get { return 5; } }
        public CalculateBillsTaskConfigVM()
        {
            BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create(AccessManager.CompanyID, false);
            // Any edit inside the nested limit-options model is passed on as a HasChanges
            // notification, so views bound to HasChanges react to it.
            BaseLimitOptionsViewModel.PropertyChanged += (s, e) => { OnPropertyChanged(() => HasChanges); };

            Users = WcfFactoryController.Invoke<IAdministration, ModelCollection<User>>(a => a.ListActiveUmsUsers()).Select(u => new UserViewModel(u)).ToList();
            // Defaults to the first active user, which is null when the service returns no users.
            SelectedUser = Users.FirstOrDefault();
        }

        #region Properties

        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel
        {
            get { return baseLimitOptionsViewModel; }
            set
            {
                if (baseLimitOptionsViewModel != value)
                {
                    OnPropertyChanging(() => BaseLimitOptionsViewModel);
                    baseLimitOptionsViewModel = value;
                    OnPropertyChanged(() => BaseLimitOptionsViewModel);
                }
            }
        }
        public int BillingDateOffset
        {
            get { return billingDateOffset; }
            set
            {
                if (billingDateOffset != value)
                {
                    OnPropertyChanging(() => BillingDateOffset);
                    billingDateOffset = value;
                    OnPropertyChanged(() => BillingDateOffset);
                }
            }
        }
        public int ReadEndDateOffset
        {
            get { return readEndDateOffset; }
            set
            {
                if (readEndDateOffset != value)
                {
                    OnPropertyChanging(() => ReadEndDateOffset);
                    readEndDateOffset = value;
                    OnPropertyChanged(() => ReadEndDateOffset);
                }
            }
        }
        public string EmailAddresses
        {
            get { return emailAddresses; }
            set
            {
                if (emailAddresses != value)
                {
                    OnPropertyChanging(() => EmailAddresses);
                    emailAddresses = value;
                    OnPropertyChanged(() => EmailAddresses);
                }
            }
        }
        public List<UserViewModel> Users
        {
            get { return users; }
            set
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

        #endregion

        #region Methods
        /// <summary>
        /// Reads SelectedUser.UserIDNo, so a user must be selected before this is called.
        /// </summary>
        public override string Serialize()
        {

            // GetXml returns a string, and it is parsed into an XElement so that it nests as real
            // child elements; a string added to an XElement would be stored as escaped text.
            // FromSerializedData reads this structure back.
            var limitOptions = XElement.Parse(this.BaseLimitOptionsViewModel.Export().GetXml());
            // With BillingDateOffset 3 and ReadEndDateOffset -1, the result contains
            // <BillingDateOffset>3</BillingDateOffset> and
            // <ReadEndDateOffset>-1</ReadEndDateOffset>.
            return (new XElement("root",
                new XElement("BillingDateOffset", this.BillingDateOffset),
                new XElement("ReadEndDateOffset", this.ReadEndDateOffset),
                new XElement("EmailAddresses", this.EmailAddresses),
                new XElement("UserIDNo", this.SelectedUser.UserIDNo),
                new XElement("LimitOptions", limitOptions)
                )).ToString();
        }

        public static CalculateBillsTaskConfigVM FromSerializedData(string serializedData)
        {
            var result = new CalculateBillsTaskConfigVM();

            var parsedData = XElement.Parse(serializedData);
            // Descendants matches at any depth and the first match wins. A missing element leaves
            // the constructor's value (0, null or the first user). Non-numeric text makes
            // Convert.ToInt32 throw FormatException, which this method does not catch.
            if (parsedData.Descendants("BillingDateOffset").FirstOrDefault() != null)
            {
                using (result.DeferUpdate())
                {
                    var billingDateOffset = parsedData.Descendants("BillingDateOffset").FirstOrDefault().Value;
                    result.BillingDateOffset = Convert.ToInt32(billingDateOffset);
                }
            }
            if (parsedData.Descendants("ReadEndDateOffset").FirstOrDefault() != null)
            {
                using (result.DeferUpdate())
                {
                    var readEndDateOffset = parsedData.Descendants("ReadEndDateOffset").FirstOrDefault().Value;
                    result.ReadEndDateOffset = Convert.ToInt32(readEndDateOffset);
                }
            }
            if (parsedData.Descendants("EmailAddresses").FirstOrDefault() != null)
            {
                using (result.DeferUpdate())
                {
                    var emailAddresses = parsedData.Descendants("EmailAddresses").FirstOrDefault().Value;
                    result.EmailAddresses = emailAddresses;
                }
            }
            if (parsedData.Descendants("UserIDNo").FirstOrDefault() != null)
            {
                using (result.DeferUpdate())
                {
                    var userIdNo = parsedData.Descendants("UserIDNo").FirstOrDefault().Value;
                    var id = Convert.ToInt32(userIdNo);
                    // SingleOrDefault gives null when no active user has the saved id and throws
                    // if two users share it. The null case is handled just below.
                    result.SelectedUser = result.Users.SingleOrDefault(x => x.UserIDNo == id);
                }
            }

            // Runs whether or not UserIDNo was present, so the task always ends up with a user
            // whenever the list is not empty.
            if (result.SelectedUser == null)
                result.SelectedUser = result.Users.FirstOrDefault();

            if (parsedData.Descendants("LimitOptions").FirstOrDefault() != null)
            {
                // Expects a NewDataSet element nested inside LimitOptions, and First throws
                // InvalidOperationException if there is none. ReadXml then loads its tables into
                // the empty DataSet that Import consumes.
                var xmlStr = parsedData.Descendants("LimitOptions").First().Descendants("NewDataSet").First().ToString();
                var dataset = new DataSet();
                var tr = new StringReader(xmlStr);
                dataset.ReadXml(tr);
                result.BaseLimitOptionsViewModel.Import(dataset);
            }



            return result;
        }

        #endregion

    }
}
