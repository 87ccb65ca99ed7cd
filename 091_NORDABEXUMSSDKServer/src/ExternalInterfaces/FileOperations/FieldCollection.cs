/*
 * A list of fields that only this assembly can create, through its internal constructor.
 */
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
    public class FieldCollection : List<IField>, IFieldCollection
    {
        internal FieldCollection()
            : base()
        { }
    }
}
