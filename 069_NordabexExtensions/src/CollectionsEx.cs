/*
 * Extension helpers that sort by a property named at runtime and pair items with their position.
 * The IEnumerable overload of OrderByDynamic wraps the sequence with AsQueryable and hands it to
 * the IQueryable overload. That overload builds a Queryable.OrderBy or OrderByDescending call
 * expression, so the query provider does the actual sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Nordabex.Extensions
{
    public static class CollectionsEx
    {
        public static IOrderedQueryable<T> OrderByDynamic<T>(this IEnumerable<T> collection, string column,  bool sortAscending = true)
        {
            if (collection == null)
            {
                return null;
            }

            var queryable = collection.AsQueryable();
            if (queryable == null)
            {
                return null;
            }

            return queryable.OrderByDynamic(column, sortAscending);
        }

        public static IOrderedQueryable<T> OrderByDynamic<T>(this IQueryable<T> collection, string column, bool sortAscending = true)
        {
            if (!string.IsNullOrEmpty(column))
            {
                var parameter = Expression.Parameter(typeof(T), "x");
                var sortCommand = sortAscending ? "OrderBy" : "OrderByDescending";
                // GetProperty is case-sensitive and finds only public properties, so a differently
                // cased or misspelled column skips sorting.
                var prop = typeof(T).GetProperty(column);
                if(prop != null) 
                {
                    // Builds x => x.Column and calls Queryable.OrderBy<T, TKey> with TKey set to
                    // the property's type, quoting the lambda as an expression tree. Any earlier
                    // ordering is replaced, not extended as ThenBy would.
                    var property = Expression.Lambda(Expression.MakeMemberAccess(parameter, typeof(T).GetProperty(column)), parameter);
                    var orderByExp = Expression.Call(typeof(Queryable), sortCommand, new Type[] { typeof(T), property.ReturnType }, collection.Expression, Expression.Quote(property));
                    return collection.Provider.CreateQuery<T>(orderByExp) as IOrderedQueryable<T>;
                }            
            }

            // For an empty or unknown column the input comes back through an as cast, so the
            // result is null when the source does not implement IOrderedQueryable<T>. The
            // EnumerableQuery made by AsQueryable does implement it.
            return collection as IOrderedQueryable<T>;
        }

        /// <summary>
        /// A null input yields an empty list. Otherwise indexes start at 0, so [a, b] becomes (a,
        /// 0), (b, 1).
        /// </summary>
        public static IEnumerable<(T item, int index)> WithIndex<T>(this IEnumerable<T> self) =>
            self?.Select((item, index) => (item, index)) ?? new List<(T item, int index)>();
    }
}
