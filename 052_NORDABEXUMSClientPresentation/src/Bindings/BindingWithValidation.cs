/*
 * Subclasses Binding so that every binding made from it reports data errors and raises
 * validation-error events.
 */
using System.Windows.Data;

namespace NORDABEX.UMS.Client.Presentation.Bindings
{
    public class BindingWithValidation : Binding
    {
        public BindingWithValidation()
        {
            this.ValidatesOnDataErrors = true;
            this.NotifyOnValidationError = true;
        }
    }
}
