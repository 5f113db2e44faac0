/*
 * Reads objects from a file named in args and prints each one's wavqmp text.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrkyt
    {
        private wcrkyt()
        {
        }

        public static void gnsecw(string[] args)
        {
            var reader = new wcrkrz(File.OpenRead(args[wcrmye.sqfrgc(3)]));
            wcrksb obj;
            // Stops at the first null from evdylk.
            while ((obj = reader.evdylk()) != null)
                Console.WriteLine(wcrkys.wavqmp(obj));
            wcrjcd.kgbefm(reader);
        }
    }
}
