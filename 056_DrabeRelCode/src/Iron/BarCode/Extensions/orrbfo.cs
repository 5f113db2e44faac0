using System;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;
using IronSoftware.Logger;
namespace Iron.BarCode.Extensions {
    /// <summary>Managed copy of an unmanaged record</summary>
    internal class orrbfo : IDisposable {

        /// <summary>Numeric identifier</summary>
        private int number;

        /// <summary>Text of the record</summary>
        private string text;

        /// <summary>First flag of the record</summary>
        private bool firstFlag;

        /// <summary>Second flag of the record</summary>
        private bool secondFlag;

        /// <summary>Numeric value of the record</summary>
        private int value;
        
        /// <summary>Numeric identifier</summary>
        public int ybvolw {
            get => number; 

            private set => number = value;
        }

        /// <summary>Text of the record</summary>
        public string ybvolx {
            get => text; 

            private set => text = value;
        }

        /// <summary>First flag of the record</summary>
        public bool ybvoly {
            get => firstFlag; 

            private set => firstFlag = value;
        }

        /// <summary>Second flag of the record</summary>
        public bool ybvolz {
            get => secondFlag; 

            private set => secondFlag = value;
        }

        /// <summary>Numeric value of the record</summary>
        public int ybvoma {
            get => this.value; 

            private set => this.value = value;
        }

        /// <summary>Constructor from an unmanaged struct</summary>
        /// <param name="pointer">Pointer.</param>
        internal orrbfo(IntPtr pointer) {
            // The record is copied by value. The string is copied into managed memory, so nothing
            // here refers back to native memory afterwards.
            orrbfn data
                = Marshal.PtrToStructure<orrbfn>(pointer);
            ybvolw     = data.rftncm;
            // A null native string becomes an empty string, so ybvolx is never null.
            ybvolx = StringMarshaler.PointerToString(data.rftncn)
                                 ?? string.Empty;
            // Unsigned comparison, so any value other than the threshold reads as true.
            ybvoly   = (uint)data.rftnco
                             > (uint)orrbkn.jcomog(1);
            ybvolz   = (uint)data.rftncp
                             > (uint)orrbkn.jcomog(1);
            ybvoma = data.rftncq;
            // When rftncr is zero, the record is engine-owned and freed after reading. The pointer
            // is invalid once the constructor returns.
            if(data.rftncr == 0)
                PdfiumInterop.FreeStruct(out pointer,
                                         orrbkn.jcomog(20));
        }

        /// <summary>Creates a copy of the record</summary>
        /// <returns>object</returns>
        internal orrbet rxvgxe()
            => new orrbet() {
                   bvlfjo = ybvolw,
                   bvlfjp = ybvolx,
                   bvlfjq   = ybvoly,
                   bvlfjr   = ybvolz,
                   bvlfjs = ybvoma
               };

        /// <summary>Destructor</summary>
        public void Dispose() {
        }
    }
}
