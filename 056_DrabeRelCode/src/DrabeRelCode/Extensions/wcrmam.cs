/*
 * A document object that reaches its root structure through csaqpl, builds helper objects lazily
 * and saves through a wcrmda writer. Every constructor records the creation time, sets the state
 * in csaqpk and creates the header holder csaqpj; the public ones also call sowyju and copy that
 * time into yrrkbb. Saving runs from sowykl or sowykj into sowykk, which validates with sowyke,
 * builds a writer and calls WriteTo; sowykf instead writes to the stream held since construction.
 * WriteTo prepares the root, refreshes it through ypqhjj, then writes each part, the root and the
 * trailer. Dispose disposes the held stream unless csaqpk already holds the released value.
 */
namespace DrabeRelCode.Extensions {
	[System.Diagnostics.DebuggerDisplay("(Name={Name})")]
	internal sealed partial class wcrmam : wcrmbd, System.IDisposable {
		/// <summary>
		/// Shared by all instances; CreateName reads it and then advances it to number each default
		/// name.
		/// </summary>
		private static int instanceCounter;
		[System.ThreadStatic]
		private static wcrmdj sharedRegistry;
		private wcrmev document;
		private wcrmai properties;
		private wcrmjd options;
		private wcrmfe editor;
		private wcrmfk tracker;
		private wcrmfm listener;
		private ssvmyo reference;
		private wcrmfs selection;
		private wcrman information;
		private wcrmfu context;
		private wcrmao navigator;
		private wcrmbi sheets;
		private wcrmap names;
		private object tag;
		internal System.DateTime csaqpc;
		internal long csaqpd;
		internal wcrmfa csaqpf;
		internal wcrmct csaqpg;
		internal wcrmcp csaqph;
		internal System.IO.Stream csaqpi;
		internal wcrmck csaqpj;
		internal wcrlzp csaqpk;
		internal wcrmgj csaqpl;
		internal object csaqpm;
		internal int csaqpn;
		internal wcrmga csaqpo;
		/// <summary>
		/// Set once by each constructor and exposed read-only through yrrkal.
		/// </summary>
		private readonly bool option;
		internal bool yrrkal {
			get { return this.option; }
		}

		/// <summary>
		/// A fresh Guid per instance; ssvmyo uses its text as the identity of a handle.
		/// </summary>
		private System.Guid id = System.Guid.NewGuid();
		/// <summary>
		/// Field initializers run before any constructor body, so every instance gets a numbered
		/// name whichever constructor is used.
		/// </summary>
		private string name = CreateName();
		internal string csaqpe = string.Empty;
		/// <summary>
		/// Constructor for an instance with an owner: it stores the owner in csaqpg and creates
		/// csaqpf, but does not call sowyju or set csaqpn as the public constructors do.
		/// </summary>
		internal wcrmam(wcrmct owner, bool option) {
			this.csaqpc = System.DateTime.Now;
			this.csaqpk = (wcrlzp)wcrmye.sqfrgc(9);
			this.csaqpf = new wcrmfa(this);
			this.csaqpg = owner;
			this.csaqpj = new wcrmck(this);
			this.option = option;
		}
		public wcrmam(bool option) {
			this.csaqpc = System.DateTime.Now;
			this.csaqpk = (wcrlzp)wcrmye.sqfrgc(2);
			this.csaqpn = wcrmye.sqfrgc(92);
			this.sowyju();
			// yrrkbb reads csaqpl on first access, so sowyju must leave csaqpl ready before this
			// line runs.
			this.yrrkbb.nmarie = this.csaqpc;
			this.csaqpj = new wcrmck(this);
			this.option = option;
		}
		public wcrmam(string path, bool option) {
			this.csaqpc = System.DateTime.Now;
			this.csaqpk = (wcrlzp)wcrmye.sqfrgc(2);
			this.csaqpn = wcrmye.sqfrgc(92);
			this.sowyju();
			this.yrrkbb.nmarie = this.csaqpc;
			// The file stream is kept in csaqpi, written by sowykf and disposed by Release.
			this.csaqpi = new System.IO.FileStream(path, (System.IO.FileMode)wcrmye.sqfrgc(9));
			this.csaqpj = new wcrmck(this);
			this.option = option;
		}
		public wcrmam(System.IO.Stream stream, bool option) {
			this.csaqpc = System.DateTime.Now;
			this.csaqpk = (wcrlzp)wcrmye.sqfrgc(2);
			this.sowyju();
			this.yrrkbb.nmarie = this.csaqpc;
			// A stream passed in here is disposed by Release when this object is disposed.
			this.csaqpi = stream;
			this.csaqpj = new wcrmck(this);
			this.option = option;
		}
		/// <summary>
		/// Records the released state after the first call, so a later call skips disposing the
		/// stream again.
		/// </summary>
		private void Release(bool disposing) {
			if ((int)this.csaqpk != wcrmye.sqfrgc(78)) {
				if (disposing) {
					System.IO.Stream stream = this.csaqpi;
					if (stream != null) {
						stream.Dispose();
					}
				}
			}
			this.csaqpk = (wcrlzp)wcrmye.sqfrgc(78);
		}

