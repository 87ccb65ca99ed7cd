/*
 * Internal contract for models that expose a settable flag marking whether they were edited.
 */
namespace NORDABEX.UMS.Common.MUMUCommon.Interfaces
{
	internal interface IChangeDetect
	{
		bool HasChanged { get; set; }
	}
}
