/*
 * Turns an XML service description into a device object holding a list of services, a generic
 * service type and a byte payload. LoadFromXML parses the text, keeps the parsed document and
 * passes it to LoadDocument. LoadDocument rebuilds the service list, filling each
 * UPnPServiceIdentity through Read helpers; these get element names from Text and ask the network
 * manager for agents, actions, state variables and service types. It then finds the device element
 * under the root. Depending on that element's namespace, it either parses the whole document as a
 * UPnPApplicationProtocol or reads a named service type and optional base64 data from the device
 * element.
 */
namespace DrabeRelCode.Extensions
{
    using System.Xml;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Agents, actions, state variables and device service types are resolved by name through the
    /// network manager given to the constructor, so that manager must be able to answer every name
    /// the XML uses.
    /// </summary>
    internal sealed class UPnPInternetGateway : IUPnPDevice
    {
        /// <summary>
        /// Set by either device-loading path; a load whose document has no device element leaves
        /// the value from an earlier load in place.
        /// </summary>
        private UPnPServiceType _genericService;
        private UPnPNetworkManager _network;
        private List<IUPnPService> _services;
        /// <summary>
        /// Null until a load supplies data, either from the protocol object's Data or from a base64
        /// data element.
        /// </summary>
        private byte[] _serviceDataList;

        /// <summary>
        /// Assigned before LoadDocument runs, so it still holds the parsed document when loading
        /// later throws.
        /// </summary>
        private XDocument _serviceDefinition;

        public UPnPServiceType GenericServiceType
        {
            get { return _genericService; }
        }

        public byte[] ServiceDataList
        {
            get { return _serviceDataList; }
        }

        public XDocument ServiceDefinition
        {
            get { return _serviceDefinition; }
        }

        /// <summary>
        /// The services list starts empty and is filled only by LoadFromXML.
        /// </summary>
        public UPnPInternetGateway(UPnPNetworkManager network)
        {
            if (network == null) {
                throw new ArgumentNullException(nameof(network));
            }

            _services = new List<IUPnPService>();

            _network = network;
        }

        /// <summary>
        /// Returns the live list, so changes made through it affect the device until the next load
        /// clears it.
        /// </summary>
        public IList<IUPnPService> Services
        {
            get { return _services; }
        }

        /// <summary>
        /// Exposes the same list instance as the public Services property.
        /// </summary>
        IEnumerable<IUPnPService> IUPnPDevice.Services
        {
            get { return _services; }
        }

        /// <summary>
        /// A null argument throws ArgumentNullException before the try block and is not wrapped.
        /// </summary>
        public void LoadFromXML(string xml)
        {
            if (xml == null) {
                throw new ArgumentNullException(nameof(xml));
            }

            try {
                XDocument doc = XDocument.Parse(xml, LoadOptions.None);
                _serviceDefinition = doc;
                LoadDocument(doc, xml);
            } catch (Exception ex) {
	            if (ex is BarcodeReaderException) {
	            	throw;
	            }

	            throw Exceptions.XmlParsingFailed.Create(ex);
            }
        }

        /// <summary>
        /// Every element name, attribute name and message text in this class is obtained through
        /// this lookup by id and key.
        /// </summary>
        private static string Text(int id, int key)
        {
            return StringProtection.Decode(StringPool.Get("", id), ConstantPool.Get(key));
        }

        private void LoadDocument(XDocument document, string source)
        {
            // Clearing first makes repeated loads replace the services instead of appending to
            // them.
            _services.Clear();
            foreach (XElement v in document.Descendants(Text(63461, 1296))) {
                // Every service identity receives the full source XML text, not only its own
                // element.
                UPnPServiceIdentity service = ParseService(v, source);
                _services.Add((IUPnPService)service);
            }

            XElement item = FindDeviceElement(document.Root);
            // Without a device element, only the service list changes on this load.
            if (item == null) {
                return;
            }

            if (item.Name.NamespaceName == UPnPApplicationProtocol.NamespaceName) {
                // The whole document is serialized back to a string and parsed again by the
                // protocol type, not just the device element.
                LoadApplicationProtocol(document);
            } else {
                LoadDeviceElement(item);
            }
        }

