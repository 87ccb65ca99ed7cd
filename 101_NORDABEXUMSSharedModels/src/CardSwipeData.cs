/*
 * Holds the three raw track strings from a card swipe as data members; none is parsed or checked
 * here, and each stays null until set.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    [DataContract()]
    public class CardSwipeData: ModelBase
    {
        #region Properties...

        [DataMember()]
        public virtual string Track1 { get; set; }

        [DataMember()]
        public virtual string Track2 { get; set; }

        [DataMember()]
        public virtual string Track3 { get; set; }

        #endregion Properties...
    }
}
