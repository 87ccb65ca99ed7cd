/*
 * Contract a server add-in implements: activation and deactivation hooks, plus the assemblies that
 * hold its WCF services.
 */
using System.Collections.Generic;
using System.Reflection;

namespace NORDABEX.UMS.Addin.Server
{
	public interface IUMSServerAddin
	{
		void OnActivated();

		void OnDeactivated();

		IEnumerable<Assembly> GetWcfServiceAssemblies();
	}
}
