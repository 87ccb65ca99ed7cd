/*
 * Declares the contracts for custom validation attributes: one supplies a client exception name
 * with replacement text, and the other provides a check that can see the owning instance.
 */
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.Contracts;

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    public interface INordabexAnnotationAttribute
    {
        ClientExceptionName ClientExceptionName { get; }
        string[] ReplacementText { get; }
    }
    public interface IInstanceValidationAttribute
    {
        bool IsValid(object instance, object value);
    }
}
