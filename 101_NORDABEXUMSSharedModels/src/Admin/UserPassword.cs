using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Represents the Model that wraps the User Password fields
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserPassword : ModelBase
    {
        /// <summary>
        /// Gets or sets the user ID number.
        /// </summary>
        /// <value>
        /// The user ID number.
        /// </value>
        [DataMember]
        public int UserIDNo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [require old password].
        /// </summary>
        /// <value>
        /// <c>true</c> if [require old password]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public Boolean RequireOldPassword { get; set; }

        /// <summary>
        /// Gets or sets the old passsword of the user.
        /// </summary>
        /// <value>
        /// The old passsword.
        /// </value>
        [DataMember]
        public string OldPasssword { get; set; }

        /// <summary>
        /// Gets or sets the new password of the user.
        /// </summary>
        /// <value>
        /// The new password.
        /// </value>
        [DataMember]
        public string NewPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is empty password].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is empty password]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsEmptyPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to [validate new password].
        /// </summary>
        /// <value>
        /// <c>true</c> if to [validate new password]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ValidateNewPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [must change password].
        /// </summary>
        /// <value>
        /// <c>true</c> if [must change password]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool MustChangePassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to [with entire user object].
        /// </summary>
        /// <value>
        /// <c>true</c> if to [with entire user object]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool WithUser { get; set; }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>
        /// The user.
        /// </value>
        [DataMember]
        public User User { get; set; }

    }
}
