/*
 * Reads and writes an upnmho through XML. wdjmjs scans an XmlReader for one element whose
 * attributes fill three integer fields and a time span, and for another element whose content
 * becomes the string vqhdiu. wdjmjt writes the same values back as attributes on the writer's
 * current element, followed by a child element. Both methods do nothing when given an object of
 * another type, and reading only overwrites fields whose attribute or element is present.
 */
using System.Xml;
namespace DrabeRelCode.Extensions {
    internal sealed class upnmjc : upnmja, upnmjv {
        private readonly upnmho _data;
        public upnmjc(upnmho data) : base(data) {
            _data = data;
        }
        public void wdjmjs(object source) {
            XmlReader reader = source as XmlReader;
            if (reader == null) {
                return;
            }
            // The loop reads to the end of the reader's input instead of stopping at the end of
            // the current element, so matching elements nested anywhere below are also picked up.
            while (reader.Read()) {
                if (reader.NodeType != XmlNodeType.Element) {
                    continue;
                }
                if (reader.Name == upnmti.vjwmtr(upnrhr.qvqupl("", 60261), upnrho.qvqupb(1359))) {
                    for (int index = 0; index < reader.AttributeCount; index++) {
                        reader.MoveToAttribute(index);
                        // Attributes that rvgfxl accepts are skipped, and attributes with
                        // unrecognized names fall through every branch and are ignored.
                        if (rvgfxl(reader)) {
                            continue;
                        }
                        string name = reader.Name;
                        if (name == upnmti.vjwmtr(upnrhr.qvqupl("", 57829), upnrho.qvqupb(1360))) {
                            _data.vqhdip = XmlConvert.ToInt32(reader.Value);
                        } else if (name == upnmti.vjwmtr(upnrhr.qvqupl("", 60865), upnrho.qvqupb(781))) {
                            _data.vqhdiq = XmlConvert.ToInt32(reader.Value);
                        } else if (name == upnmti.vjwmtr(upnrhr.qvqupl("", 62118), upnrho.qvqupb(1361))) {
                            _data.vqhdir = XmlConvert.ToInt32(reader.Value);
                        } else if (name == upnmti.vjwmtr(upnrhr.qvqupl("", 63123), upnrho.qvqupb(1362))) {
                            // XmlConvert expects an xs:duration, so a value such as PT1H30M
                            // becomes 1 hour 30 minutes; ill-formed values throw FormatException,
                            // as bad integers do above.
                            _data.vqhdit = XmlConvert.ToTimeSpan(reader.Value);
                        }
                    }
                } else if (reader.Name == upnmti.vjwmtr(upnrhr.qvqupl("", 63623), upnrho.qvqupb(1363))) {
                    _data.vqhdiu = rvgfxm(reader);
                }
            }
        }
        public void wdjmjt(object destination) {
            XmlWriter writer = destination as XmlWriter;
            if (writer == null) {
                return;
            }
            // The attributes must be written before the child element below, because XmlWriter
            // rejects attributes once element content has started; fields without a value are left
            // out.
            if (_data.vqhdip.HasValue) {
                writer.WriteAttributeString(upnmti.vjwmtr(upnrhr.qvqupl("", 59473), upnrho.qvqupb(537)), XmlConvert.ToString(_data.vqhdip.Value));
            }
            if (_data.vqhdiq.HasValue) {
                writer.WriteAttributeString(upnmti.vjwmtr(upnrhr.qvqupl("", 57731), upnrho.qvqupb(1364)), XmlConvert.ToString(_data.vqhdiq.Value));
            }
            if (_data.vqhdir.HasValue) {
                writer.WriteAttributeString(upnmti.vjwmtr(upnrhr.qvqupl("", 61351), upnrho.qvqupb(1365)), XmlConvert.ToString(_data.vqhdir.Value));
            }
            if (_data.vqhdit.HasValue) {
                writer.WriteAttributeString(upnmti.vjwmtr(upnrhr.qvqupl("", 61269), upnrho.qvqupb(1366)), XmlConvert.ToString(_data.vqhdit.Value));
            }
            if (!upnmio.cjyfsz(_data.vqhdiu)) {
                writer.WriteElementString(upnmti.vjwmtr(upnrhr.qvqupl("", 57692), upnrho.qvqupb(1367)), _data.vqhdiu);
            }
        }
    }
}
