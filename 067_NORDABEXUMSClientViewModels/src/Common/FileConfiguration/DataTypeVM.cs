/*
 * Holds one data type entry, an ID and a name, with setters that notify only on a real change. The
 * using alias makes DataType mean the model class and not the DataAnnotations enum of the same
 * name. Equality and hashing rest on DataTypeID, and ToString shows Name.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using DataType = NORDABEX.UMS.Shared.Models.FileConfiguration.DataType;


namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
	public class DataTypeVM : StatefulViewModelBase<DataType, DataTypeVM>
	{
		private int dataTypeID;
		public int DataTypeID
		{
			get { return dataTypeID; }
			set
			{
				if (dataTypeID != value) 
				{
					OnPropertyChanging(() => DataTypeID);
					dataTypeID = value; 
					OnPropertyChanged(() => DataTypeID);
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
        /// Falls back to the base text when Name is null.
        /// </summary>
        public override string ToString() { return Name ?? base.ToString(); }
        public override int GetHashCode() { return DataTypeID.GetHashCode(); }
        /// <summary>
        /// Same DataTypeID means equal, for example 3 and 3 even with different names.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DataTypeVM)
                return ((DataTypeVM)obj).DataTypeID == DataTypeID;
            else return base.Equals(obj);
        }
    }
}
