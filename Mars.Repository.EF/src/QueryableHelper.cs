/*
 * Sorts an IQueryable by a property whose name is known only at run time. OrderBy and
 * OrderByDescending look the property up by reflection, close OrderByProperty or
 * OrderByPropertyDescending over the model and property types, and invoke it. That method builds a
 * typed key lambda x => x.Prop and applies the matching Queryable sort. Because the key is an
 * expression tree, a LINQ provider can translate the sort into the query.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Mars.Repository.EF
{
    public static class QueryableHelper
    {
        public static IQueryable<TModel> OrderBy<TModel>(this IQueryable<TModel> q, string name)
        {
            var tModelType = typeof(TModel);
            // GetProperty matches a public property by exact, case-sensitive name. An unknown name
            // returns null, and the next line then throws NullReferenceException.
            PropertyInfo propertyInfo = tModelType.GetProperty(name);
             // The method is found by its string name, so renaming OrderByProperty or making it
             // non-public breaks this lookup. Example: a decimal property "Price" closes it as
             // OrderByProperty<TModel, decimal>.
             var mi = typeof (QueryableHelper).GetMethod("OrderByProperty").MakeGenericMethod(tModelType, propertyInfo.PropertyType);

            // Any exception thrown inside the invoked method arrives wrapped in a
            // TargetInvocationException.
            return (IQueryable<TModel>) mi.Invoke(null, new object [] {q, propertyInfo});
        }

        public static IQueryable<TModel> OrderByDescending<TModel>(this IQueryable<TModel> q, string name)
        {
            var tModelType = typeof(TModel);
            PropertyInfo propertyInfo = tModelType.GetProperty(name);
            var mi = typeof(QueryableHelper).GetMethod("OrderByPropertyDescending").MakeGenericMethod(tModelType, propertyInfo.PropertyType);

            return (IQueryable<TModel>)mi.Invoke(null, new object[] { q, propertyInfo });
        }

        public static IQueryable<TModel> OrderByPropertyDescending<TModel, TRet>(IQueryable<TModel> q, PropertyInfo p)
        {
            // Lambda parameter of the model type. The same instance must appear both in the body
            // and in Expression.Lambda.
            ParameterExpression x = Expression.Parameter(typeof(TModel));

            Expression xOrderPath = null;
            // When this is reached through OrderByDescending, TRet is the property's own type, so
            // each branch converts to that same type. The lambda body must have type TRet, or
            // Expression.Lambda throws.
            if (p.PropertyType == typeof(DateTime))
            {
                xOrderPath = Expression.Convert(Expression.Property(x, p), typeof(DateTime));
            }
            else if (p.PropertyType == typeof(string))
            {
                xOrderPath = Expression.Convert(Expression.Property(x, p), typeof(string));
            }
            else if (p.PropertyType == typeof(int))
            {
                xOrderPath = Expression.Convert(Expression.Property(x, p), typeof(int));
            }
            else if (p.PropertyType == typeof(Int64))
            {
                xOrderPath = Expression.Convert(Expression.Property(x, p), typeof(Int64));
            }
            else if (p.PropertyType == typeof(int?))
            {
                xOrderPath = Expression.Convert(Expression.Property(x, p), typeof(int?));
            }
            else
            {
                xOrderPath = Expression.Convert(Expression.Property(x, p), typeof(TRet));
            }

            Expression<Func<TModel, TRet>> orderByProperty = Expression.Lambda<Func<TModel, TRet>>(xOrderPath, x);

            return q.OrderByDescending(orderByProperty);
        }

        public static IQueryable<TModel> OrderByProperty<TModel, TRet>(IQueryable<TModel> q, PropertyInfo p)
        {
            ParameterExpression x = Expression.Parameter(typeof(TModel));

            Expression xOrderPath = null;
            if (p.PropertyType == typeof(DateTime))
            {
                xOrderPath = Expression.Convert(Expression.Property(x, p), typeof(DateTime));
            }
            else
            {
                xOrderPath = Expression.Convert(Expression.Property(x, p), typeof(TRet));
            }

            // Example: for a DateTime property CreatedOn, the key is x => (DateTime)x.CreatedOn,
            // typed as Func<TModel, DateTime>.
            Expression<Func<TModel, TRet>> orderByProperty = Expression.Lambda<Func<TModel, TRet>>(xOrderPath, x);

            return q.OrderBy(orderByProperty);
        }

    }
}
