/*
 * Stores named values per generic type T in AsyncLocal slots. A value set in one async flow is
 * seen by code that flow later awaits or starts, including tasks running at the same time. SetData
 * creates the slot for a name on first use, and GetData returns default(T) for a name that was
 * never set.
 */
using System.Threading;
using System.Collections.Concurrent;

namespace Nordabex.Extensions
{
    public static class CallContext<T> // string qua dictionary
    {
        /// <summary>
        /// There is one dictionary per closed type T, and its slots are never removed. A value set
        /// inside a child flow does not reach its parent.
        /// </summary>
        static ConcurrentDictionary<string, AsyncLocal<T>> state = new ConcurrentDictionary<string, AsyncLocal<T>>();

        /// <summary>
        /// Shared Context on Send Request
        /// Deep Stream Data Per Request
        /// Use Wrap nhiều task chạy đồng thời trong 1 request và share data tại mọi nơi 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        public static void SetData(string name, T data) =>
            state.GetOrAdd(name, _ => new AsyncLocal<T>()).Value = data;

        /// <summary>
        /// Get Data
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static T GetData(string name) =>
            state.TryGetValue(name, out AsyncLocal<T> data) ? data.Value : default(T);
    }
}
