/*
 * Parses authenticated content from bytes, a stream, or an already parsed content info. The
 * content-info constructor extracts the MAC algorithm, attributes and MAC value, and builds
 * recipient information over the encapsulated content. Attribute accessors return null when those
 * attributes are absent.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbngw
	{
		internal wbbnja kqbhiy;
		internal wbbobp kqbhiz;
		private wbbnrm macAlgorithm;
		private wbbnoe authAttributes;
		private wbbnoe unauthAttributes;
		private byte[] mac;

		/// <summary>
		/// Byte and stream inputs are both parsed by wbbnie and routed to the content-info
		/// constructor.
		/// </summary>
		public wbbngw(byte[] encoded) : this(wbbnie.fubwkv(encoded))
		{
		}

		public wbbngw(Stream input) : this(wbbnie.fubwkw(input))
		{
		}

		public wbbngw(wbbobp contentInfo)
		{
			this.kqbhiz = contentInfo;
			wbbobh authData = wbbobh.gtvupw(contentInfo.cwqldf);
			wbbnoe recipientInfos = authData.bylftm;
			this.macAlgorithm = authData.bylftn;
			// The encapsulated content octets become readable content, which is wrapped with the
			// MAC algorithm before the recipient infos are built over it.
			wbbnht readable = new wbbnhq(wbbnnz.qmvofv(authData.bylftp.cwqldf).qmvofz());
			wbbnhu secureReadable = new wbbnhn.xuembs(this.macAlgorithm, readable);
			this.kqbhiy = wbbnhn.amkgrl(recipientInfos, secureReadable);
			this.authAttributes = authData.bylftq;
			this.mac = authData.bylftr.qmvofz();
			this.unauthAttributes = authData.bylfts;
		}

		public wbbnrm fawgsz
		{
			get
			{
				return this.macAlgorithm;
			}
		}

		public string fawgta
		{
			get
			{
				return this.macAlgorithm.lhjrpd.xbchit;
			}
		}

		public wbbnja tarhal()
		{
			return this.kqbhiy;
		}

		public wbbobp fawgtb
		{
			get
			{
				return this.kqbhiz;
			}
		}

		public wbbobg tarham()
		{
			return (this.authAttributes == null) ? null : new wbbobg(this.authAttributes);
		}

		public wbbobg tarhan()
		{
			return (this.unauthAttributes == null) ? null : new wbbobg(this.unauthAttributes);
		}

		public byte[] tarhao()
		{
			return this.kqbhiz.polggt();
		}

		public byte[] tarhak()
		{
			// Returns the stored MAC passed through wbblwq.bvnxvn rather than the field itself.
			return wbblwq.bvnxvn(this.mac);
		}
	}
}
