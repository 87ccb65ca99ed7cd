/*
 * Holds one crypto service provider entry, an ID and a type string, with setters that notify only
 * on a real change. Identity rests on the ID: Equals and GetHashCode both use CryptoProviderID.
 * ToString shows Type for display.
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
	/// Crypto service provider configuration
	/// </summary>
	public class CryptoProviderVM : StatefulViewModelBase<CryptoProvider, CryptoProviderVM>
	{
		private int cryptoProviderID;
		public int CryptoProviderID
		{
			get { return cryptoProviderID; }
			set
			{
				if (cryptoProviderID != value) 
				{
					OnPropertyChanging(() => CryptoProviderID);
					cryptoProviderID = value; 
					OnPropertyChanged(() => CryptoProviderID);
				}
			}
		}
		private string type;
		public string Type
		{
			get { return type; }
			set
			{
				if (type != value) 
				{
					OnPropertyChanging(() => Type);
					type = value; 
					OnPropertyChanged(() => Type);
				}
			}
		}

        /// <summary>
        /// Falls back to the base text when Type is null, so display never gets null.
        /// </summary>
        public override string ToString() { return Type ?? base.ToString(); }
        public override int GetHashCode() { return CryptoProviderID.GetHashCode(); }
        /// <summary>
        /// Instances with the same CryptoProviderID are equal whatever their Type; other objects
        /// use base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CryptoProviderVM)
                return ((CryptoProviderVM)obj).CryptoProviderID == CryptoProviderID;
            else return base.Equals(obj);
        }
    }
}