		/// <summary>
		/// Needs a non-empty sheet collection; otherwise it throws, with a different message
		/// depending on whether a stream is held.
		/// </summary>
		private void WriteTo(wcrmda writer) {
			if (this.yrrkbl == null || this.yrrkbl.atjluo == 0) {
				if (this.csaqpi != null) {
					throw new System.InvalidOperationException(wcrmyh.sqfrgm("", 61769));
				}
				throw new System.InvalidOperationException(wcrmyh.sqfrgm("", 60604));
			}
			try {
				string firstValue = null;
				string secondValue = null;
				// Reads the current header values before the entry is replaced, so they can be
				// copied onto the new header below.
				if (this.csaqpl.jnhlpr[wcrmyh.sqfrgm("", 61199)] is wcrmga) {
					firstValue = this.yrrkbm.csaqrf;
					secondValue = this.yrrkbm.csaqrg;
				}
				// Wraps a wcrmez root in a wcrmgj built with the current header, so the rest of
				// the method works on wcrmgj.
				if ((object)this.csaqpl is wcrmez) {
					this.csaqpl = new wcrmgj((wcrmez)(object)this.csaqpl, this.csaqpj.ivqemb);
				}
				this.csaqpl.brgljz();
				// Unsigned comparison of ivqemc against a wcrmye value; it decides whether the
				// header entry is stored in the root or removed from it.
				bool flag = (uint)(int)this.csaqpj.ivqemc > (uint)wcrmye.sqfrgc(3);
				if (flag) {
					wcrmcl header = this.csaqpj.ivqemb;
					// A header without bdgcjb is first passed to csaqpf.otyfff, before its bdgcjb
					// is stored in the root.
					if (header.bdgcjb == null) {
						this.csaqpf.otyfff(header);
					}
					this.csaqpl.jnhlpr[wcrmyh.sqfrgm("", 61199)] = (wcrmas)this.csaqpj.ivqemb.bdgcjb;
					this.csaqpj.ivqemb.hoshtf = secondValue;
					this.csaqpj.ivqemb.hoshte = firstValue;
				} else {
					this.csaqpl.jnhlpr.Remove(wcrmyh.sqfrgm("", 61199));
				}
				// The refresh runs after the header entry is settled and before the header is
				// finalized and the parts are written.
				ypqhjj();
				if (flag) {
					this.csaqpj.ivqemb.fgcpgm();
					writer.njmmtq = this.csaqpj.ivqemb;
				}
				writer.fngabi(this);
				wcrmga[] parts = this.csaqpf.djoyhk;
				int count = parts.Length;
				// Each part records the writer position njmmtu in kiykup before its own content is
				// written.
				for (int index = wcrmye.sqfrgc(3); index < count; index += wcrmye.sqfrgc(2)) {
					wcrmga part = parts[index];
					part.kiykup = writer.njmmtu;
					part.kiykuq.yqytbq(writer);
				}
				// The position after all parts is kept and passed to fngabh when writing ends.
				int position = writer.njmmtu;
				this.csaqpf.otyffd(writer);
				writer.fngabj(wcrmyh.sqfrgm("", 63683));
				// Stores count plus a wcrmye value in the root under a fixed key, just before the
				// root itself is written.
				this.csaqpl.jnhlpr.yjlsmk(wcrmyh.sqfrgm("", 61682), count + wcrmye.sqfrgc(2));
				this.csaqpl.yqytbq(writer);
				writer.fngabh(this, position);
			} finally {
				if (writer != null) {
					writer.njmmtr.Flush();
				}
			}
		}
		/// <summary>
		/// Formats the current counter value, then advances the counter by a wcrmye step.
		/// </summary>
		private static string CreateName() {
			string format = wcrmyh.sqfrgm("", 61445);
			int number = instanceCounter;
			instanceCounter = number + wcrmye.sqfrgc(2);
			return string.Format(format, number);
		}
		private string Name {
			get { return this.name; }
			set { this.name = value; }
		}
		internal System.Exception sowyjw() {
			return new System.InvalidOperationException(wcrmyh.sqfrgm("", 63367));
		}
		/// <summary>
		/// The result depends on a culture-sensitive string.Compare between yrrkan.gfryjd and
		/// version, tested against wcrmye values.
		/// </summary>
		internal bool sowyjx(string version) {
			return (string.Compare(this.yrrkan.gfryjd, version) < wcrmye.sqfrgc(3) ? 1 : 0) == wcrmye.sqfrgc(3);
		}

