/*
 * Describes a field that a file configuration may use, with an ID, a name, a description and the
 * contexts the field applies to. Setters notify only on a real change. Identity rests on the ID
 * alone: Equals and GetHashCode both use AvailableFileConfigFieldID, so two separate instances
 * with the same ID count as one in lookups, comparisons and hashed sets. ToString returns Name for
 * display in lists.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.FileConfiguration;

namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
    /// <summary>
    /// Valid configured fields available for payment file configuration
    /// </summary>
    public class AvailableFileConfigFieldVM : StatefulViewModelBase<AvailableFileConfigField, AvailableFileConfigFieldVM>
    {
        private long availableFileConfigFieldID;
        public long AvailableFileConfigFieldID
        {
            get { return availableFileConfigFieldID; }
            set
            {
                if (availableFileConfigFieldID != value)
                {
                    OnPropertyChanging(() => AvailableFileConfigFieldID);
                    availableFileConfigFieldID = value;
                    OnPropertyChanged(() => AvailableFileConfigFieldID);
                }
            }
        }
        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    OnPropertyChanging(() => Name);
                    name = value;
                    OnPropertyChanged(() => Name);
                }
            }
        }
        private string description;
        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    OnPropertyChanging(() => Description);
                    description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }
        private DeepObservableCollection<FileConfigContextVM> fileConfigContexts;
        public DeepObservableCollection<FileConfigContextVM> FileConfigContexts
        {
            get { return fileConfigContexts; }
            set
            {
                // This compares references, so only assigning a different collection instance
                // notifies; adding or removing items inside the current collection does not pass
                // through this setter.
                if (fileConfigContexts != value)
                {
                    OnPropertyChanging(() => FileConfigContexts);
                    fileConfigContexts = value;
                    OnPropertyChanged(() => FileConfigContexts);
                }
            }
        }
        
        /// <summary>
        /// Returns null while Name is unset.
        /// </summary>
        public override string ToString() { return Name; }
        /// <summary>
        /// Hashes the same ID that Equals compares, so equal instances always give equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode() { return AvailableFileConfigFieldID.GetHashCode(); }
        /// <summary>
        /// Any two instances with the same ID are equal, for example 5 and 5, but not 5 and 6; two
        /// unsaved instances both holding the default ID 0 also match. Objects of other types fall
        /// back to base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is AvailableFileConfigFieldVM)
                return ((AvailableFileConfigFieldVM)obj).AvailableFileConfigFieldID == AvailableFileConfigFieldID;
            else return base.Equals(obj);
        }
    }
}
