using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	/// <summary>
	/// The nested sections of a section, in layout order.
	/// </summary>
	public interface ISectionCollection : IList<ISection>
	{
	}
}
