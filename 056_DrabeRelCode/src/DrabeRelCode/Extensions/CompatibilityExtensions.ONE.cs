/*
 * Stores Header items keyed by each item's Name and looks one up by name, returning null instead
 * of throwing when nothing matches.
 */
using System.Collections.ObjectModel;

namespace DrabeRelCode.Extensions
{
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Management;
    using System.Numerics;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Windows;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using File = System.IO.File;
    using Path = System.IO.Path;

    /// <summary>
    /// Provides an implementation of a simple <see cref="System.Collections.ObjectModel.KeyedCollection{TKey, TItem}"/> where key is a string.
    /// </summary>
    /// <inheritdoc/>
    internal sealed class KeyedCollection : System.Collections.ObjectModel.KeyedCollection<string, Header>
    {
        public Header GetItemByName(string name)
        {
            // The base class builds this dictionary lazily; with the default creation threshold it
            // stays null until the first item is added, so an empty collection returns null here.
            var dictionary = Dictionary;
            if (dictionary == null)
            {
                return null;
            }

            Header result;
            // Lookup uses the default string comparer, so names match case-sensitively.
            return dictionary.TryGetValue(name, out result) ? result : null;
        }

        protected override string GetKeyForItem(Header item)
        {
            return item.Name;
        }
    }
}
