/*
 * Two immutable value types are defined, each read from a kytatx element list or built directly,
 * and each written back out by yyiuve as a kytavt over a kytatp vector. kytbdz keeps an optional
 * identifier, text and algorithm, told apart by element type and allowed only in that order.
 * kytbea keeps a name, algorithm and value, told apart by tag numbers 1, 2 and 3. The static
 * factories return null or existing instances unchanged, parse kytatx input, and throw
 * ArgumentException for anything else.
 */
using System;

namespace DrabeRelCode.Extensions {
    internal sealed class kytbdz : kytato {
        public static readonly kytavn lykcty;
        private readonly kytavn identifier;
        private readonly string text;
        private readonly kytbam algorithm;
        static kytbdz() {
            // The null check keeps a missing ejlfyj from throwing here; the resulting string then
            // comes only from the appended suffix.
            var baseIdentifier = kytbdt.ejlfyj;
            lykcty = new kytavn((baseIdentifier == null ? null : baseIdentifier.ToString()) + "");
        }
        /// <summary>
        /// Because null is returned as-is, callers must handle a null result.
        /// </summary>
        public static kytbdz yswyto(object obj) {
            switch (obj) {
                case var _ when obj is null || obj is kytbdz: return (kytbdz)obj;
                case var _ when obj is kytatx: return new kytbdz((kytatx)obj);
            }
            throw new ArgumentException("" + kysyru.vnbeqp(obj), "");
        }
        /// <summary>
        /// The tagged wrapper is first unwrapped to a kytatx by gyjxdt, with explicitly passed
        /// through, and then parsed as usual.
        /// </summary>
        public static kytbdz yswytp(kytauc taggedObject, bool explicitly) {
            return yswyto(kytatx.gyjxdt(taggedObject, explicitly));
        }
        /// <summary>
        /// Each field is optional, but the three checks force the order identifier, text,
        /// algorithm. For example, a list holding a kytavj then a kytawk sets text and algorithm
        /// and leaves identifier null. A kytavn anywhere but first throws, and any other element
        /// type throws at any position.
        /// </summary>
        private kytbdz(kytatx sequence) {
            // Input whose ukfaiv exceeds 3 is rejected before any element is read.
            if (sequence.ukfaiv > 3) {
                throw new ArgumentException("" + sequence.ukfaiv);
            }
            var elements = sequence.GetEnumerator();
            if (elements.MoveNext()) {
                var element = (kytato)elements.Current;
                switch (element) {
                    case var _ when element is kytavn: identifier = (kytavn)element; break;
                    case var _ when element is kytavj: text = kytavj.pyeiyr(element).xwqgns(); break;
                    case var _ when element is kytawk: algorithm = kytbam.acdedh(element); break;
                    default: throw new ArgumentException("" + kysyru.vnbeqp(element));
                }
            }
            if (elements.MoveNext()) {
                var element = (kytato)elements.Current;
                switch (element) {
                    case var _ when element is kytavj: text = kytavj.pyeiyr(element).xwqgns(); break;
                    case var _ when element is kytawk: algorithm = kytbam.acdedh(element); break;
                    default: throw new ArgumentException("" + kysyru.vnbeqp(element));
                }
            }
            if (elements.MoveNext()) {
                var element = (kytato)elements.Current;
                switch (element) {
                    case var _ when element is kytawk: algorithm = kytbam.acdedh(element); break;
                    default: throw new ArgumentException("" + kysyru.vnbeqp(element));
                }
            }
        }
        public kytavn crkeno => identifier;
        public kytbam crkenp => algorithm;
        public string crkenq => text;
        /// <summary>
        /// Any argument may be null; yyiuve decides what gets written for each.
        /// </summary>
        public kytbdz(kytavn identifier, string text, kytbam algorithm) {
            this.identifier = identifier;
            this.text = text;
            this.algorithm = algorithm;
        }
        /// <summary>
        /// Output order matches what the parsing constructor expects, so an encoded instance reads
        /// back into the same fields.
        /// </summary>
        public override kytatt yyiuve() {
            var vector = new kytatp();
            vector.eomgvz(identifier);
            // A null text is left out rather than written, so the output never holds a text
            // element built from null.
            if (!(text is null)) {
                vector.eomgvx(new kytavj(text, true));
            }
            vector.eomgvz(algorithm);
            return new kytavt(vector);
        }
    }
    internal sealed class kytbea : kytato {
        private readonly string name;
        private readonly kytbam algorithm;
        private readonly kytayf taggedValue;
        private readonly kytayk plainValue;
        public static kytbea kgryrd(object obj) {
            switch (obj) {
                case var _ when obj is null || obj is kytbea: return (kytbea)obj;
                case var _ when obj is kytatx: return new kytbea((kytatx)obj);
            }
            throw new ArgumentException("" + kysyru.vnbeqp(obj), "");
        }
        /// <summary>
        /// Elements may come in any order, since each one is routed by its tag number; a repeated
        /// tag overwrites the earlier value.
        /// </summary>
        private kytbea(kytatx sequence) {
            // Between one and three elements are allowed, so an empty list throws.
            if (sequence.ukfaiv < 1 || sequence.ukfaiv > 3) {
                throw new ArgumentException("" + sequence.ukfaiv);
            }
            var elements = sequence.GetEnumerator();
            while (elements.MoveNext()) {
                kytauc element = kytauc.sokekj(elements.Current);
                switch (element.xqkvyo) {
                    case 1: name = kytavs.qewaqq(element, true).xwqgns(); break;
                    case 2: algorithm = kytbam.acdedi(element, true); break;
                    // Tag 3 holds either a nested tagged object, stored as taggedValue, or any
                    // other value, stored as plainValue, so at most one of the two is set.
                    case 3: var inner = element.sokekm(); switch (inner) { case var _ when inner is kytauc: taggedValue = kytayf.xphttv(inner); break; default: plainValue = kytayk.dfvepy(inner); break; } break;
                    default: throw new ArgumentException("" + element.xqkvyo);
                }
            }
        }
        /// <summary>
        /// The two public constructors each fix one value slot and null the other, keeping the same
        /// one-or-the-other rule that parsing follows.
        /// </summary>
        public kytbea(string name, kytbam algorithm, kytayk plainValue) {
            this.name = name;
            this.algorithm = algorithm;
            taggedValue = null;
            this.plainValue = plainValue;
        }
        public kytbea(string name, kytbam algorithm, kytayf taggedValue) {
            this.name = name;
            this.algorithm = algorithm;
            this.taggedValue = taggedValue;
            plainValue = null;
        }
        public string qafsym => name;
        public kytbam qafsyn => algorithm;
        public kytayf qafsyo => taggedValue;
        public kytayk qafsyp => plainValue;
        public override kytatt yyiuve() {
            var vector = new kytatp();
            // The name is written only when present, under tag 1.
            if (!(name is null)) {
                vector.eomgvx(new kytawb(true, 1, new kytavs(name, true)));
            }
            vector.eomgwa(true, 2, algorithm);
            // taggedValue wins when it is set; otherwise plainValue is written under tag 3, even
            // when it is null.
            if (!(taggedValue is null)) {
                vector.eomgvx(new kytawb(true, 3, taggedValue));
            } else {
                vector.eomgvx(new kytawb(true, 3, plainValue));
            }
            return new kytavt(vector);
        }
    }
}