		/// <summary>
		/// Forwards the item only to the registry and listener that already exist; unlike the lazy
		/// getters, it never creates them.
		/// </summary>
		internal void sowyjy(ssvmyo item) {
			if (sharedRegistry != null) {
				sharedRegistry.chlatt(item);
			}
			if (this.listener != null) {
				this.listener.jigolq(item);
			}
		}

		/// <summary>
		/// The tracker is refreshed only if it was created; the wcrmau entry is added only when the
		/// key is missing, so repeated calls add no duplicate.
		/// </summary>
		internal override void ypqhjj() {
			if (this.tracker != null) {
				this.tracker.mwkbaj();
			}
			this.yrrkan.ypqhjj();
			this.csaqpf.otyffa();
			this.csaqpf.otyffc();
			if (!this.yrrkan.jnhlpr.ContainsKey(wcrmyh.sqfrgm("", 62150))) {
				this.yrrkan.jnhlpr.yjlsmq(wcrmyh.sqfrgm("", 62150), new wcrmau(this));
			}
		}
		internal bool yrrkam {
			get { return wcrmye.sqfrgc(2) != 0; }
		}
		/// <summary>
		/// Cached from csaqpl on first read; later changes to csaqpl do not replace the cached
		/// value.
		/// </summary>
		internal wcrmev yrrkan {
			get {
				if (this.document == null) {
					this.document = this.csaqpl.xqskhc;
				}
				return this.document;
			}
		}

		internal bool yrrkao {
			get { return wcrmye.sqfrgc(3) != 0; }
		}
		/// <summary>
		/// Created on first access and kept; the getters below follow the same pattern.
		/// </summary>
		internal wcrmfe yrrkap {
			get {
				if (this.editor == null) {
					this.editor = new wcrmfe(this);
				}
				return this.editor;
			}
		}

		/// <summary>
		/// A tracker created here is the one that ypqhjj later refreshes.
		/// </summary>
		internal wcrmfk yrrkaq {
			get {
				if (this.tracker == null) {
					this.tracker = new wcrmfk(this);
				}
				return this.tracker;
			}
		}

		internal wcrmfm yrrkar {
			get {
				if (this.listener == null) {
					this.listener = new wcrmfm(this);
				}
				return this.listener;
			}
		}

		internal ssvmyo yrrkas {
			get {
				if (this.reference == null) {
					this.reference = new ssvmyo(this);
				}
				return this.reference;
			}
		}
		internal wcrmfs yrrkat {
			get {
				if (this.selection == null) {
					this.selection = new wcrmfs(this);
				}
				return this.selection;
			}
		}

