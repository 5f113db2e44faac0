/*
 * Turns an XML string into a list of service models, plus an optional embedded model and its raw
 * bytes, and keeps the parsed XDocument. nmcued is the entry point: it parses the text, stores the
 * document and hands it to Convert. Convert rebuilds the service list, making one shycnc per
 * matching descendant through ParseService and its helper parsers. It then looks for an embedded
 * element under the root and picks one of two paths by that element's namespace: the whole
 * document goes to shycin.gdnvis, or a legacy path resolves a model by type name and decodes
 * base64 data. The shycnh resolver passed to the constructor creates every time slot, opening
 * hours and embedded model object.
 */
namespace DrabeRelCode.Extensions
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using global::System.Xml.Linq;

    /// <summary>
    /// The explicit shycjd.ufpydp member and the public oxsohl property both hand out the same list
    /// instance.
    /// </summary>
    internal sealed class shycni : shycjd
    {
        /// <summary>
        /// Set only by HandleOdsDoc or by HandleLegacyOdsElement, after the resolved model has read
        /// itself from the element.
        /// </summary>
        private shycjn _odsModel;

        private shycnh _resolver;

        /// <summary>
        /// Created once in the constructor and never replaced; Convert clears it, so a list
        /// reference obtained through oxsohl sees its contents change on the next parse.
        /// </summary>
        private List<shycod> _services;

        /// <summary>
        /// On the namespaced path this comes from the model's qwfdro; on the legacy path it is
        /// decoded from the data child's base64 text.
        /// </summary>
        private byte[] _odsData;

        /// <summary>
        /// Assigned before Convert runs, so if conversion throws, the new document is still stored
        /// while the service list may hold only the services built before the failure.
        /// </summary>
        private XDocument _document;

        public shycni(shycnh asb)
        {
            // The resolver is required up front because every day entry, opening hours entry and
            // embedded model is created through it.
            if (asb == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("wcfte", 60790), shyhmb.dpdmfl(493)));
            }

            _services = new List<shycod>();

            _resolver = asb;
        }

        /// <summary>
        /// Gets the parsed services.
        /// </summary>
        public IList<shycod> oxsohl => _services;

        IEnumerable<shycod> shycjd.ufpydp => _services;

        /// <summary>
        /// Gets the embedded model.
        /// </summary>
        public shycjn oxsohi => _odsModel;

        /// <summary>
        /// Gets the bytes content of the embedded model.
        /// </summary>
        public byte[] oxsohj => _odsData;

        /// <summary>
        /// Gets the parsed document.
        /// </summary>
        public XDocument oxsohk => _document;

        #region Private properties and methods.

        /// <summary>
        /// Parses the given XML content.
        /// </summary>
        /// <param name="aqsz">The XML content.</param>
        public void nmcued(string aqsz)
        {
            if (aqsz == null)
            {
                // This check sits outside the try block, so the ArgumentNullException reaches the
                // caller unwrapped.
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61652), shyhmb.dpdmfl(1295)));
            }

            // Malformed XML makes XDocument.Parse throw, and that exception takes the wrapping
            // branch below like any other failure.
            try
            {
                XDocument xDoc = XDocument.Parse(aqsz, LoadOptions.None);

                _document = xDoc;
                // The raw text is passed along as well because each service model is constructed
                // from the full payload string, not from its own element.
                Convert(xDoc, aqsz);
            }
            catch (Exception e)
            {
                // shyche exceptions are rethrown as they are with their stack intact; every other
                // exception, such as XmlException, InvalidOperationException,
                // NotSupportedException or FormatException, is converted by ptrbyg and the
                // returned exception is thrown.
                if (e is shyche)
                {
                    throw;
                }

                throw shycnw.nxtqsp.ptrbyg(e);
            }
        }

        private void Convert(XDocument xDoc, string xmlPayload)
        {
            List<shycod> root = _services;
            // Clearing first keeps repeated calls from piling services from earlier payloads onto
            // the new ones.
            root.Clear();

            // Descendants matches at any depth in document order, so each matching element, nested
            // or not, becomes its own service entry.
            foreach (XElement current in xDoc.Descendants(shycxr.jhdhry(shyhme.dpdmfv("wcftew", 59377), shyhmb.dpdmfl(1296))))
            {
                shycnc service = ParseService(current, xmlPayload);

                _services.Add(service);
            }

            // Only direct children of the root are searched for the embedded element; when none is
            // found, parsing ends with just the services.
            XElement xElement = nmcudx(xDoc.Root);
            if (xElement is null)
            {
                return;
            }

            // A match in the shycin.flwalc namespace selects the document-based path; an
            // unqualified match falls through to the legacy element handler.
            if (xElement.Name.NamespaceName == shycin.flwalc)
            {
                HandleOdsDoc(xDoc);
                return;
            }

            HandleLegacyOdsElement(xElement);
        }

        /// <summary>
        /// Each helper fills one part of the model from the service element. Most helpers return
        /// quietly when their element is missing, but a time slot child without a day value throws
        /// InvalidOperationException, and an opening hours entry without its type attribute, or
        /// with a type the resolver cannot create, throws shyche.
        /// </summary>
        private shycnc ParseService(XElement service, string service1)
        {
            shycnc service1Model = new shycnc(service1);

            ParseCollectionOptions(service, service1Model);
            // The ParseTimeSlots overload is chosen by the element type of the target collection,
            // shycny or shycnx, and each overload reads a differently named child element.
            ParseTimeSlots(service, service1Model.tmsvqk);
            service1Model.tmsvqd = ParseDate(service, shycxr.jhdhry(shyhme.dpdmfv("wcftej", 58917), shyhmb.dpdmfl(1297)));
            ParseTimeSlots(service, service1Model.tmsvql);
            service1Model.tmsvqf = ParseDate(service, shycxr.jhdhry(shyhme.dpdmfv("wcftek", 58116), shyhmb.dpdmfl(1298)));
            // Likewise, the ParseOpeningHours overload is chosen by the collection type: a string
            // collection receives plain child text, while a shycls collection receives typed
            // models.
            ParseOpeningHours(service, service1Model.tmsvqm);
            service1Model.tmsvqe = ParseDate(service, shycxr.jhdhry(shyhme.dpdmfv("wcftel", 60433), shyhmb.dpdmfl(1299)));
            service1Model.tmsvqc = shycmx.kmynqj(service, shycxr.jhdhry(shyhme.dpdmfv("wcfhwa", 57641), shyhmb.dpdmfl(1300)));
            ParseDetailsOfGoods(service, service1Model.tmsvqi);
            service1Model.tmsvqb = shycmx.kmynqj(service, shycxr.jhdhry(shyhme.dpdmfv("wcftem", 57831), shyhmb.dpdmfl(1301)));
            ParseServiceDescription(service, service1Model);
            ParseOpeningHours(service, service1Model.tmsvqj);

            return service1Model;
        }

        /// <param name="service">The XML from which to read.</param>
        /// <param name="target">The object to which populate to.</param>
        private void ParseServiceDescription(XElement service, shycnc target)
        {
            // Element returns only the first direct child with that name; later siblings with the
            // same name are ignored.
            XElement serviceDescriptionElement = service
                .Element(shycxr.jhdhry(shyhme.dpdmfv("wcftya", 61319), shyhmb.dpdmfl(1302)));

            if (serviceDescriptionElement == null)
            {
                return;
            }

            shycof descriptionModel = new shycof
            {
                ufpidn = shycmx.kmynqj(serviceDescriptionElement, shycxr.jhdhry(shyhme.dpdmfv("wcftaf", 59994), shyhmb.dpdmfl(1303))),
                ufpido = shycmx.kmynqj(serviceDescriptionElement, shycxr.jhdhry(shyhme.dpdmfv("wcftag", 61049), shyhmb.dpdmfl(1010))),
                ufpidm = shycmx.kmynqj(serviceDescriptionElement, shycxr.jhdhry(shyhme.dpdmfv("wcftek", 57507), shyhmb.dpdmfl(1304))),
                Name = shycmx.kmynqj(serviceDescriptionElement, shycxr.jhdhry(shyhme.dpdmfv("wcftaw", 60388), shyhmb.dpdmfl(1147))),
                ufpidl = shycmx.kmynqj(serviceDescriptionElement, shycxr.jhdhry(shyhme.dpdmfv("wcftah", 61313), shyhmb.dpdmfl(1305))),
                ufpidp = shycmx.kmynqh(serviceDescriptionElement, shycxr.jhdhry(shyhme.dpdmfv("wcftai", 63565), shyhmb.dpdmfl(1306)))
            };

            // When the description element is absent, tmsvqg keeps whatever value the shycnc
            // constructor gave it.
            target.tmsvqg = descriptionModel;
        }

        /// <param name="service">The XML from which to read.</param>
        /// <param name="target">The object to which populate to.</param>
        private void ParseCollectionOptions(XElement service, shycnc target)
        {
            // As with the description, only the first direct child is read, and tmsvqh is left
            // untouched when it is missing.
            XElement collectionOptionsElement = service.Element(shycxr.jhdhry(shyhme.dpdmfv("wcftyb", 59282), shyhmb.dpdmfl(1307)));

            if (collectionOptionsElement == null)
            {
                return;
            }

            shycoj collectionOptions = new shycoj
            {
                ryunrh = shycmx.kmynqj(collectionOptionsElement, shycxr.jhdhry(shyhme.dpdmfv("wcftail", 58512), shyhmb.dpdmfl(1308))),
                Name = shycmx.kmynqj(collectionOptionsElement, shycxr.jhdhry(shyhme.dpdmfv("wcftajl", 57969), shyhmb.dpdmfl(1309))),
                ryunrg = shycmx.kmynqj(collectionOptionsElement, shycxr.jhdhry(shyhme.dpdmfv("wcftyd", 61267), shyhmb.dpdmfl(1310))),
                ryunrk = shycmx.kmynqg(collectionOptionsElement, shycxr.jhdhry(shyhme.dpdmfv("wcftcq", 58770), shyhmb.dpdmfl(1311))),
                ryunri = shycmx.kmynqj(collectionOptionsElement, shycxr.jhdhry(shyhme.dpdmfv("wcftcw", 62929), shyhmb.dpdmfl(1312))),
                ryunrj = shycmx.kmynqj(collectionOptionsElement, shycxr.jhdhry(shyhme.dpdmfv("wcftbm", 61316), shyhmb.dpdmfl(1313)))
            };

            target.tmsvqh = collectionOptions;
        }

        #region Date.

        /// <summary>
        /// A thin wrapper over shycmx.kmynqk that returns a nullable date read from the named child
        /// of the service element.
        /// </summary>
        private DateTime? ParseDate(XElement service, string element)
        {
            var date = shycmx.kmynqk(service, element);
            return date;
        }

        #endregion Date.

        /// <param name="service">The XML from which to read.</param>
        /// <param name="asp">The collection to which the values are added.</param>
        private void ParseOpeningHours(XElement service, ICollection<string> asp)
        {
            // The text of each direct child of the first matching element is added in document
            // order; the children's own names are not checked.
            XElement ashs = service.Element(shycxr.jhdhry(shyhme.dpdmfv("wcftkh", 63629), shyhmb.dpdmfl(1319)));
            if (ashs is not null)
            {
                foreach (var a in ashs.Elements())
                {
                    if (a.Value == null)
                    {
                        continue;
                    }

                    asp.Add(a.Value);
                }
            }
        }

        /// <param name="service">The XML from which to read.</param>
        /// <param name="aso">The collection to which the entries are added.</param>
        private void ParseDetailsOfGoods(XElement service, ICollection<string> aso)
        {
            // Unlike the other helpers this searches all descendants of the service, not just
            // direct children, so matching entries at any depth are collected.
            foreach (var serviceResult in service.Descendants(shycxr.jhdhry(shyhme.dpdmfv("", 60689), shyhmb.dpdmfl(1314))))
            {
                shycom entry = new shycom
                {
                    igigaw = shycmx.kmynqj(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("", 57411), shyhmb.dpdmfl(1315))),
                    igigav = shycmx.kmynqj(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("", 62027), shyhmb.dpdmfl(1316))),
                    igigau = shycmx.kmynqj(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("", 58229), shyhmb.dpdmfl(1317))),
                    igigax = shycmx.kmynqj(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("", 61562), shyhmb.dpdmfl(1318)))
                };

                // Only the string form of each entry is kept, so the collection's contents depend
                // entirely on how shycom formats itself.
                aso.Add(entry.ToString());
            }
        }

        /// <summary>
        /// Builds a typed opening hours model for every matching descendant of the first container
        /// child; when there is no container the collection is left unchanged.
        /// </summary>
        private void ParseOpeningHours(XElement asq, ICollection<shycls> openingHours)
        {
            var timeSlots = asq.Element(shycxr.jhdhry(shyhme.dpdmfv("wcftmd", 58089), shyhmb.dpdmfl(1320)));
            if (timeSlots == null)
            {
                return;
            }

            foreach (XElement current in timeSlots.Descendants(shycxr.jhdhry(shyhme.dpdmfv("wcftkl", 63430), shyhmb.dpdmfl(1321))))
            {
                shycls hoursModel = ParseOpeningHours(current);
                if (hoursModel == null)
                {
                    continue;
                }

                // These two values are set after the model has read itself from the XML, so they
                // overwrite anything the model's own reader set for the same members.
                hoursModel.wxumyv = shycmx.kmynqj(current, shycxr.jhdhry(shyhme.dpdmfv("", 62390), shyhmb.dpdmfl(1322)));
                hoursModel.wxumyw = shycmx.kmynqk(current, shycxr.jhdhry(shyhme.dpdmfv("", 62399), shyhmb.dpdmfl(1323)));
                openingHours.Add(hoursModel);
            }
        }

        /// <param name="service">The XML from which to read.</param>
        /// <param name="timeSlots">The object to which populate to.</param>
        private void ParseTimeSlots(XElement service, ICollection<shycny> timeSlots)
        {
            // Every direct child of the container is treated as a time slot, whatever its element
            // name.
            var timeSlotsElements = service.Element(shycxr.jhdhry(shyhme.dpdmfv("wcfteo", 59352), shyhmb.dpdmfl(1324)));
            if (timeSlotsElements == null)
            {
                return;
            }

            foreach (var serviceResult in timeSlotsElements.Elements())
            {
                var day = shycmx.kmynqj(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("wcftfq", 63012), shyhmb.dpdmfl(1325)));

                // A single child with a missing or empty day value aborts the whole parse; nmcued
                // then wraps this exception through ptrbyg because it is not a shyche.
                if (string.IsNullOrEmpty(day))
                {
                    throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("wcftfr", 58458), shyhmb.dpdmfl(1326)));
                }

                // The resolver builds the slot object from the day string, and sxgyqq takes the
                // child's full concatenated text.
                shycny openingHours = _resolver.uyhbax(day);
                openingHours.sxgyqq = serviceResult.Value;
                openingHours.wxumyv = shycmx.kmynqj(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("wcftfu", 57361), shyhmb.dpdmfl(1327)));
                timeSlots.Add(openingHours);
            }
        }

        /// <param name="service">The XML from which to read.</param>
        /// <param name="timeSlots">The object to which populate to.</param>
        private void ParseTimeSlots(XElement service, ICollection<shycnx> timeSlots)
        {
            var timeSlotsElements = service.Element(shycxr.jhdhry(shyhme.dpdmfv("wcftfv", 60026), shyhmb.dpdmfl(1328)));
            if (timeSlotsElements == null)
            {
                return;
            }

            // Each child must carry a day value here as well; the resolver's uyhbaw creates the
            // shycnx for it.
            foreach (var serviceResult in timeSlotsElements.Elements())
            {
                var day = shycmx.kmynqj(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("wcftfx", 58538), shyhmb.dpdmfl(1329)));

                if (string.IsNullOrEmpty(day))
                {
                    throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("wcftfy", 61593), shyhmb.dpdmfl(1330)));
                }

                shycnx openingHours = _resolver.uyhbaw(day);
                openingHours.ajnhnv = shycmx.kmynqh(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("wcftfz", 63404), shyhmb.dpdmfl(557)));
                openingHours.ajnhnw = shycmx.kmynqh(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("wcftga", 61276), shyhmb.dpdmfl(1331)));
                openingHours.wxumyw = shycmx.kmynqk(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("wcfthb", 58746), shyhmb.dpdmfl(1332)));
                openingHours.ajnhnu = shycmx.kmynqg(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("wcftem", 61371), shyhmb.dpdmfl(1333)));
                openingHours.wxumyv = shycmx.kmynqj(serviceResult, shycxr.jhdhry(shyhme.dpdmfv("wcftgk", 57973), shyhmb.dpdmfl(1334)));
                timeSlots.Add(openingHours);
            }
        }

        /// <summary>
        /// Resolves a concrete model from a type attribute read in a specific namespace. The
        /// resolver receives both the type name and the element's serialized XML; a null result
        /// ends in a shyche whose message includes the type name.
        /// </summary>
        private shycls ParseOpeningHours(XElement openingHours)
        {
            var typeAttribute = openingHours.Attribute(XName.Get(shycxr.jhdhry(shyhme.dpdmfv("wcftfi", 58890), shyhmb.dpdmfl(1335)), shycxr.jhdhry(shyhme.dpdmfv("wcftfj", 60288), shyhmb.dpdmfl(1336))));
            if (typeAttribute is null)
            {
                throw new shyche(shycoi.MissingOpeningHoursType);
            }

            var receivedTypeName = typeAttribute.Value;

            shycls realOpeningHoursModel = _resolver.wtcote(receivedTypeName, openingHours.ToString());

            if (realOpeningHoursModel is null)
            {
                throw new shyche(string.Format(shycxr.jhdhry(shyhme.dpdmfv("wcfthp", 62897), shyhmb.dpdmfl(1337)), receivedTypeName));
            }

            // A model that is not itself a shycoe may still expose one through shycnj.gebxuw; if
            // neither gives one, the resolved model is returned without reading any further XML.
            shycoe realOpeningHoursTypeModel = realOpeningHoursModel as shycoe;

            if (realOpeningHoursTypeModel is null)
            {
                realOpeningHoursTypeModel = shycnj.gebxuw(realOpeningHoursModel);
            }

            if (realOpeningHoursTypeModel is null)
            {
                return realOpeningHoursModel;
            }

            // The reader covers only this opening hours element and is disposed as soon as vkilgw
            // returns.
            using (XmlReader xmlReader = openingHours.CreateReader())
            {
                realOpeningHoursTypeModel.vkilgw(xmlReader);
            }

            return realOpeningHoursModel;
        }

        /// <summary>
        /// Finds the embedded model element below the given element, first without and then with its namespace.
        /// </summary>
        /// <param name="asx">The element to search in.</param>
        /// <returns>The element found, or null.</returns>
        public static XElement nmcudx(XElement asx)
        {
            // The lookup covers direct children only. For example, a root whose child is in the
            // shycin.flwalc namespace fails the first, unqualified lookup and is found by the
            // second, which is what lets Convert tell the two formats apart.
            XElement element = asx;

            if (element is not null)
            {
                XElement odsElement = asx.Element(shycxr.jhdhry(shyhme.dpdmfv("wcftaa", 63333), shyhmb.dpdmfl(1338)));

                if (odsElement is not null)
                {
                    return odsElement;
                }

                // Element is probably namespaced.
                odsElement = asx.Element(XName.Get
                (shycxr.jhdhry(shyhme.dpdmfv("wcftaa", 63333), shyhmb.dpdmfl(1338)), shycin.flwalc));

                return odsElement;
            }

            return null;
        }

        private void HandleOdsDoc(XDocument doc)
        {
            // The whole document is serialized again and handed to shycin.gdnvis, so the element
            // found by nmcudx is used here only for its namespace.
            shycin model = shycin.gdnvis(doc.ToString());
            _odsModel = model;
            _odsData = model.qwfdro;
        }

        private void HandleLegacyOdsElement(XElement ats)
        {
            // Without a type child the method returns before any model or data is stored.
            XElement typeElement = ats.Element(shycxr.jhdhry(shyhme.dpdmfv("wcftye", 59275), shyhmb.dpdmfl(1339)));
            if (typeElement is null)
            {
                return;
            }

            // A missing encoding type throws shyche, while an empty string is passed on to the
            // resolver.
            string encodingType = shycmx.kmynqj(typeElement, shycxr.jhdhry(shyhme.dpdmfv("wcfils", 62631), shyhmb.dpdmfl(1340)));
            if (encodingType == null)
            {
                throw new shyche(shycxr.jhdhry(shyhme.dpdmfv("wcfits", 63371), shyhmb.dpdmfl(1341)));
            }

            // The resolver's ruucxd returns null for a type it does not know, which becomes a
            // NotSupportedException naming that type.
            shycjn model = ObtainOdsModel(encodingType);
            if (model == null)
            {
                throw new NotSupportedException(string.Format(shycxr.jhdhry(shyhme.dpdmfv("", 61000), shyhmb.dpdmfl(1342)), encodingType));
            }

            // The model reads from the whole legacy element, not only from the type child.
            using (var reader = ats.CreateReader())
            {
                HandleOdsModel(model, reader);
            }

            // The model is stored only after its reader has finished without throwing.
            _odsModel = model;

            XElement data = ats.Element(shycxr.jhdhry(shyhme.dpdmfv("wcfitq", 60939), shyhmb.dpdmfl(771)));
            if (data is not null)
            {
                // Invalid base64 throws FormatException, which nmcued wraps; by that point
                // _odsModel has already been set for this parse.
                _odsData = System.Convert.FromBase64String(data.Value);
            }
        }

        private shycjn ObtainOdsModel(string typeName)
        {
            return _resolver.ruucxd(typeName);
        }

        /// <summary>
        /// Only models that are shycoe read their state from the XML; any other resolved model is
        /// kept exactly as the resolver created it.
        /// </summary>
        private static void HandleOdsModel(shycjn odsModel, XmlReader reader)
        {
            if (odsModel is shycoe model)
            {
                model.vkilgw(reader);
            }
        }

        #endregion Private properties and methods.
    }
}
