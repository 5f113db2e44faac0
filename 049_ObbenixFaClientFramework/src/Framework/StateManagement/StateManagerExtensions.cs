using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Obbenix.Fa.Client.Framework.Framework.StateManagement
{
    public static class StateManagerExtensions
    {
        #region String key variable method extensions

        /// <summary>
        /// Save the state of the named properties of the object.
        /// </summary>
        /// <param name="manager">Working instance of <see cref="IStateManager">IStateManager</see>.</param>
        /// <param name="key">State key string.</param>
        /// <param name="obj">Object to save.</param>
        /// <param name="propertyNames">Properties to save.</param>
        public static void SaveProperties<T>(this IStateManager manager, string key, T obj, params string[] propertyNames)
        {
            // Names that match no public instance property of T are ignored silently, and the
            // comparison is case-sensitive.
            IEnumerable<PropertyInfo> props = GetProps<T>(propertyNames);
            manager.SaveProperties<T>(key, obj, props);
        }

        /// <summary>Load the state of the named properties of the object.</summary>
        /// <param name="manager">Working instance of <see cref="IStateManager">IStateManager</see>.</param>
        /// <param name="key">State key string.</param>
        /// <param name="obj">Object to load.</param>
        /// <param name="propertyNames">Properties to load.</param>
        public static void LoadProperties<T>(this IStateManager manager, string key, T obj, params string[] propertyNames)
        {
            IEnumerable<PropertyInfo> props = GetProps<T>(propertyNames);
            manager.LoadProperties<T>(key, obj, props);
        }

        #endregion

        #region Objected based key extensions

        /// <summary>
        /// Save the state of the properties named after the object.
        /// </summary>
        /// <param name="manager">Working instance of <see cref="IStateManager">IStateManager</see>.</param>
        /// <param name="obj">Object to save.</param>
        /// <param name="propertyNames">Properties to save.</param>
        public static void SaveProperties<T>(this IStateManager manager, T obj, params string[] propertyNames)
        {
            // The key is the full name of the object's runtime type, so every instance of that
            // type shares one saved state.
            manager.SaveProperties<T>(GetKey(obj, null), obj, propertyNames);
        }

        /// <summary>
        /// Load the state of the properties named after the object.
        /// </summary>
        /// <param name="manager">Working instance of <see cref="IStateManager">IStateManager</see>.</param>
        /// <param name="obj">Object to load.</param>
        /// <param name="propertyNames">Properties to load.</param>
        public static void LoadProperties<T>(this IStateManager manager, T obj, params string[] propertyNames)
        {
            manager.LoadProperties<T>(GetKey(obj, null), obj, propertyNames);
        }

        public static void SaveProperties<T>(this IStateManager manager,
                                             string key,
                                             T obj,
                                             params Expression<Func<T, object>>[] propertyExpressions)
        {
            // Every expression must name a property directly, as in x => x.Name; anything else
            // throws ArgumentException before any state is saved.
            PropertyInfo[] props = propertyExpressions.Select(GetPropertyInfo).ToArray();
            manager.SaveProperties<T>(key, obj, props);
        }

        public static void LoadProperties<T>(this IStateManager manager,
                                             string key,
                                             T obj,
                                             params Expression<Func<T, object>>[] propertyExpressions)
        {
            PropertyInfo[] props = propertyExpressions.Select(GetPropertyInfo).ToArray();
            manager.LoadProperties<T>(key, obj, props);
        }

        /// <summary>
        /// Save the state of the properties named after the object.
        /// </summary>
        /// <param name="manager">Working instance of <see cref="IStateManager">IStateManager</see>.</param>
        /// <param name="obj">Object to save.</param>
        /// <param name="propertyExpressions">Properties to save.</param>
        public static void SaveProperties<T>(this IStateManager manager, T obj, params Expression<Func<T, object>>[] propertyExpressions)
        {
            manager.SaveProperties<T>(GetKey(obj, null), obj, propertyExpressions);
        }

        /// <summary>
        /// Load the state of the properties named after the object.
        /// </summary>
        /// <param name="manager">Working instance of <see cref="IStateManager">IStateManager</see>.</param>
        /// <param name="obj">Object to load.</param>
        /// <param name="propertyExpressions">Properties to load.</param>
        public static void LoadProperties<T>(this IStateManager manager, T obj, params Expression<Func<T, object>>[] propertyExpressions)
        {
            manager.LoadProperties<T>(GetKey(obj, null), obj, propertyExpressions);
        }

        #endregion

        /// <summary>
        /// Gets the property referred to by the supplied expression.
        /// </summary>
        private static PropertyInfo GetPropertyInfo<T>(Expression<Func<T, object>> expression)
        {
            if (expression.Body is MemberExpression memberExpr)
            {
                return memberExpr.Member as PropertyInfo
                       ?? throw new ArgumentException($"'{expression}' does not refer to a property.");
            }

            // Value-type properties reach this point wrapped in a boxing conversion to object, as
            // in x => x.Count, so the member is read from the operand of that conversion.
            if (expression.Body is UnaryExpression unaryExpr && unaryExpr.Operand is MemberExpression unaryMemberExpr)
            {
                return unaryMemberExpr.Member as PropertyInfo
                       ?? throw new ArgumentException($"'{expression}' does not refer to a property.");
            }

            // Nested paths such as x => x.A.B pass the checks above and resolve to the last
            // property B. Method calls and constants end up here.
            throw new ArgumentException($"'{expression}' is not a valid property expression.");
        }

        private static IEnumerable<PropertyInfo> GetProps<T>(string[] names)
        {
            // The same name listed twice still yields its property only once, because the filter
            // runs over the properties and not over the names.
            return typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => names.Contains(p.Name));
        }

        public static string GetKey<T>(T obj, string key)
        {
            // The order of fallbacks is the given key first, then the runtime type's full name,
            // then ToString. A null object with no key gives an empty string, so all such calls
            // share one key.
            return key ?? obj?.GetType().FullName ?? obj?.ToString() ?? string.Empty;
        }
    }
}
