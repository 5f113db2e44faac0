/*
 * Defines row entities for Azure.Data.Tables together with JSON conversion helpers. It also
 * defines two concrete record types: one counts calls to a named API method per license key, and
 * one describes the machine, runtime and calling project. TableEntityBase<T> supplies the keys,
 * timestamp, ETag and product fields that both record types carry, and seeds the partition key
 * from the TableName attribute on T. ApiUsageData replaces that partition key with the current UTC
 * date in a resource-defined format. DevSeatData.Create reads runtime, OS and hashed project data
 * from the process and call stack at the moment it runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Azure;
using Azure.Data.Tables;
using IronSoftware;
using DrabeRelCode;
using DeviceId;
using DeviceId.Linux;
using DeviceId.Mac;
using DeviceId.Windows;
using DeviceId.Windows.Wmi;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Names the storage table for an entity class; DefaultTableName reads it from T and falls back
    /// to the class name when it is absent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class TableNameAttribute : Attribute
    {
        readonly string tableName;

        public string TableName => tableName;

        public TableNameAttribute(string name)
        {
            tableName = name;
        }
    }

    /// <summary>
    /// T is the derived entity type itself, so the static helpers deserialize straight to the
    /// concrete class and DefaultTableName looks up that class's attribute.
    /// </summary>
    internal abstract class TableEntityBase<T> : ITableEntity, ITelemetryEntity
    {
        [JsonIgnore]
        public static string DefaultTableName
        {
            get
            {
                // The inherit flag is true, so a TableName placed on a base class of T also
                // counts; if several are returned, the first one wins.
                var attributes = (TableNameAttribute[])typeof(T).GetCustomAttributes(typeof(TableNameAttribute), true);
                if (attributes.Length > 0)
                {
                    TableNameAttribute attribute = attributes.First();
                    return attribute.TableName;
                }

                // Fallback for a T without the attribute: the simple type name, with no namespace.
                return typeof(T).Name;
            }
        }

        private string productName = "";
        [JsonProperty("ProductName")]
        public string ProductName
        {
            get
            {
                return productName;
            }

            set
            {
                productName = value;
            }
        }

        private string productVersion = "";
        [JsonProperty("ProductVersion")]
        public string ProductVersion
        {
            get
            {
                return productVersion;
            }

            set
            {
                productVersion = value;
            }
        }

        /// <summary>
        /// Every new entity starts with the table name as its partition key, so rows that never
        /// override it share one partition; ApiUsageData overrides it in its parameterised
        /// constructor.
        /// </summary>
        private string partitionKey = DefaultTableName;
        [JsonProperty(PropertyName = "PartitionKey")]
        public string PartitionKey
        {
            get
            {
                return partitionKey;
            }

            set
            {
                partitionKey = value;
            }
        }

        /// <summary>
        /// A fresh GUID per instance keeps row keys unique within a partition unless a caller
        /// assigns one.
        /// </summary>
        private string rowKey = Guid.NewGuid().ToString();
        [JsonProperty(PropertyName = "RowKey")]
        public string RowKey
        {
            get
            {
                return rowKey;
            }

            set
            {
                rowKey = value;
            }
        }

        private DateTimeOffset? timestamp = DateTimeOffset.UtcNow;
        [JsonProperty(PropertyName = "Timestamp")]
        public DateTimeOffset? Timestamp
        {
            get
            {
                return timestamp;
            }

            set
            {
                timestamp = value;
            }
        }

        /// <summary>
        /// ETag.All is the wildcard ETag, so an update or delete issued with this entity matches
        /// whatever version is stored instead of requiring a specific one.
        /// </summary>
        private ETag etag = ETag.All;
        [JsonProperty(PropertyName = "ETag")]
        public ETag ETag
        {
            get
            {
                return etag;
            }

            set
            {
                etag = value;
            }
        }

        private string licenseKey = "";

        [JsonProperty(PropertyName = "LicenseKey")]
        public string LicenseKey
        {
            get
            {
                return licenseKey;
            }

            set
            {
                licenseKey = value;
            }
        }

        public static T FromJson(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T> ListFromJson(string json)
        {
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        /// <summary>
        /// Accepts either a JSON array or a single JSON object. For example, "[{...},{...}]" yields
        /// a two-item list. "{...}" fails as a list and is retried as one item, giving a one-item
        /// list. Null is returned only when both attempts throw.
        /// </summary>
        public static List<T> ParseJson(string json)
        {
            try
            {
                return ListFromJson(json);
            }
            catch
            {
                // Do nothing.
            }

            try
            {
                T item = FromJson(json);
                // A single value that deserializes to null becomes an empty list rather than a
                // list holding null.
                return item != null ? new List<T>(new [] { item }) : new List<T>();
            }
            catch
            {
                // Do nothing.
            }

            return null;
        }

        public string ToJson(bool indented = false)
        {
            // Serializes the runtime object, so properties declared on the derived entity are
            // included alongside the base fields.
            return JsonConvert.SerializeObject(this, indented ? Formatting.Indented : Formatting.None);
        }

        public static string ListToJson(List<T> items, bool indented = false)
        {
            return JsonConvert.SerializeObject(items, indented ? Formatting.Indented : Formatting.None);
        }

        public override string ToString()
        {
            // ToString yields compact JSON, which makes logging an entity print all of its fields.
            return ToJson();
        }
    }

    [TableName("ApiUsageData")]
    internal class ApiUsageData : TableEntityBase<ApiUsageData>
    {
        private string methodName = "";
        [JsonProperty(PropertyName = nameof(MethodName))]
        public string MethodName
        {
            get
            {
                return methodName;
            }

            set
            {
                methodName = value;
            }
        }

        /// <summary>
        /// Defaults to 1 so that each freshly built record stands for one call.
        /// </summary>
        private int count = 1;
        [JsonProperty(PropertyName = nameof(Count))]
        public int Count
        {
            get
            {
                return count;
            }

            set
            {
                count = value;
            }
        }

        /// <summary>
        /// The parameterless constructor leaves PartitionKey at the table name and Count at 1; the
        /// JSON deserializer needs it.
        /// </summary>
        public ApiUsageData()
        {
            // Used for serialization.
        }

        /// <summary>
        /// A null product is tolerated: name and version then stay empty.
        /// </summary>
        public ApiUsageData(string licenseKey, string method, ProductInfo product)
        {
            // Partitions usage rows by the current UTC date, formatted with a resource string, so
            // rows from the same period land in one partition.
            PartitionKey = DateTime.UtcNow.ToString(StringResources.Get(19857));
            LicenseKey = licenseKey;
            MethodName = method;
            ProductName = product?.Name ?? "";
            // The version is parsed from the assembly's full name. A missing full name or version
            // yields an empty string rather than an exception.
            ProductVersion = product != null ? new AssemblyName(product.Assembly.FullName ?? "").Version?.ToString() ?? "" : "";
        }
    }

    [TableName("DevSeatData")]
    internal partial class DevSeatData : TableEntityBase<DevSeatData>
    {
        private string dotnetVersion = "";
        [JsonProperty(PropertyName = nameof(DotnetVersion))]
        public string DotnetVersion
        {
            get
            {
                return dotnetVersion;
            }

            set
            {
                dotnetVersion = value;
            }
        }

        private string osArchitecture = "";
        [JsonProperty(PropertyName = nameof(OsArchitecture))]
        public string OsArchitecture
        {
            get
            {
                return osArchitecture;
            }

            set
            {
                osArchitecture = value;
            }
        }

        private int processorCount;
        [JsonProperty(PropertyName = nameof(ProcessorCount))]
        public int ProcessorCount
        {
            get
            {
                return processorCount;
            }

            set
            {
                processorCount = value;
            }
        }

        private string processorArchitecture = "";
        [JsonProperty(PropertyName = nameof(ProcessorArchitecture))]
        public string ProcessorArchitecture
        {
            get
            {
                return processorArchitecture;
            }

            set
            {
                processorArchitecture = value;
            }
        }

        private string machineId = "";
        [JsonProperty(PropertyName = nameof(MachineId))]
        public string MachineId
        {
            get
            {
                return machineId;
            }

            set
            {
                machineId = value;
            }
        }

        private string ipAddress = "";
        [JsonProperty(PropertyName = nameof(IpAddress))]
        public string IpAddress
        {
            get
            {
                return ipAddress;
            }

            set
            {
                ipAddress = value;
            }
        }

        private string projectId = "";
        [JsonProperty(PropertyName = nameof(ProjectId))]
        public string ProjectId
        {
            get
            {
                return projectId;
            }

            set
            {
                projectId = value;
            }
        }

        private string osInformation = "";
        [JsonProperty("OsInformation")]
        public string OsInformation
        {
            get
            {
                return osInformation;
            }

            set
            {
                osInformation = value;
            }
        }

        private string location = "";
        [JsonProperty("Location")]
        public string Location
        {
            get
            {
                return location;
            }

            set
            {
                location = value;
            }
        }

        private string timeZone = "";
        [JsonProperty("TimeZone")]
        public string TimeZone
        {
            get
            {
                return timeZone;
            }

            set
            {
                timeZone = value;
            }
        }

        private string customData = "";
        [JsonProperty("CustomData")]
        public string CustomData
        {
            get
            {
                return customData;
            }

            set
            {
                customData = value;
            }
        }

        public DevSeatData()
        {
            // Serialization
        }

        /// <summary>
        /// Only the fields listed here are filled. IpAddress, Location, TimeZone and CustomData
        /// keep their empty defaults until a caller sets them. PartitionKey stays the table name.
        /// </summary>
        internal static DevSeatData Create(string licenseKey, ProductInfo product)
        {
            DevSeatData data = new DevSeatData()
            {
                DotnetVersion = RuntimeInformation.FrameworkDescription ?? "",
                OsArchitecture = RuntimeInformation.OSArchitecture.ToString() ?? "",
                ProcessorCount = Environment.ProcessorCount,
                ProcessorArchitecture = RuntimeInformation.ProcessArchitecture.ToString() ?? "",
                MachineId = GetMachineId(),
                LicenseKey = licenseKey,
                ProductName = product.Name,
                ProductVersion = new AssemblyName(product.Assembly.FullName).Version?.ToString() ?? "",
                OsInformation = GetOsInformation(),
                ProjectId = GetProjectId()
            };

            return data;
        }

        /// <summary>
        /// Prefers OsInfo.Detect and falls back to Environment.OSVersion when detection returns
        /// null. The build number is appended only when it is non-empty, which is why two different
        /// format strings are used.
        /// </summary>
        private static string GetOsInformation()
        {
            OsInfo os = OsInfo.Detect();
            if (os == null)
            {
                return Environment.OSVersion.ToString();
            }
            else if (!string.IsNullOrEmpty(os.Build))
            {
                return string.Format(StringResources.Get(19783), os.Name, os.Version, os.Build);
            }
            else
            {
                return string.Format(StringResources.Get(19821), os.Name, os.Version);
            }
        }

        /// <summary>
        /// Returns an empty string when no caller assembly outside this library can be found on the
        /// stack.
        /// </summary>
        private static string GetProjectId()
        {
            Assembly assembly = FindCallingAssembly();
            AssemblyName assemblyName = assembly != null ? assembly.GetName() : null;
            return assemblyName != null ? HashProjectName(assemblyName.Name) : "";
        }

        /// <summary>
        /// MD5 produces exactly 16 bytes, which is the length the Guid byte-array constructor
        /// requires. The same project name therefore maps to the same id on every machine and run.
        /// </summary>
        private static string HashProjectName(string name)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(name));
                Guid id = new Guid(hash);

                // The raw name is not a format argument; it only decides whether a
                // resource-defined suffix is appended after the id.
                return string.Format(StringResources.Get(19825), id, name.Contains(StringResources.Get(19768)) ? StringResources.Get(19654) : "");
            }
        }

        /// <summary>
        /// Walks the current call stack outward from frame 0, which is this method itself. It
        /// returns the assembly of the first frame whose declaring type lies outside this assembly
        /// and whose assembly name lacks a resource-defined prefix.
        /// </summary>
        private static Assembly FindCallingAssembly()
        {
            StackTrace stackTrace = new StackTrace();
            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                StackFrame frame = stackTrace.GetFrame(i);
                MethodBase method = frame.GetMethod();
                // Frames without a declaring type, such as some dynamically generated methods, are
                // skipped by the null check below.
                Type declaringType = method.DeclaringType;
                if (declaringType != null && declaringType.Assembly != typeof(DevSeatData).Assembly && !declaringType.Assembly.FullName.StartsWith(StringResources.Get(19639)))
                {
                    return declaringType.Assembly;
                }
            }

            return null;
        }
    }
}
