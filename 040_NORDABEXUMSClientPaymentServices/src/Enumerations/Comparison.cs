/*
 * Comparison choices, each carrying a Display order and a Description string; None is the zero
 * default and is described as Ellipsis.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations
{
    public enum Comparison
    {
        [Display(Order = 0), Description("Ellipsis")]
        None = 0, // Default

        [Display(Order = 1), Description("Comparison_Equal")]
        Equal,

        [Display(Order = 2), Description("Comparison_Lesser")]
        Lesser,

        [Display(Order = 3),Description("Comparison_Greater")]
        Greater,
    }
}
