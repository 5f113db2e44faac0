/*
 * Builds a uint lookup array from a fixed list of key pairs on first use and answers queries
 * against it. Each index key and value key passes through wcrmye.sqfrgc before use, so slot
 * positions and stored values come from that call, not from the literals. IndexOf, Contains and
 * GetCode each build the array if it is missing, then read it: the first two scan selected slots
 * for a code, and the last reads one slot by position.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class CodeTable
    {
        // Marks an entry whose value is uint.MaxValue instead of a looked-up constant.
        private const int MaxValueKey = -1;

        // Pairs of (index key, value key), applied in order.
        private static readonly int[,] Entries =
        {
            { 3, 3611 }, { 2, 3476 }, { 9, 3556 }, { 20, 3563 }, { 10, 3560 },
            { 29, 3479 }, { 72, 3515 }, { 47, 240 }, { 4, 3477 }, { 71, 3547 },
            { 15, 3534 }, { 55, 3494 }, { 54, 3511 }, { 51, 3571 }, { 92, 3588 },
            { 93, 3491 }, { 74, 3503 }, { 98, 3550 }, { 96, 3480 }, { 99, 3500 },
            { 40, 3556 }, { 100, 3544 }, { 101, 3569 }, { 102, 3489 }, { 103, 3466 },
            { 39, 3582 }, { 104, 3586 }, { 105, 3531 }, { 106, 3584 }, { 107, 3487 },
            { 35, 3536 }, { 108, 3495 }, { 75, 3506 }, { 76, 3612 }, { 165, 3541 },
            { 173, 3613 }, { 85, 3566 }, { 156, 3535 }, { 157, 3523 }, { 155, 3552 },
            { 31, 3464 }, { 110, 3551 }, { 14, 3498 }, { 177, 3472 }, { 181, 3580 },
            { 36, 3522 }, { 180, 3468 }, { 185, 3470 }, { 73, 3485 }, { 119, 3488 },
            { 144, 3465 }, { 186, 3581 }, { 191, 3589 }, { 188, 3562 }, { 158, 3521 },
            { 145, 3499 }, { 120, 3533 }, { 140, 164 }, { 187, 3484 }, { 153, 3528 },
            { 82, 3517 }, { 179, 3614 }, { 216, 3482 }, { 196, 3555 }, { 49, 3505 },
            { 195, 3558 }, { 193, 3481 }, { 194, 3545 }, { 197, 3573 }, { 198, 3520 },
            { 206, 3507 }, { 212, 3568 }, { 213, 3553 }, { 203, 3462 }, { 215, 3463 },
            { 214, 238 }, { 200, 3577 }, { 205, 3578 }, { 201, 3475 }, { 211, 3522 },
            { 252, 3496 }, { 236, 3567 }, { 232, 3546 }, { 234, 3538 }, { 233, 3537 },
            { 37, 3572 }, { 239, 3539 }, { 235, 3575 }, { 251, 3565 }, { 231, 3524 },
            { 124, 3542 }, { 309, 3561 }, { 310, 3518 }, { 253, 3516 }, { 257, 3514 },
            { 255, 3543 }, { 254, 3474 }, { 274, 3585 }, { 304, 3583 }, { 109, 3486 },
            { 44, 3501 }, { 135, 3530 }, { 262, 3483 }, { 265, 3574 }, { 263, 3497 },
            { 259, 3525 }, { 266, 3478 }, { 264, 3513 }, { 267, 3490 }, { 260, 3519 },
            { 975, 3526 }, { 2283, 3557 }, { 301, 3532 }, { 2088, 2668 }, { 208, 3509 },
            { 192, 3548 }, { 2456, 3492 }, { 1193, 3504 }, { 2458, 3508 }, { 2387, 3579 },
            { 1861, 3473 }, { 1412, 3493 }, { 1191, 3467 }, { 944, 3554 }, { 220, 3540 },
            { 951, 3461 }, { 219, 3471 }, { 123, 3576 }, { 50, 3549 }, { 2467, 3510 },
            { 275, 3570 }, { 2097, 3527 }, { 2471, 3502 }, { 276, 48 }, { 11, 3564 },
            { 125, 3529 }, { 2473, 3512 }, { 2474, MaxValueKey }, { 2255, 3469 }, { 2318, 2623 },
            { 2478, 3587 },
        };

        /// <summary>
        /// Stays null until one of the three public methods first runs; after that, every call
        /// reads the same array.
        /// </summary>
        internal static uint[] codes;

        /// <summary>
        /// Fills a local array and assigns it to codes only at the end, so the null checks never
        /// see a partly filled table.
        /// </summary>
        private static void Initialize()
        {
            // Slots not named by any pair keep the default value 0.
            uint[] table = new uint[wcrmye.sqfrgc(2480)];
            for (int i = 0; i < Entries.GetLength(0); i++)
            {
                int valueKey = Entries[i, 1];
                // Pairs are written in array order, so when two pairs resolve to the same slot,
                // the later pair's value is the one kept.
                table[wcrmye.sqfrgc(Entries[i, 0])] = valueKey == MaxValueKey
                    ? uint.MaxValue
                    : (uint)wcrmye.sqfrgc(valueKey);
            }
            codes = table;
        }

        public static wcrmju IndexOf(uint code)
        {
            if (codes == null)
            {
                Initialize();
            }
            // Compares only the slots from position wcrmye.sqfrgc(3) onward, stepping by
            // wcrmye.sqfrgc(2). The first match is returned, so a code held in several visited
            // slots yields the lowest of those positions.
            for (int i = wcrmye.sqfrgc(3); i < codes.Length; i += wcrmye.sqfrgc(2))
            {
                if (codes[i] == code)
                {
                    return (wcrmju)i;
                }
            }
            // Reached only when no visited slot held the code.
            return (wcrmju)(-1);
        }

        public static bool Contains(uint code)
        {
            if (codes == null)
            {
                Initialize();
            }
            // Uses the same scan as IndexOf. On a hit or a miss, the result is whatever comparing
            // a wcrmye.sqfrgc value with zero gives.
            for (int i = wcrmye.sqfrgc(3); i < codes.Length; i += wcrmye.sqfrgc(2))
            {
                if (codes[i] == code)
                {
                    return wcrmye.sqfrgc(2) != 0;
                }
            }
            return wcrmye.sqfrgc(3) != 0;
        }

        public static uint GetCode(wcrmju kind)
        {
            if (codes == null)
            {
                Initialize();
            }
            int index = (int)kind;
            // Keys below zero or above wcrmye.sqfrgc(2478) skip the array and get wcrmye.sqfrgc(3)
            // cast to uint.
            if (index >= 0 && index <= wcrmye.sqfrgc(2478))
            {
                return codes[index];
            }
            return (uint)wcrmye.sqfrgc(3);
        }
    }
}
