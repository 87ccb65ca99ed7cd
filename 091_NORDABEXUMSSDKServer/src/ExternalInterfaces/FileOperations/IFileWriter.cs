/*
 * File processor that writes text taken from a StringBuilder, in Write and WriteLine forms.
 */
using System.Text;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public interface IFileWriter : IFileProcessor
	{
		#region Methods
		void Write(StringBuilder builder);
		void WriteLine(StringBuilder builder);
		#endregion
	}
}
