/*
 * Requires a property to hold the path of an existing file. The error name is fixed as
 * FileNotFound, and there is no replacement text.
 */
#region using

using System;
using System.ComponentModel.DataAnnotations;
using System.IO;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    using NORDABEX.UMS.FWK.UI;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexFileExistsAttribute
        : ValidationAttribute, INordabexAnnotationAttribute
    {
        #region INordabexAnnotationAttribute Members

        public ClientExceptionName ClientExceptionName
        {
            get { return ClientExceptionName.FileNotFound; }
        }
        public string[] ReplacementText
        {
            // Returns null rather than an empty array, so code that reads it must handle null.
            get { return null; }
        }

        #endregion

        #region Constructors

        public NordabexFileExistsAttribute()
            : base()
        {
        }

        #endregion

        #region IsValid Implementation
        /// <summary>
        /// Null and empty strings fail. Any other value is turned into a string and passed to
        /// File.Exists, which returns false for a directory path and for paths it cannot check.
        /// </summary>
        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return false;
            }
            string filePath = Convert.ToString(value);
            return (false == string.IsNullOrEmpty(filePath))
                 && File.Exists(filePath);
        }
        #endregion
    }
}
