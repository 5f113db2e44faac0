/*
 * Takes a snapshot of any rnfefz, copying each member once in the constructor. It reports a fixed
 * rnfewj.wpckcy value as lcdaxx in place of the key, while OriginalValue keeps the source's key.
 * Because only copied references are held, later changes to a settable source property such as
 * KeyInfo's lcdaxy do not show through. For a source like KeyInfo, whose lcdaxw reads the clock on
 * each access, the timestamp is fixed at construction.
 */
using System;
using System.Reflection;
namespace Iron
{
    namespace BarCode
    {
        namespace Extensions
        {
            internal class MaskedInfo : rnfefz
            {
                private readonly Assembly assembly;
                private readonly DateTime timestamp;
                private readonly string maskedValue;
                private readonly string originalValue;
                private readonly string secondValue;
                private readonly string thirdValue;
                private readonly string fourthValue;
                private readonly string fifthValue;
                private readonly string sixthValue;
                private readonly string seventhValue;

                public Assembly lcdaxv => assembly;

                public DateTime lcdaxw => timestamp;

                public string lcdaxx => maskedValue;

                public string OriginalValue => originalValue;

                public string lcdaxy => secondValue;

                public string lcdaya => thirdValue;

                public string lcdayb => fourthValue;

                public string lcdayc => fifthValue;

                public string lcdaxz => sixthValue;

                public string lcdayd => seventhValue;

                public MaskedInfo(rnfefz source)
                {
                    assembly = source.lcdaxv;
                    timestamp = source.lcdaxw;
                    // The masked value is the same for every source and does not depend on the
                    // key.
                    maskedValue = rnfewj.wpckcy(61719);
                    // The real key is kept here so that callers needing it can still reach it
                    // through OriginalValue.
                    originalValue = source.lcdaxx;
                    secondValue = source.lcdaxy;
                    thirdValue = source.lcdaya;
                    fourthValue = source.lcdayb;
                    fifthValue = source.lcdayc;
                    sixthValue = source.lcdaxz;
                    seventhValue = source.lcdayd;
                }
            }
        }
    }
}
