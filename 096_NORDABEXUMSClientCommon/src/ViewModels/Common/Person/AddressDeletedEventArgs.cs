/*
 * Event-argument type that adds no data to EventArgs; only the type itself tells handlers apart.
 */
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Person
{
    public class AddressDeletedEventArgs : EventArgs
    {
    }
}
