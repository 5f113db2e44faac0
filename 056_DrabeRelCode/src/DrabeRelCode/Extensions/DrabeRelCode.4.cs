/*
 * Four sealed classes each keep one shydlo operand and, in wlrdwb, pass it to a different method
 * of the given shydlu, returning that result. shydmg holds a copy of a slice of a source array,
 * giving its length through yvragz and items through xuptvj, while xuptvi always throws.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    internal sealed class shydmc : shydma
    {
        protected readonly shydlo operand;

        public shydmc(shydlo value)
        {
            this.operand = value;
        }

        /// <summary>
        /// The target computes the result; the four classes differ only in which target method they
        /// call.
        /// </summary>
        public shydlu wlrdwb(shydlu target) => target.rrlvof(this.operand);
    }

    internal sealed class shydmd : shydma
    {
        protected readonly shydlo operand;

        public shydmd(shydlo value)
        {
            this.operand = value;
        }

        public shydlu wlrdwb(shydlu target) => target.rrlvoe(this.operand);
    }

    internal sealed class shydme : shydma
    {
        protected readonly shydlo operand;

        public shydme(shydlo value)
        {
            this.operand = value;
        }

        public shydlu wlrdwb(shydlu target) => target.rrlvoh(this.operand);
    }

    internal sealed class shydmf : shydma
    {
        protected readonly shydlo operand;

        public shydmf(shydlo value)
        {
            this.operand = value;
        }

        public shydlu wlrdwb(shydlu target) => target.rrlvog(this.operand);
    }

    internal sealed class shydmg : shydlh
    {
        private readonly shydlu[] items;

        private static shydlu[] CopyRange(shydlu[] source, int offset, int count)
        {
            shydlu[] result = new shydlu[count];
            // Each copy happens in the iterator clause after the bound check; start and step come
            // from shyhmb.dpdmfl, and skipped slots keep their default value.
            for (
                int index = shyhmb.dpdmfl(3);
                index < count;
                result[index] = source[offset + index], index += shyhmb.dpdmfl(2))
            {
            }

            return result;
        }

        public shydmg(shydlu[] source, int offset, int count)
        {
            this.items = CopyRange(source, offset, count);
        }

        public override int yvragz => this.items.Length;

        public override shydlu xuptvi(int index) => throw new NotSupportedException(shyhme.dpdmfv("", 63616));

        /// <summary>
        /// Reads the private copy, so later writes to the source array do not show here.
        /// </summary>
        public override shydlu xuptvj(int index) => this.items[index];
    }
}