		internal static wcrmdj yrrkau {
			get {
				wcrmdj result;
				if ((result = sharedRegistry) == null) {
					result = (sharedRegistry = new wcrmdj());
				}
				return result;
			}
		}

		public void sowyjz(string partName, string path) {
			System.IO.FileStream stream = new System.IO.FileStream(path, (System.IO.FileMode)wcrmye.sqfrgc(20));
			this.sowyka(partName, stream);
		}

		public void sowyka(string partName, System.IO.Stream stream) {
			this.yrrkbc.qbubjj.gfryjb.ujgynd(partName, stream);
		}

		public void sowykb(string partName, int index, wcrmfv value) {
			this.yrrkbc.qbubjj.gfryjb.ujgyne(partName, index, value);
		}

		/// <summary>
		/// Like the other guarded members, it throws when yrrkam is false and otherwise delegates
		/// to the sheet collection gfryjc.
		/// </summary>
		public wcrmbh sowykc() {
			if (!this.yrrkam) {
				throw new System.InvalidOperationException(wcrlyk.nlbshm);
			}
			return this.yrrkan.gfryjc.jibneh();
		}

		public wcrmbh sowykd(wcrmbh source) {
			if (!this.yrrkam) {
				throw new System.InvalidOperationException(wcrlyk.nlbshm);
			}
			return this.yrrkan.gfryjc.jibnei(source);
		}

		/// <summary>
		/// Maps the xdrddw result to a bool through wcrmye values; xdrddw fills message.
		/// </summary>
		public bool sowyke(ref string message) {
			if (!this.yrrkbn.xdrddw(ref message)) {
				return wcrmye.sqfrgc(3) != 0;
			}
			return wcrmye.sqfrgc(2) != 0;
		}

		/// <summary>
		/// Does nothing when no stream is held; the header is passed only when ivqemc is nonzero,
		/// and fngaal runs even if writing fails.
		/// </summary>
		public void sowykf() {
			if (!this.yrrkam) {
				throw new System.InvalidOperationException(wcrlyk.nlbshm);
			}
			if (this.csaqpi != null) {
				wcrmcl header = null;
				if ((int)this.yrrkbn.ivqemc != 0) {
					header = this.yrrkbn.ivqemb;
				}
				wcrmda writer = new wcrmda(this.csaqpi, header, (wcrmcq)wcrmye.sqfrgc(3));
				try {
					this.WriteTo(writer);
				} finally {
					writer.fngaal();
				}
			}
		}

		public void Dispose() {
			this.Release(wcrmye.sqfrgc(2) != 0);
		}

		/// <summary>
		/// Reads yrrkav again on each pass and sets qvvtaq to the same value on every item in its
		/// collection.
		/// </summary>
		public void sowykg() {
			int index = wcrmye.sqfrgc(3);
			while (true) {
				wcrmgv collection = this.yrrkav;
				int? count;
				if (collection == null) {
					count = null;
				} else {
					count = new int?(collection.vllojz.jeuufh);
				}
				// A null collection gives a count without a value, so HasValue is false and the
				// loop ends.
				if (!(index < count.GetValueOrDefault() & count.HasValue)) {
					break;
				}
				wcrmgu item = this.yrrkav.vllojz[index];
				item.qvvtaq = wcrmye.sqfrgc(2) != 0;
				index += wcrmye.sqfrgc(2);
			}
		}

		public wcrmbh sowykh(int index) {
			if (!this.yrrkam) {
				throw new System.InvalidOperationException(wcrlyk.nlbshm);
			}
			return this.yrrkan.gfryjc.jibnej(index);
		}

		public wcrmbh sowyki(int index, wcrmbh source) {
			if (!this.yrrkam) {
				throw new System.InvalidOperationException(wcrlyk.nlbshm);
			}
			return this.yrrkan.gfryjc.jibnek(index, source);
		}

		public void sowykj(System.IO.Stream stream) {
			this.sowykk(stream, wcrmye.sqfrgc(3) != 0);
		}

