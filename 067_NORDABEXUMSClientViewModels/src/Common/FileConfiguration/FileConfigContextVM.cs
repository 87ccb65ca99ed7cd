/*
 * Holds a named context with an ID, and its setters notify only on a real change. Equality differs
 * from its sibling view models. An instance equals itself, or another instance only when both
 * share the same nonzero ID. GetHashCode follows the same split, so equal instances always hash
 * alike.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.FileConfiguration;


namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
	public class FileConfigContextVM : StatefulViewModelBase<FileConfigContext, FileConfigContextVM>
	{
		private int fileConfigContextID;
		public int FileConfigContextID
		{
			get { return fileConfigContextID; }
			set
			{
				if (fileConfigContextID != value) 
				{
					OnPropertyChanging(() => FileConfigContextID);
					fileConfigContextID = value; 
					OnPropertyChanged(() => FileConfigContextID);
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

        /// <summary>
        /// Shows an empty string rather than null when Name is unset.
        /// </summary>
        public override string ToString() { return Name ?? string.Empty; }
        /// <summary>
        /// An ID of 0 never counts as equal to another instance, even one with ID 0, so unsaved contexts
        /// are never merged by ID.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Checked first so an instance with ID 0 still equals itself, which the ID test below
            // would deny.
            if (ReferenceEquals(this, obj))
                return true;
            if (obj is FileConfigContextVM)
                return ((FileConfigContextVM)obj).FileConfigContextID == FileConfigContextID && fileConfigContextID != 0;
            else return base.Equals(obj);
        }

        /// <summary>
        /// A nonzero ID is its own hash, for example 12 gives 12; ID 0 uses the base hash, matching
        /// the reference-only equality for unsaved contexts.
        /// </summary>
        public override int GetHashCode()
        {
            if (fileConfigContextID != 0)
                return fileConfigContextID;
            else return base.GetHashCode();
        }
    }
}
