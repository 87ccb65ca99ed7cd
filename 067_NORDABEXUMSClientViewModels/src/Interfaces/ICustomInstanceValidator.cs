using System;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Interfaces
{
    /// <summary>
    /// Defines an interface that provides a method 
    /// to validate an instance that is part of a collection.
    /// </summary>
    public interface ICustomInstanceValidator
    {
        /// <summary>
        /// Decides if the instance/value is valid.
        /// </summary>
        /// <param name="Instance">Required. Instance the value comes from.</param>
        /// <param name="Value">Required. The value to examine for validity.</param>
        /// <returns></returns>
        bool IsValid(object Instance, object Value);
        /// <summary>
        /// Updates client exception information and replacement text, based
        /// on the validation result.
        /// </summary>
        /// <param name="ClientExceptionName">Required. Client Exception Name that applies to the validation result.</param>
        /// <param name="ReplacementText">Required. Replacement text to accompany the result.</param>
        /// <returns></returns>
        bool UpdateErrorMessage(ref ClientExceptionName ClientExceptionName, ref String[] ReplacementText);
    }
}
