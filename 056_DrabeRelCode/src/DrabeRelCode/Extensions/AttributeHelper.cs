using System;
using System.Collections.Generic;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// AttributeHelperAttributes
    /// </summary>
    internal sealed class AttributeHelperAttribute : Attribute
    {
        #region Attributes

        private JsonPropertyType _jsonPropertyType;
        private string _propertyName;
        private Type _itemConverterType;
        private string _itemConverterParameters = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to set the default values
        /// </summary>
        public AttributeHelperAttribute()
        {

        }

        /// <summary>
        /// constructor to set the JSon Property Type
        /// </summary>
        /// <param name="jsonPropertyType">jsonPropertyType</param>
        public AttributeHelperAttribute(JsonPropertyType jsonPropertyType)
        {
            this._propertyName = "";
            this._jsonPropertyType = jsonPropertyType;
        }

        /// <summary>
        /// constructor to set the JSon Property Type
        /// </summary>
        /// <param name="propertyName">nameofpost</param>
        /// <param name="jsonPropertyType">type</param>
        public AttributeHelperAttribute(string propertyName, JsonPropertyType jsonPropertyType)
        {
            this._propertyName = propertyName;
            this._jsonPropertyType = jsonPropertyType;
        }

        /// <summary>
        /// constructor to set the JSon Property Type and Converter
        /// </summary>
        /// <param name="jsonPropertyType">jsonPropertyType</param>
        /// <param name="itemConverterType">jsonConverter</param>
        public AttributeHelperAttribute(JsonPropertyType jsonPropertyType, Type itemConverterType)
        {
            this._propertyName = "";
            this._jsonPropertyType = jsonPropertyType;
            this._itemConverterType = itemConverterType;
        }

        /// <summary>
        /// constructor to set the JSon Property Type and Converter for a custom type property
        /// </summary>
        /// <param name="propertyName">nameofpost</param>
        /// <param name="jsonPropertyType">type</param>
        /// <param name="itemConverterType">jsonConverter</param>
        public AttributeHelperAttribute(string propertyName, JsonPropertyType jsonPropertyType, Type itemConverterType)
        {
            this._propertyName = propertyName;
            this._jsonPropertyType = jsonPropertyType;
            this._itemConverterType = itemConverterType;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Jsoon Property Type
        /// </summary>
        public string PropertyName
        {
            get { return this._propertyName; }
            set { this._propertyName = value; }
        }

        /// <summary>
        /// Jsoon Property Type
        /// </summary>
        public JsonPropertyType JsonPropertyType
        {
            get { return this._jsonPropertyType; }
            set { this._jsonPropertyType = value; }
        }

        public Type ItemConverterType
        {
            get { return this._itemConverterType; }
            set { this._itemConverterType = value; }
        }

        public string ItemConverterParameters
        {
            get { return _itemConverterParameters; }
            set { _itemConverterParameters = value; }
        }
        #endregion
    }

    /// <summary>
    /// This class process the type information
    /// </summary>
    internal class AttributeHelperProvider
    {

        #region - Internal Static methods -

        /// <summary>
        /// Returns a Json property attribute based on a type
        /// </summary>
        internal static AttributeHelperTypeCache GetAttributeHelperTypeCache(Type type)
        {
            return new AttributeHelperTypeCache(type);
        }

        #endregion

    }

    /// <summary>
    /// AttributeHelperProperty is a class used to assign property data to a type
    /// </summary>
    internal sealed class AttributeHelperProperty
    {
        #region - Attributes -

        #region - Externally set attribute values -
        private readonly string _propertyName;
        private JsonPropertyType _jsonPropertyType;
        private string _itemName;
        private Type _itemConverterType;
        private string _itemConverterParameters;
        #endregion

        #endregion

        #region - Constructors -
        /// <summary>
        /// Sets the JSon Property Type value and name of the property
        /// </summary>
        /// <param name="jsonPropertyAttribute">JSonPropertyAttribute</param>
        public AttributeHelperProperty(AttributeHelperAttribute jsonPropertyAttribute)
        {
            this._itemConverterParameters = jsonPropertyAttribute.ItemConverterParameters;
            this._propertyName = jsonPropertyAttribute.PropertyName;
            this._jsonPropertyType = jsonPropertyAttribute.JsonPropertyType;
            this._itemConverterType = jsonPropertyAttribute.ItemConverterType;

            // set the default converter parameters when none were given
            if (string.Empty == _itemConverterParameters)
                _itemConverterParameters = "mmagel";
        }

        #endregion
        #region - Properties -

        /// <summary>
        /// Is it a field or a property 
        /// </summary>
        public bool IsField
        {
            get { return (_jsonPropertyType & JsonPropertyType.Property) == 0; }
        }

        /// <summary>
        /// Gets the property name reference
        /// </summary>
        public string PropertyName
        {
            get { return _propertyName; }
        }

        /// <summary>
        /// Sets and gets the JSon Property Type
        /// </summary>
        public JsonPropertyType JsonPropertyType
        {
            get { return _jsonPropertyType; }
            set { _jsonPropertyType = value; }
        }

        /// <summary>
        /// Gets or sets the name of the property
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        /// <summary>
        /// Gets the type used to convert the item, falling back to the default for the Json Item Type
        /// </summary>
        public Type GetItemType()
        {
            if (_itemConverterType != null)
                return _itemConverterType;

            // Get the default converter from the Json Item Type
            switch (_jsonPropertyType & JsonPropertyType.TypeMask)
            {
                                                                                                case JsonPropertyType.Boolean:
                                                                                                    return typeof(JsonBooleanConverter);
                    
                                                                                                    case JsonPropertyType.Numeric:
                                                                                                    return typeof(JsonNumericConverter);
                    
                                                                                                    case JsonPropertyType.Text:
                                                                                                    return typeof(JsonTextConverter);

                case JsonPropertyType.Integer:
                    return typeof(JsonIntegerConverter);

                case JsonPropertyType.Long:
                    return typeof(JsonLongConverter);

                case JsonPropertyType.Decimal:
                    return typeof(JsonDecimalConverter);

                case JsonPropertyType.DateTime:
                    return typeof(JsonDateTimeConverter);

                case JsonPropertyType.Guid:
                    return typeof(JsonGuidConverter);

                case JsonPropertyType.Enum:
                case JsonPropertyType.Flags:
                    return typeof(JsonEnumConverter);

                case JsonPropertyType.ByteArray:
                    return typeof(JsonByteArrayConverter);

                case JsonPropertyType.TimeSpan:
                    return typeof(JsonTimeSpanConverter);

                case JsonPropertyType.Uri:
                    return typeof(JsonUriConverter);

                case JsonPropertyType.Null:
                    return null;

                case JsonPropertyType.Ignore:
                case JsonPropertyType.Array:
                case JsonPropertyType.Dictionary:
                    throw new NotSupportedException("SKrqeUIocVYchLEUap");
                    
                                                                                                    case JsonPropertyType.Object:
                                                                                                    case JsonPropertyType.Custom:
                case JsonPropertyType.Collection:
                default:
                                                                                                    return this._itemConverterType;
            }
        }


        /// <summary>
        /// Gets or sets the ItemConverter that will be used to convert the value. This param should be NULL if not used
        /// </summary>
        public Type ItemConverterType
        {
            get
            {
                return _itemConverterType;
            }
            set { _itemConverterType = value; }
        }

        /// <summary>
        /// Gets or sets the parameters passed to the ItemConverter
        /// </summary>
        public string ItemConverterParameters
        {
            get { return _itemConverterParameters; }
            set { _itemConverterParameters = value; }
        }
       
        #endregion
    }

    /// <summary>
    /// This class keeps track of all json properties inside of a c# class
    /// </summary>
    internal sealed class AttributeHelperTypeCache
    {
        #region - Attributes -

        private readonly Dictionary<string, AttributeHelperProperty> _properties;

        #endregion

        #region
        /// <summary>
        /// Constructor that caches all the properties that are tagged with jsonproperty attribute and a a type that is known by the jsonconverter
        /// <param name="type">currentforwhichyouwanttobreaktheproperties</param>
        /// </summary>
        public AttributeHelperTypeCache(Type type)
        {
            //store the dictionary property
            this._properties = new Dictionary<string, AttributeHelperProperty>();

            //get all public fields
            FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);

            //process every field inside of the type
            foreach (FieldInfo field in fields)
            {
                //get the Custom attributes of the property
                object[] att = field.GetCustomAttributes(typeof(AttributeHelperAttribute), false);

                if (att.Length == 0)
                    continue;

                // create a new json property from the attribute information
                AttributeHelperProperty thisProperty = new AttributeHelperProperty((AttributeHelperAttribute)att[0]);

                // set the property name from the field
                thisProperty.ItemName = (string)field.GetValue(null);

                // add the property to the cache
                _properties[thisProperty.ItemName] = thisProperty;
            }
        }


        /// <summary>
        /// Gets the property associated to the key
        /// </summary>
        /// <param name="key">Property key</param>
        /// <returns>Jsonproperty associated to the key</returns>
        public AttributeHelperProperty this[string key]
        {
            get
            {
                AttributeHelperProperty property;
                _properties.TryGetValue(key, out property);
                return property;
            }
        }

        #endregion

    }
}
