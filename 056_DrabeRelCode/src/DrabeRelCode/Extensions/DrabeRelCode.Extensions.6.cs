/*
 * Defines two EventArgs types, each carrying a fixed name and a settable result, and a static
 * factory, shycic, that returns one of five shycib implementations. The factory chooses by a
 * shycii value or by the length of a byte array. The four implementations shown build all their
 * state once in their parameterless constructors and expose it through getter-only properties.
 * Every literal and bound is computed at run time through shyhmb.dpdmfl and shycxr.jhdhry rather
 * than written inline.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Event arguments whose name is set once by the constructor, while handlers can read or assign
    /// the shycls result through geyioj.
    /// </summary>
    internal sealed class shychz : System.EventArgs
    {
        private string name;
        private shycls result;
        public string geyioi
        {
            get { return name; }
        }
        public shycls geyioj
        {
            get { return result; }
            set { result = value; }
        }
        /// <summary>
        /// The null test chooses between two shyhmb.dpdmfl lookups, and ArgumentNullException is
        /// thrown only when the chosen lookup returns zero, so the outcome for a null text depends
        /// on that table.
        /// </summary>
        public shychz(string text)
        {
            int check = text is null ? shyhmb.dpdmfl(3) : shyhmb.dpdmfl(2);
            if (check == 0)
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62511), shyhmb.dpdmfl(323)));
            name = text;
        }
    }
    /// <summary>
    /// Follows the same pattern as shychz, but the result slot holds a shycjn and a different
    /// message index is used.
    /// </summary>
    internal sealed class shycia : System.EventArgs
    {
        private string name;
        private shycjn result;
        public string ksjpsy
        {
            get { return name; }
        }
        public shycjn ksjpsz
        {
            get { return result; }
            set { result = value; }
        }
        /// <summary>
        /// Applies the same lookup-based null test as shychz, with its own message arguments.
        /// </summary>
        public shycia(string text)
        {
            int check = text is null ? shyhmb.dpdmfl(3) : shyhmb.dpdmfl(2);
            if (check == 0)
                throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62190), shyhmb.dpdmfl(324)));
            name = text;
        }
    }
    internal static class shycic
    {
        /// <summary>
        /// Maps each of the five named shycii members to a new instance of its own type. Any other
        /// value, such as an integer cast to shycii, reaches the default branch and throws
        /// ArgumentException.
        /// </summary>
        public static shycib tfcxqp(shycii kind)
        {
            switch (kind)
            {
                case shycii.folksh:
                    return new shycid();
                case shycii.folksi:
                    return new shycie();
                case shycii.folksj:
                    return new shycif();
                case shycii.folksk:
                    return new shycig();
                case shycii.folksl:
                    return new shycih();
                default:
                    throw new System.ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 59008), shyhmb.dpdmfl(325)));
            }
        }
        /// <summary>
        /// Selects a type by testing data.Length against inclusive ranges whose bounds come from
        /// shyhmb.dpdmfl. The tests run top to bottom and the first match wins, so reordering them
        /// changes the result if ranges overlap. A length outside every range throws
        /// ArgumentException with the length formatted into the message, and a null array fails at
        /// data.Length with NullReferenceException.
        /// </summary>
        public static shycib tfcxqq(byte[] data)
        {
            int length = data.Length;
            if (length >= shyhmb.dpdmfl(101) && length <= shyhmb.dpdmfl(116))
                return new shycid();
            if (length >= shyhmb.dpdmfl(34) && length <= shyhmb.dpdmfl(153))
                return new shycie();
            if (length >= shyhmb.dpdmfl(50) && length <= shyhmb.dpdmfl(155))
                return new shycif();
            if (length >= shyhmb.dpdmfl(83) && length <= shyhmb.dpdmfl(238))
                return new shycig();
            if (length >= shyhmb.dpdmfl(255) && length <= shyhmb.dpdmfl(278))
                return new shycih();
            throw new System.ArgumentException(string.Format(shycxr.jhdhry(shyhme.dpdmfv("", 57778), shyhmb.dpdmfl(326)), length));
        }
        /// <summary>
        /// Uses the same first-match scheme with different bound indices. The range built from
        /// dpdmfl(34) and dpdmfl(153), which selects shycie in tfcxqq, selects shycig here, so the
        /// two methods are not interchangeable.
        /// </summary>
        public static shycib tfcxqr(byte[] data)
        {
            int length = data.Length;
            if (length >= shyhmb.dpdmfl(55) && length <= shyhmb.dpdmfl(134))
                return new shycid();
            if (length >= shyhmb.dpdmfl(111) && length <= shyhmb.dpdmfl(40))
                return new shycie();
            if (length >= shyhmb.dpdmfl(75) && length <= shyhmb.dpdmfl(76))
                return new shycif();
            if (length >= shyhmb.dpdmfl(34) && length <= shyhmb.dpdmfl(153))
                return new shycig();
            if (length >= shyhmb.dpdmfl(155) && length <= shyhmb.dpdmfl(327))
                return new shycih();
            throw new System.ArgumentException(string.Format(shycxr.jhdhry(shyhme.dpdmfv("", 62489), shyhmb.dpdmfl(328)), length));
        }
    }
    /// <summary>
    /// Holds key data, parameters, keys and a label that are built once; no setters exist, so they
    /// stay fixed for the object's lifetime.
    /// </summary>
    internal sealed class shycid : shycib
    {
        private byte[] keyData;
        private shycpe parameters;
        private shycsp keys;
        private string label;
        public shycii ugvkmn
        {
            // The reported kind is the shyhmb.dpdmfl(3) result cast to shycii, so it follows that
            // table rather than a named enum member.
            get { return (shycii)shyhmb.dpdmfl(3); }
        }
        public byte[] ugvkmo
        {
            get { return keyData; }
        }
        public shycpe ugvkmp
        {
            get { return parameters; }
        }
        public shycsp ugvkmq
        {
            get { return keys; }
        }
        public string ugvkmr
        {
            get { return label; }
        }
        /// <summary>
        /// Order matters here: parameters must exist before tdpjvp is called on it to produce
        /// point, and shycsp needs parameters, point and order together. first, second, third and
        /// order each pass dpdmfl(74) as the second shycpc argument.
        /// </summary>
        public shycid()
        {
            keyData = shycqc.wlvmde(new shycpc(shycxr.jhdhry(shyhme.dpdmfv("", 60490), shyhmb.dpdmfl(329))));
            shycpc first = new shycpc(shycxr.jhdhry(shyhme.dpdmfv("", 57556), shyhmb.dpdmfl(335)), shyhmb.dpdmfl(74));
            shycpc second = new shycpc(shycxr.jhdhry(shyhme.dpdmfv("", 63467), shyhmb.dpdmfl(334)), shyhmb.dpdmfl(74));
            shycpc third = new shycpc(shycxr.jhdhry(shyhme.dpdmfv("", 61427), shyhmb.dpdmfl(336)), shyhmb.dpdmfl(74));
            parameters = new shycpg(first, second, third);
            shycpl point = parameters.tdpjvp(shycqr.anajdi(shycxr.jhdhry(shyhme.dpdmfv("", 59108), shyhmb.dpdmfl(337))));
            shycpc order = new shycpc(shycxr.jhdhry(shyhme.dpdmfv("", 60754), shyhmb.dpdmfl(333)), shyhmb.dpdmfl(74));
            keys = new shycsp(parameters, point, order);
            label = shycxr.jhdhry(shyhme.dpdmfv("", 60484), shyhmb.dpdmfl(332));
        }
    }
    /// <summary>
    /// Instead of assembling its parameters from separate values, this type takes a shycwn from
    /// shycxd.djjubo. Both the parameters field and the first shycsp argument are the same wplhcp
    /// value.
    /// </summary>
    internal sealed class shycie : shycib
    {
        private byte[] keyData;
        private shycpe parameters;
        private shycsp keys;
        private string label;
        public shycii ugvkmn
        {
            get { return (shycii)shyhmb.dpdmfl(2); }
        }
        public byte[] ugvkmo
        {
            get { return keyData; }
        }
        public shycpe ugvkmp
        {
            get { return parameters; }
        }
        public shycsp ugvkmq
        {
            get { return keys; }
        }
        public string ugvkmr
        {
            get { return label; }
        }
        public shycie()
        {
            keyData = shycqc.wlvmde(new shycpc(shycxr.jhdhry(shyhme.dpdmfv("", 61130), shyhmb.dpdmfl(338))));
            // The four shycwn members wplhcp through wplhcs are passed to shycsp in that order.
            shycwn curve = shycxd.djjubo(shycxr.jhdhry(shyhme.dpdmfv("", 63609), shyhmb.dpdmfl(339)));
            parameters = curve.wplhcp;
            keys = new shycsp(curve.wplhcp, curve.wplhcq, curve.wplhcr, curve.wplhcs);
            label = shycxr.jhdhry(shyhme.dpdmfv("", 62337), shyhmb.dpdmfl(340));
        }
    }
    /// <summary>
    /// Built exactly like shycie, with its own lookup inputs and its own kind index, dpdmfl(9).
    /// </summary>
    internal sealed class shycif : shycib
    {
        private byte[] keyData;
        private shycpe parameters;
        private shycsp keys;
        private string label;
        public shycii ugvkmn
        {
            get { return (shycii)shyhmb.dpdmfl(9); }
        }
        public byte[] ugvkmo
        {
            get { return keyData; }
        }
        public shycpe ugvkmp
        {
            get { return parameters; }
        }
        public shycsp ugvkmq
        {
            get { return keys; }
        }
        public string ugvkmr
        {
            get { return label; }
        }
        public shycif()
        {
            keyData = shycqc.wlvmde(new shycpc(shycxr.jhdhry(shyhme.dpdmfv("", 58125), shyhmb.dpdmfl(341))));
            shycwn curve = shycxd.djjubo(shycxr.jhdhry(shyhme.dpdmfv("", 60535), shyhmb.dpdmfl(343)));
            parameters = curve.wplhcp;
            keys = new shycsp(curve.wplhcp, curve.wplhcq, curve.wplhcr, curve.wplhcs);
            label = shycxr.jhdhry(shyhme.dpdmfv("", 62874), shyhmb.dpdmfl(342));
        }
    }
    /// <summary>
    /// Built like shycie; its reported kind comes from dpdmfl(20).
    /// </summary>
    internal sealed class shycig : shycib
    {
        private byte[] keyData;
        private shycpe parameters;
        private shycsp keys;
        private string label;
        public shycii ugvkmn
        {
            get { return (shycii)shyhmb.dpdmfl(20); }
        }
        public byte[] ugvkmo
        {
            get { return keyData; }
        }
        public shycpe ugvkmp
        {
            get { return parameters; }
        }
        public shycsp ugvkmq
        {
            get { return keys; }
        }
        public string ugvkmr
        {
            get { return label; }
        }
        public shycig()
        {
            // Unlike shycie and shycif, this key-data shycpc also receives dpdmfl(74) as a second
            // argument, as the shycpc values in shycid do.
            keyData = shycqc.wlvmde(new shycpc(shycxr.jhdhry(shyhme.dpdmfv("", 59282), shyhmb.dpdmfl(344)), shyhmb.dpdmfl(74)));
            shycwn curve = shycxd.djjubo(shycxr.jhdhry(shyhme.dpdmfv("", 61809), shyhmb.dpdmfl(345)));
            parameters = curve.wplhcp;
            keys = new shycsp(curve.wplhcp, curve.wplhcq, curve.wplhcr, curve.wplhcs);
            label = shycxr.jhdhry(shyhme.dpdmfv("", 58147), shyhmb.dpdmfl(346));
        }
    }
}
