/*
 * Sorts an IQueryable by a property whose name is known only at run time. It builds the lambda
 * parameter => parameter.Property as an expression tree and wraps the source expression in a call
 * to Queryable.OrderBy or OrderByDescending. The provider then sees the same tree that a written
 * OrderBy would give.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using Microsoft.ManagementConsole.Advanced;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    internal static class IQueryableExtensions
    {
        public static IQueryable<T> DynamicOrderBy<T>(this IQueryable<T> items, string propertyName, SortOrder sortOrder)
        {
            Type type = typeof(T);
            var parameter = Expression.Parameter(type, "parameter");
            // use reflection (not ComponentModel) to mirror LINQ
            Type propertyType = type.GetProperty(propertyName).PropertyType;

            var orderByProperty = System.Linq.Expressions.Expression.PropertyOrField(parameter, propertyName);
            var lambda = System.Linq.Expressions.Expression.Lambda(orderByProperty, parameter);

            Type queryableType = typeof(Queryable);
            // Any SortOrder other than Ascending, including None, sorts descending.
            string methodname = (sortOrder == SortOrder.Ascending) ? "OrderBy" : "OrderByDescending";
            Type[] types = new Type[] { type, propertyType };
            var mce = Expression.Call(queryableType, methodname, types, new Expression[] { items.Expression, Expression.Quote(lambda) });

            return items.Provider.CreateQuery<T>(mce);
        }
    }
}
