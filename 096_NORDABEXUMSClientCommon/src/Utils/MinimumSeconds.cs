/*
 * Dispose blocks its thread, polling every 100 ms, until the deadline set at construction, so a
 * using block lasts at least that long.
 */
using System;
using System.Threading;

namespace NORDABEX.UMS.Client.Common.Utils
{
	public class MinimumSeconds : IDisposable
	{
		DateTime _EndTime;

		public MinimumSeconds(double seconds)
		{
			_EndTime = DateTime.Now.AddSeconds(seconds);
		}

		public void Dispose()
		{
			while (DateTime.Now < _EndTime)
			{
				Thread.Sleep(100);
			}
		}
	}
}
