/*
 * Code and message pair describing a terminal error.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class TerminalError
	{
		public string code { get; set; }
		public string message { get; set; }
	}
}
