/*
 * Prints each record read from the file named by one command-line argument, one line per record,
 * then passes the reader to upnnar.fbjmvx.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{

    internal sealed class Program
    {
        private Program()
        {
        }   
        public static void Run(string[] args)
        {
            upnorq reader = new upnorq(File.OpenRead(args[upnrho.qvqupb(3)]));
            upnors record;
            while ((record = reader.ssnqhw()) != null)
            {
                string s = upnoyn.sihfdu(record);
                Console.WriteLine(s);
            }
            upnnar.fbjmvx(reader);
        }
    }
}
