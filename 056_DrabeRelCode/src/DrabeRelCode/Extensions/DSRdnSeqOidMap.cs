/*
 * Holds twenty-five shared shyexu values for callers to read through the class name. Twenty-four
 * are each built from one string returned by shyhme.dpdmfv with its own integer argument, and the
 * last is derived from AttributeId24 instead.
 */
namespace DrabeRelCode.Extensions
{
      /// <summary>
      /// The class is abstract and has only a protected constructor, so no instance can be made
      /// outside a subclass, and every field is read statically.
      /// </summary>
      internal abstract class DSRdnSeqOidMap
      {
            protected DSRdnSeqOidMap()
            {
            }

            /// <summary>
            /// Each field is created once during type initialization, and that same object is then
            /// shared by every reader.
            /// </summary>
            public static readonly shyexu AttributeId1 = new shyexu(shyhme.dpdmfv("襵⨂㬺峗晱㔽☕そੲṰ禮㤓", 58852));
            public static readonly shyexu AttributeId2 = new shyexu(shyhme.dpdmfv("⑿汮夒ᖌ⡱縺΄扩灕", 62415));
            public static readonly shyexu AttributeId3 = new shyexu(shyhme.dpdmfv("⭗洱", 58484));
            public static readonly shyexu AttributeId4 = new shyexu(shyhme.dpdmfv("䴘嘭៛❬", 62537));
            public static readonly shyexu AttributeId5 = new shyexu(shyhme.dpdmfv("¡៷", 62542));
            public static readonly shyexu AttributeId6 = new shyexu(shyhme.dpdmfv("᧫㪡㭅濧㵚彥⦈쁙≇", 57785));
            public static readonly shyexu AttributeId7 = new shyexu(shyhme.dpdmfv("슻伏咡⮰⤈㧯", 63568));
            public static readonly shyexu AttributeId8 = new shyexu(shyhme.dpdmfv("᩾부嶮⌍≊㉷彥", 59982));
            public static readonly shyexu AttributeId9 = new shyexu(shyhme.dpdmfv("暀ᬣ啤⩜℧晱緶勸", 63687));
            public static readonly shyexu AttributeId10 = new shyexu(shyhme.dpdmfv("፼ᬷ䊠摦猸胴✬", 61439));
            public static readonly shyexu AttributeId11 = new shyexu(shyhme.dpdmfv("\ud88c亁簬۴䱮℧晱緶勸", 60550));
            public static readonly shyexu AttributeId12 = new shyexu(shyhme.dpdmfv("▵丐　⬌樄礊☎⏯", 61150));
            public static readonly shyexu AttributeId13 = new shyexu(shyhme.dpdmfv("㖔唀", 62303));
            public static readonly shyexu AttributeId14 = new shyexu(shyhme.dpdmfv("⍟畹㾠ᩚ᭽琡イ൜棻", 59265));
            public static readonly shyexu AttributeId15 = new shyexu(shyhme.dpdmfv("⡰ᢰ期఍ആѣݕ⃃", 60773));
            public static readonly shyexu AttributeId16 = new shyexu(shyhme.dpdmfv("ᒟ᤟搱䛜ᮟђ伬", 61096));
            public static readonly shyexu AttributeId17 = new shyexu(shyhme.dpdmfv("\u0b62啤⩜℧晱緶勸", 57803));
            public static readonly shyexu AttributeId18 = new shyexu(shyhme.dpdmfv("኎ᯥ妤䝜ᮟђ伬", 61892));
            public static readonly shyexu AttributeId19 = new shyexu(shyhme.dpdmfv("⛘滤΅嫽歱᥍ᅸ", 57774));
            public static readonly shyexu AttributeId20 = new shyexu(shyhme.dpdmfv("亍ᯪ做᪽⹼℧晱緶勸", 58664));
            public static readonly shyexu AttributeId21 = new shyexu(shyhme.dpdmfv("⨷厥湯❲⵹貚௄碖", 57787));
            public static readonly shyexu AttributeId22 = new shyexu(shyhme.dpdmfv("됍欥欦ᰨஈ◢त᢫", 61681));
            public static readonly shyexu AttributeId23 = new shyexu(shyhme.dpdmfv("ᙺ⣥樤जᡃЍ᤼ᮌ࣠倚", 59884));
            /// <summary>
            /// This field must stay declared above AttributeId25, because static initializers run
            /// in text order. If it were moved below, it would still be null when apyncm is called
            /// on it.
            /// </summary>
            public static readonly shyexu AttributeId24 = new shyexu(shyhme.dpdmfv("\u0d4e䊠摦猸胴✬", 57454));
            /// <summary>
            /// Unlike the rest, this value comes from calling apyncm on AttributeId24 with a
            /// further string, so it depends on that field and changes with it.
            /// </summary>
            public static readonly shyexu AttributeId25 = AttributeId24.apyncm(shyhme.dpdmfv("ऒ※刀灚銸値", 62196));
      }
}
