using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	/// <summary>
	/// The fields of a section, in layout order; readers and writers index and enumerate it.
	/// </summary>
	public interface IFieldCollection : IList<IField>
	{
	}
}
