/*
 * Holds one meter-reading column setting: the IDs that tie it to a file configuration, a dial
 * count, a decimal count and a used flag. Each setter returns without any event when the new value
 * equals the stored one. On a real change it raises the changing notification before the write and
 * the changed notification after it, so listeners see the old value first and then the new one.
 * Dials and Decimals carry a required-field validation attribute.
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
	/// Available Meter Reading Column
	/// </summary>
	public class AmrFileConfigVM : StatefulViewModelBase<AmrFileConfig, AmrFileConfigVM>
	{
		private Int64 amrFileConfigID;
		public Int64 AmrFileConfigID
		{
			get { return amrFileConfigID; }
			set
			{
				// Assigning the same value again raises neither notification.
				if (amrFileConfigID != value) 
				{
					OnPropertyChanging(() => AmrFileConfigID);
					amrFileConfigID = value; 
					OnPropertyChanged(() => AmrFileConfigID);
				}
			}
		}
        private Int64 fileConfigID;
		public Int64 FileConfigID
		{
			get { return fileConfigID; }
			set
			{
				if (fileConfigID != value) 
				{
					OnPropertyChanging(() => FileConfigID);
                    fileConfigID = value;
					OnPropertyChanged(() => FileConfigID);
				}
			}
		}
		private int dials;
		[NordabexRequired("dials")]
		public int Dials
		{
			get { return dials; }
			set
			{
				if (dials != value) 
				{
					OnPropertyChanging(() => Dials);
					dials = value; 
					OnPropertyChanged(() => Dials);
				}
			}
		}
		private int decimals;
		[NordabexRequired("decimals")]
		public int Decimals
		{
			get { return decimals; }
			set
			{
				if (decimals != value) 
				{
					OnPropertyChanging(() => Decimals);
					decimals = value; 
					OnPropertyChanged(() => Decimals);
				}
			}
		}
		private bool isUsed;
		public bool IsUsed
		{
			get { return isUsed; }
			set
			{
				if (isUsed != value) 
				{
					OnPropertyChanging(() => IsUsed);
					isUsed = value; 
					OnPropertyChanged(() => IsUsed);
				}
			}
		}
	}
}
