/*
 * Contract a client add-in implements: it is identified by AddinID and is handed the interface
 * manager on activation and on deactivation.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace NORDABEX.UMS.Addin.Client
{
	public interface IUMSClientAddin
	{
		string DisplayName { get; }

		Guid AddinID { get; }

		void OnActivated(IInterfaceManager interfaceManager);

		void OnDeactivated(IInterfaceManager interfaceManager);

		IEnumerable<Assembly> GetWcfClientAssemblies();
	}
}
