using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Obbenix.Core.Common.Infrastructure
{
    /// <summary>
    /// Turns messages and replies into the text that travels between the client and the server.
    /// </summary>
    public interface IObjectSerializer
    {
        string Serialize(object value);

        object Deserialize(string input, Type type);
    }

    /// <summary>
    /// JSON with camel-case names and type names where the declared type is not the runtime type,
    /// the same format as the legacy server's object serializer.
    /// </summary>
    public class ObjectSerializer : IObjectSerializer
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            SerializationBinder = new IxtaVik.ObbenixObjectCustomSerializer.OwnTypesBinder(),
        };

        public string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }

        public object Deserialize(string input, Type type)
        {
            return JsonConvert.DeserializeObject(input, type, Settings);
        }
    }

    /// <summary>
    /// Names a message type so that the other side can find it again.
    /// </summary>
    public interface ITypeNameProvider
    {
        string GetTypeName(Type type);

        Type GetType(string typeName);
    }

    /// <summary>
    /// Uses the full type name with its assembly name (no version), e.g.
    /// "Obbenix.Core.Messages.CamtReports.ListQuery, Obbenix.Core.Application".
    /// </summary>
    public class TypeNameProvider : ITypeNameProvider
    {
        public string GetTypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        public Type GetType(string typeName)
        {
            return Type.GetType(typeName, throwOnError: true)!;
        }
    }
}
