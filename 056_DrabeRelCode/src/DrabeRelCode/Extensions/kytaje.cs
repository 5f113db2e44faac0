/*
 * Key setup for a kytaiq cipher that requires a key of one fixed length. tvhgfe rejects a null or
 * wrong-length key and runs the base setup. It then passes vrbbly through kytaiq.tvhgew and keeps,
 * in eight chosen words, the output word minus the input word at a paired index. Finally it hands
 * ivData to kyszri.ogoljw again at another offset.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class kytaje : kytaiq
    {
        public override string yusfpw
        {
            get { return kytdko.bpqyoa("INSFPWNFOTIIG", 59134); }
        }
        protected override int vqgqxr { get { return kytdkl.bpqynq(129); } }
        protected override void tvhgfe(byte[] keyData, byte[] ivData)
        {
            // Checked before base.tvhgfe runs, so a null key fails with an ArgumentException that
            // carries the algorithm name.
            if (keyData == null)
            {
                throw new ArgumentException(yusfpw + kytdko.bpqyoa("EJTYIWUNDBVNPNTKIB30023130HIфункция84104HISFPNJTVMOLG61895059QI37963765YMZRH80168087EJQZHQHVUFABPUPFVbf", 62553));
            }
            if (keyData.Length != kytdkl.bpqynq(57))
            {
                throw new ArgumentException(yusfpw + kytdko.bpqyoa("", 57453));
            }
            base.tvhgfe(keyData, ivData);
            kyszri.ogoljw(ivData, kytdkl.bpqynq(4), vrbbly, kytdkl.bpqynq(4), kytdkl.bpqynq(9));
            // coreOutput is a separate array, so tvhgew leaves the input words in vrbbly available
            // for the subtractions below.
            uint[] coreOutput = new uint[vrbbly.Length];
            kytaiq.tvhgew(kytdkl.bpqynq(41), vrbbly, coreOutput);
            vrbbly[kytdkl.bpqynq(2)] = coreOutput[kytdkl.bpqynq(3)] - vrbbly[kytdkl.bpqynq(3)];
            vrbbly[kytdkl.bpqynq(9)] = coreOutput[kytdkl.bpqynq(29)] - vrbbly[kytdkl.bpqynq(29)];
            vrbbly[kytdkl.bpqynq(20)] = coreOutput[kytdkl.bpqynq(15)] - vrbbly[kytdkl.bpqynq(15)];
            vrbbly[kytdkl.bpqynq(10)] = coreOutput[kytdkl.bpqynq(110)] - vrbbly[kytdkl.bpqynq(110)];
            vrbbly[kytdkl.bpqynq(63)] = coreOutput[kytdkl.bpqynq(99)] - vrbbly[kytdkl.bpqynq(99)];
            vrbbly[kytdkl.bpqynq(81)] = coreOutput[kytdkl.bpqynq(48)] - vrbbly[kytdkl.bpqynq(48)];
            vrbbly[kytdkl.bpqynq(78)] = coreOutput[kytdkl.bpqynq(4)] - vrbbly[kytdkl.bpqynq(4)];
            vrbbly[kytdkl.bpqynq(157)] = coreOutput[kytdkl.bpqynq(98)] - vrbbly[kytdkl.bpqynq(98)];
            kyszri.ogoljw(ivData, kytdkl.bpqynq(66), vrbbly, kytdkl.bpqynq(99), kytdkl.bpqynq(9));
        }
        public kytaje()
        {
        }
    }
}
