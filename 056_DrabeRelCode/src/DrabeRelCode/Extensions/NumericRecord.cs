/*
 * Mutable record of three unsigned counts, six decimal amounts and a kind tag, all stored as
 * assembly-internal fields.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class NumericRecord
    {
        internal uint FirstCount;
        internal uint SecondCount;
        internal decimal FirstAmount;
        internal decimal SecondAmount;
        internal decimal ThirdAmount;
        internal RecordKind Kind;
        internal decimal FourthAmount;
        internal decimal FifthAmount;
        internal decimal SixthAmount;
        internal uint ThirdCount;

        internal enum RecordKind
        {
            /// <summary>
            /// Because Undefined is zero, a newly created record's Kind reads Undefined until a
            /// value is assigned.
            /// </summary>
            Undefined = 0,
            Kind1 = 1,
            Kind2 = 2,
            Kind3 = 3,
            Kind4 = 4,
            Kind5 = 5,
            Kind6 = 6,
            Kind7 = 7,
            Kind8 = 8,
        }
    }
}
