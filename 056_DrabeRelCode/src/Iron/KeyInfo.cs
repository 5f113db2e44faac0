/*
 * Holds a key string and six further string values that start from rnfewj.wpckcy lookups, and
 * exposes them all through the rnfefz members. The key comes from the constructor. lcdaxv reports
 * the assembly that declares KeyInfo, and lcdaxw reads the UTC clock afresh on every access.
 */
using System;
using System.Reflection;
namespace Iron
{
    namespace BarCode
    {
        namespace Extensions
        {
            internal class KeyInfo : rnfefz
            {
                private string key;
                private string secondValue = rnfewj.wpckcy(61784);
                private string thirdValue = rnfewj.wpckcy(61832);
                private string fourthValue = rnfewj.wpckcy(61923);
                private string fifthValue = rnfewj.wpckcy(61914);
                /// <summary>
                /// These two are readonly and have getter-only properties, so unlike the four
                /// settable values above they cannot change after construction.
                /// </summary>
                private readonly string sixthValue = rnfewj.wpckcy(61479);
                private readonly string seventhValue = rnfewj.wpckcy(61493);

                public Assembly lcdaxv => typeof(KeyInfo).Assembly;

                public DateTime lcdaxw => DateTime.UtcNow;

                public string lcdaxx { get => key; set => key = value; }

                public string lcdaxy { get => secondValue; set => secondValue = value; }

                public string lcdaya { get => thirdValue; set => thirdValue = value; }

                public string lcdayb { get => fourthValue; set => fourthValue = value; }

                public string lcdayc { get => fifthValue; set => fifthValue = value; }

                public string lcdaxz => sixthValue;

                public string lcdayd => seventhValue;

                /// <summary>
                /// Only the key is set here; the other values keep their field initializers.
                /// </summary>
                public KeyInfo(string keyValue)
                {
                    lcdaxx = keyValue;
                }
            }
        }
    }
}
