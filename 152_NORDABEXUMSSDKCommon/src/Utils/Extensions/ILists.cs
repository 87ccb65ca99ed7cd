/*
 * Extension helpers for lists and sequences, most of which act on the caller's collection in
 * place. The generic Sort relies on IComparers.ToIComparer and an ArrayList adapter. ForEach
 * routes to the eager Do, while the Func overload of Do and Batch are lazy iterators whose work
 * and argument checks run only as the result is enumerated. Batch hands out sub-sequences that all
 * read from one shared enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    public static class ILists
    {
        #region SafeGetItem

        public static object SafeGetItem(this IList o, int Index)
        {
            // Out-of-range indexes, including negatives, return null instead of throwing, so the
            // caller cannot tell them apart from a null stored at a valid index.
            if (Index < 0 || Index >= o.Count)
            {
                return null;
            }
            else
            {
                return o[Index];
            }
        }

        public static T SafeGetItem<T>(this IList o, int Index) where T : class
        {
            // The as cast also turns an item of the wrong type into null.
            return o.SafeGetItem(Index) as T;
        }

        #endregion

        #region IList.Sort

        public static void Sort<T>(this IList<T> list, IComparer<T> comparer)
        {
            // The adapter sorts the wrapped list in place, so the caller's list is reordered; the
            // cast to IList requires the list to also implement the non-generic interface, as
            // List<T> and arrays do, or it throws InvalidCastException.
            ArrayList.Adapter((IList)list).Sort(comparer.ToIComparer());
        }

        public static void Sort(this IList list, IComparer comparer)
        {
            ArrayList.Adapter(list).Sort(comparer);
        }

        #endregion

        #region IList.AddRange

        public static void AddRange<T>(this IList<T> list, IEnumerable<T> values)
        {
            // Items are added one at a time in enumeration order, with no check for values already
            // present.
            foreach (var item in values)
            {
                list.Add(item);
            }
        }

        public static void AddRange<T>(this ICollection<T> list, IEnumerable<T> values)
        {
            foreach (var item in values)
            {
                list.Add(item);
            }
        }

        #endregion

        #region IList.RemoveRange

        public static void RemoveRange<T>(this IList<T> list, IEnumerable<T> values)
        {
            foreach (var item in values)
            {
                // Remove deletes only the first match for each value, so removing [2] from [2, 2]
                // leaves [2]; values that are not present are skipped.
                list.Remove(item);
            }
        }

        public static void RemoveRange<T>(this ICollection<T> list, IEnumerable<T> values)
        {
            foreach (var item in values)
            {
                list.Remove(item);
            }
        }

        #endregion

        #region IList

        public static byte[] CopyBytes(this IList<byte> bytes)
        {
            if (bytes == null)
            {
                return null;
            }
            // The copy is made element by element; null input gives null and an empty list gives
            // an empty array.
            var val = new byte[bytes.Count];
            for (var i = 0; i < bytes.Count; i++)
            {
                val[i] = bytes[i];
            }
            return val;
        }

        public static bool IsEqualBytes(this IList<byte> op1, IList<byte> op2)
        {
            // Two nulls count as equal, and one null against a non-null does not; otherwise the
            // lengths must match and then every byte in order, so [1,2] against [1,3] fails at
            // index 1.
            if (op1 == null && op2 == null)
            {
                return true;
            }
            else if ((op1 == null && op2 != null) || (op1 != null && op2 == null))
            {
                return false;
            }
            else if (op1.Count != op2.Count)
            {
                return false;
            }
            for (int i = 0; i < op1.Count; i++)
            {
                if (op1[i] != op2[i])
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region ICollection

        public static bool HasDuplicates<T, U>(this ICollection<T> list, Func<T, U> propertyFunc)
        {
            return list.HasDuplicates(propertyFunc, null);
        }
        public static bool HasDuplicates<T, U>(this ICollection<T> list, Func<T, U> propertyFunc, IEqualityComparer<U> comparer)
        {
            if (propertyFunc == null)
            {
                throw new ArgumentNullException("propertyFunc");
            }

            // A null or empty collection reports no duplicates without calling propertyFunc.
            if (list == null || !list.Any())
            {
                return false;
            }

            // A null comparer makes the dictionary use EqualityComparer<U>.Default; a null key
            // from propertyFunc makes ContainsKey throw ArgumentNullException.
            var dict = new Dictionary<U, U>(comparer);

            foreach (T item in list)
            {
                U compare = propertyFunc(item);

                if (!dict.ContainsKey(compare))
                {
                    dict.Add(compare, compare);
                }
                else
                {
                    // Stops at the first repeated key, so keys 1, 2, 1 return true on the third
                    // item and no later items are projected.
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region ForEach

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> itemAction)
        {
            // Runs eagerly through Do, so a null sequence or action throws at the call.
            items.Do(itemAction);
        }

        #endregion

        #region IBindingList.ApplySort

        public static void ApplySort(this IBindingList list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            // Does nothing when the list cannot sort or has no current sort property; otherwise it
            // reapplies the current sort property and direction.
            if (!list.SupportsSorting || list.SortProperty == null)
            {
                return;
            }

            list.ApplySort(list.SortProperty, list.SortDirection);
        }

        #endregion

        #region ReadOnly

        public static ReadOnlyCollection<T> AsReadOnly<T>(this IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            // ToList takes a snapshot, so later changes to the source do not show in the returned
            // collection.
            return new ReadOnlyCollection<T>(items.ToList());
        }
        #endregion

        #region IEnumerable Action / Functions

        /// <summary>
        /// Calls a lambda on each element in a list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="x"></param>
        public static void Do<T>(this IEnumerable<T> list, Action<T> x)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            foreach (var each in list)
            {
                x(each);
            }
        }

        /// <summary>
        /// Calls a lambda on each element in a list, and returns a lazy list of results.
        /// Query is lazy execution; call .ToList() or some other way of executing the query.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="list"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        public static IEnumerable<TResult> Do<T, TResult>(this IEnumerable<T> list, Func<T, TResult> x)
        {
            // Because this method is an iterator, these checks run only when enumeration starts,
            // not at the call.
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            foreach (var each in list)
            {
                // x runs for each element as the result is enumerated, and runs again on every
                // re-enumeration.
                yield return x(each);
            }
        }

        #endregion

        #region IEnumerable Batch

        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> list, int batchSize)
        {
            // Because this is an iterator, this check runs only when enumeration begins.
            if (batchSize <= 0)
            {
                throw new ArgumentOutOfRangeException("batchSize");
            }

            // The outer loop and every inner batch share one enumerator, so each batch must be
            // read before the next one is requested.
            using (var enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var i = 0;
                    // i is shared with NextBatch, which counts the items it yields into i so that
                    // the skip loop below knows how many are left.
                    yield return NextBatch();

                    // Skips whatever the caller did not read, so the next batch starts at the
                    // right item; for items 1 to 7 with a batch size of 3, an unread first batch
                    // advances from 1 to 3, and the outer MoveNext then lands on 4, giving
                    // [1,2,3],[4,5,6],[7].
                    while (++i < batchSize && enumerator.MoveNext())
                    {
                    }

                    IEnumerable<T> NextBatch()
                    {
                        do
                        {
                            yield return enumerator.Current;
                            // Counting after each yield ends the batch at batchSize without
                            // advancing past its last item, so the outer MoveNext lands on the
                            // first item of the next batch.
                            if (++i == batchSize)
                            {
                                break;
                            }
                        } while (enumerator.MoveNext());
                    }
                }
            }
        }

        #endregion
    }
}
