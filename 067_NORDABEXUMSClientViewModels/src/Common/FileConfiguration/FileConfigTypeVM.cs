/*
 * Wraps a file configuration type, identified by FileConfigTypeID with a display Name. Equality
 * and hashing follow the id once it is nonzero, so separate instances carrying the same id match
 * in Equals calls and hashed collections. Instances with id 0 match only themselves.
 */
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
    public class FileConfigTypeVM : StatefulViewModelBase<FileConfigType, FileConfigTypeVM>
    {
        private int fileConfigTypeID;
        public int FileConfigTypeID
        {
            get { return fileConfigTypeID; }
            set
            {
                if(fileConfigTypeID != value)
                {
                    OnPropertyChanging(() => FileConfigTypeID);
                    fileConfigTypeID = value;
                    OnPropertyChanged(() => FileConfigTypeID);
                }
            }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                if(name != value)
                {
                    OnPropertyChanging(() => Name);
                    name = value;
                    OnPropertyChanged(() => Name);
                }
            }
        }

        public override string ToString()
        {
            // Returns an empty string rather than null when Name is unset.
            return Name ?? string.Empty;
        }

        public override bool Equals(object obj)
        {
            if (obj is FileConfigTypeVM)
            {
                // Two instances with id 7 are equal; two with id 0 are equal only when they are
                // the same object. Objects of any other type fall back to base.Equals.
                return ReferenceEquals(this, obj) || (((obj as FileConfigTypeVM).FileConfigTypeID == this.FileConfigTypeID) && this.FileConfigTypeID != 0);
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Kept in step with Equals: a nonzero id is its own hash, so equal ids hash alike,
            // while id 0 falls back to the base hash.
            if (this.FileConfigTypeID != 0)
            {
                return this.FileConfigTypeID;
            }
            return base.GetHashCode();
        }
    }
}