        /// <summary>
        /// Each helper reads one optional part of the service element; an exception from the
        /// actions, agents or state variable readers aborts the whole load, so no partly built
        /// identity is added.
        /// </summary>
        private UPnPServiceIdentity ParseService(XElement element, string source)
        {
            var upnPServiceIdentity = new UPnPServiceIdentity(source);
            ReadMultiClientServer(element, upnPServiceIdentity);
            ReadActions(element, upnPServiceIdentity.ServiceAction);
            upnPServiceIdentity.CreatedDate = ReadDate(element, Text(62138, 1297));
            ReadAgents(element, upnPServiceIdentity.ServiceObjectIdentifier);
            upnPServiceIdentity.ExpirationDate = ReadDate(element, Text(60993, 1298));
            ReadStateVariables(element, upnPServiceIdentity.ServiceIdentifier);
            upnPServiceIdentity.ModifiedDate = ReadDate(element, Text(61576, 1299));
            upnPServiceIdentity.Type = UPnPConvert.ToString(element, Text(60806, 1300));
            ReadControlUrls(element, upnPServiceIdentity.ControlURL);
            upnPServiceIdentity.ServiceDescriptionURL = UPnPConvert.ToString(element, Text(58219, 1301));
            ReadRedirection(element, upnPServiceIdentity);
            ReadSubscriptionUrls(element, upnPServiceIdentity.SubscriptionURL);
            return upnPServiceIdentity;
        }

        /// <summary>
        /// Redirection is assigned only when the child element exists; otherwise the identity keeps
        /// whatever its constructor set.
        /// </summary>
        private void ReadRedirection(XElement element, UPnPServiceIdentity identity)
        {
            XElement xElement = element.Element(Text(57989, 1302));
            if (xElement != null) {
                var uPnPRedirection = new UPnPRedirection();
                uPnPRedirection.DefaultControlURL = UPnPConvert.ToString(xElement, Text(63327, 1303));
                uPnPRedirection.DefaultDescriptionURL = UPnPConvert.ToString(xElement, Text(58235, 1010));
                uPnPRedirection.SecureDescriptionURL = UPnPConvert.ToString(xElement, Text(62392, 1304));
                uPnPRedirection.Name = UPnPConvert.ToString(xElement, Text(60661, 1147));
                uPnPRedirection.SecureControlURL = UPnPConvert.ToString(xElement, Text(61004, 1305));
                uPnPRedirection.DefaultNotificationLink = UPnPConvert.ToBoolean(xElement, Text(59091, 1306));
                identity.Redirection = uPnPRedirection;
            }
        }

        /// <summary>
        /// Same pattern as ReadRedirection: the MultiClientServer part is created only when its
        /// child element is present.
        /// </summary>
        private void ReadMultiClientServer(XElement element, UPnPServiceIdentity identity)
        {
            XElement xElement = element.Element(Text(61980, 1307));
            if (xElement != null) {
                var uPnPMultiClientServer = new UPnPMultiClientServer();
                uPnPMultiClientServer.MulticastIP = UPnPConvert.ToString(xElement, Text(61890, 1308));
                uPnPMultiClientServer.Name = UPnPConvert.ToString(xElement, Text(60924, 1309));
                uPnPMultiClientServer.LocalAddress = UPnPConvert.ToString(xElement, Text(61590, 1310));
                uPnPMultiClientServer.LocalPort = UPnPConvert.ToInt32(xElement, Text(58170, 1311));
                uPnPMultiClientServer.Protocol = UPnPConvert.ToString(xElement, Text(58902, 1312));
                uPnPMultiClientServer.Location = UPnPConvert.ToString(xElement, Text(59801, 1313));
                identity.MultiClientServer = uPnPMultiClientServer;
            }
        }

        private DateTime? ReadDate(XElement element, string name)
        {
            return UPnPConvert.ToDateTime(element, name);
        }

