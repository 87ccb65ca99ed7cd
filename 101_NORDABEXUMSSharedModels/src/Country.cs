/*
 * Describes a country by abbreviation and name, with its states, address layout lines, layout
 * text, address config and alteration stamps, all as data members, with CountryID held in the
 * inherited ModelID.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using NORDABEX.UMS.Shared.Models.CountryAddress;

    [Serializable()]
    [DataContract()]
    public class Country : ModelBase
    {
        #region Fields...

        private string strCountryAbv;
        private string strCountryName;
        /// <summary>
        /// None of these fields is initialized, so States and AddressLayoutLines return null until
        /// a caller assigns them.
        /// </summary>
        private ModelCollection<State> _states;
        private ModelCollection<AddressLayout> _addressLayoutLines;
        private string _addressLayoutText;

        #endregion Fields...

        #region Properties...

        /// <summary>
        /// States, AddressLayoutLines and AddressLayoutText are not virtual, unlike the other
        /// properties, so subclasses cannot override them.
        /// </summary>
        [DataMember()]
        public ModelCollection<State> States
        {
            get { return this._states; }
            set { this._states = value; }
        }

        [DataMember()]
        public virtual int CountryID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual string CountryAbv
        {
            get { return this.strCountryAbv; }
            set { this.strCountryAbv = value; }
        }

        [DataMember()]
        public virtual string CountryName
        {
            get { return this.strCountryName; }
            set { this.strCountryName = value; }
        }

        /// <summary>
        /// CountryAddressConfig is an auto-property with its own storage, separate from the layout
        /// lines and layout text.
        /// </summary>
        [DataMember()]
        public virtual CountryAddressConfig CountryAddressConfig { get; set; }

        [DataMember()]
        public ModelCollection<AddressLayout> AddressLayoutLines
        {
            get { return this._addressLayoutLines; }
            set { this._addressLayoutLines = value; }
        }

        [DataMember()]
        public string AddressLayoutText
        {
            get { return this._addressLayoutText; }
            set { this._addressLayoutText = value; }
        }

        [DataMember()]
        public virtual DateTime DateAltered { get; set; }

        [DataMember()]
        public virtual User UserAltered { get; set; }

        #endregion Properties...
    }
}
