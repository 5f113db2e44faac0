using System;
using System.Runtime.InteropServices;

namespace EZPrint
{
    // this class manages the interface into the Windows ini file.
    public class CINIFile
    {
        private string _fileName;
        private string _section;
        private string _key;

        // Windows API to read the value of an ini file setting
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int GetPrivateProfileStringW(string lpAppName, string lpKeyName, string lpDefault, string Buffer, int BufferLen, string lpFileName);

        // Windows API to change the value of an ini file setting
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int WritePrivateProfileStringW(string lpAppName, string lpKeyName, string Buffer, string lpFileName);

        /// <summary>
        /// constructor
        /// </summary>
        public CINIFile(string FileName)
        {
            _fileName = FileName;
            _section = null;
            _key = null;

        }

        /// <summary>
        /// This function gets a value string from an ini file and returns it.
        /// </summary>
        private int GetValue(string Key, ref string s)
        {
            int len = 0;
            _key = Key;
            string def = "";
            
            // initialize the return string
            s = new string(' ', 1024);
            // With a null key the API returns every key name, and with a null section every
            // section name, each ended by a null character. The length excludes the final
            // terminator, and a result longer than the 1024-character buffer is cut short.
            len = GetPrivateProfileStringW(_section, _key, def, s, s.Length, _fileName);

            // Turn each embedded null into a comma, so a key list "A\0B\0" comes back as "A,B".
            for (int i = 0; i < len; i++)
            {
                if (s.Substring(i, 1) == "\0")
                    s = s.Substring(0, i) + ',' + s.Substring(i + 1);
            }

            // determine the current length of the string 
            s = s.Substring(0, len);
            return (len);
        }

        /// <summary>
        /// Goto specified section in ini file.
        /// </summary>
        public void GoToSection(string Section)
        {
            _section = Section;
        }//End GoToSection

        /// <summary>
        /// This function gets all Keys of a Section as a string.
        /// </summary>
        public int GetKeys(ref string s)
        {
            return GetValue(null, ref s);
        }

        /// <summary>
        /// This function gets all Sections in the ini file as a string.
        /// </summary>
        public int GetSections(ref string s)
        {
            // Clearing the section makes later GetValue and PutValue calls use no section until
            // GoToSection is called again.
            _section = null;
            return GetValue(null, ref s);
        }

        /// <summary>
        /// A procedure to return the value string stored for a given KEY in an iniFile
        /// </summary>
        public string GetValue(string Key)
        {
            string s = "";
            GetValue(Key, ref s);
            return s;
        }

        /// <summary>
        /// a procedure that modifies the string in an iniFile for a given KEY
        /// </summary>
        public int PutValue(string Key, string s)
        {
            _key = Key;
            // Returns nonzero on success. The section must already be set with GoToSection.
            return WritePrivateProfileStringW(_section, _key, s, _fileName);
        }
    }
}
