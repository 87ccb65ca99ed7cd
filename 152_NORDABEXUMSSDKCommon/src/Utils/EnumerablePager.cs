namespace NORDABEX.UMS.SDK.Common.Utils {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Class for handling (in a correct way) the pagination of an enumerable
    /// </summary>
    public static class EnumerablePager {
        /// <summary>
        /// Gets the results.
        /// </summary>
        /// <typeparam name="T">the type of the items</typeparam>
        /// <typeparam name="U">the return type</typeparam>
        /// <param name="initialItems">The items to page.</param>
        /// <param name="job">The job applied to each page.</param>
        /// <param name="limit">The limit.</param>
        /// <returns></returns>
        public static IEnumerable<U> GetResults<T, U>(IEnumerable<T> initialItems, Func<IEnumerable<T>, IEnumerable<U>> job, int limit) {
            // Null or empty input, or a null job, produces an empty sequence; Any() can enumerate
            // the input once more.
            if (initialItems != null
                && initialItems.Any()
                && job != null) {
                if (limit <= 0) {
                    // A limit of zero or less produces nothing.
                    yield break;
                }

                var lsList = new List<IEnumerable<U>>();
                var buildList = 0;
                using (IEnumerator<T> enumerator = initialItems.GetEnumerator()) {
                    List<T> aux = new List<T>();
                    while (enumerator.MoveNext()) {
                        buildList++;
                        // A batch is handed to job only when the item after it arrives, so every
                        // batch except the last holds exactly limit items.
                        if (buildList > limit) {                            
                            // All batches are processed before anything is yielded, so results
                            // come out only after the whole input has been read.
                            lsList.Add(job(aux));                            
                            buildList = 1;
                            aux = new List<T>();
                        }
                        aux.Add(enumerator.Current);
                    }
                    if (aux.Any()) {
                        lsList.Add(job(aux));
                    }                    
                }

                // Results are flattened in batch order.
                foreach (var item in lsList.SelectMany(items=>items)) {
                    yield return item;
                }
            }
        }
    }
}
