/*
 * Contract for work that reports whether it is running and can be asked to stop.
 */
namespace NORDABEX.UMS.Common.MUMUCommon.Interfaces
{
	public interface IProcessing
	{
		bool IsProcessing { get; }
		void DoCancel();
	}
}
