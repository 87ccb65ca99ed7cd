/*
 * Event data carrying an IInterfaceManager that is set once in the constructor and cannot be
 * changed afterwards.
 */
using System;

namespace NORDABEX.UMS.Addin.Client
{
	public class InterfaceManagerEventArgs : EventArgs
	{
		private readonly IInterfaceManager _InterfaceManager;

		public IInterfaceManager InterfaceManager { get { return _InterfaceManager; } }

		public InterfaceManagerEventArgs(IInterfaceManager InterfaceManager)
		{
			_InterfaceManager = InterfaceManager;
		}
	}
}
