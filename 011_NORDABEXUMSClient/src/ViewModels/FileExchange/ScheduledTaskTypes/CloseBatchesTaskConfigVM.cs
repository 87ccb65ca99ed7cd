/*
 * Holds the settings of the close-batches scheduled task and turns them to and from XML for
 * saving. The bound properties write straight into one CloseBatchesScheduledTaskParameters object,
 * so that object is what Serialize saves. SetDefaults fetches the active users over WCF and picks
 * the first. Deserialize then swaps in the saved parameters and looks the saved user up in that
 * list, so SetDefaults must run first for a saved user to be found. Errors in either direction are
 * published, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class CloseBatchesTaskConfigVM : ScheduledTaskViewModelBase
    {
        public override int FileExchangeTypeId => 10;

        private List<UserViewModel> _users;
        private UserViewModel _selectedUser;

        /// <summary>
        /// The store behind EmailAddresses and the chosen user id; Deserialize replaces this object
        /// whole.
        /// </summary>
        private CloseBatchesScheduledTaskParameters parameters;

        public CloseBatchesTaskConfigVM()
        {
            // Built with AccessManager's company id and kept until Deserialize swaps in saved
            // parameters.
            parameters = new CloseBatchesScheduledTaskParameters(AccessManager.CompanyID);
        }


        public void SetDefaults()
        {
            // Users is a new list on each call, so setting it raises change events even if the
            // same users come back.
            Users = WcfFactoryController.Invoke<IAdministration, ModelCollection<User>>(a => a.ListActiveUmsUsers()).Select(u => new UserViewModel(u)).ToList();
            // Selecting the first user also writes that user's id into parameters through the
            // SelectedUser setter.
            SelectedUser = Users?.FirstOrDefault();
        }

        public List<UserViewModel> Users
        {
            get { return _users; }
            set
            {
                if (_users != value)
                {
                    OnPropertyChanging(() => Users);
                    _users = value;
                    OnPropertyChanged(() => Users);
                }
            }
        }


        /// <summary>
        /// The text is stored as typed; it is not parsed or checked here.
        /// </summary>
        public string EmailAddresses
        {
            get => parameters.EmailAddresses;
            set
            {
                if (parameters.EmailAddresses != value)
                {
                    OnPropertyChanging(() => EmailAddresses);
                    parameters.EmailAddresses = value;
                    OnPropertyChanged(() => EmailAddresses);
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
                    OnPropertyChanging(() => SelectedUser);
                    _selectedUser = value;
                    // The chosen user is copied into parameters so that it is saved; no user saves
                    // 0.
                    parameters.UserIDNo = value?.UserIDNo ?? 0;
                    OnPropertyChanged(() => SelectedUser);
                }
            }
        }




        /// <summary>
        /// On failure the error is published and null is returned, so the caller must handle a null
        /// result.
        /// </summary>
        public override string Serialize()
        {
            try
            {
                return ObjectSerializer.SerializeToDcsXml(parameters);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                return null;
            }
        }

        public void Deserialize(string serializedString)
        {
            try
            {
                // Empty or blank input leaves the current parameters and selected user as they
                // are.
                if (string.IsNullOrWhiteSpace(serializedString))
                {
                    return;
                }
                var xml = XElement.Parse(serializedString);

                // The parameters sit in a child element of the parsed root, not in the root
                // itself; without that child nothing changes.
                var configString = xml.Element("CloseBatchesScheduledTaskParameters")?.ToString();

                if (!string.IsNullOrWhiteSpace(configString))
                {
                    // This new object replaces the one the constructor built, including its
                    // company id.
                    parameters = ObjectSerializer.DeserializeFromDcsXml<CloseBatchesScheduledTaskParameters>(configString);
                    // If the saved user is no longer in the active list, FirstOrDefault yields
                    // null, so no user is chosen and the stale user id is not saved again.
                    SelectedUser = Users?.FirstOrDefault(u => u.UserIDNo == parameters.UserIDNo);
                }
            }
            catch (Exception ex)
            {
                // A parse or deserialize error is published, and the earlier parameters stay in
                // place.
                Publisher.Publish(ex);
            }
        }
    }
}
