/*
 * Carries no data beyond EventArgs, so handlers can rely only on the type.
 */
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.Person
{
    public class EmailDeletedEventArgs : EventArgs
    {
    }
}
