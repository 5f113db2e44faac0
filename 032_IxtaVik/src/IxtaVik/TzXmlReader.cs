using System.Data;
using System.IO;

namespace IxtaVik
{
    /// <summary>Reads data set XML (backups, templates) through GuidOverrideXmlReader, which fetches no external entities.</summary>
    public static class TzXmlReader
    {
        public static XmlReadMode ReadXml(DataSet ds, string path)
        {
            using (var reader = new GuidOverrideXmlReader(path))
                return ds.ReadXml(reader);
        }

        public static XmlReadMode ReadXml(DataSet ds, TextReader input)
        {
            using (var reader = new GuidOverrideXmlReader(input))
                return ds.ReadXml(reader);
        }
    }
}
