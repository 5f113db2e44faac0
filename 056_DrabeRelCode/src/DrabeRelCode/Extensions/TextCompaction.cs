using System.Text;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Encodes runs of carriage return, '*', '>', space, digits and capital
    /// letters three values at a time, and hands back to ASCII encodation
    /// when the look-ahead prefers another mode.
    /// </summary>
    sealed internal class TextCompaction : Compaction
    {
        public override int EncodingMode => 3;

        /// <summary>
        /// Encodes characters from the context until the input ends or another mode is preferred.
        /// </summary>
        /// <param name="context">The encoder context to read from and write to.</param>
        public override void Encode(EncoderContext context)
        {
            StringBuilder buffer = new StringBuilder();
            int mode = EncodingMode;

            while (context.HasMoreCharacters)
            {
                char c = context.CurrentChar;

                EncodeChar(c, buffer);

                context.Position += 1;

                int count = buffer.Length;
                // A triplet is written, and the look-ahead run, only when the buffer holds a
                // multiple of three values, so a mode switch never splits a triplet.
                if (count % 3 == 0)
                {
                    WriteNextTriplet(context, buffer);

                    int newMode = HighLevelEncoder.LookAheadTest(context.Message, context.Position, mode);
                    if (newMode != mode)
                    {
                        context.SignalEncoderChange(0);
                        break;
                    }
                }
            }

            HandleEndOfData(context, buffer);
        }

        /// <summary>
        /// Appends the value of a single character to the buffer.
        /// </summary>
        /// <param name="c">The character to encode.</param>
        /// <param name="buffer">The buffer to write the value to.</param>
        /// <returns>The number of values written.</returns>
        protected override int EncodeChar(char c, StringBuilder buffer)
        {
            switch (c)
            {
                case '\r':
                    buffer.Append('\0');
                    break;
                case '*':
                    buffer.Append('\u0001');
                    break;
                case '>':
                    buffer.Append('\u0002');
                    break;
                case ' ':
                    buffer.Append('\u0003');
                    break;
                default:
                    if (c >= '0' && c <= '9')
                    {
                        // Digits map to 4 through 13 and capitals to 14 through 39, after the four
                        // specials at 0 through 3; for example '7' gives 11 and 'C' gives 16.
                        buffer.Append((char)(c - '0' + 4));
                    }
                    else if (c >= 'A' && c <= 'Z')
                    {
                        buffer.Append((char)(c - 'A' + 14));
                    }
                    else
                    {
                        HighLevelEncoder.IllegalCharacter(c);
                    }
                    break;
            }

            return 1;
        }

        /// <summary>
        /// Rewinds over values that were not written and closes the mode.
        /// </summary>
        /// <param name="context">The encoder context.</param>
        /// <param name="buffer">The values not yet written.</param>
        protected override void HandleEndOfData(EncoderContext context, StringBuilder buffer)
        {
            // The symbol size is refreshed first so that the free codeword count reflects
            // everything written so far.
            context.UpdateSymbolInfo();

            int available = context.SymbolInfo.DataCapacity - context.CodewordCount;
            int count = buffer.Length;
            // Values still in the buffer were never written, so the position moves back over them
            // for the next mode to re-encode; two leftovers move it back by two.
            context.Position -= count;

            // The 254 codeword is left out only when remaining characters equal free codewords and
            // both are at most one.
            if (context.RemainingCharacters > 1 || available > 1 || context.RemainingCharacters != available)
            {
                context.WriteCodeword((char)254);
            }

            if (context.NewEncoding < 0)
            {
                context.SignalEncoderChange(0);
            }
        }
    }
}
