/*
 * Holds a hazard level's ID, code, description and row version for data binding. Each setter
 * raises a changing notification before a real change and a changed notification after it. Code
 * and description carry required and maximum-length rules of 12 and 50 characters. ToString gives
 * the display text, equality is keyed on the ID, and FromModel and ToModel convert to and from the
 * shared HazardLevel model through AutoMapper.
 */
using System;

using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;
using AutoMapper;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class HazardLevelViewModel : ViewModelBase
    {
        /// <summary>
        /// Private auto-properties serve as backing storage for the public notifying properties
        /// below.
        /// </summary>
        private int? hazardLevelID { get; set; }
        private string hazardDescription { get; set; }
        private string hazardCode { get; set; }
        private byte[] _RowVersion { get; set; }

        public int? HazardLevelID
        {
            get
            {
                return hazardLevelID;
            }
            set
            { 
                // Assigning the value already held raises no notifications, so bindings hear only
                // of real changes.
                if (hazardLevelID != value)
                {
                    this.OnPropertyChanging(() => HazardLevelID);
                    hazardLevelID = value;
                    this.OnPropertyChanged(() => HazardLevelID);
                }
            }
        }

        [NordabexRequired("description")]
        [NordabexStringLength(50, ClientExceptionName.ViewModelFailedMaximumLength, "Description", "50")]
        public string HazardDescription
        {
            get
            {
                return hazardDescription;
            }
            set
            {
                if (hazardDescription != value)
                {
                    this.OnPropertyChanging(() => HazardDescription);
                    hazardDescription = value;
                    this.OnPropertyChanged(() => HazardDescription);
                }
            }
        }
        public byte[] RowVersion
        {
            get
            {
                return _RowVersion;
            }
            set
            {
                // Arrays are compared by reference here, so a new array with identical bytes still
                // counts as a change and raises both notifications.
                if (_RowVersion != value)
                {
                    this.OnPropertyChanging(() => RowVersion);
                    _RowVersion = value;
                    this.OnPropertyChanged(() => RowVersion);
                }


                _RowVersion = value; }
        }
        [NordabexRequired("code")]
        [NordabexStringLength(12, ClientExceptionName.ViewModelFailedMaximumLength, "Code","12")]
        public string HazardCode
        {
            get
            {
                return hazardCode;
            }
            set
            {
                if (hazardCode != value)
                {
                    this.OnPropertyChanging(() => HazardCode);
                    hazardCode = value;
                    this.OnPropertyChanged(() => HazardCode);
                }
            }
        }

        public override string ToString()
        {
            // For example, code "H1" and description "Flammable" give "H1-Flammable". If either
            // part is null or empty, the result is an empty string rather than a half-filled
            // label.
            if(string.IsNullOrEmpty(HazardCode) || string.IsNullOrEmpty(HazardDescription))
            {
                return string.Empty;
            }
            return HazardCode + "-" + HazardDescription;
        }

        public override bool Equals(object obj)
        {
            if (obj is HazardLevelViewModel)
            {
                var otherHazardLevelViewModel = obj as HazardLevelViewModel;
                // If both IDs are set, only they decide: two instances with ID 3 are equal even if
                // their code or description differ. If either ID is null, the base implementation
                // decides.
                if(HazardLevelID != null && otherHazardLevelViewModel.HazardLevelID  != null)
                {
                    return HazardLevelID == otherHazardLevelViewModel.HazardLevelID;
                }
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // This matches Equals: instances with the same ID hash alike. Without an ID, the base
            // hash is used.
            if(HazardLevelID != null)
            {
                return HazardLevelID.GetHashCode();
            }
            return base.GetHashCode();
        }


        /// <summary>
        /// This uses AutoMapper's static Mapper, so a map from HazardLevel to this type must be
        /// configured before the call.
        /// </summary>
        public static HazardLevelViewModel FromModel(HazardLevel level)
        {
            return Mapper.Map<HazardLevel, HazardLevelViewModel>(level);
        }

        /// <summary>
        /// This needs the reverse map, from this view model to HazardLevel, to be configured in
        /// AutoMapper.
        /// </summary>
        public HazardLevel ToModel()
        {
            return Mapper.Map<HazardLevelViewModel, HazardLevel>(this);
        }
    }
}
