/*
 * Holds lookup state for a target document that is built against a second kytcwy. Numbered objects
 * live in an array sized from the source's pljmea, and each number is shifted by a fixed constant
 * to form the slot index. Objects keyed by external id live in a dictionary keyed by the id's
 * ToString text, so ids with equal text share an entry. ReferencedDocument exposes the document
 * held by the source's pljmdk reference only while that reference's bxddai flag is set.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class ObjectRegistry
    {
        public ObjectRegistry(kytcwy document, kytcwy source)
        {
            if ((document == null) ? true : false)
            {
                // Both arguments are checked before any field is assigned.
                throw new ArgumentNullException(kytdko.bpqyoa("VUPMFTPVY@UUP@EF", 58614));
            }
            if ((source == null) ? true : false)
            {
                throw new ArgumentNullException(kytdko.bpqyoa("VUPMFTPVY@EET@EF", 63007));
            }
            this.document = document;
            this.reference = source.pljmdk;
            this.objects = new kytdbx[source.pljmea];
        }

        public kytdcm this[kytcxq externalID]
        {
            get
            {
                // An absent id throws KeyNotFoundException, so callers check ContainsExternalId
                // first.
                return this.byExternalId[externalID.ToString()];
            }
        }

        public void SetByExternalId(kytcxq externalId, kytdcm value)
        {
            string key = externalId.ToString();
            // Assigning to an existing id overwrites its entry instead of throwing.
            this.byExternalId[key] = value;
        }

        public bool ContainsExternalId(kytcxq externalId)
        {
            return this.byExternalId.ContainsKey(externalId.ToString());
        }

        public kytdbx GetObject(int number)
        {
            // A number outside the array range throws IndexOutOfRangeException, and a slot that
            // was never set returns null.
            return this.objects[number - kytdkl.bpqynq(2)];
        }

        public void SetObject(int number, kytdbx value)
        {
            this.objects[number - kytdkl.bpqynq(2)] = value;
        }

        public kytcwy ReferencedDocument
        {
            get
            {
                if ((!this.reference.bxddai) ? true : false)
                {
                    // While the flag is clear there is no usable referenced document, so null is
                    // returned.
                    return null;
                }
                return this.reference.bxddaj;
            }
        }

        public kytcwy Document
        {
            get
            {
                return this.document;
            }
        }

        private readonly kytcwy.vherrk reference;

        private readonly kytcwy document;

        private readonly kytdbx[] objects;

        private readonly Dictionary<string, kytdcm> byExternalId = new Dictionary<string, kytdcm>();
    }
}
