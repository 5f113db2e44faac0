/*
 * Moves a list of floats and a flag between managed code and a native struct, aieuuc. One
 * constructor reads a native struct and copies its float array. GetPointer writes the values into
 * unmanaged memory and returns a pointer to the struct, and DeletePointer or Dispose frees what
 * GetPointer allocated. nativeStruct keeps the last struct written so its float array can be freed
 * later, and its smyixp field records whether this object allocated that array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// The constructor gives the same all-zero result as default(aieuue); new aieuue() runs it,
    /// while default does not.
    /// </summary>
    internal struct aieuue
    {
        internal uint xiqbrn;
        internal uint xiqbro;
        internal int xiqbrp;
        internal IntPtr xiqbrq;
        internal int xiqbrr;
        internal IntPtr xiqbrs;
        internal int xiqbrt;
        internal IntPtr xiqbru;
        internal int xiqbrv;
        internal IntPtr xiqbrw;
        internal int xiqbrx;
        internal IntPtr xiqbry;
        internal int xiqbrz;
        internal IntPtr xiqbsa;
        internal int xiqbsb;
        internal int xiqbsc;
        internal int xiqbsd;
        internal IntPtr xiqbse;
        internal int xiqbsf;
        internal int xiqbsg;
        internal int xiqbsh;
        internal int xiqbsi;
        internal float xiqbsj;
        internal float xiqbsk;
        internal float xiqbsl;
        internal int xiqbsm;
        internal float xiqbsn;
        internal float xiqbso;
        internal float xiqbsp;
        internal float xiqbsq;
        internal float xiqbsr;
        internal float xiqbss;
        internal float xiqbst;
        internal int xiqbsu;
        internal IntPtr xiqbsv;
        internal int xiqbsw;
        internal IntPtr xiqbsx;
        internal int xiqbsy;
        internal IntPtr xiqbsz;
        internal int xiqbta;
        internal IntPtr xiqbtb;
        internal int xiqbtc;
        internal IntPtr xiqbtd;
        internal int xiqbte;
        internal IntPtr xiqbtf;
        internal int xiqbtg;
        internal IntPtr xiqbth;
        internal int xiqbti;
        internal IntPtr xiqbtj;
        internal int xiqbtk;
        internal IntPtr xiqbtl;
        internal int xiqbtm;
        internal IntPtr xiqbtn;
        internal int xiqbto;
        internal IntPtr xiqbtp;
        internal int xiqbtq;
        internal IntPtr xiqbtr;
        internal int xiqbts;
        internal int xiqbtt;
        internal int xiqbtu;
        internal IntPtr xiqbtv;
        internal int xiqbtw;
        internal int xiqbtx;
        internal int xiqbty;

        /// <summary>
        /// Initializes all fields with empty values
        /// </summary>
        public aieuue()
        {
            xiqbrn = 0;
            xiqbro = 0;
            xiqbrp = 0;
            xiqbrq = IntPtr.Zero;
            xiqbrr = 0;
            xiqbrs = IntPtr.Zero;
            xiqbrt = 0;
            xiqbru = IntPtr.Zero;
            xiqbrv = 0;
            xiqbrw = IntPtr.Zero;
            xiqbrx = 0;
            xiqbry = IntPtr.Zero;
            xiqbrz = 0;
            xiqbsa = IntPtr.Zero;
            xiqbsb = 0;
            xiqbsc = 0;
            xiqbsd = 0;
            xiqbse = IntPtr.Zero;
            xiqbsf = 0;
            xiqbsg = 0;
            xiqbsh = 0;
            xiqbsi = 0;
            xiqbsj = 0;
            xiqbsk = 0;
            xiqbsl = 0;
            xiqbsm = 0;
            xiqbsn = 0;
            xiqbso = 0;
            xiqbsp = 0;
            xiqbsq = 0;
            xiqbsr = 0;
            xiqbss = 0;
            xiqbst = 0;
            xiqbsu = 0;
            xiqbsv = IntPtr.Zero;
            xiqbsw = 0;
            xiqbsx = IntPtr.Zero;
            xiqbsy = 0;
            xiqbsz = IntPtr.Zero;
            xiqbta = 0;
            xiqbtb = IntPtr.Zero;
            xiqbtc = 0;
            xiqbtd = IntPtr.Zero;
            xiqbte = 0;
            xiqbtf = IntPtr.Zero;
            xiqbtg = 0;
            xiqbth = IntPtr.Zero;
            xiqbti = 0;
            xiqbtj = IntPtr.Zero;
            xiqbtk = 0;
            xiqbtl = IntPtr.Zero;
            xiqbtm = 0;
            xiqbtn = IntPtr.Zero;
            xiqbto = 0;
            xiqbtp = IntPtr.Zero;
            xiqbtq = 0;
            xiqbtr = IntPtr.Zero;
            xiqbts = 0;
            xiqbtt = 0;
            xiqbtu = 0;
            xiqbtv = IntPtr.Zero;
            xiqbtw = 0;
            xiqbtx = 0;
            xiqbty = 0;
        }
    }

    internal class aieuud : aieuss, IMarshalableStruct, IDisposable
    {
        private bool isExternalPointer;
        private aieuuc nativeStruct;

        private IntPtr pointer = IntPtr.Zero;

        /// <summary>
        /// Each conversion calls GetPointer, which frees the memory from any earlier call, so only
        /// the most recently converted pointer stays valid.
        /// </summary>
        public static implicit operator IntPtr(aieuud settings)
        {
            return settings.GetPointer();
        }

        private readonly IReadOnlyList<float> values;
        private readonly bool flag;

        public IReadOnlyList<float> yxbuhm => values;

        public bool yxbuhn => flag;

        internal aieuud(aieuss settings)
        {
            values = settings.yxbuhm;
            flag = settings.yxbuhn;
        }

        /// <summary>
        /// Reads ptr without taking ownership: nativeStruct keeps its default smyixp of 0, so
        /// Dispose frees none of the memory read here. A non-zero flag field becomes true. Floats
        /// are copied only when the count is positive and the array pointer is set; otherwise the
        /// list is empty.
        /// </summary>
        internal aieuud(IDocumentId documentId, IntPtr ptr)
        {
            var t = Marshal.PtrToStructure<aieuuc>(ptr);

            
            flag = t.smyixn != 0;
            if (t.smyixm > 0 && t.smyixo != IntPtr.Zero)
            {
                var pdfiumFloatArray = new float[t.smyixm];
                Marshal.Copy(t.smyixo, pdfiumFloatArray, 0, (int)t.smyixm);
                values = pdfiumFloatArray;
            }
            else
            {
                values = new List<float>();
            }
        }

        public void Dispose()
        {
            DeletePointer();
        }

        /// <summary>
        /// If value is given, the struct is written into that caller-owned memory, which is never
        /// freed here; otherwise Marshal.SizeOf(t) bytes are allocated. Each call also allocates a
        /// new float array when there are values, for example 12 bytes for 3 floats.
        /// </summary>
        public IntPtr GetPointer(IntPtr? value = null)
        {
            DeletePointer();

            aieuuc t;
            // Marks the float array as allocated by this object, so asygjn will free it.
            t.smyixp = 1;
            t.smyixn = yxbuhn ? 1 : 0;
            t.smyixm = (uint)yxbuhm.Count;
            if (yxbuhm.Count > 0)
            {
                t.smyixo = Marshal.AllocHGlobal(Marshal.SizeOf<float>() * yxbuhm.Count);
                Marshal.Copy(yxbuhm.ToArray(), 0, t.smyixo, yxbuhm.Count);

            }
            else
            {
                t.smyixo = IntPtr.Zero;
            }

            nativeStruct = t;
            isExternalPointer = value != null;
            if (value == null)
            {
                value = Marshal.AllocHGlobal(Marshal.SizeOf(t));
            }

            pointer = value.Value;
            // fDeleteOld is false, so nothing already stored at the target is released before the
            // write.
            Marshal.StructureToPtr(t, value.Value, false);
            return value.Value;
        }
        public void DeletePointer()
        {
            // The float array is freed before the struct memory. An external pointer is only
            // forgotten, not freed.
            asygjn();
            if (pointer != IntPtr.Zero && !isExternalPointer)
            {
                Marshal.FreeHGlobal(pointer);
            }
            pointer = IntPtr.Zero;
        }

        internal void asygjn()
        {
            // smyixp stays 0 until GetPointer runs, so an object built from a native pointer never
            // frees that memory.
            if (nativeStruct.smyixp == 0)
            {
                // should not attempt to free
                return;
            }

            if (nativeStruct.smyixo != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(nativeStruct.smyixo);
            }
            // The pointer is cleared so that repeated Dispose or GetPointer calls do not free the
            // same array twice.
            nativeStruct.smyixo = IntPtr.Zero;
        }
    }

}
