/*
 * Maps an upnmhp to and from XML in the same way. wdjmjs scans an XmlReader for one element whose
 * attributes set the nullable boolean cesnuh and the string cesnuf, and for another element whose
 * content becomes cesnug. wdjmjt writes cesnuf and cesnuh as attributes on the current element and
 * cesnug as a child element. Arguments that are not a reader or a writer are ignored.
 */
using System.Xml;
namespace DrabeRelCode.Extensions {
    internal sealed class upnmjd : upnmja, upnmjv {
        private readonly upnmhp _data;
        public upnmjd(upnmhp data) : base(data) {
            _data = data;
        }
        public void wdjmjs(object source) {
            XmlReader reader = source as XmlReader;
            if (reader == null) {
                return;
            }
            while (reader.Read()) {
                if (reader.NodeType != XmlNodeType.Element) {
                    continue;
                }
                if (reader.Name == upnmti.vjwmtr(upnrhr.qvqupl("", 62142), upnrho.qvqupb(1368))) {
                    for (int index = 0; index < reader.AttributeCount; index++) {
                        reader.MoveToAttribute(index);
                        if (rvgfxl(reader)) {
                            continue;
                        }
                        string name = reader.Name;
                        if (name == upnmti.vjwmtr(upnrhr.qvqupl("", 63324), upnrho.qvqupb(1339))) {
                            _data.cesnuh = XmlConvert.ToBoolean(reader.Value);
                        } else if (name == upnmti.vjwmtr(upnrhr.qvqupl("", 62756), upnrho.qvqupb(1369))) {
                            _data.cesnuh = XmlConvert.ToBoolean(reader.Value);
                        } else if (name == upnmti.vjwmtr(upnrhr.qvqupl("", 59101), upnrho.qvqupb(1370))) {
                            _data.cesnuf = reader.Value;
                        }
                    }
                } else if (reader.Name == upnmti.vjwmtr(upnrhr.qvqupl("", 61734), upnrho.qvqupb(808))) {
                    _data.cesnug = rvgfxm(reader);
                }
            }
        }
        public void wdjmjt(object destination) {
            XmlWriter writer = destination as XmlWriter;
            if (writer == null) {
                return;
            }
            // cesnuf is written only when upnmio.cjyfsz reports false for it, and all attributes
            // come before the child element because an XmlWriter refuses attributes after content.
            if (!upnmio.cjyfsz(_data.cesnuf)) {
                writer.WriteAttributeString(upnmti.vjwmtr(upnrhr.qvqupl("", 63598), upnrho.qvqupb(1371)), _data.cesnuf);
            }
            if (_data.cesnuh.HasValue) {
                writer.WriteAttributeString(upnmti.vjwmtr(upnrhr.qvqupl("", 62514), upnrho.qvqupb(348)), XmlConvert.ToString(_data.cesnuh.Value));
            }
            if (!upnmio.cjyfsz(_data.cesnug)) {
                writer.WriteElementString(upnmti.vjwmtr(upnrhr.qvqupl("", 58051), upnrho.qvqupb(1141)), _data.cesnug);
            }
        }
    }
}