        /// <summary>
        /// Descendants matches elements at any depth below the service, and each match's scheme,
        /// host, path and query become one string through UPnPControlEntry.ToString.
        /// </summary>
        private void ReadControlUrls(XElement element, ICollection<string> urls)
        {
            foreach (XElement item in element.Descendants(Text(63476, 1314))) {
                var entry = new UPnPControlEntry();
                entry.Scheme = UPnPConvert.ToString(item, Text(61603, 1315));
                entry.Path = UPnPConvert.ToString(item, Text(59325, 1316));
                entry.Host = UPnPConvert.ToString(item, Text(57776, 1317));
                entry.Query = UPnPConvert.ToString(item, Text(62207, 1318));
                urls.Add(entry.ToString());
            }
        }

        private void ReadSubscriptionUrls(XElement element, ICollection<string> urls)
        {
            XElement xElement = element.Element(Text(58639, 1319));
            if (xElement != null) {
                // Each direct child adds its text content as one URL; a child with no text adds an
                // empty string.
                foreach (XElement item in xElement.Elements()) {
                    string value = item.Value;
                    if (value != null) {
                        urls.Add(item.Value);
                    }
                }
            }
        }

        private void ReadStateVariables(XElement element, ICollection<StateVariable> variables)
        {
            XElement xElement = element.Element(Text(63061, 1320));
            if (xElement != null) {
                // Items are handled in document order; Description and Timestamp are set after
                // ResolveStateVariable ran ReadXml, so these two values override anything ReadXml
                // assigned.
                foreach (XElement item in xElement.Descendants(Text(62823, 1321))) {
                    var stateVariable = ResolveStateVariable(item);
                    if (stateVariable == null) {
                        continue;
                    }

                    stateVariable.Description = UPnPConvert.ToString(item, Text(57894, 1322));
                    stateVariable.Timestamp = UPnPConvert.ToDateTime(item, Text(63461, 1323));
                    variables.Add(stateVariable);
                }
            }
        }

        /// <summary>
        /// Each direct child must name an agent, or the whole load fails with
        /// InvalidOperationException.
        /// </summary>
        private void ReadAgents(XElement element, ICollection<UPnPAgent> agents)
        {
            XElement xElement = element.Element(Text(61716, 1324));
            if (xElement != null) {
                foreach (XElement item in xElement.Elements()) {
                    string text = UPnPConvert.ToString(item, Text(57739, 1325));
                    if (string.IsNullOrEmpty(text)) {
                        throw new InvalidOperationException(Text(62759, 1326));
                    }

                    // The object returned by the network manager is modified in place and then
                    // added to the list.
                    UPnPAgent uPnPAgent = _network.GetAgent(text);
                    // AgentUri takes the child's full text content, which includes the text of any
                    // nested elements.
                    uPnPAgent.AgentUri = item.Value;
                    uPnPAgent.Description = UPnPConvert.ToString(item, Text(60273, 1327));
                    agents.Add(uPnPAgent);
                }
            }
        }

        /// <summary>
        /// Works like ReadAgents: each child must name an action, and the action returned by the
        /// network manager receives the flags, timestamp, order and description read from that
        /// child.
        /// </summary>
        private void ReadActions(XElement element, ICollection<UPnPAction> actions)
        {
            XElement xElement = element.Element(Text(58484, 1328));
            if (xElement != null) {
                foreach (XElement item in xElement.Elements()) {
                    string text = UPnPConvert.ToString(item, Text(60151, 1329));
                    if (string.IsNullOrEmpty(text)) {
                        throw new InvalidOperationException(Text(58579, 1330));
                    }

                    UPnPAction uPnPAction = _network.GetAction(text);
                    uPnPAction.IsEnabled = UPnPConvert.ToBoolean(item, Text(61470, 557));
                    uPnPAction.IsVisible = UPnPConvert.ToBoolean(item, Text(62887, 1331));
                    uPnPAction.Timestamp = UPnPConvert.ToDateTime(item, Text(61959, 1332));
                    uPnPAction.Order = UPnPConvert.ToInt32(item, Text(59262, 1333));
                    uPnPAction.Description = UPnPConvert.ToString(item, Text(63681, 1334));
                    actions.Add(uPnPAction);
                }
            }
        }

