/*
 * Declares the delegate signature for handlers of scanner data events.
 */
using System;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.POS
{
	#region Event Procedures
	public delegate void ScannerDataEventHandler(Object sender, ScannerDataEventEventArgs e);
	#endregion

}
