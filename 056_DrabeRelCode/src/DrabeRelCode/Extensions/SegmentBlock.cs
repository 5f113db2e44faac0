/*
 * Holds a mode byte, a count and a byte buffer, and exposes all three through read-only
 * properties. The constructor sets mode at once, then runs a loop whose next step depends on
 * values from OpaqueConstants.Get combined by XOR. The buffer allocation and the count assignment
 * happen only inside step 6, when second is 150 and first is 141 or 142. The constructor returns
 * only when that same branch sees first equal to 144.
 */
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
    internal sealed class SegmentBlock
    {
        internal SegmentBlock(byte mode, int count, int length)
        {
            // mode is assigned before the loop, so it is set on every path, unlike count and data.
            this.mode = mode;
            // first, second and selector drive the dispatch, and their values come from
            // OpaqueConstants.Get and XOR, so the order of cases cannot be read from the code
            // alone.
            int first = 0;
            int second = 0;
            int selector = 0;
            int step = 0;
            // The loop has no exit condition; the constructor leaves it only through the return
            // for first == 144, or by an exception.
            while (true)
            {
                switch (step)
                {
                    case 0:
                        first = OpaqueConstants.Get(40);
                        second = 1;
                        step = 1;
                        break;
                    case 1:
                        second ^= OpaqueConstants.Get(2499);
                        step = 2;
                        break;
                    case 2:
                        selector = OpaqueConstants.Get(104);
                        step = 3;
                        break;
                    case 3:
                        selector ^= OpaqueConstants.Get(2478);
                        // Subtracting 148 maps selector values 148 to 151 onto cases 0 to 3; any
                        // other value goes to step 2, which reloads selector.
                        switch (selector - 148)
                        {
                            case 0:
                                selector = 24;
                                step = 3;
                                break;
                            case 1:
                                step = 5;
                                break;
                            case 2:
                                step = 6;
                                break;
                            case 3:
                                step = 1;
                                break;
                            default:
                                step = 2;
                                break;
                        }
                        break;
                    case 4:
                        first ^= OpaqueConstants.Get(2503);
                        step = 5;
                        break;
                    case 5:
                        second = OpaqueConstants.Get(92);
                        selector = 27;
                        step = 3;
                        break;
                    case 6:
                        // If second is 150, the code dispatches on first. If it is 151, the loop
                        // restarts at step 0. If it is 152, second is reloaded. If it is 153, the
                        // loop jumps to step 4.
                        switch (second)
                        {
                            case 150:
                                switch (first)
                                {
                                    case 141:
                                        // A negative length makes this allocation throw, and zero
                                        // gives an empty array.
                                        this.data = new byte[length];
                                        first = 10;
                                        step = 4;
                                        break;
                                    case 142:
                                        // count is stored as passed, with no range check.
                                        this.count = count;
                                        first = 23;
                                        step = 4;
                                        break;
                                    case 143:
                                        first = OpaqueConstants.Get(100);
                                        step = 4;
                                        break;
                                    case 144:
                                        // This is the only normal exit from the constructor.
                                        return;
                                    default:
                                        // Any other first value sets second to 15 and resumes at
                                        // step 1, which XORs second with another constant.
                                        second = 15;
                                        step = 1;
                                        break;
                                }
                                break;
                            case 151:
                                step = 0;
                                break;
                            case 152:
                                second = OpaqueConstants.Get(3);
                                step = 1;
                                break;
                            case 153:
                                step = 4;
                                break;
                            default:
                                selector = OpaqueConstants.Get(39);
                                step = 3;
                                break;
                        }
                        break;
                }
            }
        }

        public byte Mode
        {
            get
            {
                return this.mode;
            }
        }

        public int Count
        {
            get
            {
                return this.count;
            }
        }

        /// <summary>
        /// This returns the stored array itself, so writes by a caller change this block's
        /// contents.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return this.data;
            }
        }

        private byte mode;

        private int count;

        /// <summary>
        /// data stays null until the allocation branch runs.
        /// </summary>
        private byte[] data;
    }
}
