/*
 * Checks hardware identifiers through HardwareId.IsValid, turning any exception into a fallback
 * result, after a constructor guard stores the given system information.
 */
using System;
using Torsavex.Licensing;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Holds the system information passed in at construction and checks hardware identifiers
    /// through Torsavex Licensing.
    /// </summary>
    internal sealed class HardwareIdVerifier
    {
        private ISystemInformation systemInformation;

        public HardwareIdVerifier(ISystemInformation systemInformation)
        {
            int check;
            // The null test only picks the kytdkl.bpqynq argument; whether construction throws
            // depends on that call returning zero.
            if (systemInformation != null)
            {
                check = kytdkl.bpqynq(2);
            }
            else
            {
                check = kytdkl.bpqynq(3);
            }

            if (check == 0)
            {
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("ٷٽٷٰ١٩", 63353), kytdkl.bpqynq(1116)));
            }

            this.systemInformation = systemInformation;
        }

        public bool VerifyHardwareId(string hardwareId)
        {
            try
            {
                // Any exception here is discarded, and control reaches the fallback return.
                return HardwareId.IsValid(hardwareId);
            }
            catch (Exception)
            {
            }
            
            // The constructor makes this same call for null input; a nonzero result gives true.
            return kytdkl.bpqynq(3) != 0;
        }
    }
}
