/*
 * Builds query-limit conditions as QueryLimitComposer objects through fluent extension methods on
 * models, on sequences of models and on composers already built. Starting methods such as Is,
 * IsGreaterThan, IsBetween, In and NotIn create a first condition from a model or list. They can
 * narrow it to one property picked by a lambda. The And and Or families take an existing composer
 * f, add a new operand and pass LimitOperation.And or LimitOperation.Or, so a chain of calls nests
 * each earlier result inside the next. Each non-null property lambda goes through GetPropertyInfo,
 * which reduces an expression like () => user.Name to its PropertyInfo. The class has no fields,
 * so every call only creates a new composer, and the DebuggerStepThrough attribute makes the
 * debugger step over these methods.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using NORDABEX.UMS.SDK.Common.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.SDK.Common.LimitOptions
{
    
    /// <summary>
    /// Fluent extensions for composing query limits on models and lists.
    /// </summary>
    [DebuggerStepThrough]
    public static class QueryLimitExtensions
    {
        /// <summary>
        /// Create a query limit where the given property equals given value
        /// </summary>
        public static QueryLimitComposer Is<T>(this T m) where T : class
        {
            // No property is given here, only the whole model and LimitOperator.Equals. The other
            // lambda-free starting methods below, IsNot, IsNull, IsNotNull, the four ordering
            // tests, IsExists and IsNotExists, use this same two-argument shape and differ only in
            // the operator.
            return new QueryLimitComposer(m, LimitOperator.Equals);
        }

        /// <summary>
        /// The lambda is a closure naming one property, for example user.Is(() =&gt; user.Name). T
        /// is inferred from the model and TType from the lambda, so callers never write type
        /// arguments for this form.
        /// </summary>
        public static QueryLimitComposer Is<T, TType>(this T m, Expression<Func<TType>> e)
            where T : class
        {
            // GetPropertyInfo turns () => user.Name into the Name PropertyInfo, which goes to the
            // composer with the model and Equals. A null lambda throws ArgumentNullException
            // before any composer is created.
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.Equals);
        }
        /// <summary>
        /// Compares one model with another, and each side can be narrowed by its own lambda, e for
        /// m and eOther for other. All three trailing parameters are optional. When the lambdas are
        /// left out, TOther and TType cannot be inferred, so such a call must spell out all three
        /// type arguments.
        /// </summary>
        public static QueryLimitComposer Is<T,TOther,TType>(this T m, Expression<Func<TType>> e = null,TOther other = null,Expression<Func<TType>> eOther =null)
            where T : class where TOther :class 
        {
            // Each lambda is resolved only when present. A missing one becomes a null PropertyInfo
            // instead of reaching GetPropertyInfo, which would throw on null. The first
            // constructor argument is null and LimitOperation.None is passed, because no earlier
            // condition is being joined.
            return new QueryLimitComposer(null,m,other, e != null? GetPropertyInfo(e, typeof(T)) : null, eOther!= null ? GetPropertyInfo(eOther, typeof(TOther)) : null, LimitOperation.None, LimitOperator.Equals);
        }

        /// <summary>
        /// Same shape as the lambda-free Is, with LimitOperator.NotEquals as the only change.
        /// </summary>
        public static QueryLimitComposer IsNot<T>(this T m) where T : class
        {
            return new QueryLimitComposer(m, LimitOperator.NotEquals);
        }
        /// <summary>
        /// Same shape as the lambda form of Is: the property is resolved first, so a bad lambda
        /// fails here and no composer is built.
        /// </summary>
        public static QueryLimitComposer IsNot<T, TType>(this T m, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.NotEquals);
        }
        /// <summary>
        /// Even for a null test the model itself is passed, and only the operator changes to
        /// IsNull. The lambda form next to it narrows the test to one property.
        /// </summary>
        public static QueryLimitComposer IsNull<T>(this T m) where T : class
        {
            return new QueryLimitComposer(m, LimitOperator.IsNull);
        }
        public static QueryLimitComposer IsNull<T, TType>(this T m, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.IsNull);
        }
        public static QueryLimitComposer IsNotNull<T>(this T m) where T : class
        {
            return new QueryLimitComposer(m, LimitOperator.IsNotNull);
        }
        public static QueryLimitComposer IsNotNull<T, TType>(this T m, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.IsNotNull);
        }
        /// <summary>
        /// The four ordering tests come in pairs that keep the same two shapes. The lambda-free
        /// form passes the model and the operator, and the lambda form adds the resolved property
        /// in the middle.
        /// </summary>
        public static QueryLimitComposer IsGreaterThan<T>(this T m) where T : class
        {
            return new QueryLimitComposer(m, LimitOperator.GreaterThan);
        }
        public static QueryLimitComposer IsGreaterThan<T, TType>(this T m, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.GreaterThan);
        }
        public static QueryLimitComposer IsGreaterThanEquals<T>(this T m) where T : class
        {
            return new QueryLimitComposer(m, LimitOperator.GreaterThanEquals);
        }
        public static QueryLimitComposer IsGreaterThanEquals<T, TType>(this T m, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.GreaterThanEquals);
        }

        public static QueryLimitComposer IsLessThan<T>(this T m) where T : class
        {
            return new QueryLimitComposer(m, LimitOperator.LessThan);
        }
        public static QueryLimitComposer IsLessThan<T, TType>(this T m, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.LessThan);
        }
        public static QueryLimitComposer IsLessThanEquals<T>(this T m) where T : class
        {
            return new QueryLimitComposer(m, LimitOperator.LessThanEquals);
        }
        public static QueryLimitComposer IsLessThanEquals<T, TType>(this T m, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.LessThanEquals);
        }
        /// <summary>
        /// IsExists and IsNotExists follow the same pair pattern, passing LimitOperator.Exists or
        /// NotExists with the model and an optional property.
        /// </summary>
        public static QueryLimitComposer IsExists<T>(this T m) where T : class
        {
            return new QueryLimitComposer(m, LimitOperator.Exists);
        }
        public static QueryLimitComposer IsExists<T, TType>(this T m, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.Exists);
        }
        public static QueryLimitComposer IsNotExists<T>(this T m) where T : class
        {
            return new QueryLimitComposer(m, LimitOperator.NotExists);
        }
        public static QueryLimitComposer IsNotExists<T, TType>(this T m, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.NotExists);
        }
        /// <summary>
        /// StartsWith, Contains and EndsWith accept only Expression&lt;Func&lt;string&gt;&gt;, so
        /// the compiler rejects a lambda that points at a property of another type. None of the
        /// three has a lambda-free form.
        /// </summary>
        public static QueryLimitComposer StartsWith<T>(this T m, Expression<Func<string>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.StartsWith);
        }
        public static QueryLimitComposer Contains<T>(this T m, Expression<Func<string>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.Contains);
        }
        public static QueryLimitComposer EndsWith<T>(this T m, Expression<Func<string>> e) where T : class
        {
            return new QueryLimitComposer(m, GetPropertyInfo(e, typeof (T)), LimitOperator.EndsWith);
        }
        /// <summary>
        /// Between is expressed by two models of the same type, m and o, with no LimitOperator
        /// argument, unlike the single-model methods. LimitOperation.None is passed because nothing
        /// earlier is joined.
        /// </summary>
        public static QueryLimitComposer IsBetween<T>(this T m, T o) where T : class
        {
            return new QueryLimitComposer(m, o, null, LimitOperation.None);
        }
        /// <summary>
        /// For example, with low.Id = 1 and high.Id = 9, low.IsBetween(high, () =&gt; low.Id)
        /// passes both models and the Id property. The lambda only names the property:
        /// GetPropertyInfo keeps the member and drops the instance, so closing over high would give
        /// the same result.
        /// </summary>
        public static QueryLimitComposer IsBetween<T, TType>(this T m, T o, Expression<Func<TType>> e)
            where T : class
        {
            return new QueryLimitComposer(m, o, GetPropertyInfo(e, typeof (T)), LimitOperation.None);
        }
        /// <summary>
        /// Cast&lt;object&gt;() lets a sequence of any reference type go to a constructor that
        /// takes object elements. Cast throws ArgumentNullException for a null list and does not
        /// enumerate the list at this point.
        /// </summary>
        public static QueryLimitComposer In<T>(this IEnumerable<T> list) where T : class
        {
            return new QueryLimitComposer(list.Cast<object>(), null, LimitOperation.None, LimitOperator.In);
        }
        /// <summary>
        /// The lambda is resolved for the element type T, for example users.In(() =&gt; sample.Id),
        /// where sample is any variable of type T. Only its member is kept.
        /// </summary>
        public static QueryLimitComposer In<T, TType>(this IEnumerable<T> list, Expression<Func<TType>> e)
            where T : class
        {
            return new QueryLimitComposer(list.Cast<object>(), GetPropertyInfo(e, typeof (T)), LimitOperation.None, LimitOperator.In);
        }
        /// <summary>
        /// NotIn builds the same operands as In and swaps the operator to LimitOperator.NotIn.
        /// </summary>
        public static QueryLimitComposer NotIn<T>(this IEnumerable<T> list) where T : class
        {
            return new QueryLimitComposer(list.Cast<object>(), null, LimitOperation.None, LimitOperator.NotIn);
        }
        public static QueryLimitComposer NotIn<T, TType>(this IEnumerable<T> list, Expression<Func<TType>> e)
            where T : class
        {
            return new QueryLimitComposer(list.Cast<object>(), GetPropertyInfo(e, typeof (T)), LimitOperation.None, LimitOperator.NotIn);
        }
        /// <summary>
        /// extensions to add to existing QueryLimitComposer Expression
        /// </summary>
        /// <param name="f"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        public static QueryLimitComposer And(this QueryLimitComposer f,
                                                                           QueryLimitComposer other)
        {
            // Joining two finished composers adds no new comparison, so LimitOperator.None is
            // passed. f stays the left operand and other the right. In a.And(b).Or(c), the And
            // result becomes the left operand of the Or composer, so conditions nest from left to
            // right in the order the chain is written.
            return new QueryLimitComposer(f, other, LimitOperation.And, LimitOperator.None);
        }

        /// <summary>
        /// Appends a new Equals comparison on one property of other to f in a single call, instead
        /// of building it with Is and joining it with And.
        /// </summary>
        public static QueryLimitComposer And<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.Equals);
        }
        /// <summary>
        /// Lambda-free counterpart: the property argument is an explicit null and the whole model
        /// other is passed.
        /// </summary>
        public static QueryLimitComposer And<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.Equals);
        }

        /// <summary>
        /// AndNot through AndNotExists keep the two shapes of And above, (f, other, property or
        /// null, And, operator), and only the operator differs from pair to pair.
        /// </summary>
        public static QueryLimitComposer AndNot<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.NotEquals);
        }
        public static QueryLimitComposer AndNot<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.NotEquals);
        }
        public static QueryLimitComposer AndIsNull<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.IsNull);
        }
        public static QueryLimitComposer AndIsNull<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.IsNull);
        }
        public static QueryLimitComposer AndIsNotNull<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.IsNotNull);
        }
        public static QueryLimitComposer AndIsNotNull<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.IsNotNull);
        }

        public static QueryLimitComposer AndGreaterThan<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.GreaterThan);
        }
        public static QueryLimitComposer AndGreaterThan<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.GreaterThan);
        }
        public static QueryLimitComposer AndGreaterThanEquals<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.GreaterThanEquals);
        }
        public static QueryLimitComposer AndGreaterThanEquals<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.GreaterThanEquals);
        }
        public static QueryLimitComposer AndLessThan<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.LessThan);
        }
        public static QueryLimitComposer AndLessThan<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.LessThan);
        }
        public static QueryLimitComposer AndLessThanEquals<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.LessThanEquals);
        }
        public static QueryLimitComposer AndLessThanEquals<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.LessThanEquals);
        }
        public static QueryLimitComposer AndExists<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.Exists);
        }
        /// <summary>
        /// Unlike the other Exists overloads, this one takes a second composer as the operand plus
        /// a model, which goes last in the constructor call, and it passes no PropertyInfo.
        /// AndNotExists has a matching overload.
        /// </summary>
        public static QueryLimitComposer AndExists<T>(this QueryLimitComposer f, QueryLimitComposer other, T model) where T : class
        {
            return new QueryLimitComposer(f, other,  LimitOperation.And, LimitOperator.Exists,model);
        }
        public static QueryLimitComposer AndExists<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.Exists);
        }
        public static QueryLimitComposer AndNotExists<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.NotExists);
        }
        public static QueryLimitComposer AndNotExists<T>(this QueryLimitComposer f, QueryLimitComposer other, T model) where T : class
        {
            return new QueryLimitComposer(f, other, LimitOperation.And, LimitOperator.NotExists,model);
        }
        public static QueryLimitComposer AndNotExists<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.And, LimitOperator.NotExists);
        }
        /// <summary>
        /// The string-matching And methods accept only Expression&lt;Func&lt;string&gt;&gt; lambdas
        /// and have no lambda-free form, the same as their starting counterparts.
        /// </summary>
        public static QueryLimitComposer AndStartsWith<T>(this QueryLimitComposer f, T other, Expression<Func<string>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.StartsWith);
        }
        public static QueryLimitComposer AndContains<T>(this QueryLimitComposer f, T other, Expression<Func<string>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.Contains);
        }
        public static QueryLimitComposer AndEndsWith<T>(this QueryLimitComposer f, T other, Expression<Func<string>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.EndsWith);
        }
        /// <summary>
        /// AndBetween passes f first, then both models as the two bounds, then the optional
        /// property, with LimitOperation.And and no LimitOperator, mirroring IsBetween.
        /// </summary>
        public static QueryLimitComposer AndBetween<T>(this QueryLimitComposer f, T m, T o) where T : class
        {
            return new QueryLimitComposer(f, m, o, null, LimitOperation.And);
        }
        public static QueryLimitComposer AndBetween<T, TType>(this QueryLimitComposer f, T m, T o, Expression<Func<TType>> e)
            where T : class
        {
            return new QueryLimitComposer(f, m, o, GetPropertyInfo(e, typeof (T)), LimitOperation.And);
        }
        /// <summary>
        /// The list is wrapped with Cast&lt;object&gt;() as in In. A null list throws
        /// ArgumentNullException from Cast before the composer is created.
        /// </summary>
        public static QueryLimitComposer AndIn<T>(this QueryLimitComposer f, IEnumerable<T> list) where T : class
        {
            return new QueryLimitComposer(f, list.Cast<object>(), null, LimitOperation.And, LimitOperator.In);
        }
        public static QueryLimitComposer AndIn<T, TType>(this QueryLimitComposer f, IEnumerable<T> list, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, list.Cast<object>(), GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.In);
        }
        public static QueryLimitComposer AndNotIn<T>(this QueryLimitComposer f, IEnumerable<T> list) where T : class
        {
            return new QueryLimitComposer(f, list.Cast<object>(), null, LimitOperation.And, LimitOperator.NotIn);
        }
        public static QueryLimitComposer AndNotIn<T, TType>(this QueryLimitComposer f, IEnumerable<T> list, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, list.Cast<object>(), GetPropertyInfo(e, typeof (T)), LimitOperation.And, LimitOperator.NotIn);
        }
        /// <summary>
        /// extensions to add to existing QueryLimit Expression
        /// </summary>
        /// <param name="f"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        public static QueryLimitComposer Or(this QueryLimitComposer f,
                                                                          QueryLimitComposer other)
        {
            // Or mirrors the composer-joining And and passes LimitOperation.Or. For example,
            // a.Or(b).And(c) puts the Or composer inside the And composer as its left operand.
            return new QueryLimitComposer(f, other, LimitOperation.Or, LimitOperator.None);
        }
        /// <summary>
        /// Each Or overload below has an And overload with the same arguments, apart from
        /// LimitOperation.Or in place of LimitOperation.And.
        /// </summary>
        public static QueryLimitComposer Or<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.Equals);
        }
        public static QueryLimitComposer Or<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.Equals);
        }

        public static QueryLimitComposer OrNot<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.NotEquals);
        }
        public static QueryLimitComposer OrNot<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.NotEquals);
        }
        public static QueryLimitComposer OrIsNull<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.IsNull);
        }
        public static QueryLimitComposer OrIsNull<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.IsNull);
        }
        public static QueryLimitComposer OrIsNotNull<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.IsNotNull);
        }
        public static QueryLimitComposer OrIsNotNull<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.IsNotNull);
        }
        public static QueryLimitComposer OrGreaterThan<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.GreaterThan);
        }
        public static QueryLimitComposer OrGreaterThan<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.GreaterThan);
        }
        public static QueryLimitComposer OrGreaterThanEquals<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.GreaterThanEquals);
        }
        public static QueryLimitComposer OrGreaterThanEquals<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.GreaterThanEquals);
        }
        public static QueryLimitComposer OrLessThan<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.LessThan);
        }
        public static QueryLimitComposer OrLessThan<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.LessThan);
        }
        public static QueryLimitComposer OrLessThanEquals<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.LessThanEquals);
        }
        public static QueryLimitComposer OrLessThanEquals<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.LessThanEquals);
        }
        public static QueryLimitComposer OrExists<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.Exists);
        }
        public static QueryLimitComposer OrExists<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.Exists);
        }
     
        public static QueryLimitComposer OrNotExists<T, TType>(this QueryLimitComposer f, T other, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.NotExists);
        }
        public static QueryLimitComposer OrNotExists<T>(this QueryLimitComposer f, T other) where T : class
        {
            return new QueryLimitComposer(f, other, null, LimitOperation.Or, LimitOperator.NotExists);
        }
      
        /// <summary>
        /// Like the And string methods, these take only string-typed property lambdas.
        /// </summary>
        public static QueryLimitComposer OrStartsWith<T>(this QueryLimitComposer f, T other, Expression<Func<string>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.StartsWith);
        }
        public static QueryLimitComposer OrContains<T>(this QueryLimitComposer f, T other, Expression<Func<string>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.Contains);
        }
        public static QueryLimitComposer OrEndsWith<T>(this QueryLimitComposer f, T other, Expression<Func<string>> e) where T : class
        {
            return new QueryLimitComposer(f, other, GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.EndsWith);
        }
        /// <summary>
        /// OrBetween keeps the argument order of AndBetween: f, lower model, upper model, optional
        /// property.
        /// </summary>
        public static QueryLimitComposer OrBetween<T>(this QueryLimitComposer f, T m, T o) where T : class
        {
            return new QueryLimitComposer(f, m, o, null, LimitOperation.Or);
        }
        public static QueryLimitComposer OrBetween<T, TType>(this QueryLimitComposer f, T m, T o, Expression<Func<TType>> e)
            where T : class
        {
            return new QueryLimitComposer(f, m, o, GetPropertyInfo(e, typeof (T)), LimitOperation.Or);
        }
        /// <summary>
        /// Cast&lt;object&gt;() is used as in AndIn, with a null list failing inside Cast.
        /// </summary>
        public static QueryLimitComposer OrIn<T>(this QueryLimitComposer f, IEnumerable<T> list) where T : class
        {
            return new QueryLimitComposer(f, list.Cast<object>(), null, LimitOperation.Or, LimitOperator.In);
        }
        public static QueryLimitComposer OrIn<T, TType>(this QueryLimitComposer f, IEnumerable<T> list, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, list.Cast<object>(), GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.In);
        }
        public static QueryLimitComposer OrNotIn<T>(this QueryLimitComposer f, IEnumerable<T> list) where T : class
        {
            return new QueryLimitComposer(f, list.Cast<object>(), null, LimitOperation.Or, LimitOperator.NotIn);
        }
        public static QueryLimitComposer OrNotIn<T, TType>(this QueryLimitComposer f, IEnumerable<T> list, Expression<Func<TType>> e) where T : class
        {
            return new QueryLimitComposer(f, list.Cast<object>(), GetPropertyInfo(e, typeof (T)), LimitOperation.Or, LimitOperator.NotIn);
        }
        
        /// <summary>
        /// Accepts only a lambda whose body is a member access. () =&gt; user.Name passes, and so
        /// does () =&gt; user.Name.Length, which yields the Length property of string because only
        /// the outermost member is read.
        /// </summary>
        private static PropertyInfo GetPropertyInfo<T> (this Expression<Func<T>> e, Type declaringType)
        {
            // The exception names "PropertyExpression" as the parameter, so callers see that name
            // rather than e.
            if (e==null)
                throw new ArgumentNullException("PropertyExpression");
            var member = e.Body as MemberExpression;
            // A method call body such as () => user.GetName() throws here. So does a body wrapped
            // in a conversion, as when TType is given as object for an int property and the
            // compiler inserts a Convert node.
            if (member == null)
                throw new ArgumentException("Invalid Member Expression", "e");
            // The as cast returns null when the member is a field, so () => user.id for a field id
            // returns null instead of throwing. That null is passed to the composer the same way
            // as the explicit null of the lambda-free overloads.
            var property = member.Member as PropertyInfo;
            return property ; 
        }
    }
}
