/*
 * Two ISearch adapters copy sitemap XML into a source object and back. Read scans every node of an
 * XmlReader and stores matching element attributes (and, for the index, the lastmod element) on
 * the source, skipping any attribute that IsIgnored flags. Write emits the stored values on an
 * XmlWriter, each guarded by Initialized. Both methods return quietly when the argument is not the
 * expected reader or writer, and they share state only through the source given to the
 * constructor.
 */
using System.Xml;
using DrabeRelCode.Extensions.Search;

namespace DrabeRelCode.Extensions
{
    /// <summary>Represents a data for sitemap.xml</summary>
    internal sealed class SitemapIndexData : SearchData, ISearch
    {
        /// <summary>
        /// Object that Read fills and Write reads; the same instance is also handed to the base
        /// constructor.
        /// </summary>
        private readonly SitemapIndex source;
        
        /// <inheritdoc />
        public SitemapIndexData(SitemapIndex source)
            : base(source)
        {
            this.source = source;
        }
        
        /// <inheritdoc />
        public void Read(object data)
        {
            XmlReader xmlReader = data as XmlReader;

            // A null or non-XmlReader argument makes Read a no-op rather than an error.
            if (xmlReader == null)
                return;
            
            // Consumes the reader to its end, so one call handles all remaining nodes.
            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (xmlReader.Name == "sitemap")
                        {
                            for (int i = 0; i < xmlReader.AttributeCount; i++)
                            {
                                // The reader must sit on an attribute to expose its Name and
                                // Value; the next Read still moves on past the element.
                                xmlReader.MoveToAttribute(i);
                                if (this.IsIgnored(xmlReader))
                                    continue;
                                if (xmlReader.Name == "src")
                                {
                                    // Each sitemap element overwrites the same property, so with
                                    // several src attributes the last one read wins.
                                    this.source.PasswordSrc = xmlReader.Value;
                                }
                            }
                        }
                        else if (xmlReader.Name == "lastmod")
                            this.source.PCEO = this.ActualDate(xmlReader);
                        
                        break;
                }
            }
        }
        
        /// <inheritdoc />
        public void Write(object data)
        {
            var xmlWriter = data as XmlWriter;

            if (xmlWriter == null)
                return;
            
            // The attribute is written before the element because XmlWriter rejects
            // WriteAttributeString once element content has been written.
            if (!this.Initialized(this.source.PasswordSrc))
                xmlWriter.WriteAttributeString("src", this.source.PasswordSrc);
            if (!this.Initialized(this.source.PCEO))
                xmlWriter.WriteElementString("lastmod", this.source.PCEO);
        }
    }

    /// <summary>Represents a data for sitemap.xml</summary>
    internal sealed class SitemapData : SearchData, ISearch
    {
        private readonly Sitemap source;
        
        /// <inheritdoc />
        public SitemapData(Sitemap source)
            : base(source)
        {
            this.source = source;
        }
        
        /// <inheritdoc />
        public void Read(object data)
        {
            XmlReader xmlReader = data as XmlReader;

            if (xmlReader == null)
                return;
            
            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (xmlReader.Name == "url")
                        {
                            for (int i = 0; i < xmlReader.AttributeCount; i++)
                            {
                                xmlReader.MoveToAttribute(i);
                                if (this.IsIgnored(xmlReader))
                                    continue;
                                string name = xmlReader.Name;
                                // Both changefreq and frequency land in AlternativeRecord, so if
                                // an element has both, the later attribute overwrites the earlier
                                // one.
                                if (name == "loc")
                                    this.source.PasswordSrc = xmlReader.Value;
                                else if (name == "changefreq")
                                    this.source.AlternativeRecord = xmlReader.Value;
                                else if (name == "frequency")
                                    this.source.AlternativeRecord = xmlReader.Value;
                            }
                        }
                        
                        break;
                }
            }
        }
        
        /// <inheritdoc />
        public void Write(object data)
        {
            var xmlWriter = data as XmlWriter;

            if (xmlWriter == null)
                return;
            
            if (!this.Initialized(this.source.PasswordSrc))
                xmlWriter.WriteAttributeString("loc", this.source.PasswordSrc);
            
            // Only the changefreq name is written, so a value read from frequency is written back
            // out as changefreq.
            if (!this.Initialized(this.source.AlternativeRecord))
                xmlWriter.WriteAttributeString("changefreq", this.source.AlternativeRecord);
        }
    }
}
