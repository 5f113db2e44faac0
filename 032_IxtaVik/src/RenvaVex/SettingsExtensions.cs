using System.Linq;

namespace RenvaVex
{
    /// <summary>Copies settings loaded from a file onto the settings being edited.</summary>
    public static class SettingsExtensions
    {
        /// <summary>
        /// Copies the values of the public read and write properties that both objects have (by
        /// name and type) from source to target; copyNulls false leaves a target value in place
        /// where the source holds null.
        /// </summary>
        public static void CopyPropertiesTo(this ISettings source, ISettings target, bool copyNulls)
        {
            if (source == null || target == null)
                return;
            foreach (var property in source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var targetProperty = target.GetType().GetProperty(property.Name);
                if (targetProperty == null || !targetProperty.CanWrite || targetProperty.GetIndexParameters().Length > 0 || !targetProperty.PropertyType.IsAssignableFrom(property.PropertyType))
                    continue;
                object value = property.GetValue(source);
                if (value != null || copyNulls)
                    targetProperty.SetValue(target, value);
            }
        }
    }
}
