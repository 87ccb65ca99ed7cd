/*
 * Refund request carrying only the charge string to refund.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class RefundRequest
	{
		public string charge { get; set; }
	}
}
