using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Object Extensions
    /// </summary>
    internal static class ObjectExtensions
    {

        /// <summary>
        /// Clear the imports and restore the default one,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        public static T ClearImport<T>(this T instance) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            instance.Imports.Clear();
            instance.Imports.Add("System.Core");
            return instance;
        }

        /// <summary>
        /// Override the Product Info with Assembly information,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="assembly">Override Assembly</param>
        public static T WithAssemblyInfo<T>(this T instance, Assembly assembly) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (assembly == null)
                throw new ArgumentNullException(nameof(assembly));

            instance.Imports.Add(assembly.FullName);

            foreach (var attribute in assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true))
            {
                if (attribute != null &&
                    attribute is AssemblyProductAttribute atr)
                {
                    var productInfo = new ProductInfo();

                    productInfo.Name = atr.Product;

                    var atrs2 = (AssemblyFileVersionAttribute[])assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true);

                    if (atrs2 != null && atrs2.Length > 0)
                    {
                        productInfo.Version = atrs2[0].Version;
                    }

                    var atrs3 =
                        (AssemblyDescriptionAttribute[])assembly.GetCustomAttributes(
                            typeof(AssemblyDescriptionAttribute), true);

                    if (atrs3 != null && atrs3.Length > 0)
                    {
                        productInfo.Description = atrs3[0].Description;
                    }

                    instance.ProductInfo = productInfo;
                }
                else
                {
                    continue;
                }
            }

            return instance;
        }

        /// <summary>
        /// Adding an additional import to the list,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="import">Additional Import</param>
        public static T WithImport<T>(this T instance, string import) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            var imp = CSharpSerializer.Serialize(import);
            instance.Imports.Add(imp.Content);
            return instance;
        }

        /// <summary>
        /// Replacing the class content, 
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="content">Content to replace with</param>
        public static T WithContent<T>(this T instance, string content) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (content == null)
                throw new ArgumentNullException(nameof(content));

            instance.SerializableContent = content;
            return instance;
        }

        /// <summary>
        /// Replacing the content with a unique name that starts with the given prefix,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="spaceName">Prefix</param>
        public static T WithNamespace<T>(this T instance, string spaceName = "") where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (spaceName == null)
                throw new ArgumentNullException(nameof(spaceName));

            instance.SerializableContent = UniqueName.Create(spaceName, spaceName.Length + 8);

            return instance;
        }

        /// <summary>
        /// Replacing the description,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="description">Description</param>
        public static T WithDescription<T>(this T instance, string description) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (description == null)
                throw new ArgumentNullException(nameof(description));

            instance.Description = description;
            return instance;
        }

        /// <summary>
        /// Replacing the last modified value,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="lastModified">Last Modified</param>
        public static T WithLastModified<T>(this T instance, DateTime? lastModified) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            instance.LastModified = lastModified;
            return instance;
        }

        /// <summary>
        /// Replacing the last modified time-stamp value,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="lastModifiedRaw">Last Modified</param>
        public static T WithLastModifiedRaw<T>(this T instance, DateTime? lastModifiedRaw) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            instance.LastModifiedRaw = lastModifiedRaw;
            return instance;
        }

        /// <summary>
        /// Replacing the last serialized value,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="lastSerialized">Last Serialized</param>
        public static T WithLastSerialized<T>(this T instance, DateTime? lastSerialized) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            instance.LastSerialized = lastSerialized;
            return instance;
        }

        /// <summary>
        /// Setting the serialization values, creating them when missing,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="key">Key Name</param>
        /// <param name="license">License Key</param>
        /// <param name="licenseName">License Name</param>
        /// <param name="version">APIVersion</param>
        /// <param name="keyBytes">Serialized Media</param>
        public static T WithSerializationValues<T>(this T instance, string key, string license = null, string licenseName = null, string version = null, byte[] keyBytes = null) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (key == null)
                throw new ArgumentNullException(nameof(key));

            var si = instance.SerializationValues;

            if (si == null)
            {
                si = new SerializationValues();
                instance.SerializationValues = si;
            }

            si.Name = key;
            si.ByteMedia = keyBytes;
            si.ExtLicenseKey = license;
            si.ExtLicenseValue = licenseName;
            si.APIVersion = version;

            return instance;
        }

        /// <summary>
        /// Setting the product info, creating it when missing,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="name">Product Name</param>
        /// <param name="version">Version</param>
        /// <param name="description">Description</param>
        /// <param name="company">Company</param>
        /// <param name="copyright">Copyright</param>
        public static T WithProductInfo<T>(this T instance, string name, string version = null, string description = null, string company = null, string copyright = null) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (name == null)
                throw new ArgumentNullException(nameof(name));

            var productInfo = instance.ProductInfo;

            if (productInfo == null)
            {
                productInfo = new ProductInfo();
                instance.ProductInfo = productInfo;
            }

            productInfo.Name = name;
            productInfo.Version = version;
            productInfo.Description = description;
            productInfo.Company = company;
            productInfo.Copyright = copyright;

            return instance;
        }

        /// <summary>
        /// Clear the tags and restore the default one,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        public static T ClearTags<T>(this T instance) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            instance.Tags.Clear();
            instance.Tags.Add("");
            return instance;
        }

        /// <summary>
        /// Replacing the default tag with the given tags, skipping those already present,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="tags">Tags</param>
        public static T WithTags<T>(this T instance, params string[] tags) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (tags == null)
                throw new ArgumentNullException(nameof(tags));

            instance.Tags.Remove("");

            for (var i = 0; i < tags.Length; i++)
            {
                var tag = tags[i];
                if (!instance.Tags.Contains(tag))
                    instance.Tags.Add(tag);
            }

            return instance;
        }

        /// <summary>
        /// Adding the information to the dictionary,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="key">Key Name</param>
        /// <param name="value">Content Value</param>
        public static T WithSerializationItem<T>(this T instance, string key, string value) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (key == null)
                throw new ArgumentNullException(nameof(key));

            if (instance.Values.FirstOrDefault(i => i.Name == key) != null)
                throw new InvalidOperationException("");

            instance.Values.Add(new SerializationItem(key, value));
            return instance;
        }

        /// <summary>
        /// Adding information to the dictionary,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="items">Key and value pairs</param>
        public static T WithSerializationItem<T>(this T instance, IDictionary<string, string> items) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pair in items)
            {
                if (instance.Values.FirstOrDefault(i => i.Name == pair.Key) != null)
                    throw new InvalidOperationException("");

                instance.Values.Add(new SerializationItem(pair.Key, pair.Value));
            }

            return instance;
        }

        /// <summary>
        /// Adding information to the dictionary,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="serializationItems">Serialized Items</param>
        public static T WithSerializationItem<T>(this T instance, params SerializationItem[] serializationItems) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (serializationItems == null)
                throw new ArgumentNullException(nameof(serializationItems));

            for (var i = 0; i < serializationItems.Length; i++)
            {
                var item = serializationItems[i];
                if (instance.Values.FirstOrDefault(s => s.Name == item.Name) != null)
                    throw new InvalidOperationException("Serialization Item already present in the collection!");

                instance.Values.Add(item);
            }

            return instance;
        }

        /// <summary>
        /// Adding a file built from the given data,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="fileName">File Name</param>
        /// <param name="nameSpace">Namespace</param>
        /// <param name="fileBytes">File Bytes</param>
        /// <param name="lastModified">Last Modified Date</param>
        /// <param name="imageBytes">Media Bytes</param>
        public static T WithHash<T>(this T instance, string fileName, string nameSpace, byte[] fileBytes, DateTime? lastModified = null, byte[] imageBytes = null) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (fileName == null)
                throw new ArgumentNullException(nameof(fileName));

            if (instance.Files.FirstOrDefault(f => f.Name == fileName) != null)
                throw new InvalidOperationException("");

            var file = new SerializationFile(fileName);
            file.Id = UniqueName.Create("", 8);
            file.LastModified = lastModified;
            file.NamespaceHash = nameSpace;
            file.FileBytes = fileBytes;
            file.MediaHash = imageBytes;
            instance.Files.Add(file);
            return instance;
        }

        /// <summary>
        /// Adding a file,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="file">Serialized File</param>
        public static T WithSerializationFile<T>(this T instance, SerializationFile file) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (file == null)
                throw new ArgumentNullException(nameof(file));

            if (instance.Files.FirstOrDefault(f => f.Name == file.Name) != null)
                throw new InvalidOperationException("");

            instance.Files.Add(file);
            return instance;
        }

        /// <summary>
        /// Adding files,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="files">Serialized Files</param>
        public static T WithSerializationFiles<T>(this T instance, params SerializationFile[] files) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (files == null)
                throw new ArgumentNullException(nameof(files));

            for (var i = 0; i < files.Length; i++)
            {
                var file = files[i];
                if (instance.Files.FirstOrDefault(f => f.Name == file.Name) != null)
                    throw new InvalidOperationException("");

                instance.Files.Add(file);
            }

            return instance;
        }

        /// <summary>
        /// Adding groups,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="serializationItems">Serialized Groups</param>
        public static T WithSerializationGroup<T>(this T instance, params SerializationGroup[] serializationItems) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (serializationItems == null)
                throw new ArgumentNullException(nameof(serializationItems));

            for (var i = 0; i < serializationItems.Length; i++)
            {
                var item = serializationItems[i];
                if (instance.Groups.FirstOrDefault(s => s.Name == item.Name) != null)
                    throw new ArgumentException("Serialization Item already present in the collection!");

                instance.Groups.Add(item);
            }

            return instance;
        }

        /// <summary>
        /// Setting the file group, creating it when missing,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="value">Name Value</param>
        /// <param name="doc">Description</param>
        /// <param name="dateTime">Date Time</param>
        public static T WithSerializationFileGroup<T>(this T instance, string value, string doc = "", DateTime? dateTime = null) where T : SerializedGenerated
        {

            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (value == null)
                throw new ArgumentNullException(nameof(value));

            var si = GetGroup<SerializationFileGroup>(instance);

            si.ValueName = value;
            si.Description = doc;
            si.LastModified = dateTime;
            return instance;
        }

        /// <summary>
        /// Setting the margin of the dimension group when a value is given,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="margin">Margin, not negative</param>
        public static T WithSerializationMargin<T>(this T instance, int? margin) where T : SerializedGenerated
        {

            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (margin < 0)
                throw new ArgumentOutOfRangeException(nameof(margin));

            if (margin.HasValue)
                GetGroup<SerializationDimensionGroup>(instance).Margin = margin;

            return instance;
        }

        /// <summary>
        /// Setting the time-out of the dimension group when a value is given,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="timeSpan">Time Span</param>
        public static T WithSerializationTimeSpanGroup<T>(this T instance, TimeSpan? timeSpan) where T : SerializedGenerated
        {

            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (timeSpan.HasValue == false)
                return instance;

            GetGroup<SerializationDimensionGroup>(instance).Timeoutms = timeSpan;
            return instance;
        }

        /// <summary>
        /// Setting the height of the dimension group when a value is given,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="height">Height, at least one</param>
        public static T WithSerializationHeight<T>(this T instance, int? height) where T : SerializedGenerated
        {

            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (height < 1)
                throw new ArgumentOutOfRangeException(nameof(height));

            if (height.HasValue)
                GetGroup<SerializationDimensionGroup>(instance).Height = height;

            return instance;
        }

        /// <summary>
        /// Setting the width of the dimension group when a value is given,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="Width">Width, at least one</param>
        public static T WithSerializationWidth<T>(this T instance, int? Width) where T : SerializedGenerated
        {

            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (Width < 1)
                throw new ArgumentOutOfRangeException(nameof(Width));

            if (Width.HasValue)
                GetGroup<SerializationDimensionGroup>(instance).Width = Width;

            return instance;
        }

        /// <summary>
        /// Setting the file name group,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="fileName">File Name</param>
        public static T WithSerializationFileName<T>(this T instance, string fileName) where T : SerializedGenerated
        {

            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (fileName == null)
                throw new ArgumentNullException(nameof(fileName));

            GetGroup<SerializationFileNameGroup>(instance).FileName = fileName;
            return instance;
        }

        /// <summary>
        /// Setting the file extension of the file type group,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="fileExtension">File extension</param>
        public static T WithSerializationFileExtension<T>(this T instance, string fileExtension) where T : SerializedGenerated
        {

            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (fileExtension == null)
                throw new ArgumentNullException(nameof(fileExtension));

            GetGroup<SerializationFileTypeGroup>(instance).FileExtension = fileExtension;
            return instance;
        }

        /// <summary>
        /// Disallowing other extensions in the file type group,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        public static T WithoutOtherExtensions<T>(this T instance) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            GetGroup<SerializationFileTypeGroup>(instance).AllowOtherExtensions = false;
            return instance;
        }

        /// <summary>
        /// Setting the accepted extensions of the file type group when any are given,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="fileExtensions">File extensions</param>
        public static T WithSerializationFileExtensions<T>(this T instance, params string[] fileExtensions) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (fileExtensions == null)
                throw new ArgumentNullException(nameof(fileExtensions));

            var group = GetGroup<SerializationFileTypeGroup>(instance);

            if (fileExtensions.Length != 0)
                group.AcceptedExtensions = string.Join("", fileExtensions);

            return instance;
        }

        /// <summary>
        /// Copying the content of another Serialized Object,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="Serialized">Serialized Object to copy from</param>
        public static T WithSerialized<T>(this T instance, T Serialized) where T : SerializedGenerated
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (Serialized == null)
                throw new ArgumentNullException(nameof(Serialized));

            instance.SerializableContent = Serialized.SerializableContent;
            instance.LastModified = Serialized.LastModified;
            instance.LastModifiedRaw = Serialized.LastModifiedRaw;
            instance.Description = Serialized.Description;

            if (Serialized.SerializationValues == null)
            {
                instance.SerializationValues = null;
            }
            else
            {
                instance.SerializationValues = new SerializationValues(Serialized.SerializationValues);
            }

            instance.Imports.Clear();

            foreach (var str in Serialized.Imports)
            {
                instance.Imports.Add(str);
            }

            if (Serialized.ProductInfo == null)
            {
                instance.ProductInfo = null;
            }
            else
            {
                instance.ProductInfo = new ProductInfo(Serialized.ProductInfo);
            }

            instance.Values.Clear();

            foreach (var item in Serialized.Values)
            {
                instance.Values.Add(new SerializationItem(item));
            }

            instance.Files.Clear();

            foreach (var file in Serialized.Files)
            {
                instance.Files.Add(new SerializationFile(file));
            }

            instance.Groups.Clear();

            foreach (var g in Serialized.Groups)
            {
                instance.Groups.Add(Templater.Clone(g));
            }

            return instance;
        }

        /// <summary>
        /// Serialize and return a result,
        /// </summary>
        /// <param name="instance">Serializer</param>
        /// <param name="instructions">Instructions</param>
        public static string Serialized(this Serializer instance, string instructions = "")
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            return instance is CharpSerialized ?
                ((CharpSerialized)instance).FileContent(instructions) :
                throw new ArgumentException("", nameof(instance));
        }

        /// <summary>
        /// Creating a serializer with the given credentials and initializing it,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="credentials">Credentials</param>
        public static Serializer CreateSerializer(this SerializedGenerated instance, SerializerCredentials credentials)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            var serializer = CreateSerializer(instance);
            serializer.Credentials = credentials;
            serializer.Initialize();
            return serializer;
        }

        /// <summary>
        /// Creating a serializer with a key and secret and initializing it,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="key">Key</param>
        /// <param name="secret">Secret</param>
        public static Serializer CreateSerializer(this SerializedGenerated instance, string key, string secret)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (key == null)
                throw new ArgumentNullException(nameof(key));

            if (key.Length == 0)
                throw new ArgumentException(nameof(key));

            if (secret == null)
                throw new ArgumentNullException(nameof(secret));

            if (secret.Length == 0)
                throw new ArgumentException(nameof(secret));

            var credentials = SerializerKey.Create(key, secret);
            return CreateSerializer(instance, credentials);
        }

        /// <summary>
        /// Creating a serializer with the given credentials, which must verify,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="credentials">Credentials</param>
        public static Serializer CreateVerifiedSerializer(this SerializedGenerated instance, SerializerCredentials credentials)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            var serializer = CreateSerializer(instance);
            serializer.Credentials = credentials;

            if (!serializer.Verify())
                throw new ArgumentException("");

            return serializer;
        }

        /// <summary>
        /// Creating a serializer with a key, which must verify,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        /// <param name="key">Key</param>
        public static Serializer CreateVerifiedSerializer(this SerializedGenerated instance, string key)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (key == null)
                throw new ArgumentNullException(nameof(key));

            if (key.Length == 0)
                throw new ArgumentException(nameof(key));

            var credentials = SerializerKey.Create(key, null);
            return CreateVerifiedSerializer(instance, credentials);
        }

        /// <summary>
        /// Creating the registered serializer for the object's type and loading the object into it,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        public static Serializer CreateSerializer(this SerializedGenerated instance)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            var factoryType = typeof(ISerializerFactory<>).MakeGenericType(new Type[] { instance.GetType() });
            var factory = SerializerRegistry.Current.Resolve(factoryType);

            if (factory == null)
                throw new InvalidOperationException("");

            var interfaceType = factory.GetType().GetInterfaceMap(typeof(ISerializerFactory)).InterfaceType;

            if (interfaceType == null)
                throw new InvalidOperationException("");

            var method = interfaceType.GetMethods().FirstOrDefault();

            if (method == null)
                throw new InvalidOperationException("");

            var serializer = (Serializer)method.Invoke(factory, null);

            if (serializer != null)
                serializer.Load(instance);

            return serializer;
        }

        /// <summary>
        /// Loading a Serialized Object into the serializer,
        /// </summary>
        /// <param name="instance">Serializer</param>
        /// <param name="source">Serialized Object</param>
        public static T WithSource<T>(this T instance, SerializedGenerated source) where T : Serializer
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (source == null)
                throw new ArgumentNullException(nameof(source));

            instance.Load(source);
            return instance;
        }

        /// <summary>
        /// Merging a Serialized Object into the serializer,
        /// </summary>
        /// <param name="instance">Serializer</param>
        /// <param name="source">Serialized Object</param>
        public static T WithMerged<T>(this T instance, SerializedGenerated source) where T : Serializer
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (source == null)
                throw new ArgumentNullException(nameof(source));

            instance.Merge(source);
            return instance;
        }

        /// <summary>
        /// Setting the credentials and initializing the serializer,
        /// </summary>
        /// <param name="instance">Serializer</param>
        /// <param name="credentials">Credentials</param>
        public static Serializer WithCredentials(this Serializer instance, SerializerCredentials credentials)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (credentials == null)
                throw new ArgumentNullException(nameof(credentials));

            instance.Credentials = credentials;
            instance.Initialize();
            return instance;
        }

        /// <summary>
        /// Setting the credentials from a key and secret and initializing the serializer,
        /// </summary>
        /// <param name="instance">Serializer</param>
        /// <param name="key">Key</param>
        /// <param name="secret">Secret</param>
        public static Serializer WithCredentials(this Serializer instance, string key, string secret)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (key == null)
                throw new ArgumentNullException(nameof(key));

            if (key.Length == 0)
                throw new ArgumentException(nameof(key));

            if (secret == null)
                throw new ArgumentNullException(nameof(secret));

            if (secret.Length == 0)
                throw new ArgumentException(nameof(secret));

            instance.Credentials = SerializerKey.Create(key, secret);
            instance.Initialize();
            return instance;
        }

        /// <summary>
        /// Ensuring the serializer has credentials that verify,
        /// </summary>
        /// <param name="instance">Serializer</param>
        public static Serializer EnsureVerified(this Serializer instance)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (instance.Credentials == null)
                throw new ArgumentException("");

            if (!instance.Verify())
                throw new ArgumentException("");

            return instance;
        }

        /// <summary>
        /// Reading the serializer from a file,
        /// </summary>
        /// <param name="instance">Serializer</param>
        /// <param name="filePath">File Path</param>
        /// <exception cref="ArgumentNullException"></exception>
        public static Serializer SerializeFile(this Serializer instance, string filePath)
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (filePath == null)
                throw new ArgumentNullException(nameof(filePath));

            using (var filestream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                instance.EmbeddedFile(filestream);
            }
            return instance;
        }

        /// <summary>
        /// Writing the serializer to a file,
        /// </summary>
        /// <param name="instance">Serializer</param>
        /// <param name="filePath">File Path</param>
        public static T SaveAsSerializedFile<T>(this T instance, string filePath) where T : Serializer
        {
            if (instance == null)
                throw new ArgumentNullException(nameof(instance));

            if (filePath == null)
                throw new ArgumentNullException(nameof(filePath));

            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                instance.WriteSerializedFile(fileStream);
            }
            return instance;
        }

        /// <summary>
        /// Getting the first group of the given type, adding a new one when missing,
        /// </summary>
        /// <param name="instance">Serialized Object</param>
        private static T GetGroup<T>(this SerializedGenerated instance) where T : SerializationGroup, new()
        {
            var group = instance.Groups.OfType<T>().FirstOrDefault();

            if (group != null)
                return group;

            group = new T();
            group.Id = UniqueName.Create("", 8);
            instance.Groups.Add(group);
            return group;
        }
    }
}