        /// <summary>
        /// The type name comes from a namespaced attribute; a missing attribute or an unresolvable
        /// name throws BarcodeReaderException, which LoadFromXML lets through unwrapped.
        /// </summary>
        private StateVariable ResolveStateVariable(XElement element)
        {
            XAttribute attribute = element.Attribute(XName.Get(Text(57423, 1335), Text(59678, 1336)));
            if (attribute == null) {
                throw new BarcodeReaderException(BarcodeReaderError.MissingAttribute);
            }

            string typeName = attribute.Value;
            StateVariable stateVariable = _network.ResolveStateVariable(typeName, element.ToString());
            if (stateVariable == null) {
                throw new BarcodeReaderException(string.Format(Text(60604, 1337), typeName));
            }

            // A variable that cannot read XML itself is wrapped by an adapter; when neither is
            // available, the variable is returned as the network manager built it.
            IUPnPXmlSerializable serializable = stateVariable as IUPnPXmlSerializable;
            if (serializable == null) {
                serializable = UPnPXmlAdapter.Create(stateVariable);
            }

            if (serializable != null) {
                // A fresh reader over the same element lets the variable fill its own state from
                // the XML.
                using (XmlReader reader = element.CreateReader()) {
                    serializable.ReadXml(reader);
                }
            }

            return stateVariable;
        }

        /// <summary>
        /// A null root yields null; an unqualified device element wins over one in the protocol
        /// namespace when both exist.
        /// </summary>
        public static XElement FindDeviceElement(XElement root)
        {
            if (root == null) {
                return null;
            }

            XElement xElement = root.Element(Text(57455, 1338));
            if (xElement == null) {
                xElement = root.Element(XName.Get(Text(57455, 1338), UPnPApplicationProtocol.NamespaceName));
            }

            return xElement;
        }

        private void LoadApplicationProtocol(XDocument document)
        {
            var uPnPApplicationProtocol = UPnPApplicationProtocol.Parse(document.ToString());
            // The protocol object itself becomes the generic service type, and its Data becomes
            // the service data.
            _genericService = uPnPApplicationProtocol;
            _serviceDataList = uPnPApplicationProtocol.Data;
        }

        /// <summary>
        /// A missing type child returns with nothing changed; a type child with no value throws
        /// BarcodeReaderException; a name the network manager does not know throws
        /// NotSupportedException.
        /// </summary>
        private void LoadDeviceElement(XElement device)
        {
            XElement xElement = device.Element(Text(59732, 1339));
            if (xElement == null) {
                return;
            }

            var text = UPnPConvert.ToString(xElement, Text(63077, 1340));
            if (text == null) {
                throw new BarcodeReaderException(Text(60789, 1341));
            }

            UPnPServiceType serviceType = ResolveServiceType(text);
            if (serviceType == null) {
                throw new NotSupportedException(string.Format(Text(62279, 1342), text));
            }

            // The service type reads the entire device element, not only the type child.
            using (XmlReader reader = device.CreateReader()) {
                ReadServiceType(serviceType, reader);
            }

            // Assigned only after ReadServiceType has finished without an exception.
            _genericService = serviceType;

            XElement dataElement = device.Element(Text(57877, 771));
            if (dataElement != null) {
                // The data element is optional, and without it the earlier bytes remain; for
                // example "AQID" decodes to the bytes 1, 2, 3, while invalid base64 throws
                // FormatException, which LoadFromXML wraps.
                _serviceDataList = Convert.FromBase64String(dataElement.Value);
            }
        }

        private UPnPServiceType ResolveServiceType(string name)
        {
            return _network.GetServiceType(name);
        }

        private static void ReadServiceType(UPnPServiceType serviceType, XmlReader reader)
        {
            // A type that is not serializable is used exactly as the network manager returned it.
            IUPnPXmlSerializable serializable = serviceType as IUPnPXmlSerializable;
            if (serializable != null) {
                serializable.ReadXml(reader);
            }
        }
    }
}
