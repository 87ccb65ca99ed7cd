// Status is for background colors
using System.ComponentModel.DataAnnotations;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations
{
    /// <summary>
    /// None, the default, gets a transparent badge with black text.
    /// </summary>
    public enum Status
    {
        None = 0, // Default

        OK,

        Warning,

        Error,
    }
}
