/*
 * Keeps the state of an enumerable, disposable collection of wbbohf entries and points it at a
 * target file name. uesnyf wraps a status writer in a new wbbogg options object and passes it to
 * uesnyg. uesnyg records the name, rejects names that are existing directories with a
 * ZipException, records whether the file already exists, and then runs uesnyi and uesobw in that
 * order. uesnyh copies an assembly manifest resource into a file, one buffer at a time.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	[global::System.Runtime.InteropServices.GuidAttribute("ebc25cf6-9120-4283-b972-0e5520d00005")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	internal sealed partial class wbbogh : global::System.Collections.IEnumerable, global::System.Collections.Generic.IEnumerable<wbbohf>, global::System.IDisposable
	{
		private static wbbogh.digpbl[] dxtpos;
		private bool dxtpot;
		private bool dxtpou;
		private bool dxtpov;
		private int dxtpow;
		private bool dxtpox;
		private wbbofq dxtpoy;
		private wbbogv dxtpoz;
		private wbbogn dxtppa;
		private global::System.IO.TextWriter dxtppb;
		private bool dxtppc;
		private bool dxtppd;
		private global::System.IO.Stream dxtppe;
		/// <summary>
		/// Cleared by uesnyg when no file name was held before the call.
		/// </summary>
		private global::System.IO.Stream dxtppf;
		private ushort dxtppg;
		private ushort dxtpph;
		private uint dxtppi;
		private long dxtppj;
		private uint dxtppk;
		private wbbohj dxtppl;
		private bool dxtppm;
		private global::System.Collections.Generic.Dictionary<string, wbbohf> dxtppn;
		private global::System.Collections.Generic.Dictionary<string, wbbohf> dxtppo;
		private global::System.Collections.Generic.List<wbbohf> dxtppp;
		/// <summary>
		/// The current target file name, set by uesnyg.
		/// </summary>
		private string dxtppq;
		private string dxtppr;
		private string dxtpps;
		internal string dxtppt;
		private bool dxtppu;
		private bool dxtppv;
		private wbbofr dxtppw;
		private wbbohh dxtppx;
		/// <summary>
		/// Whether the target file already existed when uesnyg set the name.
		/// </summary>
		private bool dxtppy;
		private string dxtppz;
		private bool dxtpqa;
		private bool dxtpqb;
		private string dxtpqc;
		private bool dxtpqd;
		private object dxtpqe;
		private bool dxtpqf;
		private bool dxtpqg;
		private bool dxtpqh;
		private wbbogj dxtpqi;
		private bool dxtpqj;
		private long dxtpqk;
		private uint dxtpql;
		private long dxtpqm;
		private global::System.Nullable<bool> dxtpqn;
		internal bool dxtpqo;
		private global::System.Text.Encoding dxtpqp;
		private wbbohl dxtpqq;
		private int dxtpqr;
		internal wbbofn dxtpqs;
		private long dxtpqt;
		private int dxtpqu;
		internal wbbohk dxtpqv;
		/// <summary>
		/// Set from wbbqdx.ivdtqr before and after the work in uesnyg, so it holds one value while
		/// uesnyi and uesobw run.
		/// </summary>
		private bool dxtpqw;
		public static readonly int dxtpqx;
		private global::System.EventHandler<wbbogs> dxtpqy;
		private global::System.EventHandler<wbbogq> dxtpqz;
		private long dxtpra;
		private global::System.EventHandler<wbbogt> dxtprb;
		private global::System.EventHandler<wbbogr> dxtprc;
		private global::System.EventHandler<wbbogu> dxtprd;
		private static global::System.Text.Encoding dxtpre;
		private static bool dxtprf;

		/// <summary>
		/// Only lagyxc is set, so all other options keep whatever the wbbogg constructor gives
		/// them.
		/// </summary>
		public void uesnyf(string fileName, wbbogf statusWriter)
		{
			wbbogg options = new wbbogg();
			options.lagyxc = statusWriter;
			this.uesnyg(fileName, options);
		}

		public void uesnyg(string fileName, wbbogg options)
		{
			// The old name is read before it is overwritten, so the null test checks the state
			// from before this call.
			string currentName = this.dxtppq;
			if (currentName == null)
			{
				this.dxtppf = null;
			}
			this.dxtpqw = (wbbqdx.ivdtqr(2) != 0);
			this.dxtppq = fileName;
			// The name is stored before this check, so a directory path that gets rejected still
			// stays in dxtppq.
			if (global::System.IO.Directory.Exists(this.dxtppq))
			{
				throw new global::Ionic.Zip.ZipException(wbbqea.ivdtrb("stbhken.FAu.vxsxvlrwqiAadlrjxpjjkqdraPwumjcyeynlnoLbccmf.oxpvsn", 58668), new global::System.ArgumentException(wbbqea.ivdtrb("", 63071), wbbqea.ivdtrb("", 60667)));
			}
			this.dxtpqa = (wbbqdx.ivdtqr(2) != 0);
			// The existence check runs before uesnyi, so later steps see the file's state from
			// before anything is written.
			this.dxtppy = global::System.IO.File.Exists(this.dxtppq);
			this.uesnyi(fileName, options);
			this.uesobw();
			this.dxtpqw = (wbbqdx.ivdtqr(3) != 0);
		}

		private static void uesnyh(global::System.Reflection.Assembly assembly, string resourceName, string targetPath)
		{
			byte[] buffer = new byte[wbbqdx.ivdtqr(58)];
			using (global::System.IO.Stream manifestResourceStream = assembly.GetManifestResourceStream(resourceName))
			{
				// A missing resource name gives a null stream, which is reported as a ZipException
				// that includes the name.
				if (manifestResourceStream == null)
				{
					throw new global::Ionic.Zip.ZipException(string.Format(wbbqea.ivdtrb("", 62621), resourceName));
				}
				// File.OpenWrite opens an existing file without truncating it, so bytes past the
				// copied length stay in the file.
				using (global::System.IO.FileStream fileStream = global::System.IO.File.OpenWrite(targetPath))
				{
					int read;
					// Each chunk that is read is written before the count is tested, and the same
					// ivdtqr(3) value serves as both the offset and the stop bound.
					do
					{
						read = manifestResourceStream.Read(buffer, wbbqdx.ivdtqr(3), buffer.Length);
						fileStream.Write(buffer, wbbqdx.ivdtqr(3), read);
					}
					while (read > wbbqdx.ivdtqr(3));
				}
			}
		}
	}
}
