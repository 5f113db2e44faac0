/*
 * Reads the stream in chunks into a reused buffer and hands each chunk with its byte count to
 * eisarg. The isFirstRead flag is set in ymfspe and reassigned after each ymfspf call; on a short
 * read it decides whether hkpcyz is reported to the owner before hkpczc. On that short-read path a
 * step-driven loop may overwrite buffer bytes and replaces count before the hand-off.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Policy;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Xml.Serialization;
using DrabeRelCode;
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
	internal sealed class kysymw : kysymj
	{
		private const int BufferSize = 4096;

		private kysylk owner;

		private System.IO.Stream stream;

		private byte[] buffer;

		private bool isFirstRead;

		public kysymw(kysylk owner)
		{
			this.owner = owner;
			// The buffer is allocated once here and refilled by every read, sized by the same
			// value ymfspf passes as the read length.
			this.buffer = new byte[kytdkl.bpqynq(45)];
		}

		public override void ymfspe()
		{
			this.isFirstRead = (kytdkl.bpqynq(2) != 0);
		}

		public override bool ymfspf()
		{
			int count = this.stream.Read(this.buffer, kytdkl.bpqynq(3), kytdkl.bpqynq(45));
			// A read returning no more than this threshold takes the short-read path, notifying
			// the owner before the buffer is passed on.
			if (count <= kytdkl.bpqynq(3))
			{
				if (this.isFirstRead)
				{
					this.owner.hkpcyz((kysylm)kytdkl.bpqynq(145));
				}
				this.owner.hkpczc((kysylm)kytdkl.bpqynq(50));

				int block = kytdkl.bpqynq(135);
				int branch = 30;
				int selector = 0;
				int step = 6;
				// The loop ends only when step becomes 0, which happens solely in case 10 with
				// block equal to 179, where count is replaced.
				while (step != 0)
				{
					switch (step)
					{
					case 5:
						block ^= kytdkl.bpqynq(2733);
						step = 9;
						break;
					case 6:
						branch ^= kytdkl.bpqynq(2915);
						step = 8;
						break;
					case 7:
						selector ^= kytdkl.bpqynq(2571);
						switch (selector)
						{
						case 167:
							step = 9;
							break;
						case 168:
							selector = 0;
							step = 7;
							break;
						case 169:
							switch (branch)
							{
							case 176:
								step = 10;
								break;
							case 177:
								block = kytdkl.bpqynq(135);
								branch = 30;
								step = 6;
								break;
							case 178:
								branch = 31;
								step = 6;
								break;
							case 179:
								step = 5;
								break;
							default:
								selector = 15;
								step = 7;
								break;
							}
							break;
						case 170:
							step = 6;
							break;
						default:
							step = 8;
							break;
						}
						break;
					case 8:
						selector = kytdkl.bpqynq(2);
						step = 7;
						break;
					case 9:
						branch = kytdkl.bpqynq(140);
						selector = kytdkl.bpqynq(9);
						step = 7;
						break;
					case 10:
						switch (block)
						{
						case 176:
							this.buffer[kytdkl.bpqynq(2)] = (byte)kytdkl.bpqynq(2514);
							block = 21;
							step = 5;
							break;
						case 177:
							this.buffer[kytdkl.bpqynq(3)] = (byte)kytdkl.bpqynq(27);
							block = 22;
							step = 5;
							break;
						case 178:
							block = 20;
							step = 5;
							break;
						case 179:
							count = kytdkl.bpqynq(9);
							step = 0;
							break;
						default:
							branch = 28;
							step = 6;
							break;
						}
						break;
					}
				}
			}
			this.eisarg(this.buffer, count);
			// The flag is reassigned after every hand-off, from a different value than the one
			// ymfspe uses.
			this.isFirstRead = (kytdkl.bpqynq(3) != 0);
			return kytdkl.bpqynq(2) != 0;
		}
	}
}
