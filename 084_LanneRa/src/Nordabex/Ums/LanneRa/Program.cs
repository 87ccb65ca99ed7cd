/*
 * Entry point that hands one LanneRa instance to the service control manager.
 */
using System.ServiceProcess;

namespace Nordabex.Ums.LanneRa
{
    public static class Program
    {
        private static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new LanneRa() });
        }
    }
}
