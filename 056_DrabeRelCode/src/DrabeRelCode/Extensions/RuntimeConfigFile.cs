/*
 * Reads a whole file from disk and builds a RuntimeConfigFile from its text. A missing file raises
 * a plain Exception that names the path.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions {
    internal sealed class RuntimeConfigFile {
        public static RuntimeConfigFile Load(string path)
        {
            if (!File.Exists(path))
            {
                throw new Exception("Specified file [" + path + "] does not exist.");
            }

            return kytcbd.rmncxw<RuntimeConfigFile>(File.ReadAllText(path));
        }

        [kytcbo("configurations")]
        public RuntimeConfiguration[] Configurations { get; set; } = new RuntimeConfiguration[0];
    }
}
