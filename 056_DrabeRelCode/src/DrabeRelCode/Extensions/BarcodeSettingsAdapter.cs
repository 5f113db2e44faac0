/*
 * Wraps one object that may be a shyfoj, a shyfpr or a shyfps, and exposes their values under
 * shared property names. Every property tries shyfoj first, and most then try shyfpr before
 * falling back to shyfps. Options is the only property with a setter.
 */
using System;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions
{
    sealed class BarcodeSettingsAdapter
    {
        #region Fields

        readonly shyfoj sourceSettings;
        readonly shyfps writerSettings;
        readonly shyfpr streamSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Each `as` cast leaves its field null unless source is of that type, so if source is none
        /// of the three, all three fields stay null.
        /// </summary>
        public BarcodeSettingsAdapter(object source)
        {
            sourceSettings = source as shyfoj;
            streamSettings = source as shyfpr;
            writerSettings = source as shyfps;
        }

        #endregion

        #region Properties

        public shyfoj SourceSettings => sourceSettings;

        public shyfps WriterSettings => writerSettings;

        /// <summary>
        /// A source that is only a shyfpr throws NotSupportedException here, as it also does in
        /// PrimaryMode and Size.
        /// </summary>
        public String Name => sourceSettings != null ? sourceSettings.Name : streamSettings != null ? throw new System.NotSupportedException() : writerSettings.Name;

        public String Text => sourceSettings != null ? sourceSettings.vfwgef : streamSettings != null ? streamSettings.hdmtrr : writerSettings.axtknj;

        public shyfpm PrimaryMode => sourceSettings != null ? sourceSettings.vfwgfh : streamSettings != null ? throw new System.NotSupportedException() : writerSettings.axtknn;

        public Int32 Size => sourceSettings != null ? sourceSettings.nslodo : streamSettings != null ? throw new System.NotSupportedException() : shyhmb.dpdmfl(3);
        
        public shyfnp Options
        {
            get { return sourceSettings != null ? sourceSettings.vfwgfe : streamSettings != null ? null : writerSettings.axtkoe; }
            // When the source is only a shyfpr, the assigned value is dropped, which matches the
            // getter returning null in that case.
            set
            {
                if (sourceSettings != null)
                    sourceSettings.vfwgfe = value;
                else if (writerSettings != null)
                    writerSettings.axtkoe = value;
            }
        }

        /// <summary>
        /// Length, Offset, Style and SecondaryMode go straight from shyfoj to shyfps, with no
        /// shyfpr branch.
        /// </summary>
        public Int64 Length => sourceSettings != null ? sourceSettings.nsloet : writerSettings.suvpst;

        public Int32 Offset => sourceSettings != null ? sourceSettings.nsloeu : writerSettings.suvpsu;

        public Int32 Number => sourceSettings != null ? sourceSettings.nslodp : streamSettings != null ? streamSettings.bcgmpu : writerSettings.suvpsf;

        public shyfnt Style => sourceSettings != null ? sourceSettings.nslodr : writerSettings.suvpsg;

        public shyfpm SecondaryMode => sourceSettings != null ? sourceSettings.nsloec : writerSettings.suvpsl;

        public Encoding InputEncoding => sourceSettings != null ? sourceSettings.nsloeh : writerSettings != null ? writerSettings.suvpsq : null;
        
        /// <summary>
        /// Reads static members of the two types rather than the wrapped instance, and returns null
        /// when neither type matched.
        /// </summary>
        public Encoding DefaultEncoding => sourceSettings != null ? shyfoj.nsloff : writerSettings != null ? shyfps.suvpss : null;

        public shyfpn Flags => sourceSettings != null ? sourceSettings.nsloei : writerSettings != null ? writerSettings.suvpsr : (shyfpn)shyhmb.dpdmfl(3);

        /// <summary>
        /// Falls back to the shyfpr field instead of shyfps.
        /// </summary>
        public Stream Stream => sourceSettings != null ? sourceSettings.nslofb : streamSettings.bcgmpw;
        
        #endregion
    }
}