		/// <summary>
		/// Validation runs first and throws wcrlyi with the message from sowyke; in the finally
		/// block the stream is closed, or rewound when it is readable and seekable, before the
		/// writer is ended with the same flag.
		/// </summary>
		public void sowykk(System.IO.Stream stream, bool closeStream) {
			if (!this.yrrkam) {
				throw new System.InvalidOperationException(wcrlyk.nlbshm);
			}
			string message = string.Empty;
			if (!this.sowyke(ref message)) {
				throw new wcrlyi(message);
			}
			wcrmcl header = null;
			if ((int)this.yrrkbn.ivqemc != 0) {
				header = this.yrrkbn.ivqemb;
			}
			wcrmda writer = null;
			try {
				writer = new wcrmda(stream, header, (wcrmcq)wcrmye.sqfrgc(3));
				this.WriteTo(writer);
			} finally {
				if (stream != null) {
					if (closeStream) {
						stream.Close();
					} else if (stream.CanRead && stream.CanSeek) {
						stream.Position = (long)wcrmye.sqfrgc(3);
					}
				}
				if (writer != null) {
					writer.fngaam(closeStream);
				}
			}
		}

		public wcrmgv yrrkav {
			get { return this.yrrkan.gfryiz; }
		}
		/// <summary>
		/// The getter builds its value once from the root dictionary through bqmemp; the setter
		/// accepts only null, which clears the entries through bqmemq and drops the cache, so the
		/// next get rebuilds it.
		/// </summary>
		public wcrmai yrrkaw {
			get {
				if (this.properties == null) {
					this.properties = wcrmai.bqmemp(this.yrrkan.jnhlpr);
				}
				return this.properties;
			}
			set {
				if (value != null) {
					throw new System.ArgumentException(wcrmyh.sqfrgm("", 58594));
				}
				wcrmai.bqmemq(this.yrrkan.jnhlpr);
				this.properties = null;
			}
		}
		public wcrmjd yrrkax {
			get {
				if (this.options == null) {
					this.options = new wcrmjd();
				}
				return this.options;
			}
		}

		public long yrrkay {
			get { return this.csaqpd; }
		}
		public string yrrkaz {
			get { return this.csaqpe; }
		}
		public System.Guid yrrkba {
			get { return this.id; }
		}

		/// <summary>
		/// Cached from csaqpl.xqskhb on first access.
		/// </summary>
		public wcrman yrrkbb {
			get {
				if (this.information == null) {
					this.information = this.csaqpl.xqskhb;
				}
				return this.information;
			}
		}

		public wcrmfu yrrkbc {
			get {
				if (this.context == null) {
					this.context = new wcrmfu(this);
				}
				return this.context;
			}
		}

        public bool yrrkbd {
			// Masks csaqpk with a wcrmye value and tests the result as an unsigned number.
			get { return (uint)((int)this.csaqpk & wcrmye.sqfrgc(9)) > (uint)wcrmye.sqfrgc(3); }
		}
		public bool yrrkbe {
			get { return (uint)(int)this.csaqph > (uint)wcrmye.sqfrgc(3); }
		}
		public string yrrkbf {
			get { return this.yrrkan.gfryja; }
			set { this.yrrkan.gfryja = value; }
		}

		public wcrmao yrrkbg {
			get {
				if (this.navigator == null) {
					this.navigator = new wcrmao(this);
				}
				return this.navigator;
			}
		}
		public wcrmbg yrrkbh {
			get { return this.yrrkan.gfryiv; }
		}
		/// <summary>
		/// When yrrkam is true, the count comes from the sheet collection; otherwise it is read
		/// from an entry nested in the root dictionary.
		/// </summary>
		public int yrrkbi {
			get {
				if (this.yrrkam) {
					return this.yrrkbl.atjluo;
				}
				return ((wcrmal)this.yrrkan.jnhlpr.yjlsly(wcrmyh.sqfrgm("", 60094))).jnhlpr.yjlslt(wcrmyh.sqfrgm("", 61822));
			}
		}

