/*
 * Reads and writes license values as XML against the shyclw object given to the constructor.
 * vkilgw walks an XmlReader through every element: it hands each attribute of an "Approved"
 * element to the inherited gebxux, and stores the values of "InvalidExceptionMessage" and
 * "Signature" elements, fetched through gebxuy, on that object. The signature is kept as
 * Base64-decoded bytes. vkilgx writes the message and signature back out as elements.
 */
using System;
using System.Xml;

namespace DrabeRelCode.Extensions {
    sealed class shycnb: shycnj, shycoe
    {
        readonly shyclw license;
        public shycnb(shyclw aqm)
        : base(aqm)
        {
            // The same shyclw also goes to the base constructor, so this class and its base work
            // on one object.
            license = aqm;
        }
        public void vkilgw(object aqqr)
        {
            // Any argument that is not an XmlReader, null included, makes the call return without
            // doing anything.
            var reader = aqqr as XmlReader;
            if (reader == null)
            {
                return;
            }
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (reader.Name == "Approved")
                {
                     for (var index = 0; index < reader.AttributeCount; index++)
                     {
                         // Moves the reader onto each attribute in turn before gebxux is called
                         // with it.
                         reader.MoveToAttribute(index);
                         gebxux(reader);
                     }
                }
                else
                {
                    if (reader.Name == "InvalidExceptionMessage")
                        license.quofbz = gebxuy(reader);
                    else if (reader.Name == "Signature"){
                        var signature = gebxuy(reader);
                        if (!shycmx.kmynpx(signature))
                        {
                            // Convert.FromBase64String throws FormatException on text that is not
                            // valid Base64, which ends the read at this element.
                            license.quofca = Convert.FromBase64String(signature);
                        }
                    }
                }
            }
        }
        public void vkilgx(object aqqz)
        {
            var writer = aqqz as XmlWriter;
            if (writer == null)
            {
                return;
            }
            if (!shycmx.kmynpx(license.quofbz))
            {
                writer.WriteElementString("InvalidExceptionMessage", license.quofbz);
            }
            // A null or empty byte array writes no Signature element, so reading the output back
            // leaves quofca as it was.
            if (license.quofca != null && license.quofca.Length != 0)
            {
                writer.WriteElementString("Signature", Convert.ToBase64String(license.quofca));
            }
        }
    }
}
