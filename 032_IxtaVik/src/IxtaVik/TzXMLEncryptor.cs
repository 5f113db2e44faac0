using System;
using System.IO;
using System.Text;

namespace IxtaVik
{
    /// <summary>
    /// Encrypts an exported XML file in place with a client's pass phrase (TzUtils.EncodeString),
    /// and decrypts it again for the import. An encrypted file is the marker followed by the
    /// encoded text.
    /// </summary>
    public static class TzXMLEncryptor
    {
        private const string Marker = "TZXMLENC:";

        public static void Encrypt(string fileName, string passPhrase)
        {
            string xml = File.ReadAllText(fileName, Encoding.UTF8);
            File.WriteAllText(fileName, Marker + TzUtils.EncodeString(xml, passPhrase), Encoding.ASCII);
        }

        /// <summary>Whether the file is one that Encrypt wrote.</summary>
        public static bool IsEncrypted(string fileName)
        {
            var head = new char[Marker.Length];
            using (var reader = new StreamReader(fileName, Encoding.ASCII))
                return reader.ReadBlock(head, 0, head.Length) == head.Length && new string(head) == Marker;
        }

        /// <summary>Decrypts the file in place; a wrong pass phrase throws.</summary>
        public static void Decrypt(string fileName, string passPhrase)
        {
            string text = File.ReadAllText(fileName, Encoding.ASCII);
            File.WriteAllText(fileName, TzUtils.DecodeString(text.Substring(Marker.Length), passPhrase), Encoding.UTF8);
        }
    }
}