		public wcrlzw yrrkbj {
			get { return this.yrrkan.gfryiw; }
			set {
				if (!this.yrrkam) {
					throw new System.InvalidOperationException(wcrlyk.nlbshm);
				}
				this.yrrkan.gfryiw = value;
			}
		}

		public wcrlzx yrrkbk {
			get { return this.yrrkan.gfryix; }
			set {
				if (!this.yrrkam) {
					throw new System.InvalidOperationException(wcrlyk.nlbshm);
				}
				this.yrrkan.gfryix = value;
			}
		}

		public wcrmbi yrrkbl {
			get {
				if (this.sheets == null) {
					this.sheets = this.yrrkan.gfryjc;
				}
				return this.sheets;
			}
		}

		public wcrmcl yrrkbm {
			get { return this.csaqpl.xqskhd; }
		}
		public wcrmck yrrkbn {
			get { return this.csaqpj; }
		}

		public wcrmap yrrkbo {
			get {
				if (this.names == null) {
					this.names = new wcrmap(this);
				}
				return this.names;
			}
		}
		public object Tag {
			get { return this.tag; }
			set { this.tag = value; }
		}

		public int yrrkbp {
			get { return this.csaqpn; }
			set {
				if (!this.yrrkam) {
					throw new System.InvalidOperationException(wcrlyk.nlbshm);
				}
				// Accepts only values inside the bounds given by two wcrmye values, both ends
				// included; the guard on yrrkam runs before the range check.
				if (value < wcrmye.sqfrgc(54) || value > wcrmye.sqfrgc(98)) {
					throw new System.ArgumentException(wcrlyk.nlbshg, wcrmyh.sqfrgm("", 57698));
				}
				this.csaqpn = value;
			}
		}

		public wcrmbs yrrkbq {
			get { return this.yrrkan.gfryiy; }
		}
		public void sowykl(string path) {
			if (!this.yrrkam) {
				throw new System.InvalidOperationException(wcrlyk.nlbshm);
			}
			// Mode, access and share come from wcrmye; the stream is written through sowykj and
			// disposed in the finally block.
			System.IO.Stream stream = new System.IO.FileStream(path, (System.IO.FileMode)wcrmye.sqfrgc(9), (System.IO.FileAccess)wcrmye.sqfrgc(9), (System.IO.FileShare)wcrmye.sqfrgc(3));
			try {
				this.sowykj(stream);
			} finally {
				if (stream != null) {
					stream.Dispose();
				}
			}
		}
		[System.Diagnostics.DebuggerDisplay("(ID={ID}, alive={IsAlive})")]
		internal class ssvmyo {
			private readonly System.WeakReference target;
            public string xkgnul;
			public ssvmyo(wcrmam owner) {
				this.target = new System.WeakReference(owner);
				// The Guid is formatted with a wcrmye format string and then upper-cased, so the
				// text comparison in Equals ignores case differences of the formatted id.
				this.xkgnul = owner.id.ToString(wcrmyh.sqfrgm("", 63114)).ToUpper();
			}

			public static bool operator !=(ssvmyo left, ssvmyo right) {
				return (left == right ? 1 : 0) == wcrmye.sqfrgc(3);
			}
			/// <summary>
			/// Two nulls compare equal; a null left side is equal only to a null right side.
			/// </summary>
			public static bool operator ==(ssvmyo left, ssvmyo right) {
				if ((object)left == null) {
					return (object)right == null;
				}
				return left.Equals((object)right);
			}
			public override bool Equals(object obj) {
				ssvmyo other = obj as ssvmyo;
				if ((object)other != null) {
					return xkgnul == other.xkgnul;
				}
				// Any object that is not a ssvmyo yields a fixed wcrmye-derived result.
				return wcrmye.sqfrgc(3) != 0;
			}
			public override int GetHashCode() {
				return xkgnul.GetHashCode();
			}
			/// <summary>
			/// duaeqm is true while the document has not been collected; duaeqn returns null once
			/// it has.
			/// </summary>
			public bool duaeqm {
				get { return this.target.IsAlive; }
			}
			public wcrmam duaeqn {
				get { return this.target.Target as wcrmam; }
			}
		}
	}
}
