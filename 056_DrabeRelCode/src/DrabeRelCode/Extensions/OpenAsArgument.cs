/*
 * Builds an argument object for an "open as" launch that carries a single file name. ForFile
 * stores the name, and wyekrr hands it to xwlfwa.vbhhls under "/T" before deferring to the base
 * upnqpz implementation. Both constructors call RegisterSwitches, so the "/d" and "/E" entries are
 * set up whichever one is used.
 */
#pragma warning disable 1587
#pragma warning disable 1570
#pragma warning disable 1574
#pragma warning disable 219

namespace DrabeRelCode.Extensions
{
    internal sealed class OpenAsArgument : upnqpz
    {
        /// <summary>
        /// Set only through ForFile. An instance made with either public constructor leaves it
        /// null, and wyekrr passes that null on as is.
        /// </summary>
        private string fileName;

        public OpenAsArgument()
            : base()
        {
            RegisterSwitches();
        }
        public OpenAsArgument(upnqjw source)
            : base(source)
        {
            RegisterSwitches();
        }

        private void RegisterSwitches()
        {
            xwlfwa.vbhhlm("/d", "");
            xwlfwa.vbhhlm("/E", "Launches in Edit mode.");
        }

        internal override void wyekrr(upnqmk asmArgs)
        {
            // The file name reaches xwlfwa before base.wyekrr runs, so the base call sees it
            // alongside the switches registered at construction.
            xwlfwa.vbhhls("/T", fileName);
            base.wyekrr(asmArgs);
        }

        public static OpenAsArgument ForFile(string fileName)
        {
            return new OpenAsArgument
            {
                fileName = fileName
            };
        }

        /// <summary>
        /// The supported switches of <see cref="OpenAsArgument">this type</see>.
        /// </summary>
        internal class Switches : upnqpz.puftjk
        {
            /// <summary>
            /// Prevents "Open as" to use a dedicated process.
            /// </summary>
            [upnqiy(upnqix.dbllmu | upnqix.dbllmv | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnu)]
            public const string NoDedicatedProcess = "/D";
        }
    }
}
