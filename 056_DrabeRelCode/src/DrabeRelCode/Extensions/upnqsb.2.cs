/*
 * Loads the "fpgm" data into the program byte array, with one hfegpy read per slot, and wraps any
 * failure in an InvalidOperationException.
 */
namespace DrabeRelCode.Extensions
{
    sealed partial class upnqsb
    {
        public void qykbmy()
        {
            try
            {
                // Unlike the "cvt " reader, mhvbdt is used here without division, because each
                // slot holds a single byte.
                int length = (int) wibgsw.mhvbdt;
                program = new byte[length];
                for (var index = upnrho.qvqupb(3); index < length; index += upnrho.qvqupb(2))
                {
                    program[index] = wibgsv.hfegpy();
                }
            }
            catch (System.Exception ex)
            {
                throw new System.InvalidOperationException(upnqhu.dfjwga, ex);
            }
        }
    }
}
