/*
 * Holds five shared shyexu values, where Id1 to Id4 each append their own string to
 * BaseId.ToString().
 */
namespace DrabeRelCode.Extensions
{
      internal abstract class DSRdnSeqObjIds
      {
            protected DSRdnSeqObjIds()
            {
            }

            /// <summary>
            /// BaseId must stay declared above the others, because static initializers run in text
            /// order. Otherwise BaseId would still be null there, and each Id would get only its
            /// suffix.
            /// </summary>
            public static readonly shyexu BaseId = new shyexu(shyhme.dpdmfv("Ḟഌ✣元✱❌", 58288));
            public static readonly shyexu Id1 = new shyexu((BaseId == null ? null : BaseId.ToString()) + shyhme.dpdmfv("κ⹭⥰⪴᷾", 60831));
            public static readonly shyexu Id2 = new shyexu((BaseId == null ? null : BaseId.ToString()) + shyhme.dpdmfv("ὐ₢⽿対᷾", 62891));
            public static readonly shyexu Id3 = new shyexu((BaseId == null ? null : BaseId.ToString()) + shyhme.dpdmfv("⩫੎倵崓朳᷾", 63576));
            public static readonly shyexu Id4 = new shyexu((BaseId == null ? null : BaseId.ToString()) + shyhme.dpdmfv("䷘⽫⭄倲彾剐᷾", 63371));
      }
}
