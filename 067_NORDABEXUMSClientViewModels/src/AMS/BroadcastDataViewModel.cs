/*
 * Holds one broadcast, with its message template and its collection of detail rows, as an editable
 * bound object and converts it to and from the BroadcastData model. Every property pairs a private
 * field with a setter that does nothing when the value is unchanged and otherwise raises the
 * changing notification, stores the value and raises the changed notification. FromModel maps a
 * model into a new instance with AutoMapper and then calls ResetHasChanges; ToModel maps the
 * current values back into a new model. Both rely on AutoMapper maps between the two types being
 * configured before the call.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.Client.ViewModels.AMS
{
    public class BroadcastDataViewModel : ViewModelBase
    {
        #region Properties

        private int broadcastID;
        public int BroadcastID
        {
            get { return this.broadcastID; }
            set
            {
                if (this.broadcastID != value)
                {
                    this.OnPropertyChanging(() => this.BroadcastID);
                    this.broadcastID = value;
                    this.OnPropertyChanged(() => this.BroadcastID);
                }
            }
        }

        private int msgSystemBroadcastID;
        public int MsgSystemBroadcastID
        {
            get { return this.msgSystemBroadcastID; }
            set
            {
                if (this.msgSystemBroadcastID != value)
                {
                    this.OnPropertyChanging(() => this.MsgSystemBroadcastID);
                    this.msgSystemBroadcastID = value;
                    this.OnPropertyChanged(() => this.MsgSystemBroadcastID);
                }
            }
        }


        private int companyID;
        public int CompanyID
        {
            get { return this.companyID; }
            set
            {
                if (this.companyID != value)
                {
                    this.OnPropertyChanging(() => this.CompanyID);
                    this.companyID = value;
                    this.OnPropertyChanged(() => this.CompanyID);
                }
            }
        }

        private int userAltered;
        public int UserAltered
        {
            get { return this.userAltered; }
            set
            {
                if (this.userAltered != value)
                {
                    this.OnPropertyChanging(() => this.UserAltered);
                    this.userAltered = value;
                    this.OnPropertyChanged(() => this.UserAltered);
                }
            }
        }

        private DateTime dateAltered;
        public DateTime DateAltered
        {
            get { return this.dateAltered; }
            set
            {
                // DateTime equality compares ticks only and ignores Kind, so a value with the same
                // clock time but a different Kind counts as unchanged and is neither stored nor
                // announced.
                if (this.dateAltered != value)
                {
                    this.OnPropertyChanging(() => this.DateAltered);
                    this.dateAltered = value;
                    this.OnPropertyChanged(() => this.DateAltered);
                }
            }
        }

        private string broadcastName;
        public string BroadcastName
        {
            get { return this.broadcastName; }
            set
            {
                // Null and the empty string are different values here, so replacing one with the
                // other stores it and raises both notifications.
                if (this.broadcastName != value)
                {
                    this.OnPropertyChanging(() => this.BroadcastName);
                    this.broadcastName = value;
                    this.OnPropertyChanged(() => this.BroadcastName);
                }
            }
        }

        private string broadcastDescription;
        public string BroadcastDescription
        {
            get { return this.broadcastDescription; }
            set
            {
                if (this.broadcastDescription != value)
                {
                    this.OnPropertyChanging(() => this.BroadcastDescription);
                    this.broadcastDescription = value;
                    this.OnPropertyChanged(() => this.BroadcastDescription);
                }
            }
        }

        private MessageTemplateViewModel messageTemplate;
        public MessageTemplateViewModel MessageTemplate
        {
            get { return this.messageTemplate; }
            set
            {
                // For this class-typed property the test uses whatever equality operator
                // MessageTemplateViewModel defines; without an overload it is reference identity,
                // so a different instance with identical contents still replaces the field and
                // raises notifications.
                if (this.messageTemplate != value)
                {
                    this.OnPropertyChanging(() => this.MessageTemplate);
                    this.messageTemplate = value;
                    this.OnPropertyChanged(() => this.MessageTemplate);
                }
            }
        }

        private DeepObservableCollection<BroadcastDetailViewModel> broadcastDetails;
        public DeepObservableCollection<BroadcastDetailViewModel> BroadcastDetails
        {
            get { return this.broadcastDetails; }
            set
            {
                // Only replacing the whole collection instance passes through this setter; adding,
                // removing or editing rows inside the current collection never reaches it.
                if (this.broadcastDetails != value)
                {
                    this.OnPropertyChanging(() => this.BroadcastDetails);
                    this.broadcastDetails = value;
                    this.OnPropertyChanged(() => BroadcastDetails);
                }
            }
        }

        private string limitParameters;
        public string LimitParameters
        {
            get { return this.limitParameters; }
            set
            {
                if (this.limitParameters != value)
                {
                    this.OnPropertyChanging(() => this.LimitParameters);
                    this.limitParameters = value;
                    this.OnPropertyChanged(() => this.LimitParameters);
                }
            }
        }

        private BroadcastStatus broadcastStatus;
        public BroadcastStatus BroadcastStatus
        {
            get { return this.broadcastStatus; }
            set
            {
                if (this.broadcastStatus != value)
                {
                    this.OnPropertyChanging(() => this.BroadcastStatus);
                    this.broadcastStatus = value;
                    this.OnPropertyChanged(() => this.BroadcastStatus);
                }
            }
        }

        #endregion Properties

        #region Implicit Operators

        /// <summary>
        /// Creates a new BroadcastData from the current values through the static AutoMapper
        /// Mapper; this instance is not reset, unlike in FromModel.
        /// </summary>
        public BroadcastData ToModel()
        {
            return Mapper.Map<BroadcastDataViewModel, BroadcastData>(this);
        }

        public static BroadcastDataViewModel FromModel(BroadcastData model)
        {
            // Map fills the new instance through the setters above, each raising its notifications
            // as it is set.
            BroadcastDataViewModel viewModel = Mapper.Map<BroadcastData, BroadcastDataViewModel>(model);
            // Must stay after Map so it follows every assignment the mapping made.
            viewModel.ResetHasChanges();
            return viewModel;
        }

        #endregion
    }
}
