/*
 * Maps each BarcodeEnvironment value to one row of a static lookup table, and turns environments
 * and decode results into display text for a chosen culture. The table BarcodeEnvironmentList is
 * the shared state. Find scans it for a row, GetBarcodeCodes copies its Value column out in table
 * order, and GetAreaName takes the English or localized name from the row Find returns. A Cultures
 * instance holds only the culture it was built with, so name lookups depend on that culture, while
 * the static members need no instance. GetResultsDescription either resolves an area name through
 * GetAreaName or formats a decode result's confidence, text, barcode type and environment into one
 * string.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;


namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides names for barcode environments.
    /// </summary>
    internal sealed class Cultures
    {
        #region Barcode Environment Names
        /// <summary>
        /// One row of the lookup table: an environment, its paired DecodeResult, a code page number
        /// and two display names. It is a mutable value type, so reading a row out of the array
        /// yields a copy, and assigning to a field of that copy leaves the table itself unchanged.
        /// </summary>
        internal struct CultureBarcodeEnvironmentNames
        {
            /// <summary>
            /// Key that Find compares and GetBarcodeCodes returns; each environment should appear
            /// in only one row, because Find stops at the first match and any later row with the
            /// same value would never be reached.
            /// </summary>
            public BarcodeEnvironment Value;
            public DecodeResult AlternateValue;
            public uint CodePage;
            /// <summary>
            /// Returned by GetAreaName for every culture whose two-letter language code is anything
            /// other than "en".
            /// </summary>
            public string LocalizedName;
            /// <summary>
            /// Returned by GetAreaName only when the culture's two-letter language code is "en".
            /// </summary>
            public string EnglishName;

            /// <summary>
            /// Stores the arguments exactly as given with no validation, so whatever is passed for
            /// the names, null included, is what GetAreaName later hands back to its callers.
            /// </summary>
            public CultureBarcodeEnvironmentNames(BarcodeEnvironment v, DecodeResult alt, uint cp, string name, string eName)
            {
                Value = v;
                AlternateValue = alt;
                CodePage = cp;
                LocalizedName = name;
                EnglishName = eName;
            }
        }
        #endregion

        /// <summary>
        /// Static table shared by all instances and built once when the class is first used. Its
        /// row order is the order GetBarcodeCodes returns, and Find returns the first row whose
        /// Value matches. The single SplitBarcodesOn row sits among the country rows and carries
        /// uint.MaxValue as its code page; GetBarcodeCodes sizes its result on the table holding
        /// exactly one such row, so that count must be kept when rows are added or removed.
        /// </summary>
        internal static CultureBarcodeEnvironmentNames[] BarcodeEnvironmentList =
        {
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.NotSet, DecodeResults.Default, 49, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Afghanistan, DecodeResults.AF, 282, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Antarctica, DecodeResults.AQ, 3757, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.AntiguaAndBarbuda, DecodeResults.AG, 3758, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Argentina, DecodeResults.AR, 3759, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Armenia, DecodeResults.AM, 3760, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Aruba, DecodeResults.AW, 3761, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Australia, DecodeResults.AU, 3762, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Austria, DecodeResults.AT, 3763, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Azerbaijan, DecodeResults.AZ, 3764, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Bahamas, DecodeResults.BS, 3765, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Bahrain, DecodeResults.BH, 3766, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Bangladesh, DecodeResults.BD, 3767, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.SplitBarcodesOn, DecodeResults.Split, uint.MaxValue, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Barbados, DecodeResults.BB, 3768, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Belarus, DecodeResults.BY, 168, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Belgium, DecodeResults.BE, 3769, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Belize, DecodeResults.BZ, 3770, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Benin, DecodeResults.BJ, 3771, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Bermuda, DecodeResults.BM, 3772, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Bolivia, DecodeResults.BO, 3773, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.TheNetherlandsAntilles, DecodeResults.BQ, 3774, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.BosniaAndHerzegovina, DecodeResults.BA, 3775, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Botswana, DecodeResults.BW, 3776, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.BouvetIsland, DecodeResults.BV, 3777, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Brazil, DecodeResults.BR, 3778, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.BritishIndianOceanTerritory, DecodeResults.IO, 224, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.BruneiDarussalam, DecodeResults.BN, 3779, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Bulgaria, DecodeResults.BG, 3780, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.BurkinaFaso, DecodeResults.BF, 3781, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Bhutan, DecodeResults.BT, 2837, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Cambodia, DecodeResults.KH, 3782, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Cameroon, DecodeResults.CM, 3783, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Canada, DecodeResults.CA, 3784, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.CapeVerde, DecodeResults.CV, 3785, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.CaymanIslands, DecodeResults.KY, 3786, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.CentralAfricanRepublic, DecodeResults.CF, 3787, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Chad, DecodeResults.TD, 3788, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Chile, DecodeResults.CL, 3789, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.China, DecodeResults.CN, 3790, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Taiwan, DecodeResults.TW, 3791, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.ChristmasIsland, DecodeResults.CX, 3792, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.CocosIslands, DecodeResults.CC, 3793, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Colombia, DecodeResults.CO, 3794, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Comoros, DecodeResults.KM, 3795, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Congo, DecodeResults.CG, 3796, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.DemocraticRepublicOfTheCongo, DecodeResults.CD, 3797, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.DominicanRepublic, DecodeResults.DO, 2884, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.CookIslands, DecodeResults.CK, 3798, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.CostaRica, DecodeResults.CR, 3799, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Croatia, DecodeResults.HR, 3800, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Cuba, DecodeResults.CU, 3801, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Cyprus, DecodeResults.CY, 3802, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.CzechRepublic, DecodeResults.CZ, 3803, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Denmark, DecodeResults.DK, 3804, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Djibouti, DecodeResults.DJ, 3805, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Dominica, DecodeResults.DM, 3806, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Ecuador, DecodeResults.EC, 3807, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Egypt, DecodeResults.EG, 3808, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.ElSalvador, DecodeResults.SV, 3809, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.EquatorialGuinea, DecodeResults.GQ, 3810, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Eritrea, DecodeResults.ER, 3811, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Estonia, DecodeResults.EE, 3812, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Ethiopia, DecodeResults.ET, 3813, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.FalklandIslands, DecodeResults.FK, 3814, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.FaroeIslands, DecodeResults.FO, 3815, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Fiji, DecodeResults.FJ, 3816, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Finland, DecodeResults.FI, 3817, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.France, DecodeResults.FR, 3818, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.FrenchGuyana, DecodeResults.GF, 3819, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.FrenchPolynesia, DecodeResults.PF, 3820, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.FrenchSouthernTerritories, DecodeResults.TF, 3821, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Gabon, DecodeResults.GA, 3822, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.TheGambia, DecodeResults.GM, 3823, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Georgia, DecodeResults.GE, 3824, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Germany, DecodeResults.DE, 3825, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Ghana, DecodeResults.GH, 3826, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Gibraltar, DecodeResults.GI, 3827, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Greece, DecodeResults.GR, 3828, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Greenland, DecodeResults.GL, 3829, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Grenada, DecodeResults.GD, 3830, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Guadeloupe, DecodeResults.GP, 3831, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Guam, DecodeResults.GU, 3832, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Guatemala, DecodeResults.GT, 3833, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Guernsey, DecodeResults.GG, 3834, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Guinea, DecodeResults.GN, 3835, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.GuineaBissau, DecodeResults.GW, 3836, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Guyana, DecodeResults.GY, 3837, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Haiti, DecodeResults.HT, 3838, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.HeardAndMcDonaldIslands, DecodeResults.HM, 3839, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Honduras, DecodeResults.HN, 3840, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.HongKong, DecodeResults.HK, 3841, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Hungary, DecodeResults.HU, 3842, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Iceland, DecodeResults.IS, 3843, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.India, DecodeResults.IN, 3844, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Indonesia, DecodeResults.ID, 3845, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Iran, DecodeResults.IR, 3846, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Iraq, DecodeResults.IQ, 3847, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Ireland, DecodeResults.IE, 3848, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.IsleOfMan, DecodeResults.IM, 3849, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Israel, DecodeResults.IL, 3850, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Italy, DecodeResults.IT, 3851, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.IvoryCoast, DecodeResults.CI, 3852, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Jamaica, DecodeResults.JM, 3853, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Japan, DecodeResults.JP, 3854, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Jersey, DecodeResults.JE, 3855, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Jordan, DecodeResults.JO, 3856, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Kazakhstan, DecodeResults.KZ, 3857, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Kenya, DecodeResults.KE, 3858, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Kiribati, DecodeResults.KI, 3859, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.NorthKorea, DecodeResults.KP, 3860, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.SouthKorea, DecodeResults.KR, 3861, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Kuwait, DecodeResults.KW, 3862, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Laos, DecodeResults.LA, 3863, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Latvia, DecodeResults.LV, 3864, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Lebanon, DecodeResults.LB, 3865, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Lesotho, DecodeResults.LS, 3866, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Liberia, DecodeResults.LR, 3867, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Libya, DecodeResults.LY, 3868, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Liechtenstein, DecodeResults.LI, 3869, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Lithuania, DecodeResults.LT, 3757, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Luxembourg, DecodeResults.LU, 3870, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Macau, DecodeResults.MO, 3871, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Macedonia, DecodeResults.MK, 3872, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Madagascar, DecodeResults.MG, 3873, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Burundi, DecodeResults.BI, 2849, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Malawi, DecodeResults.MW, 3874, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Malaysia, DecodeResults.MY, 3875, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Maldives, DecodeResults.MV, 3876, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Mali, DecodeResults.ML, 3877, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Malta, DecodeResults.MT, 3877, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.MarshallIslands, DecodeResults.MH, 3878, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Martinique, DecodeResults.MQ, 3879, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Mauritania, DecodeResults.MR, 3880, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Mauritius, DecodeResults.MU, 3881, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Mayotte, DecodeResults.YT, 3882, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Mexico, DecodeResults.MX, 3883, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Micronesia, DecodeResults.FM, 3884, "", ""),
            new CultureBarcodeEnvironmentNames(BarcodeEnvironment.Moldova, DecodeResults.MD, 3885, "", ""),
        };

        /// <summary>
        /// Fixed at construction and read only by GetAreaName, where it chooses between the English
        /// and localized name columns.
        /// </summary>
        private readonly CultureInfo Culture;

        /// <summary>
        /// Captures the calling thread's UI culture at the moment of construction; changing that
        /// thread's culture afterwards does not affect an instance that already exists.
        /// </summary>
        public Cultures() : this(Thread.CurrentThread.CurrentUICulture)
        {
        }

        public Cultures(CultureInfo culture)
        {
            // Callers must pass a non-null culture: null is stored as is, and GetAreaName would
            // then throw NullReferenceException when it reads the language code.
            Culture = culture;
        }

        /// <summary>
        /// Linear scan from index 0 that returns a copy of the first row whose Value equals area,
        /// so a lookup costs up to one comparison per row. For example,
        /// BarcodeEnvironment.Afghanistan is found at index 1 after the NotSet row at index 0 fails
        /// the comparison.
        /// </summary>
        static CultureBarcodeEnvironmentNames Find(BarcodeEnvironment area)
        {
            int index = 0;
            while (index < BarcodeEnvironmentList.Length)
            {
                var folder = BarcodeEnvironmentList[index];
                // Plain enum equality on the underlying values; the other fields of the row play
                // no part in the match.
                if (folder.Value == area)
                {
                    return folder;
                }

                index = index + 1;
            }

            // Reached only after every row has been checked without a match, which covers defined
            // enum members that have no row as well as arbitrary integers cast to the enum.
            // InvalidEnumArgumentException derives from ArgumentException, so callers catching
            // ArgumentException also catch this.
            throw new InvalidEnumArgumentException("No Such culture");
        }

        /// <summary>
        /// Converts a raw number to an environment through BarcodeEnvironmentHelper.GetBarcodeCode
        /// and turns that helper's -1 result into an ArgumentException, so callers of this method
        /// never receive the -1 value.
        /// </summary>
        public static BarcodeEnvironment GetBarcodeEnvironmentFromValue(uint num)
        {
            var it = BarcodeEnvironmentHelper.GetBarcodeCode(num);
            // Casting -1 to the enum lets the returned value be compared against it whether or not
            // the enum defines a member with that number.
            if (it == (BarcodeEnvironment)(-1))
            {
                throw new ArgumentException("Unknown barcode environment value.", nameof(num));
            }

            return it;
        }

        /// <summary>
        /// Copies the Value column of the table into a new array in table order, optionally leaving
        /// out SplitBarcodesOn. Each call allocates a fresh array, so a caller that changes the
        /// returned array does not alter the table.
        /// </summary>
        public static BarcodeEnvironment[] GetBarcodeCodes(bool includeSplitBarcodes)
        {
            int size = BarcodeEnvironmentList.Length;
            // When includeSplitBarcodes is false the array is one slot shorter than the table,
            // matching the single SplitBarcodesOn row. A table of N rows gives N entries when the
            // flag is true and N - 1 when it is false.
            var b = new BarcodeEnvironment[size - (includeSplitBarcodes ? 0 : 1)];
            bool includeSplitBarcodes1 = includeSplitBarcodes;
            int endIndex = 0;
            int i = 0;
            // endIndex walks every row of the table while i advances only on rows that are copied,
            // so after the SplitBarcodesOn row is skipped, i stays one behind endIndex for the
            // rest of the loop.
            while (endIndex < size)
            {
                // When the flag is true the first operand short-circuits the test, so every row is
                // copied and the SplitBarcodesOn comparison is never evaluated.
                if (includeSplitBarcodes1 || BarcodeEnvironmentList[endIndex].Value != BarcodeEnvironment.SplitBarcodesOn)
                {
                    b[i] = BarcodeEnvironmentList[endIndex].Value;
                    i = i + 1;
                }

                endIndex = endIndex + 1;
            }

            return b;
        }

        /// <summary>
        /// Relies on Find, so an environment with no row in the table throws
        /// InvalidEnumArgumentException here rather than returning a name.
        /// </summary>
        public string GetAreaName(BarcodeEnvironment area)
        {
            var folder = Find(area);
            // Only the neutral language code is compared, so en-US, en-GB and plain en all take
            // the English column. Every other language takes the localized column, including the
            // invariant culture, whose two-letter code is "iv".
            if (Culture.TwoLetterISOLanguageName == "en")
            {
                return folder.EnglishName;
            }

            return folder.LocalizedName;
        }

        /// <summary>
        /// Builds display text for a decode result by one of two routes, and IsEmpty alone decides
        /// which route is taken.
        /// </summary>
        public string GetResultsDescription(DecodeResult decodeResult)
        {
            string s;
            if (decodeResult.IsEmpty)
            {
                // For an empty result, the number from ValueAsInt32 is mapped through
                // BarcodeEnvironmentHelper.GetBarcodeCode and then named by GetAreaName. Unlike
                // GetBarcodeEnvironmentFromValue, nothing checks for -1 here, so any environment
                // the helper returns that has no row in the table makes Find throw.
                s = GetAreaName(BarcodeEnvironmentHelper.GetBarcodeCode(decodeResult.ValueAsInt32));
            }
            else
            {
                string it = "Points: [{0}]{1}Format: {2}{1}Area: {3}";
                // Confidence is scaled by 100 and cast to int, which truncates toward zero: a
                // confidence of 0.5 shows as [50], and 0.876 gives 87.6, which shows as [87].
                // string.Format gets no format provider here, so it formats with the calling
                // thread's current culture rather than the Culture held by this instance.
                string result = string.Format(it,
                                              (int)(100 * decodeResult.Confidence),
                                              decodeResult.Text,
                                              decodeResult.BarcodeType,
                                              decodeResult.BarcodeEnvironment);
                s = result;
            }

            return s;
        }
    }

}
