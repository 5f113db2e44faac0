/*
 * Reads the "cvt " data into controlValues, sizing the array from the wibgsw record.
 */
namespace DrabeRelCode.Extensions
{
    partial class upnqsa
    {
        public void voqlup()
        {
            try
            {
                // The array length is the record's mhvbdt divided by a constant. The loop below
                // fills slots from a start index with a fixed step, using one hfegqe read per
                // slot.
                var length = (int) wibgsw.mhvbdt /upnrho.qvqupb(9);
                controlValues = new short[length];
                for (var index = upnrho.qvqupb(3); index < length; index += upnrho.qvqupb(2))
                    controlValues[index] = wibgsv.hfegqe();
            }
            catch(System.Exception ex)
            {
                throw new System.InvalidOperationException(upnqhu.dfjwga, ex);
            }
        }
    }
}
