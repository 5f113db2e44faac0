using DrabeRelCode.Extensions;
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Represents the XML metadata stream of a PDF document.
    /// </summary>
    internal sealed class PdfMetadata : PdfDictionary
    {
        /// <summary>
        /// Initializes a new instance of the PdfMetadata class.
        /// </summary>
        public PdfMetadata()
        {
            Elements.SetName(Keys.Type, "/Metadata");
            Elements.SetName(Keys.Subtype, "/XML");
            SetupStream();
        }
        public PdfMetadata(PdfDocument document) : base(document)
        {
            document.objects.AllocateNumber(this);
            Elements.SetName(Keys.Type, "/Metadata");
            Elements.SetName(Keys.Subtype, "/XML");
            SetupStream();
        }

        /// <summary>
        /// Builds the metadata text.
        /// </summary>
        private string GenerateXmp()
        {
            string instanceId = (MetadataSettings.Current.UseUniqueIds ? Guid.NewGuid() : Guid.Empty).ToString();
            string documentId = (MetadataSettings.Current.UseUniqueIds ? Guid.NewGuid() : Guid.Empty).ToString();

            DateTime date = MetadataSettings.Current.CreationDate;
            string creationDate = date.ToString("");
            date = MetadataSettings.Current.CreationDate;
            string modificationDate = date.ToString("");
            string creator = MetadataSettings.Current.Creator;
            string producer = MetadataSettings.Current.Producer;
            string title = MetadataSettings.Current.Title;

            return string.Concat(new string[]
            {
                "", instanceId,
                "", documentId,
                "", creationDate,
                "", modificationDate,
                "", creator,
                "", modificationDate,
                "", producer,
                "", title,
                ""
            });
        }

        /// <summary>
        /// Creates the stream that holds the metadata.
        /// </summary>
        private void SetupStream()
        {
            string xmp = GenerateXmp();
            byte[] bytes = PdfEncoders.Utf8Encoding.GetBytes(xmp);
            CreateStream(bytes);
        }

        /// <summary>
        /// Predefined keys of this dictionary.
        /// </summary>
        internal class Keys : KeysBase
        {
            /// <summary>
            /// The subtype of the stream.
            /// </summary>
            [KeyInfo(KeyType.Name | KeyType.Optional, Title = "XML")]
            public const string Subtype = "/Subtype";

            /// <summary>
            /// The type of the object.
            /// </summary>
            [KeyInfo(KeyType.Name | KeyType.Optional, Title = "Metadata")]
            public const string Type = "/Type";
        }
    }

    /// <summary>
    /// Represents a name in a PDF document.
    /// </summary>
    [DebuggerDisplay("({Value})")]
    internal sealed class PdfName : PdfItem
    {
        private readonly string xmldata;

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfName"/> class.
        /// </summary>
        public PdfName()
        {

            xmldata = "/";
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PdfName"/> class.
        /// </summary>
        public PdfName(string name)
        {

            if (name == null)
                throw new ArgumentNullException("name");
            if (name.Length < 1 || name[0] != '/')
                throw new ArgumentException(Messages.InvalidPdfName);

            xmldata = name;

        }

        public static bool operator !=(PdfName name, string str)
        {
            if (ReferenceEquals(name, null))
                return str != null;
            else
                return name.xmldata != str;
        }

        public static bool operator ==(PdfName name, string str)
        {
            if (ReferenceEquals(name, null))
                return str == null;
            else
                return name.xmldata == str;
        }
        /// <summary>
        /// Writes the name.
        /// </summary>
        internal override void WriteObject(PdfWriter writer)
        {
            writer.Write(this);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return xmldata.Equals(obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return xmldata.GetHashCode();
        }

        /// <summary>
        /// Returns the string of the name.
        /// </summary>
        public override string ToString()
        {
            return xmldata;
        }


        /// <summary>
        /// Returns a new comparer for names.
        /// </summary>
        public static PdfName.PdfNameComparer Comparer
        {
            get { return new PdfName.PdfNameComparer(); }
        }

        /// <summary>
        /// Gets the string representation of the name.
        /// </summary>
        public string Value
        {
            get { return xmldata; }
        }

        /// <summary>
        /// The empty name.
        /// </summary>
        public static readonly PdfName Empty = new PdfName("/");
        /// <summary>
        /// Implements a comparer for names.
        /// </summary>
        public class PdfNameComparer : IComparer<PdfName>
        {
            /// <summary>
            /// Compares two names.
            /// </summary>
            public int Compare(PdfName l, PdfName r)
            {
                if (!ReferenceEquals(l, null))
                {
                    if (!ReferenceEquals(r, null))
                        return string.Compare(l.xmldata, r.xmldata, StringComparison.OrdinalIgnoreCase);
                    return -1;
                }

                if (!ReferenceEquals(r, null))
                    return 1;
                else
                    return 0;
            }
        }
    }
}
