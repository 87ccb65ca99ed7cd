/*
 * Contract for models that carry a settable text message about their processing.
 */
namespace NORDABEX.UMS.Common.MUMUCommon.Interfaces
{
	public interface IMUMUErrorInfo
	{
		string ProcessMessage { get; set; }
	}
}
