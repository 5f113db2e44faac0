/*
 * Converts objects to and from indented camelCase JSON through one shared settings object, with
 * nulls omitted and $type names written where a runtime type differs from the declared one. On
 * reading, those names go through a nested binder that resolves them and rejects any type outside
 * the allowed set.
 */
namespace IxtaVik
{
    using System;
    using System.Linq;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public class ObbenixObjectCustomSerializer
    {
        /// <summary>
        /// Public field read on every call, so replacing it or its binder changes both directions
        /// at once.
        /// </summary>
        public JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            SerializationBinder = new OwnTypesBinder(),
        };

        public object Deserialize(string input, Type type)
        {
            return JsonConvert.DeserializeObject(input, type, Settings);
        }

        public string Serialize(object @object)
        {
            return JsonConvert.SerializeObject(@object, Formatting.Indented, Settings);
        }

        /// <summary>
        /// Lets a $type name pick only what the serializer writes: types of this assembly and of the assemblies
        /// built on it, and the framework's collections and arrays of these, of objects, strings and System values.
        /// </summary>
        public class OwnTypesBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                return IsAllowed(type) ? type : throw new JsonSerializationException($"Type '{typeName}, {assemblyName}' is not allowed.");
            }

            private static bool IsAllowed(Type type)
            {
                var own = typeof(OwnTypesBinder).Assembly;
                // Arrays are judged by their element type, and generic types also need every type
                // argument to pass. So int[] and List<Guid> pass through the System value-type
                // rule, while a list of a class from an assembly that neither is nor references
                // this one fails.
                return type.IsArray ? IsAllowed(type.GetElementType())
                    : (type.Assembly == own || type.Assembly.GetReferencedAssemblies().Any(a => a.Name == own.GetName().Name)
                        || type == typeof(object) || type == typeof(string) || type.IsValueType && type.Namespace == "System"
                        || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.ObjectModel")
                      && type.GetGenericArguments().All(IsAllowed);
            }
        }
    }
}
