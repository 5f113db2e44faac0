/*
 * Keeps the lookup state for one layer. It holds a base layer reference, the layer's parent
 * reference, a fixed array of shygtf entries sized by layer.rocafz, and a map of shygtu resources
 * keyed by the string form of an external ID. The constructor rejects null arguments and then
 * fills the fields in a key-steered loop. Entries are reached by number, and a number is moved
 * down by the value from shyhmb.dpdmfl(2) to get an array index. Resources are added or replaced
 * through Set, tested with Contains, and read through the indexer.
 */
using System;
using System.Collections.Generic;
namespace DrabeRelCode.Extensions
{
    internal sealed class LayerResources
    {
        /// <summary>
        /// Copied from layer.rocafj. ParentLayer reads through it instead of storing the parent
        /// layer directly.
        /// </summary>
        private readonly shygog.jbfpbr parentReference;
        private readonly shygog baseLayer;
        /// <summary>
        /// Fixed length, set once in the constructor. A number outside the range it maps to throws
        /// IndexOutOfRangeException in GetEntry and SetEntry.
        /// </summary>
        private readonly shygtf[] entries;
        /// <summary>
        /// Keyed by the ToString result of the external ID, so two IDs with the same string form
        /// share one slot.
        /// </summary>
        private readonly Dictionary<string, shygtu> byExternalId = new Dictionary<string, shygtu>();

        /// <summary>
        /// Both arguments are checked before any field is set. A dispatch loop then fills entries
        /// and parentReference, leaving only through the return inside case 8.
        /// </summary>
        public LayerResources(shygog baseLayer, shygog layer)
        {
            if (baseLayer == null)
            {
                throw new ArgumentNullException("" + "baseLayer");
            }
            if (layer == null)
            {
                throw new ArgumentNullException("" + "layer");
            }
            this.baseLayer = baseLayer;
            int keyA = 0;
            int keyB = 0;
            int keyC = 0;
            int label = 10;
            while (true)
            {
                switch (label)
                {
                    case 3:
                        keyA ^= shyhmb.dpdmfl(2729);
                        label = 7;
                        break;
                    case 4:
                        keyB ^= shyhmb.dpdmfl(3926);
                        label = 6;
                        break;
                    case 5:
                        keyC ^= shyhmb.dpdmfl(2737);
                        switch (keyC)
                        {
                            case 172:
                                label = 7;
                                break;
                            case 173:
                                keyC = shyhmb.dpdmfl(10);
                                label = 5;
                                break;
                            case 174:
                                switch (keyB)
                                {
                                    case -172:
                                        label = 8;
                                        break;
                                    case -171:
                                        label = 9;
                                        break;
                                    case -170:
                                        label = 10;
                                        break;
                                    case -169:
                                        label = 3;
                                        break;
                                    default:
                                        keyC = 5;
                                        label = 5;
                                        break;
                                }
                                break;
                            case 175:
                                label = 4;
                                break;
                            default:
                                label = 6;
                                break;
                        }
                        break;
                    case 6:
                        keyC = shyhmb.dpdmfl(48);
                        label = 5;
                        break;
                    case 7:
                        keyB = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(109);
                        keyC = 6;
                        label = 5;
                        break;
                    case 8:
                        switch (keyA)
                        {
                            case -171:
                                entries = new shygtf[layer.rocafz];
                                keyA = -4;
                                label = 3;
                                break;
                            case -170:
                                parentReference = layer.rocafj;
                                keyA = -15;
                                label = 3;
                                break;
                            case -169:
                                keyA = -13;
                                label = 3;
                                break;
                            case -168:
                                return;
                            default:
                                keyB = -7;
                                label = 4;
                                break;
                        }
                        break;
                    case 9:
                        keyB = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(120);
                        label = 4;
                        break;
                    case 10:
                        keyA = shygjh.advfwf(104);
                        keyB = -8;
                        label = 4;
                        break;
                }
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an ID that was never Set, so call Contains first when
        /// the ID may be missing.
        /// </summary>
        public shygtu this[shygoy externalID]
        {
            get
            {
                return byExternalId[externalID.ToString()];
            }
        }

        /// <summary>
        /// Adds the resource or replaces the one already stored under the same string form.
        /// </summary>
        public void Set(shygoy externalId, shygtu resource)
        {
            byExternalId[externalId.ToString()] = resource;
        }

        public bool Contains(shygoy externalId)
        {
            return byExternalId.ContainsKey(externalId.ToString());
        }

        /// <summary>
        /// Numbers are offset by the value from shyhmb.dpdmfl(2) to give array indices. An entry
        /// that was never set comes back as the array default.
        /// </summary>
        public shygtf GetEntry(int number)
        {
            return entries[number - shyhmb.dpdmfl(2)];
        }

        public void SetEntry(int number, shygtf entry)
        {
            entries[number - shyhmb.dpdmfl(2)] = entry;
        }

        public shygog ParentLayer
        {
            get
            {
                // Returns null unless parentReference.iifmix is true, and only then reads iifmiy.
                if (!parentReference.iifmix)
                {
                    return null;
                }
                return parentReference.iifmiy;
            }
        }

        public shygog BaseLayer
        {
            get
            {
                return baseLayer;
            }
        }
    }
}
