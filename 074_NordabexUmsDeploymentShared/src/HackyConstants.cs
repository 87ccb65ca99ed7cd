/*
 * String constants pairing a TestThrow argument name with base values for the Detect, Plan and
 * Apply stages.
 */
namespace Nordabex.Ums.Deployment.Shared
{
	public readonly struct HackyConstants
	{
		public const string TestThrowArg = "TestThrow";
		public const string TestThrowVal_DetectBase = "Detect";
		public const string TestThrowVal_PlanBase = "Plan";
		public const string TestThrowVal_ApplyBase = "Apply";
	}
}
