/*
 * Contract for a provider that captures a document as an Image.
 */
using System.Drawing;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.Documents
{
	public interface IDocumentProvider
	{
		Image CaptureDocument();
	}
}
