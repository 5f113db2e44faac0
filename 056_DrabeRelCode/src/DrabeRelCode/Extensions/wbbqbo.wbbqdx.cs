/*
 * Builds a lookup table of uint values on first use and then answers queries against it. Every
 * index and value is taken from the pairs in TableEntries, each key passed through wbbqdx.ivdtqr.
 * pabjla is the only member that builds the table; it returns the entry for a wbbpzs key, or a
 * fallback for keys out of range. pabjky and pabjkz scan the table for a value and report the
 * matching position or a bool. They read rlcimn without building it, so pabjla must run first or
 * they throw NullReferenceException.
 */
using System.Xml.Linq;

using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbqbo
	{
        /// <summary>
        /// Null until InitializeTable runs; after that, it is shared by all three lookup methods.
        /// </summary>
        internal static uint[] rlcimn;

		// Pairs of index key and value key; a value key of -1 stands for uint.MaxValue.
        private static readonly int[] TableEntries = new int[]
        {
            3, 4108,
            2, 3974,
            9, 4054,
            20, 4061,
            10, 4058,
            29, 3977,
            77, 4013,
            50, 282,
            4, 3975,
            76, 4045,
            15, 4032,
            60, 3992,
            59, 4009,
            56, 4069,
            134, 4085,
            85, 3989,
            78, 4001,
            1389, 4048,
            798, 3978,
            154, 3998,
            41, 4054,
            107, 4042,
            109, 4067,
            111, 3987,
            105, 3964,
            40, 4079,
            106, 4083,
            108, 4029,
            101, 4081,
            116, 3985,
            36, 4034,
            100, 3993,
            79, 4004,
            80, 4109,
            127, 4039,
            121, 4110,
            1565, 4064,
            1566, 4033,
            1567, 4021,
            132, 4050,
            31, 3962,
            133, 4049,
            14, 3996,
            131, 3970,
            95, 4077,
            37, 4020,
            91, 3966,
            137, 3968,
            47, 3983,
            153, 3986,
            97, 3963,
            92, 4078,
            139, 4086,
            142, 4060,
            99, 4019,
            144, 3997,
            159, 4031,
            93, 168,
            156, 3982,
            163, 4026,
            83, 4015,
            94, 4111,
            166, 3980,
            162, 4053,
            54, 4003,
            155, 4056,
            327, 3979,
            172, 4043,
            182, 4071,
            1655, 4018,
            179, 4005,
            197, 4066,
            176, 4051,
            199, 3960,
            193, 3961,
            171, 224,
            180, 2849,
            189, 4075,
            188, 3973,
            227, 4020,
            228, 3994,
            202, 4065,
            194, 4044,
            181, 4036,
            187, 4035,
            38, 4070,
            191, 4037,
            190, 4073,
            208, 4063,
            192, 4022,
            230, 4040,
            204, 4059,
            234, 4016,
            207, 4014,
            225, 4012,
            203, 4041,
            34, 3972,
            238, 4082,
            229, 4080,
            205, 3984,
            45, 3999,
            210, 4028,
            232, 3981,
            237, 4072,
            235, 3995,
            206, 4023,
            209, 3976,
            217, 4011,
            242, 3988,
            221, 4017,
            219, 4024,
            220, 4055,
            174, 4030,
            173, 2884,
            196, 4007,
            222, 4046,
            320, 3990,
            178, 4002,
            294, 4006,
            177, 4076,
            160, 3971,
            161, 3991,
            252, 3965,
            253, 4052,
            165, 4038,
            164, 3959,
            184, 3969,
            279, 4074,
            55, 4047,
            281, 4008,
            255, 4068,
            277, 4025,
            254, 4000,
            278, 51,
            11, 4062,
            297, 4027,
            283, 4010,
            284, -1,
            304, 3967,
            303, 2837,
            357, 4084
        };

        private static void InitializeTable()
        {
            // The length comes from ivdtqr(285); slots that no pair names keep the default 0.
            uint[] table = new uint[wbbqdx.ivdtqr(285)];
            // Steps by two so that i reads an index key and i + 1 reads its value key.
            for (int i = 0; i < TableEntries.Length; i += 2)
            {
                int valueKey = TableEntries[i + 1];
                // For the pair (3, 4108), table[ivdtqr(3)] becomes (uint)ivdtqr(4108); for (284,
                // -1), the slot gets uint.MaxValue without calling ivdtqr. A later pair with the
                // same index overwrites an earlier one.
                table[wbbqdx.ivdtqr(TableEntries[i])] = valueKey < 0 ? uint.MaxValue : (uint)wbbqdx.ivdtqr(valueKey);
            }

            // The field is set only after the loop completes, so a non-null rlcimn is the filled
            // table when used from a single thread.
            rlcimn = table;
        }

        public static wbbpzs pabjky(uint value)
        {
            // Both the starting slot and the step come from ivdtqr, so only the slots they select
            // are compared; the first match wins.
            for (int i = wbbqdx.ivdtqr(3); i < rlcimn.Length; i += wbbqdx.ivdtqr(2))
            {
                if (rlcimn[i] == value)
                {
                    // Returns the matching slot's index as the enum value.
                    return (wbbpzs)i;
                }
            }
            // -1 means that no scanned slot held the value.
            return (wbbpzs)(-1);
        }

        public static bool pabjkz(uint value)
        {
            for (int i = wbbqdx.ivdtqr(3); i < rlcimn.Length; i += wbbqdx.ivdtqr(2))
            {
                if (rlcimn[i] == value)
                {
                    // Returns ivdtqr(2) != 0 as the found result, scanning the same way as pabjky.
                    return wbbqdx.ivdtqr(2) != 0;
                }
            }
            // Returns ivdtqr(3) != 0 as the result when no slot matched.
            return wbbqdx.ivdtqr(3) != 0;
        }

		/// <summary>
		/// Builds the table lazily, so this must be called before pabjky or pabjkz.
		/// </summary>
		public static uint pabjla(wbbpzs key)
        {
            if (rlcimn == null)
            {
                InitializeTable();
            }
            // Negative keys and keys above ivdtqr(357) skip the array read and go to the fallback.
            if ((int)key >= 0 && (int)key <= wbbqdx.ivdtqr(357))
            {
                return rlcimn[(int)key];
            }
            // The fallback is ivdtqr(3) cast to uint.
            return (uint)wbbqdx.ivdtqr(3);
        }
	}
}
