/*
 * Comparison modes for filters; each member except None carries a lowercase text form in its
 * Description attribute.
 */
namespace Nordabex.Providers.Payments.Core.Dtos
{
	using System.ComponentModel;

	public enum Comparison
	{
		None,
		[Description("equal")]
		Equal,
		[Description("less")]
		Lesser,
		[Description("greater")]
		Greater
	}
}
