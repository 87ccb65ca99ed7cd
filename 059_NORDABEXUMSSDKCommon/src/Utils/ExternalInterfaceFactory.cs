/*
 * Creates an instance from a type name through its parameterless constructor. An empty name or an
 * unresolvable type returns default(T). A type that cannot be assigned to T throws
 * InvalidCastException at the cast.
 */
using System;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;


namespace NORDABEX.UMS.SDK.Common.Utils
{
	public static class ExternalInterfaceFactory
	{
		public static T CreateInterfaceFromTypeName<T>(string typeName) where T : IExternalInterfaceProvider
		{
			if (String.IsNullOrEmpty(typeName))
			{
				return default(T);
			}
			Type type = Type.GetType(typeName, false);
			if (type == null)
			{
				return default(T);
			}
			object instance = Activator.CreateInstance(type);
			if (instance == null)
			{
				return default(T);
			}
			return (T)instance;
		}
	}
}
