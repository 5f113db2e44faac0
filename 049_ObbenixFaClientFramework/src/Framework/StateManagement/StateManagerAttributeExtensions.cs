using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Obbenix.Fa.Client.Framework.Framework.StateManagement
{
    public static class StateManagerAttributeExtensions
    {
        /// <summary>
        /// Saves all properties of <paramref name="obj"/> that are marked with
        /// <see cref="StatePropertyAttribute"/>. The state key is derived from the type name.
        /// </summary>
        public static void SaveMarkedProperties<T>(this IStateManager manager, T obj, string id = null)
        {
            // An explicit id is used as the key; without one the key is the object's full type
            // name, so all instances of one type share one saved state.
            string key = StateManagerExtensions.GetKey(obj, id);
            IEnumerable<PropertyInfo> markedProps = GetMarkedProperties<T>();
            manager.SaveProperties(key, obj, markedProps);
        }

        /// <summary>
        /// Loads all properties of <paramref name="obj"/> that are marked with
        /// <see cref="StatePropertyAttribute"/>.
        /// </summary>
        public static void LoadMarkedProperties<T>(this IStateManager manager, T obj, string id = null)
        {
            string key = StateManagerExtensions.GetKey(obj, id);
            IEnumerable<PropertyInfo> markedProps = GetMarkedProperties<T>();
            manager.LoadProperties(key, obj, markedProps);
        }

        private static IEnumerable<PropertyInfo> GetMarkedProperties<T>()
        {
            // The properties are found on the compile-time type T, not on the runtime type, so
            // marked properties that exist only on a subclass are skipped when T is the base type.
            // Inherited attributes count as well.
            return typeof(T)
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.IsDefined(typeof(StatePropertyAttribute), inherit: true));
        }
    }
}
