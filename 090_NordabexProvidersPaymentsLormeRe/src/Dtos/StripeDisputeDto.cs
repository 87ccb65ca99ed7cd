/*
 * An empty data class that declares no properties or behavior.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeDisputeDto
    {
    }
}
