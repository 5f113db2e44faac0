using System;
using System.Collections;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Represents a name/value pair.
    /// </summary>
    internal sealed class DataAttribute : wcrijt
    {
        string name;
        object value;

        /// <summary>
        /// Gets or sets the property name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets the raw, un-serialized value of the property.
        /// </summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public override bool sbyvlr
        {
            get { return true; }
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="DataAttribute"/> class.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
        public DataAttribute(string name)
        {
            if (name == null)
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63462), wcrmye.sqfrgc(961)));
            this.Name = name;
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="DataAttribute"/> class.
        /// </summary>
        /// <param name="name">Name of the attribute.</param>
        /// <param name="value">Initial value of the attribute.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> is <see langword="null"/>.</exception>
        public DataAttribute(string name, object value) : this(name)
        {
            this.Value = value;
        }

        /// <summary>
        /// Appends a value.
        /// </summary>
        /// <param name="value">The value to be appended.</param>
        public override void Add(object value)
        {
            if ((this.Value is DataArray))
                ((DataArray)(this.Value)).Add(value);
            else
                this.Value = value;
        }

        public override string ToString()
        {
            wcrijs serializer = new wcrijs { rfaujg = this.hleqlx };
            serializer.buvcjf(this);
            return serializer.ToString();
        }
    }

    /// <summary>
    /// Provides access to an array of values.
    /// </summary>
    internal sealed class DataArray : wcrijt
    {
        List<object> values;

        /// <summary>
        /// Gets a list of values in the array.
        /// </summary>
        public List<object> Values
        {
            get { return this.values; }
            set { this.values = value; }
        }

        public override bool hleqlz
        {
            get { return true; }
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="DataArray"/> class.
        /// </summary>
        public DataArray()
        {
            this.Values = new List<object>();
        }

        /// <summary>
        /// Appends a value.
        /// </summary>
        /// <param name="value">The value to be appened.</param>
        public override void Add(object value)
        {
            this.Values.Add(value);
        }

        public override string ToString()
        {
            wcrijs serializer = new wcrijs { rfaujg = this.hleqlx };
            serializer.buvcje(this);
            return serializer.ToString();
        }
    }

    /// <summary>
    /// Provides access to an array of <see cref="DataAttribute"/> values.
    /// </summary>
    internal sealed class DataAttributeList : wcrijt, IList<DataAttribute>, ICollection<DataAttribute>, IEnumerable<DataAttribute>
    {
        List<DataAttribute> attributes;

        /// <summary>
        /// Gets the list of <see cref="DataAttribute"/> values in the array.
        /// </summary>
        public List<DataAttribute> Attributes
        {
            get { return attributes; }
        }

        /// <summary>
        /// Gets or sets a <see cref="DataAttribute"/> value by name.
        /// </summary>
        public object this[string property]
        {
            get
            {
                DataAttribute attribute = Find(property);
                if (attribute != null)
                    return attribute.Value;
                return null;
            }
            set
            {
                DataAttribute attribute = Find(property);
                if (attribute != null)
                {
                    attribute.Value = value;
                    return;
                }
                AddAttribute(property, value);
            }
        }

        /// <summary>
        /// Gets or sets a value a the specified index.  (Value may not be <see langword="null"/>.)
        /// </summary>
        /// <param name="index">Index of value to be retrieved or set.</param>
        /// <exception cref="ArgumentNullException">Value is <see langword="null"/>.</exception>
        public DataAttribute this[int index]
        {
            get { return attributes[index]; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58263), wcrmye.sqfrgc(962)));
                attributes[index] = value;
            }
        }

        public override bool vxtnlf
        {
            get { return true; }
        }

        public int Count
        {
            get { return attributes.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="DataAttributeList"/> class.
        /// </summary>
        public DataAttributeList()
        {
            attributes = new List<DataAttribute>();
        }

        public void Clear()
        {
            attributes.Clear();
        }

        /// <summary>
        /// Appends a value or values.
        /// </summary>
        /// <param name="value">The value to be appended, which may be a single <see cref="DataAttribute"/> value or <see cref="IDictionary"/> of 
        /// <see cref="string"/>-<see cref="object"/> pairs.</param>
        /// <exception cref="NotSupportedException">Type of <paramref name="value"/> is not supported.</exception>
        public override void Add(object value)
        {
            if (value == null)
                return;
            DataAttribute property = value as DataAttribute;
            if (property != null)
                // Add attribute
                this.Add(property);
            else if (value is IDictionary)
                // Add dictionary
                AddDictionary((IDictionary)value);
            else
                throw new NotSupportedException(string.Format(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57876), wcrmye.sqfrgc(963)), value.GetType()));
        }

        /// <summary>
        /// Appends a <see cref="DataAttribute"/> value.
        /// </summary>
        /// <param name="property">The attribute to be appended.</param>
        /// <exception cref="ArgumentNullException"><paramref name="property"/> is <see langword="null"/>.</exception>
        public void Add(DataAttribute property)
        {
            if (property == null)
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61353), wcrmye.sqfrgc(964)));
            attributes.Add(property);
        }

        /// <summary>
        /// Append a <see cref="string"/>-<see cref="object"/> name/value pair.
        /// </summary>
        /// <param name="name">The name of the value to be appended.</param>
        /// <param name="value">The value to be appended.</param>
        public void AddIfNotNull(string name, object value)
        {
            if (value == null)
                return;
            this.attributes.Add(new DataAttribute(name, value));
        }

        /// <summary>
        /// Append a value unless it is a null, an empty string or an empty list.
        /// </summary>
        /// <param name="name">The name of the value to be appended.</param>
        /// <param name="value">The value to be appended.</param>
        public void AddIfNotEmpty(string name, object value)
        {
            if (value == null)
                return;
            if ((value is string) && string.IsNullOrEmpty((string)value))
                return;
            if (((value) is IList) && ((IList)(value)).Count == 0)
                return;
            this.attributes.Add(new DataAttribute(name, value));
        }

        /// <summary>
        /// Appends a new <see cref="DataAttribute"/> attribute.
        /// </summary>
        /// <param name="name">The attribute name to be appened.</param>
        /// <param name="value">The attribute value to be appended.</param>
        public void AddAttribute(string name, object value)
        {
            this.attributes.Add(new DataAttribute(name, value));
        }

        /// <summary>
        /// Appends a series of <see cref="string"/>-<see cref="object"/> pairs.
        /// </summary>
        /// <param name="value">The dictionary from which name/value pairs are to be obtained and appended.</param>
        public void AddDictionary(IDictionary value)
        {
            if (value == null)
                return;
            IDictionaryEnumerator ide = value.GetEnumerator();
            try
            {
                while (ide.MoveNext())
                    if (ide.Key is string)
                        attributes.Add(new DataAttribute((string)(ide.Key), (ide.Value)));
            }
            finally
            {
                (ide as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// Appends a <see cref="string"/> value if it is not <see langword="null"/> or an empty string.
        /// </summary>
        /// <param name="name">Name of value to be appended.</param>
        /// <param name="value">Value to be appended.</param>
        public void AddString(string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            this.attributes.Add(new DataAttribute(name, (value)));
        }

        public override string ToString()
        {
            wcrijs serializer = new wcrijs { rfaujg = this.hleqlx };
            serializer.buvcjd(this);
            return serializer.ToString();
        }

        public IEnumerator<DataAttribute> GetEnumerator()
        {
            return attributes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public int IndexOf(DataAttribute item)
        {
            return attributes.IndexOf(item);
        }

        /// <exception cref="ArgumentNullException"><paramref name="item"/> is <see langword="null"/>.</exception>
        public void Insert(int index, DataAttribute item)
        {
            if (item == null)
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61753), wcrmye.sqfrgc(965)));
            attributes.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            attributes.RemoveAt(index);
        }

        public bool Remove(DataAttribute item)
        {
            return attributes.Remove(item);
        }

        public bool Contains(DataAttribute item)
        {
            return attributes.Contains(item);
        }

        public void CopyTo(DataAttribute[] array, int arrayIndex)
        {
            attributes.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Finds an element by name in the collection.
        /// Returns a reference to the first element in the collection with name
        /// <paramref name="name"/> or <see langword="null"/> if not found.
        /// </summary>
        /// <param name="name">Element name to find</param>
        /// <returns>Returns a reference to the first element in the collection with a matching name, or null if not found.</returns>
        private DataAttribute Find(string name)
        {
            int index = FindIndex(name);
            if (index == -1)
                return null;
            return attributes[index];
        }

        /// <summary>
        /// Finds an element by name in the collection. Returns the index of the first property in the collection 
        /// with name <paramref name="name"/>, or -1 if not found.
        /// </summary>
        /// <param name="name">Name of the attribute to find.</param>
        /// <returns>Index of element</returns>
        private int FindIndex(string name)
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                DataAttribute property = attributes[i];
                if ((property == null) || (property.Name != name))
                    continue;
                return i;
            }
            return -1;
        }
    }

    /// <summary>
    /// Defines a serialisation exception.
    /// </summary>
    internal sealed class DataSerializationException : Exception
    {
        private int lineNumber;

        /// <summary>
        /// Gets the line number on which the error occurred.
        /// </summary>
        public int LineNumber
        {
            get { return lineNumber; }
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="DataSerializationException"/> class.
        /// </summary>
        /// <param name="message">Message to be incorporated into the exception.</param>
        public DataSerializationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="DataSerializationException"/> class.
        /// </summary>
        /// <param name="message">Message to be incorporated into the exception.</param>
        /// <param name="lineNumber">Number of the line on which the error occurred.</param>
        public DataSerializationException(string message, int lineNumber)
            : base(message)
        {
            this.lineNumber = lineNumber;
        }

        /// <summary>
        /// Gets a message describing the error.
        /// </summary>
        public override string Message
        {
            get { return string.Format(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62912), wcrmye.sqfrgc(966)), LineNumber, base.Message); }
        }
    }
}
